/*
 * Parses a device-type frame and, by setting the static DeviceType, loads that type's
 * configuration for the whole process. The setter first loads configuration items from a cached
 * .cif file under "Device Types" in the application base directory. If that file is missing, it
 * queries ApiConfigItem and caches the result. It then loads dictionary configuration the same
 * way, from a compressed JSON "_dict.c" file or from DeviceConfig.Query, and passes it to
 * DictItemManager. All of this state is static, so each new DeviceData replaces the configuration
 * every later parse uses.
 */
using MultiGas.Command.Model;
using System;
using System.Collections.Generic;
using System.IO;

namespace MultiGas.Command.Data
{
    class DeviceData : IData
    {
        /// <summary>
        /// Null when neither the cache file nor the query gave a configuration that passed
        /// deserialization.
        /// </summary>
        static internal List<ConfigItem> DeviceConfigItem;
        static internal int _DeviceType;
        static internal int DeviceType
        {
            get
            {
                return _DeviceType;
            }
            set
            {
                try
                {
                    string typeStr = value.ToString();
                    string type = typeStr;
                    // Only the .cif name gets the "_en" suffix; the dictionary file below uses the
                    // plain type number.
                    if(Common.AppLog.IsEnVer)
                        typeStr += "_en";
                    string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Device Types", typeStr + ".cif");
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    // Cleared first so a failed load leaves null rather than the previous type's
                    // items.
                    DeviceConfigItem = null;
                    if (File.Exists(path))
                    {
                        ConfigInfo configInfo;
                        if (ConfigInfo.Deserialize(File.ReadAllBytes(path), out configInfo))
                        {
                            DeviceConfigItem = configInfo.ConfigItems;
                        }
                    }
                    else
                    {
                        var apiResult = ApiConfigItem.Query(typeStr);
                        if (apiResult.Code == 1000)
                        {
                            ConfigInfo configInfo;
                            // The API returns hex text; the cache file stores the decoded bytes,
                            // matching the ReadAllBytes branch above.
                            if (ConfigInfo.Deserialize(apiResult.Data.Value, out configInfo))
                            {
                                DeviceConfigItem = configInfo.ConfigItems;
                                File.WriteAllBytes(path,apiResult.Data.Value.ToHexBytes());
                            }
                        }
                    }
                    type = value.ToString();
                    path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Device Types", type + "_dict.c");
                    if (File.Exists(path))
                    {
                        // The cached file holds the Compress output of the serialized ResultData
                        // written in the else branch, so Decompress reverses it before JSON
                        // parsing.
                        var result = Newtonsoft.Json.JsonConvert.DeserializeObject<ResultData<DeviceConfig>>(File.ReadAllText(path).Decompress());
                        DictItemManager.Instance.InitFromDeviceConfig(result.Data);
                    }
                    else
                    {
                        var result = DeviceConfig.Query(type);
                        if (result.Code == 1000)
                        {
                            DictItemManager.Instance.InitFromDeviceConfig(result.Data);
                            // The whole ResultData is cached, not just Data, so the file
                            // deserializes to the same type read above.
                            File.WriteAllText(path,Newtonsoft.Json.JsonConvert.SerializeObject(result).Compress());
                        }
                    }

                    _DeviceType = value;
                }
                catch (Exception ex)
                {
                    Common.AppLog.Write("DeviceData," + ex.Message);
                    // The type is stored even when loading throws, so DeviceType reflects the last
                    // value set while the configuration may be missing or partial.
                    _DeviceType = value;
                }
            }
        }

        public DeviceData(byte[] data)
        {
            // Reads a 16-bit value at offset 3 of the frame; assigning it runs the full loading
            // chain, including any network queries, inside this constructor.
            DeviceType = data.ToShortBig(3);
            Common.AppLog.Write($"设备类型: {DeviceType}");
        }

        /// <summary>
        /// Maps device type codes 1002, 1005 and 1209 to the same eleven channel names: wind speed,
        /// wind direction (indexes 1 and 2), temperature, humidity, noise, atmospheric pressure,
        /// illumination, rainfall, PM2.5 and PM10.
        /// </summary>
        internal static Dictionary<int, Dictionary<int, string>> DeviceDict = new Dictionary<int, Dictionary<int, string>>
        {
            {1002,new Dictionary<int,string>(){
                { 0,"风速"},
                { 1,"风向"},
                { 2,"风向"},
                { 3,"温度"},
                { 4,"湿度"},
                { 5,"噪声"},
                { 6,"大气压力"},
                { 7,"光照"},
                { 8,"雨量"},
                { 9,"PM2.5"},
                { 10,"PM10"}
                }
            }
        ,
            {1005,new Dictionary<int,string>(){
                { 0,"风速"},
                { 1,"风向"},
                { 2,"风向"},
                { 3,"温度"},
                { 4,"湿度"},
                { 5,"噪声"},
                { 6,"大气压力"},
                { 7,"光照"},
                { 8,"雨量"},
                { 9,"PM2.5"},
                { 10,"PM10"}
                }
            },
            {1209,new Dictionary<int,string>(){
                { 0,"风速"},
                { 1,"风向"},
                { 2,"风向"},
                { 3,"温度"},
                { 4,"湿度"},
                { 5,"噪声"},
                { 6,"大气压力"},
                { 7,"光照"},
                { 8,"雨量"},
                { 9,"PM2.5"},
                { 10,"PM10"}
                }
            }
        };
    }
}
