using System;
using System.Collections.Generic;

namespace MultiGas.Command.Model
{
    /// <summary>
    /// 设备字典
    /// </summary>
    public class DictItem
    {
        //字典ID
        public short DictId { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 数据类型
        /// </summary>
        public DataTypes DataType { get; set; }

        /// <summary>
        /// 值
        /// </summary>
        public string DictValue { get; set; }

        /// <summary>
        /// 显示排序
        /// </summary>
        public int Sort { get; set; }

        /// <summary>
        /// 长度
        /// </summary>
        public int Length { get; set; }

        /// <summary>
        /// 最小值
        /// </summary>
        public int MinValue { get; set; }

        /// <summary>
        /// 最大值
        /// </summary>
        public int MaxValue { get; set; }

        /// <summary>
        /// 值描述
        /// </summary>
        public Dictionary<string, string> ValueDescription { get; set; }

        /// <summary>
        /// 只读不能修改
        /// </summary>
        public bool ReadOnly { get; set; }

        /// <summary>
        /// 仅产品调试
        /// </summary>
        public bool ProductOnly { get; set; }

        /// <summary>
        /// Copies every property, but ValueDescription is shared, not copied. The clone and the
        /// registered template refer to the same dictionary, so changing its entries changes every
        /// item with that id. DictValue is always kept as text and converted by DictItemManager
        /// according to DataType.
        /// </summary>
        public DictItem Clone()
        {
            return new DictItem
            {
                DataType = this.DataType,
                Description = Description,
                DictValue = this.DictValue,
                DictId = this.DictId,
                ReadOnly = ReadOnly,
                Sort = this.Sort,
                ProductOnly = this.ProductOnly,
                Length = Length,
                MinValue = MinValue,
                MaxValue = MaxValue,
                ValueDescription = ValueDescription
            };
        }
    }
}
