/*
 * Builds the restart request: a one-byte payload 0x22 wrapped by CreateCommandMessage, which
 * DeviceManager.Restart sends after opening the device if needed.
 */
using System.Collections.Generic;
using UsbHid;

namespace MultiGas.Command
{
    /// <summary>
    /// 重启设备
    /// </summary>
    public class RestartDevice : IMesage
    {
        private byte[] _MessageData;

        public byte[] MessageData
        {
            get { return _MessageData; }
        }

        public RestartDevice(params short[] dicId)
        {
            List<byte> data = new List<byte>
            {
                //重启设备指令 包头
                0x22,
            };
            _MessageData = data.CreateCommandMessage();
        }
    }
}
