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
        #region private
        public List<ExtInfo> ExtInfo { get; set; }

        public string[] ReadOnlyDictId
        {
            get
            {
                if(ExtInfo!=null)
                {
                    var o = ExtInfo.Find(e => e.Type.ToLower() == "readonlydicts");
                    if (o != null && o.Config.ContainsKey("dictIds") && !string.IsNullOrEmpty(o.Config["dictIds"]))
                    {
                        return o.Config["dictIds"].Split(new char[] { ',' });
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
                    var o = ExtInfo.FindAll(e => e.Type.ToLower() == "format_dict");
                    if (o != null&&o.Count>0)
                    {
                        return o.Select(x => x.Config).ToList();
                    }

                }
                return null;
            }
        }
        #endregion

        public List<short> DictIds => _dict.Select(d => d.Key).ToList();
        public void InitFromDeviceConfig(DeviceConfig config)
        {
            _dict.Clear();
            if (config != null && config.DictConfig != null)
            {
                int idx = 1;
                foreach (var item in config.DictConfig)
                {
                    var tmp = item.ToDictItem(idx);
                    if (tmp != null)
                    {
                        _dict.Add((short)item.DictId, tmp);
                        idx++;
                    }
                }
                ExtInfo = config.ExtInfo;
            }
        }
    }
}
