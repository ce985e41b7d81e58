/*
 * Decodes one length-prefixed stored record into a StoreDataItem and, when needed, extra items.
 * Byte 0 is the device id, byte 1 a length, byte 2 flags for an optional trailing timestamp and
 * location, byte 3 the value type, and the value starts at byte 4. Names and units come from
 * DeviceData.DeviceConfigItem through GetDeviceName. Configs that refer to the decoded device run
 * a script through LuaExecutorManager, and the items they produce are returned through
 * virtualItem.
 */
using MultiGas.Command.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MultiGas.Command.Model
{
    public partial class StoreDataItem
    {
        public int AnalogType { get; set; } = 1;

        public int DeviceId { get; set; }
        public int DataType { get; set; }// 1一字节 2两字节 4四字节 7八字节 10string 11坐标
        public string DeviceName { get; set; }
        public string Unit { get; set; }
        public bool HasTime { get; set; }
        public bool HasLocation { get; set; }

        public string DataValue1 { get; set; }// analogue1
        public string DataValue2 { get; set; }
        public DateTime RecordTime => new DateTime(1970, 1, 1).AddSeconds(TimeStamp);
        public long TimeStamp { get; set; }
        public float Lng { get; set; }
        public float Lat { get; set; }
        public int CoordinateType { get; set; } 

        public static StoreDataItem Create(byte[] data,out List<StoreDataItem> virtualItem)
        {
            virtualItem = null;
            if (data == null || data.Length < 4)
                return null;
            StoreDataItem item = new StoreDataItem();
            // byteLen is used only by the string and coordinate cases, to size their value bytes.
            byte byteLen = data[1];
            int idx = 0;
            item.DeviceId = data[0];
            string unit;
            item.DeviceName = GetDeviceName(item.DeviceId, 1,out unit);
            item.Unit = unit;
            item.HasTime = (data[2] & 0x01) > 0;
            item.HasLocation = ((data[2] >> 1) & 0x01) > 0;
            // Time and location sit at the end of the record, time first; with both flags set
            // tailLen is 13.
            int tailLen = (item.HasTime ? 4 : 0) + (item.HasLocation ? 9 : 0);
            // Each bound is checked on its own; with both flags set and type 4, the record needs
            // 17 bytes, and the tail bound is the larger.
            if (data.Length < 4 + tailLen || data.Length < 4 + GetValueLength(data[3]))
                return null;
            if (item.HasTime)
            {
                idx += 4;
                byte[] st = new byte[4];
                // With a location, the 4 time bytes start 13 from the end, e.g. at index 8 in a
                // 21-byte record; otherwise they are the last 4.
                if (item.HasLocation)
                    Array.Copy(data, data.Length - 4 - 4 - 1 - 4, st, 0, 4);
                else
                    Array.Copy(data, data.Length - 4, st, 0, 4);
                // Reversing before BitConverter reads the stamp most significant byte first on
                // little-endian machines; RecordTime treats it as seconds since 1970.
                Array.Reverse(st);
                item.TimeStamp = BitConverter.ToInt32(st, 0);
            }
            if (item.HasLocation)
            {
                idx += 9;
                byte[] lc = new byte[9];
                // The last 9 bytes hold longitude at 0, latitude at 4 and the coordinate type at
                // 8.
                Array.Copy(data, data.Length - 4 - 1 - 4, lc, 0, 9);
                item.CoordinateType = lc[8];
                item.Lng = lc.ToFloatBig(0);
                item.Lat = lc.ToFloatBig(4);
            }
            item.DataType = data[3];
            // Types 0, 1 and 8 are single bytes, 2 to 7 use the matching reader at offset 4, and
            // both value strings get the same text.
            switch (item.DataType)
            {
                case 0:
                case 1:
                    item.DataValue2 = item.DataValue1 = data[4].ToString();
                    break;
                case 2:
                case 3:
                    item.DataValue2 = item.DataValue1 = data.ToShortBig(4).ToString();
                    break;
                case 4:
                case 5:
                    item.DataValue2 = item.DataValue1 = data.ToIntBig(4).ToString();
                    break;
                case 6:
                    item.DataValue2 = item.DataValue1 = data.ToFloatBig(4).ToString();
                    break;
                case 7:
                    item.DataValue2 = item.DataValue1 = data.ToDoubleBig(4).ToString();
                    break;
                case 8:
                    item.DataValue2 = item.DataValue1 = data[4].ToString();
                    break;
                case 9:
                    {
                        // Type 9 carries two raw shorts scaled by 10, e.g. 251 becomes "25.1"; the
                        // second value goes to a channel-2 item.
                        item.DataValue1 = (data.ToShortBig(4) / 10.0).ToString("f1");
                        item.DataValue2 = (data.ToShortBig(6) / 10.0).ToString("f1");
                        var devName = GetDeviceName(item.DeviceId, 2, out unit);
                        // The extra item uses AnalogType 2, so its name and unit come from the
                        // config row for channel 2 of the same device.
                        virtualItem = new List<StoreDataItem>()
                        {
                             new StoreDataItem() { DeviceId = item.DeviceId,AnalogType=2, DeviceName =devName,  Unit = unit,DataValue1=item.DataValue2,DataValue2=item.DataValue2,DataType=item.DataType,TimeStamp=item.TimeStamp}
                        };
                    }
                    break;
                case 10:
                    string text = string.Empty;
                    // Text length is byteLen less the tail and 2 more bytes; byteLen 12 with a
                    // timestamp gives 6 bytes from index 4. A decoding failure leaves the text
                    // empty.
                    if (byteLen - idx - 2 > 0)
                    {
                        byte[] sdata = new byte[byteLen - idx - 2];
                        Array.Copy(data, 4, sdata, 0, sdata.Length);
                        try
                        {
                            text = Encoding.GetEncoding("GB2312").GetString(sdata);
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                    item.DataValue2 = item.DataValue1 = text;
                    break;
                case 11:
                    // A coordinate value overwrites any location taken from the tail, and fewer
                    // than 9 value bytes leave those fields unchanged.
                    if (byteLen - idx - 2 >= 9)
                    {
                        byte[] ldata = new byte[byteLen - idx - 2];
                        Array.Copy(data, 4, ldata, 0, ldata.Length);
                        item.CoordinateType = ldata[8];
                        item.Lng = ldata.ToFloatBig(0);
                        item.Lat = ldata.ToFloatBig(4);
                    }
                        
                    break;
            }
            // Derived items are appended after any channel-2 item, and virtualItem becomes a list
            // even when no script succeeds.
            if (DeviceData.DeviceConfigItem != null && DeviceData.DeviceConfigItem.Any(d => d.ReferNodeId == item.DeviceId))
            {
                var derivedItems = virtualItem ?? new List<StoreDataItem>();
                var items = DeviceData.DeviceConfigItem.FindAll(d => d.ReferNodeId == item.DeviceId);
                items.ForEach(d  =>
                {
                    try
                    {
                        object[] outArg;
                        string error;
                        // The script input is DataValue1 or DataValue2, chosen by ReferAnalogType;
                        // a parse or script failure skips only that config.
                        var result=TORVEVEX.ChannelConfig.LuaExecutorManager.Instance[d.Script].Exec("ScriptFunc",out outArg, out error, float.Parse(d.ReferAnalogType == 1 ? item.DataValue1 : item.DataValue2));
                        if (result)
                        {
                            // Derived items take their id, name and unit from the config and share
                            // the record's timestamp; only DataValue1 is set.
                            derivedItems.Add(new StoreDataItem() { DeviceId = d.NodeId, DeviceName = d.FactorName, Unit = d.FactorUnit, DataValue1 = outArg[0].ToString(), TimeStamp = item.TimeStamp });
                        }
                        
                    }
                    catch
                    {
                    }
                    
                });
                virtualItem= derivedItems;
                
            }
            return item;
        }

        /// <summary>
        /// Fixed byte counts per value type for the length check; 10, 11 and unknown types return
        /// 0, which leaves only the 4-byte header bound.
        /// </summary>
        private static int GetValueLength(int dataType)
        {
            switch (dataType)
            {
                case 0:
                case 1:
                case 8:
                    return 1;
                case 2:
                case 3:
                    return 2;
                case 4:
                case 5:
                case 6:
                case 9:
                    return 4;
                case 7:
                    return 8;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Only a config row matching both NodeId and AnalogType supplies a name and unit;
        /// otherwise unit stays empty and the not-matched label is returned.
        /// </summary>
        public static string GetDeviceName(int deviceId,int AnalogType,out string unit)
        {
            unit = "";
            if (DeviceData.DeviceConfigItem != null)
            {
                var config = DeviceData.DeviceConfigItem.Find(c => c.NodeId == deviceId && c.AnalogType == AnalogType);
                if (config != null)
                {
                    unit = MultiGas.Common.MutiLanManager.Instance[config.FactorUnit];
                    return MultiGas.Common.MutiLanManager.Instance[config.FactorName];
                }
                else
                    return MultiGas.Common.MutiLanManager.Instance["未匹配到设备"];
            }
            else
            {
                return MultiGas.Common.MutiLanManager.Instance["未匹配到设备"];
            }
        }


    }
}
