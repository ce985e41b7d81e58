/*
 * Stand-in for the HidLibrary package, which is not served here. It holds only the members that
 * UsbHidDevice calls. Behind it there is no USB: each HidDevice talks to the simulated detector in
 * Detector.cs.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace HidLibrary
{
    public static class HidDevices
    {
        /// <summary>
        /// The simulated detector while it is present, else nothing.
        /// </summary>
        public static IEnumerable<HidDevice> Enumerate()
        {
            var detector = Detector.Find();
            return detector == null ? new HidDevice[0] : new[] { new HidDevice(detector) };
        }

        public static IEnumerable<HidDevice> Enumerate(int vendorId, int productId)
        {
            return vendorId == Detector.VendorId && productId == Detector.ProductId ? Enumerate() : new HidDevice[0];
        }
    }

    public class HidDevice
    {
        private readonly Detector detector;
        private int generation = -1;
        private readonly BlockingCollection<byte[]> replies = new BlockingCollection<byte[]>();

        internal HidDevice(Detector detector)
        {
            this.detector = detector;
        }

        public event Action Inserted;
        public event Action Removed;

        public string DevicePath { get { return Detector.DevicePath; } }

        public bool MonitorDeviceEvents { get; set; }

        /// <summary>
        /// Open, and the detector has not dropped off (restart, or its file is gone) since.
        /// </summary>
        public bool IsConnected
        {
            get { return Detector.Find() == detector && detector.Generation == generation; }
        }

        public void OpenDevice()
        {
            generation = detector.Generation;
        }

        /// <summary>
        /// Hands the report to the detector; its replies are queued for ReadReport and Read.
        /// </summary>
        public bool Write(byte[] data)
        {
            if (!IsConnected)
                return false;
            foreach (var reply in detector.Answer(data))
                replies.Add(reply);
            if (!IsConnected && MonitorDeviceEvents && Removed != null)
                ThreadPool.QueueUserWorkItem(s => Removed());
            return true;
        }

        /// <summary>
        /// Calls back on a background thread with the next reply (64 bytes, no report id).
        /// </summary>
        public void ReadReport(Action<HidReport> callback, int timeout)
        {
            Wait(timeout, reply => callback(new HidReport { Data = reply }));
        }

        /// <summary>
        /// Like ReadReport, with the report id 0 in front of the reply.
        /// </summary>
        public void Read(Action<HidDeviceData> callback)
        {
            Wait(200, reply => callback(new HidDeviceData { Data = new byte[] { 0 }.Concat(reply).ToArray() }));
        }

        private void Wait(int timeout, Action<byte[]> callback)
        {
            new Thread(() =>
            {
                byte[] reply;
                while (!replies.TryTake(out reply, timeout))
                {
                    if (!IsConnected)
                        return;
                }
                callback(reply);
            }) { IsBackground = true }.Start();
        }
    }

    public class HidReport
    {
        public byte[] Data { get; set; }
    }

    public class HidDeviceData
    {
        public byte[] Data { get; set; }
    }
}
