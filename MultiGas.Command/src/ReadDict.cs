/*
 * Builds the read-dictionary request: header byte 0x20, a count byte, then each id as two bytes
 * with the high byte first, all wrapped by CreateCommandMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UsbHid;

namespace MultiGas.Command
{
    /// <summary>
    /// 读取设备字典指令
    /// </summary>
    public class ReadDict : IMesage
    {
        private byte[] _MessageData;

        public byte[] MessageData
        {
            get { return _MessageData; }
        }

        /// <summary>
        /// Shared by all instances and overwritten by each new ReadDict.
        /// </summary>
        public static byte[] couData = new byte[256];

        public ReadDict(params short[] dictId)
        {
            // The count is cast to byte, so more than 255 ids wraps around, and 256 ids becomes 0.
            List<byte> data = new List<byte>
            {
                //读字典从设备指令 包头
                0x20,
                //field count
                (byte)dictId.Length,
            };

            foreach (var item in dictId)
            {
                var dId = BitConverter.GetBytes(item);

                // BitConverter uses host byte order, which is little-endian on typical PCs, so
                // reversing gives big-endian: 0x157C becomes 0x15, 0x7C.
                Array.Reverse(dId);

                data.AddRange(dId);
            }

            couData = data.CreateCommandMessage();
            _MessageData = data.CreateCommandMessage();
        }
    }
}
