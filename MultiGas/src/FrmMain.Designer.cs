namespace MultiGas
{
    partial class FrmMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lbStatus = new System.Windows.Forms.Label();
            this.btnReadDict = new System.Windows.Forms.Button();
            this.btnWriteDict = new System.Windows.Forms.Button();
            this.btnTimming = new System.Windows.Forms.Button();
            this.btnClearStore = new System.Windows.Forms.Button();
            this.btnRestart = new System.Windows.Forms.Button();
            this.btnReadStore = new System.Windows.Forms.Button();
            this.btnExportTxt = new System.Windows.Forms.Button();
            this.btnExportExcel = new System.Windows.Forms.Button();
            this.btnExportPdf = new System.Windows.Forms.Button();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabDict = new System.Windows.Forms.TabPage();
            this.flpDict = new System.Windows.Forms.FlowLayoutPanel();
            this.tabRecord = new System.Windows.Forms.TabPage();
            this.splitRecord = new System.Windows.Forms.SplitContainer();
            this.dgvRecords = new System.Windows.Forms.DataGridView();
            this.colTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDevice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChannel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRecordType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEventType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.curveCtrl = new MultiGas.UserControls.CurveCtrl();
            this.pnlTop.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tabDict.SuspendLayout();
            this.tabRecord.SuspendLayout();
            this.splitRecord.Panel1.SuspendLayout();
            this.splitRecord.Panel2.SuspendLayout();
            this.splitRecord.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRecords)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lbStatus);
            this.pnlTop.Controls.Add(this.btnReadDict);
            this.pnlTop.Controls.Add(this.btnWriteDict);
            this.pnlTop.Controls.Add(this.btnTimming);
            this.pnlTop.Controls.Add(this.btnClearStore);
            this.pnlTop.Controls.Add(this.btnRestart);
            this.pnlTop.Controls.Add(this.btnReadStore);
            this.pnlTop.Controls.Add(this.btnExportTxt);
            this.pnlTop.Controls.Add(this.btnExportExcel);
            this.pnlTop.Controls.Add(this.btnExportPdf);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(984, 40);
            this.pnlTop.TabIndex = 0;
            // 
            // lbStatus
            // 
            this.lbStatus.AutoSize = true;
            this.lbStatus.ForeColor = System.Drawing.Color.Blue;
            this.lbStatus.Location = new System.Drawing.Point(12, 14);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(110, 12);
            this.lbStatus.TabIndex = 0;
            this.lbStatus.Text = "设备未连接";
            // 
            // btnReadDict
            // 
            this.btnReadDict.Location = new System.Drawing.Point(128, 9);
            this.btnReadDict.Name = "btnReadDict";
            this.btnReadDict.Size = new System.Drawing.Size(88, 23);
            this.btnReadDict.TabIndex = 1;
            this.btnReadDict.Text = "读取参数";
            this.btnReadDict.UseVisualStyleBackColor = true;
            this.btnReadDict.Click += new System.EventHandler(this.btnReadDict_Click);
            // 
            // btnWriteDict
            // 
            this.btnWriteDict.Location = new System.Drawing.Point(222, 9);
            this.btnWriteDict.Name = "btnWriteDict";
            this.btnWriteDict.Size = new System.Drawing.Size(88, 23);
            this.btnWriteDict.TabIndex = 2;
            this.btnWriteDict.Text = "写入参数";
            this.btnWriteDict.UseVisualStyleBackColor = true;
            this.btnWriteDict.Click += new System.EventHandler(this.btnWriteDict_Click);
            // 
            // btnTimming
            // 
            this.btnTimming.Location = new System.Drawing.Point(316, 9);
            this.btnTimming.Name = "btnTimming";
            this.btnTimming.Size = new System.Drawing.Size(88, 23);
            this.btnTimming.TabIndex = 3;
            this.btnTimming.Text = "校时";
            this.btnTimming.UseVisualStyleBackColor = true;
            this.btnTimming.Click += new System.EventHandler(this.btnTimming_Click);
            // 
            // btnClearStore
            // 
            this.btnClearStore.Location = new System.Drawing.Point(410, 9);
            this.btnClearStore.Name = "btnClearStore";
            this.btnClearStore.Size = new System.Drawing.Size(88, 23);
            this.btnClearStore.TabIndex = 4;
            this.btnClearStore.Text = "清除记录";
            this.btnClearStore.UseVisualStyleBackColor = true;
            this.btnClearStore.Click += new System.EventHandler(this.btnClearStore_Click);
            // 
            // btnRestart
            // 
            this.btnRestart.Location = new System.Drawing.Point(504, 9);
            this.btnRestart.Name = "btnRestart";
            this.btnRestart.Size = new System.Drawing.Size(88, 23);
            this.btnRestart.TabIndex = 5;
            this.btnRestart.Text = "重启设备";
            this.btnRestart.UseVisualStyleBackColor = true;
            this.btnRestart.Click += new System.EventHandler(this.btnRestart_Click);
            // 
            // btnReadStore
            // 
            this.btnReadStore.Location = new System.Drawing.Point(598, 9);
            this.btnReadStore.Name = "btnReadStore";
            this.btnReadStore.Size = new System.Drawing.Size(88, 23);
            this.btnReadStore.TabIndex = 6;
            this.btnReadStore.Text = "读取记录";
            this.btnReadStore.UseVisualStyleBackColor = true;
            this.btnReadStore.Click += new System.EventHandler(this.btnReadStore_Click);
            // 
            // btnExportTxt
            // 
            this.btnExportTxt.Location = new System.Drawing.Point(692, 9);
            this.btnExportTxt.Name = "btnExportTxt";
            this.btnExportTxt.Size = new System.Drawing.Size(88, 23);
            this.btnExportTxt.TabIndex = 7;
            this.btnExportTxt.Text = "导出TXT";
            this.btnExportTxt.UseVisualStyleBackColor = true;
            this.btnExportTxt.Click += new System.EventHandler(this.btnExportTxt_Click);
            // 
            // btnExportExcel
            // 
            this.btnExportExcel.Location = new System.Drawing.Point(786, 9);
            this.btnExportExcel.Name = "btnExportExcel";
            this.btnExportExcel.Size = new System.Drawing.Size(88, 23);
            this.btnExportExcel.TabIndex = 8;
            this.btnExportExcel.Text = "导出Excel";
            this.btnExportExcel.UseVisualStyleBackColor = true;
            this.btnExportExcel.Click += new System.EventHandler(this.btnExportExcel_Click);
            // 
            // btnExportPdf
            // 
            this.btnExportPdf.Location = new System.Drawing.Point(880, 9);
            this.btnExportPdf.Name = "btnExportPdf";
            this.btnExportPdf.Size = new System.Drawing.Size(88, 23);
            this.btnExportPdf.TabIndex = 9;
            this.btnExportPdf.Text = "导出PDF";
            this.btnExportPdf.UseVisualStyleBackColor = true;
            this.btnExportPdf.Click += new System.EventHandler(this.btnExportPdf_Click);
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tabDict);
            this.tabMain.Controls.Add(this.tabRecord);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.Location = new System.Drawing.Point(0, 40);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(984, 521);
            this.tabMain.TabIndex = 1;
            // 
            // tabDict
            // 
            this.tabDict.Controls.Add(this.flpDict);
            this.tabDict.Location = new System.Drawing.Point(4, 22);
            this.tabDict.Name = "tabDict";
            this.tabDict.Size = new System.Drawing.Size(976, 495);
            this.tabDict.TabIndex = 0;
            this.tabDict.Text = "设备参数";
            this.tabDict.UseVisualStyleBackColor = true;
            // 
            // flpDict
            // 
            this.flpDict.AutoScroll = true;
            this.flpDict.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpDict.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpDict.Location = new System.Drawing.Point(0, 0);
            this.flpDict.Name = "flpDict";
            this.flpDict.Padding = new System.Windows.Forms.Padding(12);
            this.flpDict.Size = new System.Drawing.Size(976, 495);
            this.flpDict.TabIndex = 0;
            this.flpDict.WrapContents = false;
            // 
            // tabRecord
            // 
            this.tabRecord.Controls.Add(this.splitRecord);
            this.tabRecord.Location = new System.Drawing.Point(4, 22);
            this.tabRecord.Name = "tabRecord";
            this.tabRecord.Size = new System.Drawing.Size(976, 495);
            this.tabRecord.TabIndex = 1;
            this.tabRecord.Text = "数据记录";
            this.tabRecord.UseVisualStyleBackColor = true;
            // 
            // splitRecord
            // 
            this.splitRecord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitRecord.Location = new System.Drawing.Point(0, 0);
            this.splitRecord.Name = "splitRecord";
            this.splitRecord.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitRecord.Panel1
            // 
            this.splitRecord.Panel1.Controls.Add(this.dgvRecords);
            // 
            // splitRecord.Panel2
            // 
            this.splitRecord.Panel2.Controls.Add(this.curveCtrl);
            this.splitRecord.Size = new System.Drawing.Size(976, 495);
            this.splitRecord.SplitterDistance = 220;
            this.splitRecord.TabIndex = 0;
            // 
            // dgvRecords
            // 
            this.dgvRecords.AllowUserToAddRows = false;
            this.dgvRecords.AllowUserToDeleteRows = false;
            this.dgvRecords.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRecords.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTime,
            this.colDevice,
            this.colChannel,
            this.colAddress,
            this.colValue,
            this.colRecordType,
            this.colEventType,
            this.colState});
            this.dgvRecords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvRecords.Location = new System.Drawing.Point(0, 0);
            this.dgvRecords.Name = "dgvRecords";
            this.dgvRecords.ReadOnly = true;
            this.dgvRecords.RowHeadersVisible = false;
            this.dgvRecords.RowTemplate.Height = 23;
            this.dgvRecords.Size = new System.Drawing.Size(976, 220);
            this.dgvRecords.TabIndex = 0;
            // 
            // colTime
            // 
            this.colTime.HeaderText = "时间";
            this.colTime.Name = "colTime";
            this.colTime.ReadOnly = true;
            this.colTime.Width = 130;
            // 
            // colDevice
            // 
            this.colDevice.HeaderText = "设备";
            this.colDevice.Name = "colDevice";
            this.colDevice.ReadOnly = true;
            this.colDevice.Width = 110;
            // 
            // colChannel
            // 
            this.colChannel.HeaderText = "通道";
            this.colChannel.Name = "colChannel";
            this.colChannel.ReadOnly = true;
            this.colChannel.Width = 130;
            // 
            // colAddress
            // 
            this.colAddress.HeaderText = "地址";
            this.colAddress.Name = "colAddress";
            this.colAddress.ReadOnly = true;
            this.colAddress.Width = 50;
            // 
            // colValue
            // 
            this.colValue.HeaderText = "数值";
            this.colValue.Name = "colValue";
            this.colValue.ReadOnly = true;
            this.colValue.Width = 80;
            // 
            // colRecordType
            // 
            this.colRecordType.HeaderText = "记录类型";
            this.colRecordType.Name = "colRecordType";
            this.colRecordType.ReadOnly = true;
            this.colRecordType.Width = 80;
            // 
            // colEventType
            // 
            this.colEventType.HeaderText = "事件类型";
            this.colEventType.Name = "colEventType";
            this.colEventType.ReadOnly = true;
            this.colEventType.Width = 80;
            // 
            // colState
            // 
            this.colState.HeaderText = "状态";
            this.colState.Name = "colState";
            this.colState.ReadOnly = true;
            this.colState.Width = 60;
            // 
            // curveCtrl
            // 
            this.curveCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.curveCtrl.Location = new System.Drawing.Point(0, 0);
            this.curveCtrl.Name = "curveCtrl";
            this.curveCtrl.Size = new System.Drawing.Size(976, 271);
            this.curveCtrl.TabIndex = 0;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 561);
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this.pnlTop);
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MultiGas";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMain_FormClosed);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.pnlTop.ResumeLayout(false);
            this.tabMain.ResumeLayout(false);
            this.tabDict.ResumeLayout(false);
            this.tabRecord.ResumeLayout(false);
            this.splitRecord.Panel1.ResumeLayout(false);
            this.splitRecord.Panel2.ResumeLayout(false);
            this.splitRecord.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRecords)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlTop;
        internal System.Windows.Forms.Label lbStatus;
        internal System.Windows.Forms.Button btnReadDict;
        internal System.Windows.Forms.Button btnWriteDict;
        internal System.Windows.Forms.Button btnTimming;
        internal System.Windows.Forms.Button btnClearStore;
        internal System.Windows.Forms.Button btnRestart;
        internal System.Windows.Forms.Button btnReadStore;
        internal System.Windows.Forms.Button btnExportTxt;
        internal System.Windows.Forms.Button btnExportExcel;
        internal System.Windows.Forms.Button btnExportPdf;
        internal System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tabDict;
        internal System.Windows.Forms.FlowLayoutPanel flpDict;
        internal System.Windows.Forms.TabPage tabRecord;
        private System.Windows.Forms.SplitContainer splitRecord;
        internal System.Windows.Forms.DataGridView dgvRecords;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDevice;
        private System.Windows.Forms.DataGridViewTextBoxColumn colChannel;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRecordType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEventType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colState;
        internal MultiGas.UserControls.CurveCtrl curveCtrl;
    }
}
