/*
 * Loads the manager's dictionary items from a DeviceConfig and exposes its extension settings as
 * read-only ids and format maps, which are recomputed from ExtInfo on every get.
 */
using MultiGas.Command.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MultiGas.Command.Model
{
    public partial class DictItemManager
    {
        public static int versionHardware = 0;
        public List<ExtInfo> ExtInfo { get; set; }

        public string[] ReadOnlyDictId
        {
            get
            {
                if(ExtInfo!=null)
                {
                    var readOnlyInfo = ExtInfo.Find(e => e.Type.ToLower() == "readonlydicts");
                    if (readOnlyInfo != null && readOnlyInfo.Config.ContainsKey("dictIds") && !string.IsNullOrEmpty(readOnlyInfo.Config["dictIds"]))
                    {
                        // Type is compared lower-cased, and a value such as "3,7,12" splits into
                        // three id strings with no trimming.
                        return readOnlyInfo.Config["dictIds"].Split(new char[] { ',' });
                    }
                        
                }
                return null;
            }
        }

        public List<Dictionary<string,string>> FormatDictId
        {
            get
            {
                if (ExtInfo != null)
                {
                    var formatInfos = ExtInfo.FindAll(e => e.Type.ToLower() == "format_dict");
                    // Null, not an empty list, comes back when no format_dict entry exists.
                    if (formatInfos != null&&formatInfos.Count>0)
                    {
                        return formatInfos.Select(x => x.Config).ToList();
                    }

                }
                return null;
            }
        }

        public List<short> DictIds => _dict.Select(d => d.Key).ToList();
        public void InitFromDeviceConfig(DeviceConfig config)
        {
            _dict.Clear();
            if (config != null && config.DictConfig != null)
            {
                // Sort numbers count only accepted entries: with three configs whose second has an
                // unknown type, the other two get 1 and 2.
                int idx = 1;
                foreach (var item in config.DictConfig)
                {
                    var dictItem = item.ToDictItem(idx);
                    if (dictItem != null)
                    {
                        _dict.Add((short)item.DictId, dictItem);
                        idx++;
                    }
                }
                // ExtInfo is replaced only when DictConfig is present; otherwise _dict stays empty
                // and the previous ExtInfo is kept.
                ExtInfo = config.ExtInfo;
            }
        }
    }
}
