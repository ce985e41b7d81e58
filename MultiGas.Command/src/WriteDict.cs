/*
 * Builds a dictionary write request: header byte 0x21 followed by the bytes that
 * DictItemManager.ConvertToBytes produces for all the given items, wrapped by
 * CreateCommandMessage. DeviceManager passes one item per message.
 */
using MultiGas.Command.Model;
using System.Collections.Generic;
using UsbHid;

namespace MultiGas.Command
{
    /// <summary>
    /// 写字典指令
    /// </summary>
    public class WriteDict : IMesage
    {
        private byte[] _MessageData;

        public byte[] MessageData
        {
            get { return _MessageData; }
        }

        public WriteDict(params DictItem[] dictItems)
        {
            List<byte> data = new List<byte>
            {
                //包头
                0x21
            };

            data.AddRange(DictItemManager.Instance.ConvertToBytes(dictItems));

            _MessageData = data.CreateCommandMessage();
        }
    }
}
