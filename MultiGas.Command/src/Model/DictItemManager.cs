/*
 * Keeps a fixed table of device dictionary entries keyed by a 16-bit id, and converts between that
 * table and the byte frames exchanged with the device. ConvertToDict walks a received frame, looks
 * each id up through the indexer, decodes the value bytes by the entry's DataType and returns the
 * filled entries. ConvertToBytes goes the other way for entries supplied by the caller. Both take
 * their templates from the indexer, which hands out Clone() results. Parsing id 0x157C also sets
 * the static version field, which StoreDataItem.Create reads to choose its bit layout, so record
 * decoding depends on a dictionary read having happened first.
 */
using MultiGas.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MultiGas.Command.Model
{
    /// <summary>
    /// 设备字典服务
    /// </summary>
    public partial class DictItemManager
    {

        /// <summary>
        /// 设备中的程序版本 查找程序与设备版本兼容问题
        /// </summary>
        public static int version = 0;

        /// <summary>
        /// Single shared instance, created on the first read of Instance; the table is filled once,
        /// in the constructor.
        /// </summary>
        private static  DictItemManager instance;

        public static DictItemManager Instance
        {
            get {
                if (instance == null)
                    instance = new DictItemManager();
                return instance;
            }
        }

        /// <summary>
        /// Template entries keyed by DictId. Each key must equal its entry's DictId, because
        /// ConvertToBytes checks membership with the caller's DictId and then encodes the
        /// template's DictId.
        /// </summary>
        private Dictionary<short, DictItem> _dict = new Dictionary<short, DictItem>();

        /// <summary>
        /// Ids must be unique, since Dictionary.Add throws ArgumentException on a repeated key
        /// during the first Instance access. ValueDescription maps display text to the stored
        /// number string, and MinValue/MaxValue limit the record interval to 1 to 999.
        /// </summary>
        DictItemManager()
        {
            _dict.Add(0x157C, new DictItem { DictId = 0x157C, Description = "软件版本", Sort = 3, DataType = DataTypes.US16, ReadOnly = true });
            _dict.Add(0x157D, new DictItem { DictId = 0x157D, Description = "硬件版本", Sort = 4, DataType = DataTypes.US16, ReadOnly = true });
            _dict.Add(0x157E, new DictItem { DictId = 0x157E, Description = "当前时间", Sort = 7, DataType = DataTypes.UL32TimeStamp, ReadOnly = true });
            _dict.Add(0x157F, new DictItem { DictId = 0x157F, Description = "息屏时间", Sort = 8, DataType = DataTypes.UL32 });
            _dict.Add(0x1580, new DictItem { DictId = 0x1580, Description = "允许按键停报", Sort = 7, DataType = DataTypes.UB08, ValueDescription = new Dictionary<string, string> { { "允许", "1" }, { "不允许", "0" } } });
            _dict.Add(0x1581, new DictItem { DictId = 0x1581, Description = "声音开启", Sort = 8, DataType = DataTypes.UB08, ValueDescription = new Dictionary<string, string> { { "开启", "1" }, { "关闭", "0" } } });
            _dict.Add(0x1582, new DictItem { DictId = 0x1582, Description = "报警开启", Sort = 9, DataType = DataTypes.UB08, ValueDescription = new Dictionary<string, string> { { "开启", "1" }, { "关闭", "0" } } });
            _dict.Add(0x1583, new DictItem { DictId = 0x1583, Description = "电池电量", Sort = 5, DataType = DataTypes.UB08, ReadOnly = true });
            _dict.Add(0x1584, new DictItem { DictId = 0x1584, Description = "允许记录", Sort = 11, DataType = DataTypes.UB08, ValueDescription = new Dictionary<string, string> { { "允许", "1" }, { "不允许", "0" } } });
            _dict.Add(0x1585, new DictItem { DictId = 0x1585, Description = "已经存储的条目数", Sort = 6, DataType = DataTypes.UL32, ReadOnly = true });
            _dict.Add(0x1586, new DictItem { DictId = 0x1586, Description = "记录间隔(秒)", Sort = 13, DataType=DataTypes.US16, MinValue = 1, MaxValue = 999 });
            _dict.Add(0x1587, new DictItem { DictId = 0x1587, Description = "当前记录状态", Sort = 14, DataType = DataTypes.UB08, ValueDescription = new Dictionary<string, string> { { "记录停止", "0" }, { "正在记录", "1" } }, ReadOnly = true });
            _dict.Add(0x1588, new DictItem { DictId = 0x1588, Description = "存储清零", Sort = 15, DataType = DataTypes.UB08 });
            _dict.Add(0x1589, new DictItem { DictId = 0x1589, Description = "设备生产日期", DataType = DataTypes.UL32, ReadOnly = true, ProductOnly = true });
        }

        /// <summary>
        /// Returns the Clone() result of the stored template, or null for an id not in the table,
        /// so callers must check for null; ConvertToDict and CreateDict then set DictValue and
        /// ReadOnly on the returned object.
        /// </summary>
        public DictItem this[short id]
        {
            get
            {
                if (_dict.ContainsKey(id)) return _dict[id].Clone();
                else return null;
            }
        }

        /// <summary>
        /// 根据字典id 创建dictItem
        /// </summary>
        /// <param name="dictId"></param>
        /// <param name="dictValue"></param>
        /// <returns></returns>
        public DictItem CreateDict(short dictId, string dictValue)
        {
            // An unknown id gives null and the value is dropped; otherwise the string is kept as
            // given, with no check against DataType or MinValue/MaxValue.
            DictItem item = this[dictId];
            if (item != null)
                item.DictValue = dictValue;
            return item;
        }

        /// <summary>
        /// Frame layout: byte 3 holds the entry count, then from byte 4 each entry is a two-byte id
        /// (high byte first), a one-byte value length, and that many value bytes, also high byte
        /// first. Example: 15 86 02 00 3C decodes as id 0x1586 with value 60.
        /// </summary>
        public List<DictItem> ConvertToDict(byte[] data)
        {
            var list = new List<DictItem>();

            try
            {
                //判断data的有效性
                //1byte 设备字典信息 字典类型 + 字典数量
                byte fieldCount = data[3];
                // A count of zero returns null, while a frame whose entries are all unknown
                // returns an empty list.
                if (fieldCount <= 0) return null;

                //读字典
                //2 byte 字典编号
                //1 byte 字典值长度
                // byte[] 字典值

                //记录当前循环位置
                int index = 4;
                for (byte i = 0; i < fieldCount; i++)
                {
                    //读字典编号
                    byte[] did = { data[index], data[index + 1] };
                    // The two id bytes go through ToHexStr and base-16 parsing, so 15 7C becomes
                    // 0x157C.
                    int dictId = Convert.ToInt32(did.ToHexStr(false), 16);
                    //读取字典长度
                    byte dlen = data[index + 2];

                    byte[] dictValue = new byte[dlen];

                    //读取字典值
                    Array.Copy(data, index + 3, dictValue, 0, dlen);

                    //处理数据 逆序高低bytes 还原数据
                    Array.Reverse(dictValue);

                    // The reversal above turns the big-endian wire value into the low-byte-first
                    // order BitConverter reads on a little-endian host: 00 3C becomes 3C 00 and
                    // ToInt16 gives 60. An empty value skips only the three header bytes and
                    // leaves the entry out of the result.
                    if (dlen <= 0)
                    {
                        index += 3;                        
                        continue;
                    }
                    //查找编号对应字典
                    var item = this[(short)dictId];

                    // Ids absent from the table produce no entry, but index still advances past
                    // their value bytes below, so later entries stay aligned.
                    if (item != null)
                    {
                        // An entry becomes read-only if its template says so or if ReadOnlyDictId
                        // holds the id as a decimal string, e.g. "5510" for 0x1586.
                        item.ReadOnly = item.ReadOnly || (ReadOnlyDictId != null && ReadOnlyDictId.Contains(dictId.ToString()));
                        switch (item.DataType)
                        {
                            case DataTypes.UTF08:
                                // UTF08 is reversed back to wire order before being decoded as
                                // UTF-8.
                                Array.Reverse(dictValue);
                                item.DictValue = Encoding.GetEncoding("utf-8").GetString(dictValue);
                                break;
                            case DataTypes.UB08:                                
                                // UB08 keeps only the first byte after reversal, which is the last
                                // byte received.
                                item.DictValue = dictValue[0].ToString();
                                break;
                            case DataTypes.US16:                          
                                    // US16 is read as signed, so FF FF on the wire gives -1, and
                                    // values above 32767 come out negative.
                                    item.DictValue = BitConverter.ToInt16(dictValue, 0).ToString();                                
                                break;
                            case DataTypes.UL32:
                                item.DictValue = BitConverter.ToInt32(dictValue, 0).ToString();
                                // 一些特殊的字典转化
                                if (FormatDictId != null && FormatDictId.Exists(f => f.ContainsKey("dictId") && f["dictId"] == dictId.ToString()))
                                {
                                    // Exists above has already found a matching entry. With
                                    // formatType "date", the decimal value is reread as seconds
                                    // after the Unix epoch and formatted as yyyy-MM-dd HH:mm:ss.
                                    var formatDict= FormatDictId.Find(f => f["dictId"] == dictId.ToString());
                                    if (formatDict.ContainsKey("formatType") && formatDict["formatType"] == "date")
                                        item.DictValue = new DateTime(1970, 1, 1).AddSeconds(Convert.ToInt32(item.DictValue)).ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                break;
                            case DataTypes.UL32TimeStamp:
                                // Seconds after the Unix epoch, with no time-zone adjustment.
                                int ts = BitConverter.ToInt32(dictValue, 0);
                                item.DictValue = (new DateTime(1970, 1, 1).AddSeconds(ts)).ToString("yyyy-MM-dd HH:mm:ss");
                                break;
                            case DataTypes.FT32:
                                // FT32 reads the four bytes as a single-precision float.
                                item.DictValue = BitConverter.ToSingle(dictValue, 0).ToString();
                                break;
                            case DataTypes.BCD:
                                // BCD is reversed back to wire order and shown as its hex digits.
                                // If those digits parse as an int, they are padded to eight
                                // digits: 00 12 34 56 gives "00123456". Otherwise the raw hex text
                                // is kept.
                                Array.Reverse(dictValue);
                                string str= dictValue.ToHexStr(false);
                                int bcd;
                                if (int.TryParse(str, out bcd))
                                    item.DictValue = bcd.ToString().PadLeft(8, '0');
                                else
                                    item.DictValue = str;
                                break;
                        }

                        //设置设备的版本信息
                        if (item.DictId == 0x157C)
                        {
                            // Records the device software version from id 0x157C; a value of 120
                            // or more switches StoreDataItem.Create to its newer layout for byte
                            // 8.
                            version = Convert.ToInt32(item.DictValue);
                        }
                        list.Add(item);
                    }
                    //索引加上读取长度 然后继续
                    if (dlen == 0)
                        index += 3;
                    else index += 3 + dlen;
                }
            }
            catch (Exception)
            {
                
            }
            // Any exception, such as a frame shorter than its lengths claim, ends parsing and
            // returns the entries decoded before it.
            return list;
        }

        /// <summary>
        /// Builds the outgoing frame: one leading count byte, then for each encoded entry the id
        /// high byte first, a length byte and the value high byte first. Example: an 0x1586 entry
        /// with value "60" gives 01 15 86 02 00 3C.
        /// </summary>
        public byte[] ConvertToBytes(params DictItem[] dataList)
        {
            List<byte> list = new List<byte>();

            byte fieldCount = 0;

            foreach (var data in dataList)
            {                
                try
                {
                    // Ids not in the table are skipped and not counted.
                    if (!_dict.ContainsKey(data.DictId))
                        continue;
                    //检查字典中是否包含指定的字典  指定了字典id后 从字典中找到相应的字典项目 再设置字典的值 
                    var item = this[data.DictId];

                    // Only DictValue comes from the caller; DataType and DictId come from the
                    // table template.
                    item.DictValue = data.DictValue;

                    // BitConverter writes the short low byte first on a little-endian host; the
                    // reversal below puts the high byte first, as the frame expects.
                    byte[] dictId = BitConverter.GetBytes(item.DictId);
                    //处理数据 逆序高低bytes
                    Array.Reverse(dictId);

                    byte[] dictValue = null;

                    switch (item.DataType)
                    {
                        // UTF08 text is encoded as GB2312 and reversed here, then reversed again
                        // before output, so it is sent in encoding order.
                        case DataTypes.UTF08:
                            //中文 字符集 gb2312
                            dictValue = Encoding.GetEncoding("gb2312").GetBytes(item.DictValue.ToString());
                            //处理数据 逆序高低bytes
                            Array.Reverse(dictValue);
                            break;
                        case DataTypes.UB08:

                            // Convert.ToByte accepts decimal 0 to 255; anything else throws, and
                            // the catch below drops the entry.
                            byte v =Convert.ToByte(item.DictValue,10);
                            dictValue = new byte[] { v };
                            break;
                        case DataTypes.US16:
                            
                                    // US16 and UL32 parse signed values, so text outside the
                                    // type's range throws and the entry is skipped.
                                    dictValue = BitConverter.GetBytes(Convert.ToInt16(item.DictValue));
                                
                            break;
                        case DataTypes.UL32:
                            dictValue = BitConverter.GetBytes(Convert.ToInt32(item.DictValue));
                            break;
                        // DictValue must be a string that DateTime.Parse accepts. Its seconds
                        // after the Unix epoch are taken without time-zone conversion, the inverse
                        // of the UL32TimeStamp branch in ConvertToDict.
                        case DataTypes.UL32TimeStamp:
                            //计算时间戳                            
                            int ts = (int)(DateTime.Parse(item.DictValue) - new DateTime(1970, 1, 1)).TotalSeconds;
                            dictValue = BitConverter.GetBytes(ts);
                            break;
                        case DataTypes.FT32:
                            dictValue = BitConverter.GetBytes(Convert.ToSingle(item.DictValue));
                            break;
                        case DataTypes.BCD:
                            // ToHexBytes turns the digit text into bytes; this reversal and the
                            // one before output cancel out, keeping that byte order on the wire.
                            dictValue = item.DictValue.ToHexBytes();
                            Array.Reverse(dictValue);
                            break;
                    }

                    // A DataType with no case here leaves dictValue null, so the entry is left out
                    // and not counted.
                    if (dictValue != null)
                    {
                        //添加字典编号
                        list.AddRange(dictId);

                        //处理数据 逆序高低bytes
                        Array.Reverse(dictValue);

                        //添加字典值长度
                        list.Add((byte)dictValue.Length);

                        //添加字典值
                        list.AddRange(dictValue);

                        //增加字段个数
                        fieldCount++;
                    }
                }
                catch
                {

                }
            }
            // Returns null when nothing was encoded; otherwise the count byte is placed in front
            // of all entries.
            if (list.Count <= 0) return null;

            //设置字段个数
            list.Insert(0, fieldCount);
            
            return list.ToArray();
        }
    }
}
