/*
 * Decodes one fixed-layout stored record of at least 13 bytes into a StoreDataItem, and turns its
 * packed bit fields into numbers and display text. Create pulls the timestamp, flag bytes and
 * value out of the buffer, hands each flag byte to the small bit-decoding helpers, and feeds their
 * numeric results into the name lookups. The device id goes to GetDeviceName and GetDeposit, and
 * the baud id goes to GetBaudRat. Which helpers read byte 8 depends on the static
 * DictItemManager.version, so records decode with the older layout until a dictionary read has set
 * that version to 120 or more.
 */
using MultiGas.Common;
using System;

namespace MultiGas.Command.Model
{
    public partial class StoreDataItem
    {
        /// <summary>
        /// DateTime built by adding TimeStamp seconds to the Unix epoch base, with no time-zone
        /// conversion.
        /// </summary>
        public DateTime RecordTime
        {
            get
            {
                return new DateTime(1970, 1, 1).AddSeconds(TimeStamp);
            }
        }
        /// <summary>
        /// 时间戳
        /// </summary>
        public long TimeStamp { get; set; }
        /// <summary>
        /// 设备Id
        /// </summary>
        public int DeviceId { get; set; }
        /// <summary>
        /// 设备名称
        /// </summary>
        public string DeviceName { get; set; }
        /// <summary>
        /// 记录类型
        /// </summary>
        public string RecordType { get; set; }
        /// <summary>
        /// 事件类型
        /// </summary>
        public string EventType { get; set; }
        /// <summary>
        /// 波特率地址
        /// </summary>
        public int BaudRateId { get; set; }
        /// <summary>
        /// 波特率
        /// </summary>
        public string BaudRate { get; set; }
        /// <summary>
        /// 设备状态（0：不在线；1：在线）
        /// </summary>
        public string DeviceState { get; set; }
        /// <summary>
        /// Modbus地址
        /// </summary>
        public string ModbusAddr { get; set; }
        /// <summary>
        /// 沉积物Id
        /// </summary>
        public int DepositId { get; set; }
        /// <summary>
        /// 沉积物名称
        /// </summary>
        public string DepositName { get; set; }
        /// <summary>
        /// 数据精度
        /// </summary>
        public int Accuracy { get; set; }
        /// <summary>
        /// 数据返回值
        /// </summary>
        public float DataValue { get; set; }

        /// <summary>
        /// Byte layout: 0–3 timestamp, low byte first; 4 record and event flags; 5 device type and
        /// baud bits; 6 online flag; 7 Modbus address; 8 channel and accuracy bits; 9–12 the float
        /// value. A buffer shorter than 13 bytes throws IndexOutOfRangeException, which this method
        /// does not catch.
        /// </summary>
        public static StoreDataItem Create(byte[] data)
        {
            var item = new StoreDataItem();
            var time = new byte[4];
            // Bytes 0–3 are copied in reverse so the hex parse treats data[3] as the high byte: 80
            // 5C 2B 65 becomes 0x652B5C80.
            time[0] = data[3];
            time[1] = data[2];
            time[2] = data[1];
            time[3] = data[0];
            var timeStamp = Convert.ToInt32(time.ToHexStr(false), 16);
            // A zero or negative stamp means no record and yields null; base-16 ToInt32 reads
            // FFFFFFFF as -1, so a slot filled with 0xFF is rejected too.
            if (timeStamp <= 0)
                return null;
            item.TimeStamp = timeStamp;
            var recordTypeId = data[4];
            // Byte 4 feeds two fields: GetRecordType reads bits 0x20 and 0x10, and GetEventType
            // reads bits 0x04 to 0x01.
            item.RecordType = GetRecordType(recordTypeId);
            item.EventType = GetEventType(recordTypeId);
            var deviceCode = data[5];
            // Byte 5 also carries two fields: the low nibble gives the device type, and bits 0x20
            // to 0x80 give the baud setting. For example, 0x62 gives device 2 and baud id 3, shown
            // as "9600".
            item.DeviceId = GetDeviceId(deviceCode);
            item.BaudRateId = GetBaudRateId(deviceCode);
            item.DeviceName = GetDeviceName(item.DeviceId);
            // The name and rate text are looked up from DeviceId and BaudRateId, so those two must
            // be set before these lines run.
            item.BaudRate = GetBaudRat(item.BaudRateId);

            var deviceState = Convert.ToString(data[6], 10);
            // Only 0 means offline; every other byte value is treated as online.
            if (deviceState == "0")
                item.DeviceState = "不在线";
            else
                item.DeviceState = "在线";
            // The address is kept as decimal text, e.g. 0x0A becomes "10".
            item.ModbusAddr = Convert.ToString(data[7], 10);
            var depositId = data[8];
            // Byte 8 is split by firmware version. Below 120, the channel is in bits 0–1 and the
            // accuracy in bits 3–4; from 120 on, the channel is in bits 0–3 and the accuracy in
            // bits 6–7. For 0x4A the old layout gives channel 2 and accuracy 1, the new one
            // channel 10 and accuracy 1. version stays 0 until ConvertToDict has parsed id 0x157C.
            if (DictItemManager.version < 120)
            {
                item.DepositId = GetDepositId(depositId);
                item.Accuracy = GetAccuracy(depositId);            
            }
            else
            {
                item.DepositId = GetDepositId2(depositId);
                item.Accuracy = GetAccuracy2(depositId);
            }
            // The channel name depends on both the device id and the channel number decoded above.
            item.DepositName = GetDeposit(item.DeviceId, item.DepositId);
            var value = new byte[4];
            // Value bytes are copied in buffer order with no reversal, unlike the timestamp, so
            // BitConverter reads them in host byte order.
            value[0] = data[9];
            value[1] = data[10];
            value[2] = data[11];
            value[3] = data[12];
            item.DataValue = GetValueByAccuracy(value, item.Accuracy);
            return item;
        }

