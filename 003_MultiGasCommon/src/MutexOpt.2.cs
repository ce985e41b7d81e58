using System.Threading;

namespace MultiGas.Common
{
    /// <summary>
    /// 互斥操作封装
    /// </summary>
    public class MutexOpt
    {
        static Mutex mutex = null;

        /// <summary>
        /// 创建系统互斥
        /// </summary>
        public static bool Create()
        {
            bool status=false;
            if (mutex==null) {
                mutex = new Mutex(true, "MultiGas.Instance",out status);
                return status;
            }

            Thread.Sleep(1000);
            if (mutex == null)  mutex = new Mutex(true, "MultiGas.Instance", out status);

            return status;
        }


        /// <summary>
        /// 释放系统互斥
        /// </summary>
        public static bool Release()
        {
            if (mutex != null) {
                mutex.Close();
                mutex = null;//置空
            }

            return true;
        }
    }
}
