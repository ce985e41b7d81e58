/*
 * Calls run on a new thread count times with indexes 1 to count, sleeping interval milliseconds
 * after every call including the last, and then calls exit. With count 3 and interval 100 this
 * takes about 300 ms; with count 0 or less, exit runs at once.
 */
using System;
using System.Threading;

namespace MultiGas.Common
{
    /// <summary>
    /// 间隔执行操作 毫秒级耗能
    /// </summary>
    public class IntervalTask
    {
        /// <summary>
        /// 间隔执行
        /// </summary>
        public static void Interval(int interval,int count, Action<int> run, Action exit)
        {
            new Thread(() =>
            {
                for (int i = 0; i < count; i++)
                {
                    run(i + 1);
                    Thread.Sleep(interval);
                }
                exit();
            }).Start();
        }
    }
}
