/*
 * Turns the device's parameter dictionary into editable rows and sends read, write, time-sync,
 * clear and restart commands through the shared device manager. It also collects stored records
 * for a table, a curve and file export. Replies arrive as manager events, and each handler moves
 * its work onto the UI thread with BeginInvoke. Stored records come in batches with no end marker,
 * so a restartable one-second delay decides when reading has finished. Handlers are attached in
 * the constructor and detached when the form closes.
 */
using MultiGas.Command;
using MultiGas.Command.Data;
using MultiGas.Command.Model;
using MultiGas.Common;
using MultiGas.UserControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using UsbHid;

namespace MultiGas
{
    /// <summary>
    /// 主窗口：读写设备参数、校时、清除和读取存储记录，显示记录曲线并导出
    /// </summary>
    public partial class FrmMain : Form
    {
        //参数行对应的字典编号
        private List<short> dictIds = new List<short>();
        //最近读到的参数值
        private Dictionary<short, DictItem> lastRead = new Dictionary<short, DictItem>();
        //读到的存储记录
        private List<StoreDataItem> records = new List<StoreDataItem>();
        //记录回复停止1秒后结束读取
        private DelayTask readEnd = new DelayTask();

        public FrmMain()
        {
            InitializeComponent();
            // Rows skip product-only items and follow Sort, and dictIds is filled in that same
            // order, so a read requests exactly the shown rows.
            foreach (var item in DictItemManager.Instance.DictIds.Select(id => DictItemManager.Instance[id]).Where(d => !d.ProductOnly).OrderBy(d => d.Sort))
            {
                dictIds.Add(item.DictId);
                flpDict.Controls.Add(new DictCtrl(item));
            }
            DeviceManager.Instance.OnReceiveDictData += Instance_OnReceiveDictData;
            DeviceManager.Instance.OnReceiveAckData += Instance_OnReceiveAckData;
            DeviceManager.Instance.OnReceiveStoreData += Instance_OnReceiveStoreData;
            UsbHidDevice.Instance.onDeviceRemoved += Instance_onDeviceRemoved;
        }

        private IEnumerable<DictCtrl> DictCtrls
        {
            get { return flpDict.Controls.OfType<DictCtrl>(); }
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            CheckDevice();
        }

        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stops a pending end-of-read callback, and detaching the handlers stops the shared
            // managers from calling into this form after it closes.
            readEnd.Abort();
            DeviceManager.Instance.OnReceiveDictData -= Instance_OnReceiveDictData;
            DeviceManager.Instance.OnReceiveAckData -= Instance_OnReceiveAckData;
            DeviceManager.Instance.OnReceiveStoreData -= Instance_OnReceiveStoreData;
            UsbHidDevice.Instance.onDeviceRemoved -= Instance_onDeviceRemoved;
        }

        /// <summary>
        /// 检查设备是否插入并显示
        /// </summary>
        private bool CheckDevice()
        {
            bool inserted = DeviceManager.Instance.CheckDevice();
            lbStatus.Text = MutiLanManager.Instance[inserted ? "设备已连接" : "设备未连接"];
            return inserted;
        }

        private void Instance_onDeviceRemoved(object sender, EventArgs e)
        {
            BeginInvoke(new Action(() => lbStatus.Text = MutiLanManager.Instance["设备未连接"]));
        }

        private void btnReadDict_Click(object sender, EventArgs e)
        {
            // 参数行在隐藏的页上时按不可见的编辑框取值
            tabMain.SelectedTab = tabDict;
            if (CheckDevice())
                DeviceManager.Instance.ReadDeviceDict(dictIds.ToArray());
        }

        private void Instance_OnReceiveDictData(DictData data)
        {
            BeginInvoke(new Action(() =>
            {
                foreach (var item in data.ItemList)
                {
                    // A repeated id overwrites the earlier value, so lastRead keeps the latest
                    // value per id; each item is then offered to every row.
                    lastRead[item.DictId] = item;
                    foreach (var row in DictCtrls)
                        row.DictConfig = new DictConfig { DictId = item.DictId, DictValue = item.DictValue };
                }
            }));
        }

        private void btnWriteDict_Click(object sender, EventArgs e)
        {
            tabMain.SelectedTab = tabDict;
            // 只读行的勾选框不显示，不写入
            var rows = DictCtrls.Where(c => c.Selected && !c.DictItem.ReadOnly).ToList();
            // Count runs Verify on every selected row rather than stopping at the first failure.
            // The device is checked only when all rows pass, and nothing is written if any row
            // fails or no device is connected. With no row selected, an empty list is still sent.
            if (rows.Count(c => !c.Verify()) > 0 || !CheckDevice())
                return;
            DeviceManager.Instance.WriteDeviceDict(rows.Select(c => c.DictItem).ToList());
        }

