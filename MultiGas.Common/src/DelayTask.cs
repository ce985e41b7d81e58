/*
 * Runs an action on a new thread after a delay given in seconds or in milliseconds. Only the
 * thread from the most recent Delay call is kept, so Abort cannot stop a DelayMilli call or an
 * earlier Delay.
 */
using System;
using System.Threading;

namespace MultiGas.Common
{
    /// <summary>
    /// 延时执行操作 毫秒级耗能
    /// </summary>
    public class DelayTask
    {
        private Thread thread;

        public void Delay(int second, Action act)
        {
            thread = new Thread(() =>
            {
                Thread.Sleep(second * 1000);
                act();
            });
            thread.Start();
        }

        public void Abort()
        {
            if (thread != null)
            {
                if (thread.ThreadState == ThreadState.Running || thread.ThreadState == ThreadState.WaitSleepJoin)
                    thread.Abort();
            }
                
        }

        public void DelayMilli(int Millisecond, Action act)
        {
            new Thread(() =>
            {
                Thread.Sleep(Millisecond);
                act();
            }).Start();
        }
    }
}
