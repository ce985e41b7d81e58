using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using MultiGas.Command.Model;

namespace MultiGas.UserControls
{
    public partial class DictCtrl : UserControl
    {
        /// <summary>
        /// The same item passed to the constructor. Reading DictItem writes the on-screen value
        /// back into it.
        /// </summary>
        private DictItem dictItem;




        #region 属性

        /// <summary>
        /// The getter goes through DictItem, so the returned value is whatever is on screen right
        /// now. The setter ignores configs for another DictId. It ticks the write box only when the
        /// shown value actually changes.
        /// </summary>
        public DictConfig DictConfig
        {
            get
            {
                return new DictConfig() { DictId = this.DictItem.DictId, DictValue = this.DictItem.DictValue };
            }

            set
            {
                if (dictItem.DictId == value.DictId)
                {
                    if (txtDictValue.Visible)
                    {
                        // The text is assigned even when it is equal, but the write box is ticked
                        // only on a change.
                        if (txtDictValue.Text != value.DictValue) chkWriteDict.Checked = true;
                        txtDictValue.Text = value.DictValue;
                    }
                    else
                    {
                        // The index is compared before and after. If no entry's Value matches, the
                        // selection stays put and the write box is not ticked.
                        int beforeIndex = cbbDictValue.SelectedIndex;
                        TVItem setItem = cbbDictValue.Items.Cast<TVItem>().ToList<TVItem>().Find(a => a.Value == value.DictValue);
                        if (setItem != null) cbbDictValue.SelectedItem = setItem;
                        if (beforeIndex != cbbDictValue.SelectedIndex) chkWriteDict.Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// The on-screen value is copied into DictValue before returning. For the version and alarm
        /// IDs the text box holds formatted text such as "V1.2", so that text becomes DictValue.
        /// </summary>
        public DictItem DictItem
        {
            get
            {
                if (txtDictValue.Visible)
                    dictItem.DictValue = txtDictValue.Text;
                else
                {
                    TVItem si = cbbDictValue.SelectedItem as TVItem;
                    dictItem.DictValue = si.Value;
                }
                return dictItem;
            }
        }

        /// <summary>
        /// True when the write box is ticked, by the user or by the DictConfig setter.
        /// </summary>
        public bool Selected
        {
            get 
            {
                return chkWriteDict.Checked; 
            }
        }

        #endregion

        public DictCtrl(DictItem item)
        {
            InitializeComponent();

            // The UI is filled from the item in DictCtrl_Load, not here.
            this.dictItem = item;
        }

        private void DictCtrl_Load(object sender, EventArgs e)
        {
            try
            {
                // Any parse failure below jumps to the empty catch. The remaining steps, including
                // read-only handling and filling the combo box, are then skipped.
                this.lbDescription.Text = dictItem.Description;

                // These two IDs hold a packed version: high byte before the dot, low byte after.
                // Example: 258 (0x0102) shows as "V1.2".
                if (dictItem.DictId == 0x138B || dictItem.DictId == 0x138C)
                {
                    ushort i = ushort.Parse(dictItem.DictValue);
                    this.txtDictValue.Text = "V" + ((i >> 8) & 0xFF).ToString() + "." + (i & 0xFF).ToString();
                }
                else if (dictItem.DictId == 0x1399)
                {
                    String res = String.Empty;
                    // Four bits per gas, in the order L2, L1, H1, H2. Gases run O2 (bits 0-3),
                    // combustible (4-7), CO (8-11), then H2S (12-15). Bits above 15 are ignored.
                    // Example: 17 sets bits 0 and 4, giving "氧气L2报警;可燃气L2报警;".
                    int re = int.Parse(dictItem.DictValue);
                    if ((re & 0x01) > 0)
                    {
                        res += "氧气L2报警;";
                    }
                    if (((re >> 1) & 0x01) > 0)
                    {
                        res += "氧气L1报警;";
                    }
                    if (((re >> 2) & 0x01) > 0)
                    {
                        res += "氧气H1报警;";
                    }
                    if (((re >> 3) & 0x01) > 0)
                    {
                        res += "氧气H2报警;";
                    }
                    if (((re >> 4) & 0x01) > 0)
                    {
                        res += "可燃气L2报警;";
                    }
                    if (((re >> 5) & 0x01) > 0)
                    {
                        res += "可燃气L1报警;";
                    }
                    if (((re >> 6) & 0x01) > 0)
                    {
                        res += "可燃气H1报警;";
                    }
                    if (((re >> 7) & 0x01) > 0)
                    {
                        res += "可燃气H2报警;";
                    }
                    if (((re >> 8) & 0x01) > 0)
                    {
                        res += "一氧化碳L2报警;";
                    }
                    if (((re >> 9) & 0x01) > 0)
                    {
                        res += "一氧化碳L1报警;";
                    }
                    if (((re >> 10) & 0x01) > 0)
                    {
                        res += "一氧化碳H1报警;";
                    }
                    if (((re >> 11) & 0x01) > 0)
                    {
                        res += "一氧化碳H2报警;";
                    }
                    if (((re >> 12) & 0x01) > 0)
                    {
                        res += "硫化氢L2报警;";
                    }
                    if (((re >> 13) & 0x01) > 0)
                    {
                        res += "硫化氢L1报警;";
                    }
                    if (((re >> 14) & 0x01) > 0)
                    {
                        res += "硫化氢H1报警;";
                    }
                    if (((re >> 15) & 0x01) > 0)
                    {
                        res += "硫化氢H2报警;";
                    }
                    // Zero alarm bits show as "正常".
                    this.txtDictValue.Text = string.IsNullOrEmpty(res) ? "正常" : res;
                }
                else
                    this.txtDictValue.Text = dictItem.DictValue;
                // This is a separate if, not part of the chain above, so it overwrites the plain
                // value set in the else branch.
                if (dictItem.DictId == 0x139C)
                {
                    float o2 = float.Parse(dictItem.DictValue);
                    // Readings from 20.4 to 20.9 to 21.4 inclusive all show as "20.9". Other
                    // readings are rounded to one decimal, e.g. 19.96 shows as "20.0".
                    this.txtDictValue.Text = (o2 >= 20.4 && o2 <= 21.4) ? "20.9" : o2.ToString("f1");
                }
                else if (dictItem.DictId > 0x139C && dictItem.DictId <= 0x139F)
                {
                    // IDs 0x139D to 0x139F are shown rounded to whole numbers, e.g. 12.6 shows as
                    // "13".
                    this.txtDictValue.Text = float.Parse(dictItem.DictValue).ToString("f0");
                }
                //只读数据不能写入
                this.chkWriteDict.Visible = !dictItem.ReadOnly;
                this.txtDictValue.Enabled = !dictItem.ReadOnly;

                // A value list swaps the text box for the combo box. Verify and DictItem pick
                // their source by txtDictValue.Visible, so both depend on this swap.
                if (dictItem.ValueDescription != null)
                {
                    this.txtDictValue.Visible = false;
                    this.cbbDictValue.Visible = true;

                    foreach (String key in dictItem.ValueDescription.Keys)
                    {
                        // Keys are the display text. Values are the raw values compared against
                        // DictValue.
                        this.cbbDictValue.Items.Add(new TVItem() { Text = key, Value = dictItem.ValueDescription[key] });
                    }
                    // Matching is exact string equality. With no match the combo box has no
                    // selection.
                    TVItem setItem = this.cbbDictValue.Items.Cast<TVItem>().ToList<TVItem>().Find(a => a.Value == dictItem.DictValue);
                    if (setItem != null) this.cbbDictValue.SelectedItem = setItem;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Acks for other IDs are ignored, so one ack can be broadcast to every row.
        /// </summary>
        public void SetAckData(short dictId, string message)
        {
            if (dictId == dictItem.DictId)
                this.lbInfo.Text = message;
        }

        /// <summary>
        /// Only the text box is checked. Combo box rows always pass and clear lbInfo. MinValue and
        /// MaxValue both 0 means no range limit.
        /// </summary>
        public bool Verify()
        {
            if (this.txtDictValue.Visible)
            {
                switch (dictItem.DataType)
                {
                    case DataTypes.dtByte:
                        {
                            try
                            {
                                // Values outside 0-255, negative input, empty text and non-digits
                                // all throw. They are all reported as a format error.
                                byte b = Convert.ToByte(txtDictValue.Text, 10);
                                if (dictItem.MinValue == 0 && dictItem.MaxValue == 0)
                                    return true;
                                else
                                {
                                    if (b >= dictItem.MinValue && b <= dictItem.MaxValue)
                                        return true;
                                    else
                                    {
                                        this.lbInfo.Text = String.Format("取值范围在{0}和{1}之间", dictItem.MinValue, dictItem.MaxValue);
                                        return false;
                                    }
                                }
                            }
                            catch
                            {
                                this.lbInfo.Text = "输入格式错误";
                                return false;
                            }
                        }
                    case DataTypes.dtShort:
                        {
                            try
                            {
                                // Uses the current culture. An overflow beyond the short range
                                // lands in the same catch.
                                short s = Convert.ToInt16(txtDictValue.Text);
                                if (dictItem.MinValue == 0 && dictItem.MaxValue == 0)
                                    return true;
                                else
                                {
                                    if (s >= dictItem.MinValue && s <= dictItem.MaxValue)
                                        return true;
                                    else
                                    {
                                        this.lbInfo.Text = String.Format("取值范围在{0}和{1}之间", dictItem.MinValue, dictItem.MaxValue);
                                        return false;
                                    }
                                }
                            }
                            catch
                            {
                                this.lbInfo.Text = "输入格式错误";
                                return false;
                            }
                        }
                    case DataTypes.dtInt:
                        {
                            try
                            {
                                int i = Convert.ToInt32(txtDictValue.Text);
                                if (dictItem.MinValue == 0 && dictItem.MaxValue == 0)
                                    return true;
                                else
                                {
                                    if (i >= dictItem.MinValue && i <= dictItem.MaxValue)
                                        return true;
                                    else
                                    {
                                        this.lbInfo.Text = String.Format("取值范围在{0}和{1}之间", dictItem.MinValue, dictItem.MaxValue);
                                        return false;
                                    }
                                }
                            }
                            catch
                            {
                                this.lbInfo.Text = "输入格式错误";
                                return false;
                            }
                        }
                    case DataTypes.dtFloat:
                        {
                            try
                            {
                                // Parsing uses the current culture's decimal separator.
                                float f = Convert.ToSingle(txtDictValue.Text);
                                if (dictItem.MinValue == 0 && dictItem.MaxValue == 0)
                                    return true;
                                else
                                {
                                    if (f >= dictItem.MinValue && f <= dictItem.MaxValue)
                                        return true;
                                    else
                                    {
                                        this.lbInfo.Text = String.Format("取值范围在{0}和{1}之间", dictItem.MinValue, dictItem.MaxValue);
                                        return false;
                                    }
                                }
                            }
                            catch
                            {
                                this.lbInfo.Text = "输入格式错误";
                                return false;
                            }
                        }
                    case DataTypes.dtString:
                        {
                            try
                            {
                                // The bytes are not used. This only checks that GB2312 encoding of
                                // the text does not throw.
                                byte[] b = System.Text.Encoding.GetEncoding("gb2312").GetBytes(txtDictValue.Text);
                                return true;
                            }
                            catch
                            {
                                this.lbInfo.Text = "输入格式错误";
                                return false;
                            }
                        }
                    case DataTypes.dtDate:
                        {
                            try
                            {
                                // Parsing uses the current culture's date formats.
                                DateTime d = DateTime.Parse(this.txtDictValue.Text);
                                this.lbInfo.Text = "";
                                return true;
                            }
                            catch
                            {
                                this.lbInfo.Text = "日期格式错误";
                                return false;
                            }
                        }
                    // Other data types get no check and pass.
                    default:
                        break;
                }
            }
            this.lbInfo.Text = "";
            return true;
        }

        private void chkWriteDict_CheckStateChanged(object sender, EventArgs e)
        {
            // Unticking clears any error shown, since the row will not be written.
            if (!this.chkWriteDict.Checked) this.lbInfo.Text = "";
        }

        private void lbDescription_DoubleClick(object sender, EventArgs e)
        {
            // Copies "description:id" with the ID in decimal.
            Clipboard.SetText(this.lbDescription.Text + ":" + this.dictItem.DictId.ToString());
        }
    }

    /// <summary>
    /// ToString returns Text, so the combo box shows Text while Value keeps the raw value.
    /// </summary>
    class TVItem
    {
        public String Text { get; set; }

        public String Value { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
