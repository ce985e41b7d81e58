/*
 * Wraps one HidLibrary device behind a shared instance. OpenDevice opens the first device matching
 * a vendor and product ID and starts a read loop. Each report goes to onDataReceived subscribers,
 * and removal is forwarded through onDeviceRemoved. SendMessage and IsDeviceConnected rely on the
 * _device that OpenDevice sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HidLibrary;
 
namespace UsbHid
{
    public class UsbHidDevice
    {
       
       private HidDevice _device;
       
        public delegate void OnDataReceivedHandler(byte[] data);
        public event OnDataReceivedHandler onDataReceived;

        public delegate void OnDataReceivedHandlerListBox(byte[] data);

        public delegate void OnStatusConnectedHandler(object sender, EventArgs e);

        public event OnStatusConnectedHandler onDeviceRemoved;
        public delegate void OnStatusConnectedHandlerListBox(object sender, EventArgs e);

        private static UsbHidDevice instance = null;

        /// <summary>
        /// Creates the shared instance on first access; the public constructor still allows
        /// separate instances.
        /// </summary>
        public static UsbHidDevice Instance
        {
            get
            {
                if (instance == null)
                    instance = new UsbHidDevice();

                return instance;
            }
        }

        #region connect

        public void OpenDevice(int vID, int pID)
        {
            // Does nothing while a connected device is already held, so repeated calls don't
            // reopen it.
            if (_device == null || !_device.IsConnected)
            {
                _device = HidDevices.Enumerate(vID, pID).FirstOrDefault();
                if (_device == null)
                {
                    // With no matching device, _device stays null and SendMessage returns false
                    // until a later call finds one.
                    return;
                }

                _device.OpenDevice();

                _device.Inserted += _device_Inserted;
                _device.Removed += _device_Removed;

                _device.MonitorDeviceEvents = true;
                // Starts the read loop with a timeout of 200; Hid_OnDataReceived re-arms it after
                // each report.
                _device.ReadReport(Hid_OnDataReceived, 200);
            }
        }
        #endregion
       
        #region get data
        private void _device_Inserted()
        {
        }

        private void _device_Removed()
        {
            if (onDeviceRemoved != null)
                onDeviceRemoved(this, null);
        }
        
        private void OnRead(HidDeviceData ddata)
        {
            if (onDataReceived != null)
                onDataReceived(ddata.Data);
            _device.Read(OnRead);
        }

        private void Hid_OnDataReceived(HidReport report)
        {
            try
            {
                // The copy is shifted by one, leaving index 0 as zero: an 8-byte report yields a
                // 9-byte array starting with 0.
                byte[] data = new byte[report.Data.Length + 1];
                Array.Copy(report.Data, 0, data, 1, report.Data.Length);
                if (onDataReceived != null)
                    onDataReceived(data);
                _device.ReadReport(Hid_OnDataReceived, 200);
            }
            catch (Exception)
            {
                // Re-arms the read even when a handler throws, so one failure does not end the
                // loop.
                _device.ReadReport(Hid_OnDataReceived, 200);
            }
        }
        #endregion
       
       
        public UsbHidDevice()
        {
        }

        /// <summary>
        /// get list of hid device paths
        /// </summary>
        /// <param name="deviceList"></param>
        public void GetHidDeviceList(ref List<string> deviceList)
        {
            var devices = HidDevices.Enumerate();
            // Appends paths of every HID device, not just the opened one, without clearing the
            // list.
            deviceList.AddRange(devices.Select(d => d.DevicePath).ToList());
        }
        /// <summary>
        /// send message to hid device
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool SendMessage(IMesage msg)
        {
            if (_device != null && _device.IsConnected)
            {
                return _device.Write(msg.MessageData);
            }
            return false;
        }

        public bool IsDeviceConnected
        {
            get
            {
                return _device != null && _device.IsConnected;
            }
        }

    }

}