        /// <summary>
        /// Reads the four bytes from offset 0 as a single-precision float with BitConverter; data
        /// needs at least four bytes.
        /// </summary>
        public static float GetValueByAccuracy(byte[] data, int accuracy)
        {
            return BitConverter.ToSingle(data, 0);
        }

        /// <summary>
        /// Two-bit accuracy from bits 0x10 and 0x08, equal to (b &gt;&gt; 3) &amp; 3: 0x18 gives 3,
        /// 0x10 gives 2 and 0x08 gives 1.
        /// </summary>
        public static int GetAccuracy(byte depositId)
        {
            if ((depositId & 0x10) > 0 && (depositId & 0x08) > 0)
                return 3;
            if ((depositId & 0x10) > 0)
                return 2;
            if ((depositId & 0x08) > 0)
                return 1;
            return 0;
        }

        /// <summary>
        /// The same decoding for the newer layout, on bits 0x80 and 0x40, equal to (b &gt;&gt; 6)
        /// &amp; 3; e.g. 0xC0 gives 3 and 0x40 gives 1.
        /// </summary>
        public static int GetAccuracy2(byte depositId)
        {
            if ((depositId & 0x80) > 0 && (depositId & 0x40) > 0)
                return 3;
            if ((depositId & 0x80) > 0)
                return 2;
            if ((depositId & 0x40) > 0)
                return 1;
            return 0;
        }

        /// <summary>
        /// 沉积物编号 2:0
        /// </summary>
        /// <param name="depositId"></param>
        /// <returns></returns>
        public static int GetDepositId(byte depositId)
        {
            // The value is the two low bits, b & 3, so 0x4A gives 2; all higher bits are ignored.
            if ((depositId & 0x02) > 0 && (depositId & 0x01) > 0)
                return 3;
            if ((depositId & 0x02) > 0)
                return 2;
            if ((depositId & 0x01) > 0)
                return 1;
            return 0;
        }

        /// <summary>
        /// 沉积物编号 3:0
        /// </summary>
        /// <param name="depositId"></param>
        /// <returns></returns>
        public static int GetDepositId2(byte depositId)
        {
            // For 0 to 10 the result equals the low nibble, b & 0x0F. Checks run from the top bit
            // down and the first match wins, so 0x0B gives 10, 0x0C gives 8 and 0x0F gives 10.
            if ((depositId & 0x08) > 0 && (depositId & 0x02) > 0)
                return 10;
            if ((depositId & 0x08) > 0 && (depositId & 0x01) > 0)
                return 9;
            if ((depositId & 0x08) > 0 )
                return 8;
            if ((depositId & 0x04) > 0 && (depositId & 0x02) > 0 && (depositId & 0x01) > 0)
                return 7;
            if ((depositId & 0x04) > 0 && (depositId & 0x02) > 0)
                return 6;
            if ((depositId & 0x04) > 0 && (depositId & 0x01) > 0)
                return 5;
            if ((depositId & 0x04) > 0)
                return 4;
            if ((depositId & 0x02) > 0 && (depositId & 0x01) > 0)
                return 3;
            if ((depositId & 0x02) > 0)
                return 2;
            if ((depositId & 0x01) > 0)
                return 1;
            return 0;
        }

