using System;
using System.Threading;

namespace MultiGas.Common
{
    /// <summary>
    /// 间隔执行，执行N次停止的线程
    /// </summary>
    public class IntervalTask
    {
        /// <summary>
        /// 间隔执行
        /// </summary>
        /// <param name="interval">间隔毫秒数</param>
        /// <param name="count">执行次数</param>
        /// <param name="run">每次执行的操作，参数为执行序号</param>
        /// <param name="exit">全部执行完成后的操作</param>
        public static void Interval(int interval, int count, Action<int> run,Action exit)
        {
            new Thread(() =>
            {
                for(int i = 0; i < count; i++)
                {
                    run(i + 1);
                    Thread.Sleep(interval);
                }

                exit();

            }).Start();
        }
    }
}
