using MultiGas.Command.Data;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MultiGas.Command.Model
{
    public class DictItemManager
    {
        public static DictItemManager Instance
        {
            get
            {
                if (instance == null)
                    instance = new DictItemManager();
                return instance;
            }
        }
        public static int version = 0;
        public static int versionHardware = 0;
        #region private
        private static DictItemManager instance;
        private Dictionary<short, DictItem> _dict = new Dictionary<short, DictItem>();
        private DictItemManager() { }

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
        public DictItem this[short id] {
            get {
                if (_dict.ContainsKey(id))
                    return _dict[id].Clone();
                else
                    return null;
            }
        }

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

        public DictItem CreateDict(short dictId, string dictValue)
        {
            DictItem item = this[dictId];
            if (item != null)
                item.DictValue = dictValue;
            return item;
        }

        public List<DictItem> ConvertToDict(byte[] data)
        {
            List<DictItem> list = new List<DictItem>();
            try
            {
                byte count = data[3];
                if (count <= 0)
                    return null;

                int index = 4;
                for (byte i = 0; i < count; i++)
                {
                    try
                    {
                        byte[] dIdbuf = new byte[] { data[index], data[index + 1] };
                        int dictId = Convert.ToInt32(dIdbuf.ToHexStr(false), 16);
                        byte length = data[index + 2];
                        byte[] dataBuf = new byte[length];
                        Array.Copy(data, index + 3, dataBuf, 0, length);
                        Array.Reverse(dataBuf);

                        if (length > 0)
                        {
                            DictItem item = this[(short)dictId];
                            if (item != null)
                            {
                                item.ReadOnly = ReadOnlyDictId != null && ReadOnlyDictId.Contains(dictId.ToString());
                                switch (item.DataType)
                                {
                                    case DataTypes.STRING:
                                        Array.Reverse(dataBuf);
                                        item.DictValue = Encoding.GetEncoding("utf-8").GetString(dataBuf);
                                        break;
                                    case DataTypes.INT8U:
                                        item.DictValue = dataBuf[0].ToString();
                                        break;
                                    case DataTypes.INT16U:
                                        item.DictValue = BitConverter.ToInt16(dataBuf, 0).ToString();
                                        break;
                                    case DataTypes.INT32U:
                                        // 一些特殊的字典转化
                                        item.DictValue = BitConverter.ToInt32(dataBuf, 0).ToString();
                                        if (FormatDictId != null && FormatDictId.Exists(f => f.ContainsKey("dictId") && f["dictId"] == dictId.ToString()))
                                        {
                                            var formatDict= FormatDictId.Find(f => f["dictId"] == dictId.ToString());
                                            if (formatDict.ContainsKey("formatType") && formatDict["formatType"] == "date")
                                                item.DictValue = new DateTime(1970, 1, 1).AddSeconds(Convert.ToInt32(item.DictValue)).ToString("yyyy-MM-dd HH:mm:ss");
                                        }
                                        break;
                                    case DataTypes.UL32TimeStamp:
                                        int ts = BitConverter.ToInt32(dataBuf, 0);
                                        item.DictValue = new DateTime(1970, 1, 1).AddSeconds(ts).ToString("yyyy-MM-dd HH:mm:ss");
                                        break;
                                    case DataTypes.FLOAT:
                                        item.DictValue = BitConverter.ToSingle(dataBuf, 0).ToString();
                                        break;
                                    case DataTypes.BCD:
                                        Array.Reverse(dataBuf);
                                        string str= dataBuf.ToHexStr(false);
                                        int bcd;
                                        if (int.TryParse(str, out bcd))
                                            item.DictValue = bcd.ToString().PadLeft(8, '0');
                                        else
                                            item.DictValue = str;
                                        break;
                                }
                                list.Add(item);
                            }
                            index = index + length + 3;
                        }
                        else
                            index += 3;
                    }
                    catch (Exception ex)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
            return list;
        }

        public byte[] ConvertToBytes(params DictItem[] dataList)
        {
            List<byte> buf = new List<byte>();
            byte count = 0;
            foreach (var dict in dataList)
            {
                try
                {
                    if (!_dict.ContainsKey(dict.DictId))
                    {
                        continue;
                    }
                    var item = this[dict.DictId].Clone();
                    item.DictValue = dict.DictValue as string;
                    byte[] idByte = BitConverter.GetBytes(item.DictId);
                    Array.Reverse(idByte);
                    byte[] valueBuf = null;
                    switch (item.DataType)
                    {
                        case DataTypes.STRING:
                            valueBuf = Encoding.GetEncoding("gb2312").GetBytes(item.DictValue.ToString());
                            Array.Reverse(valueBuf);
                            break;
                        case DataTypes.INT8U:
                            byte byteValue = Convert.ToByte(item.DictValue, 10);
                            valueBuf = new byte[1] { byteValue };
                            break;
                        case DataTypes.INT16U:
                            valueBuf = BitConverter.GetBytes(Convert.ToInt16(item.DictValue));
                            break;
                        case DataTypes.INT32U:
                            valueBuf = BitConverter.GetBytes(Convert.ToInt32(item.DictValue));
                            break;
                        case DataTypes.UL32TimeStamp:
                            var time = (int)(DateTime.Parse(item.DictValue as string) - new DateTime(1970, 1, 1)).TotalSeconds;
                            valueBuf = BitConverter.GetBytes(time);
                            break;
                        case DataTypes.FLOAT:
                            valueBuf = BitConverter.GetBytes(Convert.ToSingle(item.DictValue));
                            break;
                        case DataTypes.BCD:
                            valueBuf = ((string)item.DictValue).ToHexBytes();
                            Array.Reverse(valueBuf);
                            break;
                    }
                    if (valueBuf != null)
                    {
                        buf.AddRange(idByte);
                        Array.Reverse(valueBuf);
                        buf.Add((byte)valueBuf.Length);
                        buf.AddRange(valueBuf);
                        count++;
                    }
                }
                catch (Exception)
                {
                }
            }
            if (buf.Count <= 0)
                return null;
            buf.Insert(0, count);
            return buf.ToArray();
        }
    }
}
