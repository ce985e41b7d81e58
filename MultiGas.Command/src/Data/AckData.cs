/*
 * Reads an acknowledgement reply: a count byte at index 3, then that many two-byte dictionary ids,
 * which are collected into SuccessDictIds.
 */
using System;
using System.Collections.Generic;

namespace MultiGas.Command.Data
{
    public class AckData:IData
    {
        public List<short> SuccessDictIds { get; set; } = new List<short>();

        public AckData(byte[] data)
        {
            try
            {
                int count = data[3];
                for (int i = 0; i < count; i++)
                {
                    // The pair is swapped before BitConverter, so on little-endian machines the
                    // bytes 00 05 after the count give id 5.
                    byte[] bytes = new byte[] { data[3 + 2 * i + 2], data[3 + 2 * i + 1] };
                    SuccessDictIds.Add(BitConverter.ToInt16(bytes, 0));
                }
            }
            catch(Exception ex)
            {

            }
            
        }
    }
}
