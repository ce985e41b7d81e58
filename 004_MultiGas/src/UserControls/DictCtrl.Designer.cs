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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DictCtrl));
            this.lbDescription = new System.Windows.Forms.Label();
            this.txtDictValue = new System.Windows.Forms.TextBox();
            this.chkWriteDict = new System.Windows.Forms.CheckBox();
            this.lbInfo = new System.Windows.Forms.Label();
            this.cbbDictValue = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lbDescription
            // 
            resources.ApplyResources(this.lbDescription, "lbDescription");
            this.lbDescription.Name = "lbDescription";
            this.lbDescription.DoubleClick += new System.EventHandler(this.lbDescription_DoubleClick);
            // 
            // txtDictValue
            // 
            resources.ApplyResources(this.txtDictValue, "txtDictValue");
            this.txtDictValue.Name = "txtDictValue";
            // 
            // chkWriteDict
            // 
            resources.ApplyResources(this.chkWriteDict, "chkWriteDict");
            this.chkWriteDict.Name = "chkWriteDict";
            this.chkWriteDict.UseVisualStyleBackColor = true;
            this.chkWriteDict.CheckStateChanged += new System.EventHandler(this.chkWriteDict_CheckStateChanged);
            // 
            // lbInfo
            // 
            resources.ApplyResources(this.lbInfo, "lbInfo");
            this.lbInfo.ForeColor = System.Drawing.Color.Red;
            this.lbInfo.Name = "lbInfo";
            // 
            // cbbDictValue
            // 
            resources.ApplyResources(this.cbbDictValue, "cbbDictValue");
            this.cbbDictValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbDictValue.FormattingEnabled = true;
            this.cbbDictValue.Name = "cbbDictValue";
            // 
            // DictCtrl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbbDictValue);
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.chkWriteDict);
            this.Controls.Add(this.txtDictValue);
            this.Controls.Add(this.lbDescription);
            this.Name = "DictCtrl";
            this.Load += new System.EventHandler(this.DictCtrl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbDescription;
        private System.Windows.Forms.TextBox txtDictValue;
        private System.Windows.Forms.CheckBox chkWriteDict;
        private System.Windows.Forms.Label lbInfo;
        private System.Windows.Forms.ComboBox cbbDictValue;
    }
}
