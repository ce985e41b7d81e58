/*
 * Decodes a frame into dictionary items through DictItemManager, using whatever configuration the
 * last DeviceType assignment loaded.
 */
using MultiGas.Command.Model;
using System.Collections.Generic;

namespace MultiGas.Command.Data
{
    public class DictData : IData
    {
        public List<DictItem> ItemList { get; set; }

        public DictData(byte[] data)
        {
            ItemList = DictItemManager.Instance.ConvertToDict(data);
        }
    }
}
