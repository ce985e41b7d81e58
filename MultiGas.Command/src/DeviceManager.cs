/*
 * Front end for the USB HID device: it checks whether the device is present, opens it when needed
 * and sends command messages. Received packets flow from the HID layer into DataQueue and come
 * back here as events. Each send method works only after IsDeviceInserted has been set, for
 * example by CheckDevice; otherwise it returns false without touching the device. The events
 * raised here come from DataQueue's worker thread, so subscribers run on that thread.
 */
using MultiGas.Command.Data;
using MultiGas.Command.Model;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using UsbHid;

namespace MultiGas.Command
{
    /// <summary>
    /// 设备管理
    /// </summary>
    public class DeviceManager
    {
        static DeviceManager _instance;

        //委托
        public delegate void OnReceiveAckDataHandler(AckData data);
        public delegate void OnReceiveDictDataHanlder(DictData data);
        public delegate void OnReceiveStoreDataHandler(StoreData data);

        //事件
        public event OnReceiveDictDataHanlder OnReceiveDictData;
        public event OnReceiveStoreDataHandler OnReceiveStoreData;
        public event OnReceiveAckDataHandler OnReceiveAckData;

        /// <summary>
        /// Created on first access. The constructor subscribes to the HID and DataQueue events, so
        /// the chain from the device to these events exists only once Instance has been read.
        /// </summary>
        public static DeviceManager Instance
        {
            get
            {
                if (_instance == null) _instance = new DeviceManager();
                return _instance;
            }
        }

        //参数
        string vid = "0483";

        /// <summary>
        /// Both are hex strings. They are matched as "vid_0483&amp;pid_0005" in device paths and
        /// parsed as hex for OpenDevice, which gives 0x0483 = 1155 and 0x0005 = 5.
        /// </summary>
        string pid = "0005";

        //方法
        private DeviceManager()
        {
            //注册接收数据事件
            UsbHidDevice.Instance.onDataReceived += Instance_onDataReceived;

            DataQueue.Instance.OnReceiveAckData += Instance_OnReceiveAckData;
            DataQueue.Instance.OnReceiveDictData += Instance_OnReceiveDictData;
            DataQueue.Instance.OnReceiveStoreData += Instance_OnReceiveStoreData;
            
        }

        private void Instance_OnReceiveStoreData(StoreData data)
        {
            OnReceiveStoreData?.Invoke(data);
        }

        private void Instance_OnReceiveDictData(DictData data)
        {
            OnReceiveDictData?.Invoke(data);
        }

        private void Instance_OnReceiveAckData(AckData data)
        {
            OnReceiveAckData?.Invoke(data);
        }

        /// <summary>
        /// In the shown code only CheckDevice assigns this property, and every send method returns
        /// false while it is false.
        /// </summary>
        public bool IsDeviceInserted { get; set; }

        /// <summary>
        /// 检查设备是否插入
        /// </summary>
        /// <returns></returns>
        public bool CheckDevice()
        {
            List<string> devs = new List<string>();
            UsbHidDevice.Instance.GetHidDeviceList(ref devs);

            //检查设备是否插入
            var dev = devs.Find(a => a.Contains("vid_" + vid + "&pid_" + pid)) != null;

            // The device counts as inserted if any listed path contains the vid/pid substring.
            // Contains is case-sensitive, so the listing must use lowercase "vid_" and "pid_".
            IsDeviceInserted = dev;

            return dev;
        }

        private void Instance_onDataReceived(byte[] data)
        {
            // Only queues the packet; decoding and event raising happen on DataQueue's worker.
            DataQueue.Instance.Enqueue(data);
        }

        /// <summary>
        /// 读设备字典
        /// </summary>
        /// <returns></returns>
        public bool ReadDeviceDict(params short[] dictIds)
        {
            if (IsDeviceInserted)
            {
                // Opens the device on first use; the same check comes before every command below.
                if (!UsbHidDevice.Instance.IsDeviceConnected)
                    UsbHidDevice.Instance.OpenDevice(int.Parse(vid, NumberStyles.HexNumber), int.Parse(pid, NumberStyles.HexNumber));

                UsbHidDevice.Instance.SendMessage(new ReadDict(dictIds));
                // A return of true means the message was handed to SendMessage, not that the
                // device replied; replies arrive later as events.
                return true;
            }
            else return false;
        }

        /// <summary>
        /// 写设备字典
        /// </summary>
        /// <returns></returns>
        public bool WriteDeviceDict(List<DictItem> dictList)
        {
            List<DictItem> dictItems = new List<DictItem>();
            foreach (var item in dictList)
            {
                // These five ids are never written through this method, though Timming writes
                // 0x157E on its own.
                if (item.DictId == 0x157C || item.DictId == 0x157D || item.DictId == 0x157E || item.DictId == 0x1583 || item.DictId== 0x1585 )
                    continue;
                dictItems.Add(item);
            }
            if (IsDeviceInserted)
            {
                if (!UsbHidDevice.Instance.IsDeviceConnected)
                {
                    UsbHidDevice.Instance.OpenDevice(int.Parse(vid, NumberStyles.HexNumber), int.Parse(pid, NumberStyles.HexNumber));
                }
                foreach (var item in dictItems)
                {
                    UsbHidDevice.Instance.SendMessage(new WriteDict(item));
                    // One message per item, sent 50 ms apart, so writing 10 items blocks the
                    // caller for at least 500 ms.
                    Thread.Sleep(50);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 读设备存储数据
        /// </summary>
        /// <returns></returns>
        public bool ReadStoreData()
        {
            if (IsDeviceInserted)
            {
                if (!UsbHidDevice.Instance.IsDeviceConnected)
                    UsbHidDevice.Instance.OpenDevice(int.Parse(vid, NumberStyles.HexNumber), int.Parse(pid, NumberStyles.HexNumber));

                UsbHidDevice.Instance.SendMessage(new ReadStoreData());
                return true;
            }
            else return false;
        }

        public bool Restart()
        {
            if (IsDeviceInserted)
            {
                if (!UsbHidDevice.Instance.IsDeviceConnected)
                    UsbHidDevice.Instance.OpenDevice(int.Parse(vid, NumberStyles.HexNumber), int.Parse(pid, NumberStyles.HexNumber));
                //发送重启命令
                UsbHidDevice.Instance.SendMessage(new RestartDevice());
                return true;
            }
            return false;
        }

        public bool Timming()
        {
            if (IsDeviceInserted)
            {
                if (!UsbHidDevice.Instance.IsDeviceConnected)
                    UsbHidDevice.Instance.OpenDevice(int.Parse(vid, NumberStyles.HexNumber), int.Parse(pid, NumberStyles.HexNumber));
                //发送写时间命令
                var dict = DictItemManager.Instance.CreateDict(0x157E, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                // The value is local time as 19-character text.
                UsbHidDevice.Instance.SendMessage(new WriteDict(dict));
                return true;
            }
            return false;
        }

        public bool ClearStoreData()
        {
            if (IsDeviceInserted)
            {
                if (!UsbHidDevice.Instance.IsDeviceConnected)
                    UsbHidDevice.Instance.OpenDevice(int.Parse(vid, NumberStyles.HexNumber), int.Parse(pid, NumberStyles.HexNumber));

                // The clear is sent as an ordinary dictionary write, not as a dedicated message
                // like RestartDevice.
                var item = DictItemManager.Instance.CreateDict(0x1588, "0");

                UsbHidDevice.Instance.SendMessage(new WriteDict(item));
                return true;
            }

            return false;
        }
    }
}
