/*
 * Builds the read-stored-data request, whose payload is the single byte 0x23 wrapped by
 * CreateCommandMessage and sent by DeviceManager.ReadStoreData.
 */
using System.Collections.Generic;
using UsbHid;

namespace MultiGas.Command
{
    /// <summary>
    /// 读取存储数据
    /// </summary>
    public class ReadStoreData : IMesage
    {

        private byte[] _MessageData;

        public byte[] MessageData
        {
            get { return _MessageData; }
        }

        public ReadStoreData()
        {
            List<byte> data = new List<byte>
            {
                0x23,
            };

            _MessageData = data.CreateCommandMessage();
        }
    }
}
