/*
 * Builds the forwarding command: a 0x26 code byte is placed before the caller's bytes, the list
 * goes through CreateCommandMessage, and the result is kept for reading through MessageData.
 */
using System.Collections.Generic;
using UsbHid;

namespace MultiGas.Command
{
    public class ReadTransData : IMesage
    {
        private byte[] _MessageData;

        public byte[] MessageData
        {
            get {return _MessageData; }
        }

        /// <param name="data">数据体</param>
        public ReadTransData(byte[] data)
        {
            var datalist = new List<byte>();
            // The code byte must come first, ahead of the data.
            datalist.Add(0x26);
            datalist.AddRange(data);
            _MessageData = datalist.CreateCommandMessage();
        }
    }
}
