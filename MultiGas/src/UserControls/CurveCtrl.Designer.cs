namespace MultiGas.UserControls
{
    partial class CurveCtrl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CurveCtrl));
            this.lbNoData = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbNoData
            // 
            resources.ApplyResources(this.lbNoData, "lbNoData");
            this.lbNoData.ForeColor = System.Drawing.Color.Black;
            this.lbNoData.Name = "lbNoData";
            // 
            // CurveCtrl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbNoData);
            this.Name = "CurveCtrl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbNoData;
    }
}
