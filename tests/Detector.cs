using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MultiGas.Tests
{
    /// <summary>
    /// Points the HID stand-in at a fresh copy of stubs/device.txt, or at no device.
    /// </summary>
    static class Detector
    {
        public static void Use()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "device.txt"), file);
            Environment.SetEnvironmentVariable("MULTIGAS_DEVICE", file);
        }

        public static void None()
        {
            Environment.SetEnvironmentVariable("MULTIGAS_DEVICE", null);
        }

        /// <summary>
        /// Pumps the UI thread until the condition holds or five seconds pass.
        /// </summary>
        public static bool Until(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > 5000)
                    return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }
    }
}