        /// <summary>
        /// 获取沉积物信息
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="depositid"></param>
        /// <returns></returns>
        public static string GetDeposit(int deviceId, int depositid)
        {
            // Devices without sub-channels return a fixed name and ignore depositid. Multi-channel
            // devices map channel numbers from 1 upward to a suffixed name, and any unlisted
            // device or channel returns an error text. For devices 11 and 12, odd channels are
            // humidity and even ones temperature, so channel 4 is the second temperature.
            switch (deviceId)
            {
                //水分
                case 1:
                    return "水分";
                //温度水分
                case 2:
                    {
                        if (depositid == 1)
                            return "温度水分-水分";
                        if (depositid == 2)
                            return "温度水分-温度";
                        return "错误";
                    }
                //电导率
                case 3:
                    return "电导率";
                //温度水分电导率
                case 4:
                    {
                        if (depositid == 1)
                            return "温度水分电导率-水分";
                        if (depositid == 2)
                            return "温度水分电导率-温度";
                        if (depositid == 3)
                            return "温度水分电导率-电导率";
                        return "名称错误";
                    }
                //氮
                case 5:
                    return "氮";
                //磷
                case 6:
                    return "磷";
                //钾
                case 7:
                    return "钾";
                //氮磷钾三合一
                case 8:
                    {
                        if (depositid == 1)
                            return "氮磷钾三合一-氮";
                        if (depositid == 2)
                            return "氮磷钾三合一-磷";
                        if (depositid == 3)
                            return "氮磷钾三合一-钾";
                        return "名称错误";
                    }
                //5层土壤湿度
                case 9:
                    {
                        if (depositid == 1)
                            return "5层土壤湿度-湿度1";
                        if (depositid == 2)
                            return "5层土壤湿度-湿度2";
                        if (depositid == 3)
                            return "5层土壤湿度-湿度3";
                        if (depositid == 4)
                            return "5层土壤湿度-湿度4";
                        if (depositid == 5)
                            return "5层土壤湿度-湿度5";
                        return "名称错误";
                    }
                //3层土壤湿度
                case 10:
                    {
                        if (depositid == 1)
                            return "3层土壤湿度-湿度1";
                        if (depositid == 2)
                            return "3层土壤湿度-湿度2";
                        if (depositid == 3)
                            return "3层土壤湿度-湿度3";                        
                        return "名称错误";
                    }
                //3层土壤温湿度
                case 11:
                    {
                        if (depositid == 1)
                            return "3层土壤温湿度-湿度1";
                        if (depositid == 2)
                            return "3层土壤温湿度-温度1";
                        if (depositid == 3)
                            return "3层土壤温湿度-湿度2";
                        if (depositid == 4)
                            return "3层土壤温湿度-温度2";
                        if (depositid == 5)
                            return "3层土壤温湿度-湿度3";
                        if (depositid == 6)
                            return "3层土壤温湿度-温度3";
                        return "名称错误";
                    }
                //5层土壤温湿度
                case 12:
                    {
                        if (depositid == 1)
                            return "5层土壤温湿度-湿度1";
                        if (depositid == 2)
                            return "5层土壤温湿度-温度1";
                        if (depositid == 3)
                            return "5层土壤温湿度-湿度2";
                        if (depositid == 4)
                            return "5层土壤温湿度-温度2";
                        if (depositid == 5)
                            return "5层土壤温湿度-湿度3";
                        if (depositid == 6)
                            return "5层土壤温湿度-温度3";
                        if (depositid == 7)
                            return "5层土壤温湿度-湿度4";
                        if (depositid == 8)
                            return "5层土壤温湿度-温度4";
                        if (depositid == 9)
                            return "5层土壤温湿度-湿度5";
                        if (depositid == 10)
                            return "5层土壤温湿度-温度5";
                        return "名称错误";
                    }
                case 13:
                    return "土壤PH";
                // Device 14 has three channels, numbered 1 to 3.
                case 14:
                    {
                        if (depositid == 1)
                            return "油烟-油烟";
                        if (depositid == 2)
                            return "油烟-非甲烷总烃";
                        if (depositid == 3)
                            return "油烟-颗粒物";                       
                        return "名称错误";
                    }
                default:
                    return "名称错误";
            }
        }

        /// <summary>
        /// 获取波特率Id
        /// </summary>
        /// <param name="deviceCode"></param>
        /// <returns></returns>
        public static int GetBaudRateId(byte deviceCode)
        {
            // Bit 0x80 overrides the rest and gives 4; otherwise bits 0x40 and 0x20 form a two-bit
            // value, (b >> 5) & 3, so 0x60 gives 3 and 0x20 gives 1.
            if ((deviceCode & 0x80) > 0)
                return 4;
            if ((deviceCode & 0x40) > 0 && (deviceCode & 0x20) > 0)
                return 3;
            if ((deviceCode & 0x40) > 0)
                return 2;
            if ((deviceCode & 0x20) > 0)
                return 1;
            return 0;
        }

        public static string GetBaudRat(int baudRateId)
        {
            // Only ids 1 to 3 map to a rate; 0, 4 and any other id return "NANA", so a record with
            // bit 0x80 set always shows that text.
            switch (baudRateId)
            {
                case 1:
                    return "2400";
                case 2:
                    return "4800";
                case 3:
                    return "9600";
                default:
                    return "NANA";
            }
        }

