/*
 * Checks the dictionary rules of DictItemManager. Each test builds its own manager from a device
 * config, or uses the shared instance where it only reads. Replies are built in the layout
 * DataResolver hands on, then decoded, so each test checks values both ways. Further tests cover
 * stored records whose channel and accuracy depend on the static firmware version, and config
 * items that must survive serialisation.
 */
using MultiGas.Command.Data;
using MultiGas.Command.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace MultiGas.Tests
{
    public class RuleTests
    {
        /// <summary>
        /// A dictionary reply as DataResolver hands it on: start, length, 0x20, count, then id, length, value.
        /// </summary>
        private static byte[] Reply(params byte[] fields)
        {
            // 64 bytes, as a device reply. Byte 2 is the dictionary reply code and byte 3 says one
            // item follows from byte 4.
            var data = new byte[64];
            data[2] = 0x20;
            data[3] = 1;
            Array.Copy(fields, 0, data, 4, fields.Length);
            return data;
        }

        /// <summary>
        /// A registry of its own, so the program's built-in one stays as it is.
        /// </summary>
        private static DictItemManager FromConfig(params DictConfig[] dicts)
        {
            // The second argument allows a non-public constructor, so the test gets a fresh
            // instance rather than the shared singleton.
            var manager = (DictItemManager)Activator.CreateInstance(typeof(DictItemManager), true);
            // 4097 and 4099 are 0x1001 and 0x1003, marked read-only. 4098 is 0x1002, shown as a
            // date.
            manager.InitFromDeviceConfig(new DeviceConfig
            {
                DictConfig = dicts.ToList(),
                ExtInfo = new List<ExtInfo>
                {
                    new ExtInfo { Type = "ReadOnlyDicts", Config = new Dictionary<string, string> { { "dictIds", "4097,4099" } } },
                    new ExtInfo { Type = "format_dict", Config = new Dictionary<string, string> { { "dictId", "4098" }, { "formatType", "date" } } }
                }
            });
            return manager;
        }

        [Fact]
        public void DeviceConfigSetsReadOnlyAndDateRules()
        {
            // 0x1005 has an undefined data type, 99, and is left out of DictIds. 0x1002 still gets
            // Sort 2.
            var manager = FromConfig(
                new DictConfig { DictId = 0x1001, Description = "a", DataType = DataTypes.US16 },
                new DictConfig { DictId = 0x1005, Description = "unknown", DataType = (DataTypes)99 },
                new DictConfig { DictId = 0x1002, Description = "b", DataType = DataTypes.UL32 });
            Assert.Equal(new short[] { 0x1001, 0x1002 }, manager.DictIds);
            Assert.Equal(2, manager[0x1002].Sort);

            // Id 0x1001, length 2, value 0x003C, so the shown value is 60. The id is read-only
            // through the ExtInfo list.
            var a = manager.ConvertToDict(Reply(0x10, 0x01, 2, 0x00, 0x3C)).Single();
            Assert.Equal("60", a.DictValue);
            Assert.True(a.ReadOnly);
            // 0x00015180 is 86400 seconds, one day, formatted through the date rule on 0x1002.
            // 0x1002 is not in the read-only list.
            var b = manager.ConvertToDict(Reply(0x10, 0x02, 4, 0x00, 0x01, 0x51, 0x80)).Single();
            Assert.Equal("1970-01-02 00:00:00", b.DictValue);
            Assert.False(b.ReadOnly);
        }

        [Fact]
        public void TextFloatAndBcdValuesGoBothWays()
        {
            var manager = FromConfig(
                new DictConfig { DictId = 0x1003, DataType = DataTypes.UTF08 },
                new DictConfig { DictId = 0x1004, DataType = DataTypes.FT32 },
                new DictConfig { DictId = 0x1006, DataType = DataTypes.BCD });
            // Each value is encoded and then decoded again. Skip(1) drops the leading item count,
            // leaving id, length and value as Reply expects.
            foreach (var value in new[] { manager.CreateDict(0x1003, "MG-4"), manager.CreateDict(0x1004, "1.5"), manager.CreateDict(0x1006, "00201231") })
            {
                var bytes = manager.ConvertToBytes(value);
                Assert.Equal(value.DictValue, manager.ConvertToDict(Reply(bytes.Skip(1).ToArray())).Single().DictValue);
            }
            // BCD packs two digits per byte: "00201231" becomes 0x00 0x20 0x12 0x31, after count
            // 1, id 0x1006 and length 4.
            Assert.Equal(new byte[] { 1, 0x10, 0x06, 4, 0x00, 0x20, 0x12, 0x31 }, manager.ConvertToBytes(manager.CreateDict(0x1006, "00201231")));
        }

        [Fact]
        public void ConvertToBytesLeavesOutUnknownIdsAndBadValues()
        {
            var manager = DictItemManager.Instance;
            // The unknown id 0x1234 and the non-numeric "abc" are dropped. Only "60" is encoded:
            // count 1, id 0x1586, length 2, value 0x003C.
            var bytes = manager.ConvertToBytes(new DictItem { DictId = 0x1234, DictValue = "1" }, manager.CreateDict(0x1586, "abc"), manager.CreateDict(0x1586, "60"));
            Assert.Equal(new byte[] { 1, 0x15, 0x86, 2, 0x00, 0x3C }, bytes);
            // Here the whole result is null rather than one item being dropped.
            Assert.Null(manager.ConvertToBytes(manager.CreateDict(0x1583, "300")));
        }

        [Fact]
        public void StoredChannelAndAccuracyFollowTheFirmwareVersion()
        {
            var record = new byte[] { 0x80, 0x7E, 0x0E, 0x6B, 0x10, 0x6C, 1, 5, 0x8A, 0, 0, 0xAC, 0x41, 0, 0, 0 };
            // DictItemManager.version is static and shared, so the finally block restores it for
            // the other tests.
            int version = DictItemManager.version;
            try
            {
                // The same record gives channel 2 with accuracy 1 at version 119, and channel 10
                // with accuracy 2 at version 120. The channel name follows the channel.
                DictItemManager.version = 119;
                var old = StoreDataItem.Create(record);
                Assert.Equal(2, old.DepositId);
                Assert.Equal(1, old.Accuracy);
                Assert.Equal("5层土壤温湿度-温度1", old.DepositName);
                DictItemManager.version = 120;
                var now = StoreDataItem.Create(record);
                Assert.Equal(10, now.DepositId);
                Assert.Equal(2, now.Accuracy);
                Assert.Equal("5层土壤温湿度-温度5", now.DepositName);
                Assert.Equal(21.5f, now.DataValue);
                // With byte 3 changed, Create rejects the record and returns null.
                record[3] = 0x80;
                Assert.Null(StoreDataItem.Create(record));
            }
            finally
            {
                DictItemManager.version = version;
            }
        }

        [Fact]
        public void ConfigItemsKeepTheirReferenceThroughSaveAndLoad()
        {
            var item = new ConfigItem { NodeId = 7, AnalogType = 1, FactorName = "露点", FactorUnit = "℃", ReferNodeId = 3, ReferAnalogType = 2, Script = "return x" };
            var info = new ConfigInfo { ProductType = "1002" };
            info.ConfigItems.Add(item);
            ConfigInfo loaded;
            // Deserialize reports success through its return value and hands the result back
            // through the out parameter.
            Assert.True(ConfigInfo.Deserialize(info.Serialize(), out loaded));
            var back = loaded.ConfigItems.Single();
            // The values are compared boxed, so the cast to byte is needed for the ReferAnalogType
            // element to count as equal.
            Assert.Equal(new object[] { 3, (byte)2, "return x" }, new object[] { back.ReferNodeId, back.ReferAnalogType, back.Script });
            Assert.True(back.IsEquals(item) && item.Clone().IsEquals(item));
            // A change to FactorUnit alone is enough to make IsEquals false.
            back.FactorUnit = "%";
            Assert.False(back.IsEquals(item));
        }
    }
}
