/*
 * Holds a machine-wide named mutex to tell whether another instance is already running. Release
 * closes the handle and always returns true.
 */
using System.Threading;

namespace MultiGas.Common
{
    public class MutexOpt
    {
        private static Mutex mutex;

        public static bool Create()
        {
            bool result = false;
            if (mutex == null)
            {
                // With initiallyOwned set, createdNew makes result true only for the process that
                // first created the name; a process that finds it already existing gets false.
                mutex = new Mutex(true, "MultiGas.Instance", out result);
                return result;
            }
            else
            {
                // A handle already held by this process stays in place after the wait unless
                // Release ran meanwhile, and in that case the call returns false.
                Thread.Sleep(1000);//多等待1s再判断
                if (mutex == null)
                    mutex = new Mutex(true, "MultiGas.Instance", out result);
                return result;
            }
               
        }

        public static bool Release()
        {
            if (mutex != null)
            {
                mutex.Close();
                mutex = null;
            }
            return true;
        }
    }
}
