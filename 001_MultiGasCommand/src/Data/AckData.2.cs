using MultiGas.Command.Model;
using System;
using System.Collections.Generic;

namespace MultiGas.Command.Data
{
    /// <summary>
    /// Acknowledgement listing the ids of the settings the device accepted.
    /// </summary>
    public class AckData :IData
    {
        public List<short> SuccessDictIds { get; set; } = new List<short>();

        public AckData(byte[] data)
        {
            var type = data[3];
            // The count byte is read as if its decimal digits were hex, e.g. 0x12 (18) gives "18",
            // i.e. 24 entries.
            var count =Convert.ToInt32(type.ToString(), 16);
            // Each step advances one byte, so consecutive ids overlap; the bound stops before
            // reading past the buffer.
            for(int i = 0; i < count && i + 5 < data.Length; i++)
            {
                // Bytes are swapped so the big-endian pair decodes on a little-endian machine.
                var bytes = new byte[] { data[i + 5], data[i + 4] };
                SuccessDictIds.Add(BitConverter.ToInt16(bytes, 0));
            }
        }


    }
}
