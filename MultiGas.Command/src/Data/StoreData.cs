/*
 * Splits a raw byte array into 16-byte records from offset 3 onward, passes each through
 * StoreDataItem.Create and keeps the non-null results in dataItems.
 */
using MultiGas.Command.Model;
using System;
using System.Collections.Generic;

namespace MultiGas.Command.Data
{
    public class StoreData :IData
    {
        public List<StoreDataItem> dataItems { get; set; } = new List<StoreDataItem>();

        public StoreData(byte[] data)
        {
            byte[] bytes = new byte[16];
            int start = 3;
            // With 35 bytes, only offset 3 is read: at offset 19, 19 + 16 is 35, which is not
            // below 35.
            while(start + 16 < data.Length)
            {
                Array.Copy(data, start, bytes, 0, bytes.Length);
                var storeDataItem = StoreDataItem.Create(bytes);
                if (storeDataItem != null)
                    dataItems.Add(storeDataItem);
                start += 16;
            }
        }
    }
}