        /// <summary>
        /// 设备类型 4:0
        /// </summary>
        /// <param name="deviceCode"></param>
        /// <returns></returns>
        public static int GetDeviceId(byte deviceCode)
        {
            //0x08 0x04 0x02 
            if ((deviceCode & 0x08) > 0 && (deviceCode & 0x04) > 0 && (deviceCode & 0x02) > 0)
                return 14;
            //0x08 0x04 0x01
            if ((deviceCode & 0x08) > 0 && (deviceCode & 0x04) > 0 && (deviceCode & 0x01) > 0)
                return 13;
             //0x08 0x04 
            if ((deviceCode & 0x08) > 0 && (deviceCode & 0x04) > 0)
                return 12;
            //0x08 0x02 0x01 
            if ((deviceCode & 0x08) > 0 && (deviceCode & 0x02) > 0 && (deviceCode & 0x01) > 0)
                return 11;
             //0x08 0x02 
            if ((deviceCode & 0x08) > 0 && (deviceCode & 0x02) > 0)
                return 10;
            //0x08 0x01 
            if ((deviceCode & 0x08) > 0 && (deviceCode & 0x01) > 0)
                return 9;
            //0x08 
            if ((deviceCode & 0x08) > 0)
                return 8;

            // Any code with bit 0x08 has returned above, so only bits 0x04 to 0x01 remain here.
            // Overall, results 0 to 14 equal the low nibble b & 0x0F, and 0x0F gives 14 because
            // the 0x02 test comes before the 0x01 test.
            if ((deviceCode & 0x04) > 0 && (deviceCode & 0x02) > 0 && (deviceCode & 0x01) > 0)
                return 7;
            if ((deviceCode & 0x04) > 0 && (deviceCode & 0x02) > 0)
                return 6;
            if ((deviceCode & 0x04) > 0 && (deviceCode & 0x01) > 0)
                return 5;
            if ((deviceCode & 0x04) > 0)
                return 4;
            if ((deviceCode & 0x02) > 0 && (deviceCode & 0x01) > 0)
                return 3;
            if ((deviceCode & 0x02) > 0)
                return 2;
            if ((deviceCode & 0x01) > 0)
                return 1;
            return 0;
        }

        /// <summary>
        /// Ids 1 to 14 follow the same device list as GetDeposit; any other id, including 0 from a
        /// device code with no low bits set, gives the error text.
        /// </summary>
        public static string GetDeviceName(int deviceId)
        {
            switch (deviceId)
            {
                //水分
                case 1:
                    return "水分";
                //温度水分
                case 2:
                    return "温度水分";
                //电导率
                case 3:
                    return "电导率";
                //温度水分电导率
                case 4:
                    return "温度水分电导率";
                //氮
                case 5:
                    return "氮";
                //磷
                case 6:
                    return "磷";
                //钾
                case 7:
                    return "钾";
                //氮磷钾三合一
                case 8:
                    return "氮磷钾三合一";
                //5层土壤湿度
                case 9:
                    return "5层土壤湿度";
                //3层土壤湿度
                case 10:
                    return "3层土壤湿度";
                //3层土壤温湿度
                case 11:
                    return "3层土壤温湿度";
                //5层土壤温湿度
                case 12:
                    return "5层土壤温湿度";
                //土壤PH
                case 13:
                    return "土壤PH";
                //油烟
                case 14:
                    return "油烟";
                default:
                    return "名称错误";
            }
        }

        /// <summary>
        /// 记录类型 5:0
        /// </summary>
        /// <param name="recordTypeId"></param>
        /// <returns></returns>
        public static string GetRecordType(byte recordTypeId)
        {
           
            // Bit 0x20 is tested first, so a byte with both 0x20 and 0x10 set reports an alarm
            // rather than a data record.
            if ((recordTypeId & 0x20) > 0)
                return "发生报警";
            if ((recordTypeId & 0x10) > 0)
                return "记录数据";
            return "无";
        }

        /// <summary>
        /// 事件类型 3:0
        /// </summary>
        /// <param name="eventTypeId"></param>
        public static string GetEventType(byte eventTypeId)
        {
            // The first test needs both 0x02 and 0x01, so 0x03 and 0x07 give the first result
            // before 0x04 is checked, while 0x05 and 0x06 fall to the 0x04 result. The text
            // returned for 0x02 alone ends with a space, so exact comparisons against it must
            // include that space.
            if ((eventTypeId & 0x02) > 0 && (eventTypeId & 0x01) > 0)
                return "下限";
            if ((eventTypeId & 0x04) > 0)
                return "下下限";
            if ((eventTypeId & 0x02) > 0)
                return "上限 ";
            if ((eventTypeId & 0x01) > 0)
                return "上上限";
            return "无";
        }
    }
}
