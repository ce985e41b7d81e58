/*
 * Decodes raw device packets off the caller's thread and passes each one on by kind. Enqueue
 * stores a packet and calls Dequeue, which uses an atomic flag so that at most one worker thread
 * drains the shared queue at a time. The worker passes each packet to DataResolver.Resolver and
 * raises the event that matches the result's type. A single lazily created instance holds the
 * queue and the events.
 */
using MultiGas.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using static MultiGas.Command.DeviceManager;

namespace MultiGas.Command
{
    /// <summary>
    /// 数据解释队列
    /// 
    /// 从设备中读出的数据都需要放到队列中解释、执行
    /// </summary>
    internal class DataQueue
    {
        //静态变量
        private static volatile DataQueue instance;

        //事件
        public event OnReceiveDictDataHanlder OnReceiveDictData;
        public event OnReceiveStoreDataHandler OnReceiveStoreData;
        public event OnReceiveAckDataHandler OnReceiveAckData;

        //静态方法
        public static DataQueue Instance
        {
            // Double-checked locking: the volatile field lets the outer check skip the lock once
            // the instance exists, and the inner check stops two threads that both saw null from
            // each building one.
            get
            {
                if (instance == null)
                {
                    lock (locker)
                    {
                        if (instance == null)
                        {
                            instance = new DataQueue();
                        }
                    }
                }
                return instance;
            }
        }

        //类
        private ConcurrentQueue<byte[]> queue = new ConcurrentQueue<byte[]>();

        /// <summary>
        /// Running count of StoreData packets, incremented atomically on the worker and only
        /// written to debug output.
        /// </summary>
        private int cnt = 0;

        DataQueue()
        {

        }

        public void Enqueue(byte[] data)
        {
            queue.Enqueue(data);
            // Handlers therefore run on the worker thread, not on the thread that enqueued the
            // packet.
            Dequeue();
        }

        /// <summary>
        /// Static flag that is 1 while a worker owns the queue and 0 otherwise.
        /// </summary>
        private static int dequeueFlag = 0;
        private static readonly object locker = new object();
        private void Dequeue()
        {
            //原子操作实现自旋
            if (Interlocked.Exchange(ref dequeueFlag, 1) == 0)
                new Thread(() =>
                {
                    while (queue.Count > 0)
                    {
                        try
                        {
                            queue.TryDequeue(out var item);
                            if (item != null)
                            {
                                // An unknown function byte yields null, so GetType throws and the
                                // empty catch drops that packet; resolver and handler exceptions
                                // are discarded the same way, so the loop keeps draining.
                                var res = DataResolver.Resolver(item);
                                // Dispatch is by the runtime type name, so a result of any other
                                // type raises no event.
                                switch (res.GetType().Name)
                                {
                                    case nameof(Data.DictData):
                                        OnReceiveDictData?.Invoke(res as Data.DictData);
                                        break;
                                    case nameof(Data.StoreData):
                                        Interlocked.Increment(ref cnt);
                                        Debug.WriteLine(item.ToHexStr(true));
                                        Debug.WriteLine(cnt.ToString());
                                        OnReceiveStoreData?.Invoke(res as Data.StoreData);
                                        break;
                                    case nameof(Data.AckData):
                                        OnReceiveAckData?.Invoke(res as Data.AckData);
                                        break;
                                }
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                    // Cleared only after the queue is seen empty, so the next Enqueue can start a
                    // new worker; a packet enqueued before the flag was cleared starts one here.
                    Interlocked.Exchange(ref dequeueFlag, 0);
                    if (queue.Count > 0) Dequeue();
                }).Start();
        }
    }
}
