/*
 * Splits a frame into stored data items. Byte 3 gives the item count, and items start at offset 4.
 * Each item is one byte, then a length byte, then that many payload bytes. Parsing stops early
 * when an item would run past the frame. Items that StoreDataItem.Create rejects are skipped while
 * the index still advances. Virtual items returned with an accepted item are added right after it.
 */
using System;
using System.Collections.Generic;
using MultiGas.Command.Model;

namespace MultiGas.Command.Data
{
    public class StoreData : IData
    {
        public List<StoreDataItem> dataItems { get; set; } = new List<StoreDataItem>();

        public StoreData(byte[] data)
        {
            if (data != null && data.Length > 3)
            {
                byte len = data[3];
                // A byte is never negative, so only a zero count returns here.
                if (len <= 0)
                    return;
                int index =4;
                for (int i = 0; i < len; i++)
                {
                    if (index + 1 >= data.Length)
                        break;
                    // A length byte of 4 gives a 6-byte item copied from index, and index then
                    // advances by 6.
                    byte byteLen = data[index+1]; 
                    byte[] value = new byte[byteLen+2];
                    if (index + value.Length > data.Length)
                        break;
                    Array.Copy(data, index , value, 0, value.Length);
                    var item = StoreDataItem.Create(value,out List<StoreDataItem> virtualItem);
                    if (item != null)
                    {
                        dataItems.Add(item);
                        if (virtualItem != null && virtualItem.Count > 0)
                            dataItems.AddRange(virtualItem);
                    }
                    index += value.Length;
                }

            }
        }
    }
}
