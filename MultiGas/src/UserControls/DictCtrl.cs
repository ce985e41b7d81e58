/*
 * Edits one device parameter (a DictItem) as a single row. Load fills in the description and shows
 * the value in one of two editors: a text box, or a drop-down list of named choices when the item
 * carries ValueDescription. The owner pushes device values in through DictConfig and checks input
 * with Verify. It reads Selected to find the rows ticked for writing, then reads DictItem or
 * DictConfig for the edited value, and sends device replies back with SetAckData. Whichever editor
 * is visible decides where the value is read from and which checks apply.
 */
using MultiGas.Command.Model;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace MultiGas.UserControls
{
    public partial class DictCtrl : UserControl
    {
        /// <summary>
        /// Kept for the life of the control; the DictItem getter writes the visible editor's value
        /// back into this field before returning it.
        /// </summary>
        private DictItem dictItem;
        /// <summary>
        /// Only stores the item; the description, value text and choices are filled in later by
        /// DictCtrl_Load.
        /// </summary>
        public DictCtrl(DictItem item)
        {
            InitializeComponent();
            dictItem = item;

        }
        public DictConfig DictConfig
        {
            // Built through the DictItem getter, so DictValue is what the visible editor holds
            // now, not the value the item arrived with.
            get { return new DictConfig { DictId = DictItem.DictId, DictValue = DictItem.DictValue }; }
            set
            {
                // A config for another id is ignored, so the same config can be passed to every
                // row and only the matching one reacts.
                if (dictItem.DictId == value.DictId)
                {
                    if (txtDictValue.Visible)
                    {
                        // The incoming value is shown as Load formats it, and the row is ticked for
                        // writing only when the shown text changes, e.g. shown "10" and incoming
                        // "12" ticks it; an equal value leaves the tick as it was.
                        string sText = txtDictValue.Text;
                        dictItem.DictValue = value.DictValue;
                        DictCtrl_Load(null, null);
                        if (txtDictValue.Text != sText) chkWriteDict.Checked = true;
                    }
                    else
                    {
                        // The index is taken before and compared after, so the tick follows only a
                        // real change of choice; when no choice has a Value equal to the incoming
                        // value, the selection and the tick stay unchanged.
                        int iIndex = cbbDictValue.SelectedIndex;
                        TVItem choice = cbbDictValue.Items.Cast<TVItem>().ToList().Find(a => a.Value == value.DictValue);
                        if (choice != null) cbbDictValue.SelectedItem = choice;
                        if (iIndex != cbbDictValue.SelectedIndex) chkWriteDict.Checked = true;
                    }
                }
            }
        }
        public DictItem DictItem
        {
            get
            {
                // Reads from whichever editor Load made visible; for the ids whose text Load
                // formats, this is the formatted text shown in the box.
                if (txtDictValue.Visible) dictItem.DictValue = txtDictValue.Text;
                else
                {
                    // SelectedItem is a TVItem, so its Value (the stored value, not the display
                    // Text) is written back; with nothing selected the value stays as it was.
                    var choice = cbbDictValue.SelectedItem as TVItem;
                    if (choice != null) dictItem.DictValue = choice.Value;
                }

                return dictItem;
            }

        }
        /// <summary>
        /// True when the write box is ticked, either by the operator or by the DictConfig setter.
        /// </summary>
        public bool Selected
        {
            get
            {
                return chkWriteDict.Checked;
            }
        }

        private void DictCtrl_Load(object sender, EventArgs e)
        {
            lbDescription.Text = dictItem.Description;
            // Ids 5003 and 5004 show their first three characters as a dotted version, e.g. "123"
            // gives "V1.2.3"; a value shorter than three characters throws here.
            if (dictItem.DictId == 5003 || dictItem.DictId == 5004)
            {
                var versionChars = dictItem.DictValue.ToCharArray();
                txtDictValue.Text = $"V{versionChars[0]}.{versionChars[1]}.{versionChars[2]}";
            }
            else if (dictItem.DictId == 5017)
            {

                string sAlarm = "";
                // The value must parse as an int, otherwise int.Parse throws out of Load. The low
                // 16 bits are read in groups of four, one group per gas: oxygen, combustible gas,
                // carbon monoxide, hydrogen sulfide. Inside each group the order is L2, L1, H1, H2
                // from the lowest bit up; e.g. 0x0012 (bits 1 and 4) gives the oxygen L1 and
                // combustible gas L2 labels.
                int iAlarmValue = int.Parse(dictItem.DictValue);
                if ((iAlarmValue & 0x0001) > 0)
                {
                    sAlarm += "氧气L2报警;";
                }
                if ((iAlarmValue >> 1 & 0x0001) > 0)
                {
                    sAlarm += "氧气L1报警;";
                }
                if ((iAlarmValue >> 2 & 0x0001) > 0)
                {
                    sAlarm += "氧气H1报警;";
                }
                if ((iAlarmValue >> 3 & 0x0001) > 0)
                {
                    sAlarm += "氧气H2报警;";
                }
                if ((iAlarmValue >> 4 & 0x0001) > 0)
                {
                    sAlarm += "可燃气L2报警;";
                }

                if ((iAlarmValue >> 5 & 0x0001) > 0)
                {
                    sAlarm += "可燃气L1报警;";
                }
                if ((iAlarmValue >> 6 & 0x0001) > 0)
                {
                    sAlarm += "可燃气H1报警;";
                }
                if ((iAlarmValue >> 7 & 0x0001) > 0)
                {
                    sAlarm += "可燃气H2报警;";
                }
                if ((iAlarmValue >> 8 & 0x0001) > 0)
                {
                    sAlarm += "一氧化碳L2报警;";
                }
                if ((iAlarmValue >> 9 & 0x0001) > 0)
                {
                    sAlarm += "一氧化碳L1报警;";
                }
                if ((iAlarmValue >> 10 & 0x0001) > 0)
                {
                    sAlarm += "一氧化碳H1报警;";
                }
                if ((iAlarmValue >> 11 & 0x0001) > 0)
                {
                    sAlarm += "一氧化碳H2报警;";
                }
                if ((iAlarmValue >> 12 & 0x0001) > 0)
                {
                    sAlarm += "硫化氢L2报警;";
                }
                if ((iAlarmValue >> 13 & 0x0001) > 0)
                {
                    sAlarm += "硫化氢L1报警;";
                }
                if ((iAlarmValue >> 14 & 0x0001) > 0)
                {
                    sAlarm += "硫化氢H1报警;";
                }
                if ((iAlarmValue >> 15 & 0x0001) > 0)
                {
                    sAlarm += "硫化氢H2报警;";
                }
                // Each set bit appends its label, ending in ';'; with no bit set, the "正常" text is
                // shown instead of an empty box.
                txtDictValue.Text = string.IsNullOrEmpty(sAlarm) ? "正常" : sAlarm;
            }
            else if (dictItem.DictId == 5020)
                txtDictValue.Text = Convert.ToDouble(dictItem.DictValue).ToString("f2");
            else
                txtDictValue.Text = dictItem.DictValue;
            // Read-only items hide the write box and disable the text box.
            chkWriteDict.Visible = !dictItem.ReadOnly;
            txtDictValue.Enabled = !dictItem.ReadOnly;
            // A ValueDescription map turns the row into a choice list: each key is the shown text
            // and its value is the stored value. Hiding the text box is what makes DictItem,
            // DictConfig and Verify use the combo box from here on.
            if (dictItem.ValueDescription != null)
            {
                txtDictValue.Visible = false;
                cbbDictValue.Visible = true;
                foreach (var text in dictItem.ValueDescription.Keys)
                {
                    cbbDictValue.Items.Add(new TVItem { Text = text, Value = dictItem.ValueDescription[text] });
                }
                // Preselects the choice whose stored value equals the current DictValue; if none
                // matches, nothing is selected.
                TVItem choice = cbbDictValue.Items.Cast<TVItem>().ToList().Find(a => a.Value == dictItem.DictValue);
                if (choice != null) cbbDictValue.SelectedItem = choice;
            }
        }
        /// <summary>
        /// Shows a device reply only when its id matches this row, so the same ack can be passed to
        /// every row.
        /// </summary>
        public void SetAckData(short dictId, string message)
        {
            if (dictId == dictItem.DictId) lbInfo.Text = message;
        }

        /// <summary>
        /// Returns false and writes the reason into lbInfo when the text cannot be converted to the
        /// item's DataType, or when it falls outside MinValue..MaxValue (both ends inclusive).
        /// MinValue and MaxValue both zero means no range check. Combo-box rows always pass, since
        /// their values come from the fixed list.
        /// </summary>
        public bool Verify()
        {
            if (txtDictValue.Visible)  //用户输入
            {
                switch (dictItem.DataType)
                {
                    case DataTypes.UB08:
                        try
                        {
                            // Base-10 conversion; negative text or text over 255 throws, so it is
                            // reported as a format error rather than a range error, e.g. "300"
                            // shows "输入格式错误".
                            var iValue = Convert.ToByte(txtDictValue.Text, 10);
                            if (dictItem.MinValue == 0 && dictItem.MaxValue == 0) return true;
                            if (iValue < dictItem.MinValue || iValue > dictItem.MaxValue)
                            {
                                lbInfo.Text = string.Format("取值范围在{0}和{1}之间", dictItem.MinValue, dictItem.MaxValue);
                                return false;
                            }
                            return true;
                        }
                        catch
                        {
                            lbInfo.Text = "输入格式错误";
                            return false;
                        }
                    case DataTypes.US16:
                        try
                        {
                            // Text outside the short range, e.g. "40000", overflows and lands in
                            // the catch, so it reports a format error before the Min/Max check
                            // runs.
                            var iValue = Convert.ToInt16(txtDictValue.Text);
                            if (dictItem.MinValue == 0 && dictItem.MaxValue == 0) return true;
                            if (iValue < dictItem.MinValue || iValue > dictItem.MaxValue)
                            {
                                lbInfo.Text = string.Format("取值范围在{0}和{1}之间", dictItem.MinValue, dictItem.MaxValue);
                                return false;
                            }
                            return true;
                        }
                        catch
                        {
                            lbInfo.Text = "输入格式错误";
                            return false;
                        }
                    case DataTypes.UL32:
                        try
                        {
                            var iValue = Convert.ToInt32(txtDictValue.Text);
                            if (dictItem.MinValue == 0 && dictItem.MaxValue == 0) return true;
                            if (iValue < dictItem.MinValue || iValue > dictItem.MaxValue)
                            {
                                lbInfo.Text = string.Format("取值范围在{0}和{1}之间", dictItem.MinValue, dictItem.MaxValue);
                                return false;
                            }
                            return true;
                        }
               
                        catch
                        {
                            lbInfo.Text = "输入格式错误";
                            return false;
                        }

                    case DataTypes.FT32:

                        try
                        {
                            // Parsed with the current culture's number format, so the decimal
                            // separator follows the system settings.
                            var iValue = Convert.ToSingle(txtDictValue.Text);
                            if (dictItem.MinValue == 0 && dictItem.MaxValue == 0) return true;
                            if (iValue < dictItem.MinValue || iValue > dictItem.MaxValue)
                            {
                                lbInfo.Text = string.Format("取值范围在{0}和{1}之间", dictItem.MinValue, dictItem.MaxValue);
                                return false;
                            }
                            return true;
                        }

                        catch
                        {
                            lbInfo.Text = "输入格式错误";
                            return false;
                        }


                    case DataTypes.UTF08:
                        try
                        {
                            // This case fails only when getting the gb2312 encoding or encoding
                            // the text throws.
                            byte[] sValue = Encoding.GetEncoding("gb2312").GetBytes(txtDictValue.Text);
                            return true;
                        }
                        catch
                        {
                            lbInfo.Text = "输入格式错误";
                            return false;
                        }

                    case DataTypes.UL32TimeStamp:
                        try
                        {
                            // DateTime.Parse uses the current culture; on success the earlier
                            // message is cleared.
                            DateTime dt = DateTime.Parse(txtDictValue.Text);
                            lbInfo.Text = "";
                            return true;
                        }
                        catch
                        {
                            lbInfo.Text = "日期格式错误";
                            return false;
                        }
                }
            }
            // Reached for combo-box rows and for DataType values with no case above; clears any
            // earlier message.
            lbInfo.Text = "";
            return true;
        }

        private void chkWriteDict_CheckStateChanged(object sender, EventArgs e)
        {
            // Unticking clears a leftover validation or ack message; ticking leaves it in place.
            if (!chkWriteDict.Checked) lbInfo.Text = "";
        }

        private void lbDescription_DoubleClick(object sender, EventArgs e)
        {

            // Copies "description:id", e.g. description "Abc" and id 12 give "Abc:12".
            Clipboard.SetText(lbDescription.Text + ":" + dictItem.DictId.ToString());
        }
    }
    /// <summary>
    /// Combo-box entry: ToString returns Text so the list shows it, while Value is what gets
    /// matched and written back as DictValue.
    /// </summary>
    class TVItem
    {
        public override string ToString()
        {
            return Text;
        }
        public string Text { set; get; }
        public string Value { set; get; }
    }
}
