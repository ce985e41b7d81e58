/*
 * Holds one device type's dictionary entries and extension settings, and turns each entry into a
 * DictItem with a given sort order.
 */
using System;
using System.Collections.Generic;

namespace MultiGas.Command.Model
{
    /// <summary>
    /// 设备类型的字典配置
    /// </summary>
    public class DeviceConfig
    {
        public List<DictConfig> DictConfig { get; set; }

        public List<ExtInfo> ExtInfo { get; set; }
    }

    /// <summary>
    /// 字典配置项
    /// </summary>
    public class DictConfig
    {
        public int DictId { get; set; }

        public string Description { get; set; }

        public DataTypes DataType { get; set; }

        public string DictValue { get; set; }

        /// <summary>
        /// 转换为字典项，数据类型未知时返回null
        /// </summary>
        public DictItem ToDictItem(int sort)
        {
            // Enum.IsDefined rejects numbers outside the DataTypes codes, such as a deserialized
            // 9; InitFromDeviceConfig skips the null result.
            if (!Enum.IsDefined(typeof(DataTypes), DataType))
                return null;
            // DictId is narrowed to short, so values above 32767 wrap.
            return new DictItem { DictId = (short)DictId, Description = Description, DataType = DataType, DictValue = DictValue, Sort = sort };
        }
    }

    /// <summary>
    /// 扩展信息，如只读字典(readonlydicts)、格式化字典(format_dict)
    /// </summary>
    public class ExtInfo
    {
        public string Type { get; set; }

        public Dictionary<string, string> Config { get; set; }
    }
}