        private void Instance_OnReceiveAckData(AckData data)
        {
            BeginInvoke(new Action(() =>
            {
                // Each acknowledged id is passed to every row together with the localized success
                // text.
                foreach (var id in data.SuccessDictIds)
                {
                    foreach (var row in DictCtrls)
                        row.SetAckData(id, MutiLanManager.Instance["写入成功"]);
                }
            }));
        }

        private void btnTimming_Click(object sender, EventArgs e)
        {
            if (CheckDevice())
                DeviceManager.Instance.Timming();
        }

        private void btnClearStore_Click(object sender, EventArgs e)
        {
            if (CheckDevice())
                DeviceManager.Instance.ClearStoreData();
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            if (CheckDevice())
                DeviceManager.Instance.Restart();
        }

        private void btnReadStore_Click(object sender, EventArgs e)
        {
            if (!CheckDevice())
                return;
            // Every access to the record list in this class holds its lock, and clearing here
            // makes a new read replace the old records rather than append to them.
            lock (records)
                records.Clear();
            UserControls.DlgSplash.Instance.Holder = this;
            UserControls.DlgSplash.Instance.ShowSplash();
            DeviceManager.Instance.ReadStoreData();
            // The delay starts before any reply arrives, so with no records at all ReadStoreEnd
            // still runs after one second, hides the splash and shows an empty table.
            readEnd.Delay(1, ReadStoreEnd);
        }

        private void Instance_OnReceiveStoreData(StoreData data)
        {
            int count;
            lock (records)
            {
                records.AddRange(data.dataItems);
                // The count is read inside the lock, so the progress shows the running total
                // including this batch.
                count = records.Count;
            }
            // Restarting the delay on each batch means reading ends one second after the last
            // batch; for example, batches at 0.0 s and 0.6 s end it at 1.6 s.
            readEnd.Abort();
            readEnd.Delay(1, ReadStoreEnd);
            BeginInvoke(new Action(() => UserControls.DlgSplash.Instance.SetProgress(count)));
        }

        /// <summary>
        /// 记录读取结束：填充表格和曲线
        /// </summary>
        private void ReadStoreEnd()
        {
            BeginInvoke(new Action(() =>
            {
                List<StoreDataItem> list;
                // A sorted copy is taken under the lock, so the table and the curve get the same
                // time-ordered snapshot.
                lock (records)
                    list = records.OrderBy(r => r.RecordTime).ToList();
                UserControls.DlgSplash.Instance.HideSplash();
                dgvRecords.Rows.Clear();
                foreach (var r in list)
                    dgvRecords.Rows.Add(r.RecordTime.ToString("yyyy-MM-dd HH:mm:ss"), r.DeviceName, r.DepositName, r.ModbusAddr, r.DataValue, r.RecordType, r.EventType, r.DeviceState);
                tabMain.SelectedTab = tabRecord;
                curveCtrl.LoadHistory(list);
            }));
        }

        private void btnExportTxt_Click(object sender, EventArgs e)
        {
            ExportRecords(Export.ExportTXT, "TXT|*.txt");
        }

        private void btnExportExcel_Click(object sender, EventArgs e)
        {
            ExportRecords(Export.ExportExcel, "Excel|*.xlsx");
        }

        private void btnExportPdf_Click(object sender, EventArgs e)
        {
            ExportRecords(Export.ExportPDF, "PDF|*.pdf");
        }

        /// <summary>
        /// The export function gets the grid, the header pairs and the chosen path, and returns a
        /// text key that is localized and shown; cancelling the dialog does nothing.
        /// </summary>
        private void ExportRecords(Func<DataGridView, List<KeyValuePair<string, string>>, string, string> export, string filter)
        {
            using (var dlg = new SaveFileDialog { Filter = filter })
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                    MessageBox.Show(MutiLanManager.Instance[export(dgvRecords, ExportHeaders(), dlg.FileName)]);
            }
        }

        /// <summary>
        /// 导出的表头：最近读到的只读参数
        /// </summary>
        internal List<KeyValuePair<string, string>> ExportHeaders()
        {
            // Only read-only parameters from the last read become headers, ordered by Sort; before
            // any read the list is empty.
            return lastRead.Values.Where(d => d.ReadOnly).OrderBy(d => d.Sort).Select(d => new KeyValuePair<string, string>(d.Description, d.DictValue)).ToList();
        }
    }
}
