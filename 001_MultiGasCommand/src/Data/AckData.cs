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
                byte len = data[3];
                int count = Convert.ToInt32(len.ToString(), 16);
                for (int i = 0; i < count; i++)
                {
                    byte[] bytes = new byte[] { data[3 + i + 2], data[3 + i + 1] };
                    SuccessDictIds.Add(BitConverter.ToInt16(bytes, 0));
                }
            }
            catch(Exception ex)
            {

            }
            
        }
    }
}
