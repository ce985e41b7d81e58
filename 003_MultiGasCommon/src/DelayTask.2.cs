using System;
using System.Threading;

namespace MultiGas.Common
{
    /// <summary>
    /// 单次延时的线程 
    /// </summary>
    public class DelayTask
    {
        private Thread thread = null;

        //延时X秒
        public void Delay(int second,Action act)
        {
            thread = new Thread(() =>
            {
                Thread.Sleep(second * 1000);
                act.Invoke();
            });

            thread.Start();
        }

        public void Abort()
        {
            if (thread != null)
            {
                if (thread.IsAlive)
                {
                    thread.Abort();
                }
            }
        }

        public void DelayMilli(int Millisecond, Action act)
        {
            new Thread(() =>
            {
                Thread.Sleep(Millisecond);
                act.Invoke();
            }).Start();
        }
    }
}
