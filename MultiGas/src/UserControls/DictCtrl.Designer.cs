namespace MultiGas.UserControls
{
    partial class DictCtrl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.lbDescription = new System.Windows.Forms.Label();
            this.txtDictValue = new System.Windows.Forms.TextBox();
            this.chkWriteDict = new System.Windows.Forms.CheckBox();
            this.lbInfo = new System.Windows.Forms.Label();
            this.cbbDictValue = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lbDescription
            // 
            this.lbDescription.Location = new System.Drawing.Point(4, 4);
            this.lbDescription.Name = "lbDescription";
            this.lbDescription.Size = new System.Drawing.Size(143, 16);
            this.lbDescription.TabIndex = 0;
            this.lbDescription.Text = "浓度";
            this.lbDescription.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbDescription.DoubleClick += new System.EventHandler(this.lbDescription_DoubleClick);
            // 
            // txtDictValue
            // 
            this.txtDictValue.Location = new System.Drawing.Point(152, 0);
            this.txtDictValue.Name = "txtDictValue";
            this.txtDictValue.Size = new System.Drawing.Size(198, 21);
            this.txtDictValue.TabIndex = 1;
            // 
            // chkWriteDict
            // 
            this.chkWriteDict.AutoSize = true;
            this.chkWriteDict.Location = new System.Drawing.Point(356, 2);
            this.chkWriteDict.Name = "chkWriteDict";
            this.chkWriteDict.Size = new System.Drawing.Size(72, 16);
            this.chkWriteDict.TabIndex = 2;
            this.chkWriteDict.Text = "写入参数";
            this.chkWriteDict.UseVisualStyleBackColor = true;
            this.chkWriteDict.CheckStateChanged += new System.EventHandler(this.chkWriteDict_CheckStateChanged);
            // 
            // lbInfo
            // 
            this.lbInfo.ForeColor = System.Drawing.Color.Red;
            this.lbInfo.Location = new System.Drawing.Point(427, 4);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(192, 16);
            this.lbInfo.TabIndex = 3;
            // 
            // cbbDictValue
            // 
            this.cbbDictValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbDictValue.FormattingEnabled = true;
            this.cbbDictValue.Location = new System.Drawing.Point(152, 0);
            this.cbbDictValue.Name = "cbbDictValue";
            this.cbbDictValue.Size = new System.Drawing.Size(198, 20);
            this.cbbDictValue.TabIndex = 4;
            this.cbbDictValue.Visible = false;
            // 
            // DictCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbbDictValue);
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.chkWriteDict);
            this.Controls.Add(this.txtDictValue);
            this.Controls.Add(this.lbDescription);
            this.Name = "DictCtrl";
            this.Size = new System.Drawing.Size(622, 21);
            this.Load += new System.EventHandler(this.DictCtrl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbDescription;
        private System.Windows.Forms.TextBox txtDictValue;
        private System.Windows.Forms.CheckBox chkWriteDict;
        private System.Windows.Forms.Label lbInfo;
        private System.Windows.Forms.ComboBox cbbDictValue;
    }
}
