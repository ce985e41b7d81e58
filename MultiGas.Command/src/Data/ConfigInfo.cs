/*
 * Serializes a product configuration to bytes or hex and parses it back. The layout is, in
 * BitConverter's native byte order: a 4-byte product-type length, the UTF-8 product type, an
 * 8-byte double of seconds since 1970-01-01, a 4-byte item count, then each item's length-prefixed
 * bytes from ConfigItem. A 16-byte trailer comes last. Deserialize compares that trailer with
 * ComputeMd5 of all preceding bytes before parsing anything. The string overloads only add hex
 * conversion around the byte versions.
 */
using MultiGas.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MultiGas.Command.Data
{
    class ConfigInfo
    {
        public string ProductType { get; set; }

        public List<ConfigItem> ConfigItems { get; set; } = new List<ConfigItem>();

        public DateTime CreateTime { get; private set; }

        public string Md5 { get; private set; }

        public byte[] Serialize()
        {
            byte[] productTypeArray = Encoding.UTF8.GetBytes(ProductType);
            byte[] productTypeLen = BitConverter.GetBytes(productTypeArray.Length);
            // The stamp is DateTime.Now at call time, so the CreateTime property of this instance
            // is not what gets written.
            byte[] createTime = BitConverter.GetBytes((DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds);
            byte[] configItemLen = BitConverter.GetBytes(ConfigItems.Count);
            List<byte> result = new List<byte>();
            result.AddRange(productTypeLen);
            result.AddRange(productTypeArray);
            result.AddRange(createTime);
            result.AddRange(configItemLen);
            foreach (var item in ConfigItems)
                result.AddRange(item.ToByteList());
            result.AppendMd5();
            return result.ToArray();
        }

        public static bool Deserialize(byte[] data,out ConfigInfo configInfo)
        {
            configInfo = null;
            // Requires at least one byte besides the 16-byte trailer.
            if (data.Length < 17)
                return false;
            // Both digests are compared as hex strings, so any single altered byte in the body
            // makes Deserialize return false with configInfo null.
            var headMd5 = data.Skip(data.Length - 16).ToArray().ToHexStr();
            var md5=data.Take(data.Length - 16).ToArray().ComputeMd5().ToHexStr();
            if (headMd5!=md5)
                return false;
            configInfo = new ConfigInfo();
            int idx = 0;

            int pstLen = BitConverter.ToInt32(data, idx);
            idx += 4;
            configInfo.ProductType = Encoding.UTF8.GetString(data, idx, pstLen);
            idx += pstLen;

            double time= BitConverter.ToDouble(data, idx);
            idx += 8;
            // A stored 3600.0 gives 1970-01-01 01:00:00.
            configInfo.CreateTime = new DateTime(1970,1,1).AddSeconds(time);

            int cfgLen = BitConverter.ToInt32(data, idx);
            idx += 4;
            for (int i = 0; i < cfgLen; i++)
            {
                // From advances idx past each item's length prefix and body, so items are read
                // back to back.
                configInfo.ConfigItems.Add(ConfigItem.From(data,ref idx));
            }

            // Md5 holds the hex of the trailer, so two identical serializations compare equal by
            // this string.
            configInfo.Md5 = headMd5;
            return true;
        }

        public string SerializeToString()
        {
            var datas = Serialize();
            return datas.ToHexStr();
        }
        
        public static bool Deserialize(string hex,out ConfigInfo configInfo)
        {
            var data = hex.ToHexBytes();
            return Deserialize(data,out configInfo);
        }
    }
}
