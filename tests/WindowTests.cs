/*
 * Drives the main window through its buttons against a fresh copy of the simulated detector for
 * each test. Helpers find a dictionary row by its description label and read its shown value or
 * info text. Because results arrive on background threads, assertions wait with Detector.Until,
 * which pumps the UI thread. Tests cover connection status, reading and writing dictionary values,
 * setting the clock, clearing and restarting the device, and reading records into the grid and
 * chart. Exports, row formatting and overlay enabling are also checked.
 */
using iTextSharp.text.pdf;
using MultiGas.Command.Model;
using MultiGas.Common;
using MultiGas.UserControls;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MultiGas.Tests
{
    /// <summary>
    /// The jobs, from the main window as Program creates it, against the detector stand-in.
    /// </summary>
    public class WindowTests : IDisposable
    {
        private FrmMain form;

        /// <summary>
        /// xUnit builds a new instance per test. Each test therefore gets a new device file and
        /// window, and Dispose closes the window.
        /// </summary>
        public WindowTests()
        {
            Detector.Use();
            form = new FrmMain();
            form.Show();
        }

        public void Dispose()
        {
            form.Close();
        }

        private DictCtrl Row(string description)
        {
            // First throws if no row carries that label, so a missing row fails the test here.
            return form.flpDict.Controls.OfType<DictCtrl>().First(r => r.Controls["lbDescription"].Text == description);
        }

        private string Shown(string description)
        {
            var combo = (ComboBox)Row(description).Controls["cbbDictValue"];
            // A row shows its value in the combo box when that box has choices, else in the text
            // box.
            return combo.Items.Count > 0 ? combo.Text : Row(description).Controls["txtDictValue"].Text;
        }

        private string Info(string description)
        {
            return Row(description).Controls["lbInfo"].Text;
        }

        private void Tick(string description, bool tick)
        {
            ((CheckBox)Row(description).Controls["chkWriteDict"]).Checked = tick;
        }

        private void Read()
        {
            // The version row filling in with 121 marks the reply as arrived. The sleep and
            // DoEvents let the remaining rows update before the test reads them.
            form.btnReadDict.PerformClick();
            Assert.True(Detector.Until(() => Shown("软件版本") == "121"));
            Thread.Sleep(100);
            Application.DoEvents();
        }

        [Fact]
        public void StartShowsWhetherTheDetectorIsConnected()
        {
            Assert.Equal("设备已连接", form.lbStatus.Text);
            // AppLog.IsEnVer is static. The English text appears only once the timing click
            // updates the status, and the flag is reset so later tests see Chinese text.
            AppLog.IsEnVer = true;
            try
            {
                form.btnTimming.PerformClick();
                Assert.Equal("Device connected", form.lbStatus.Text);
            }
            finally
            {
                AppLog.IsEnVer = false;
            }
            // Once the device is gone, a read click alone updates the status to not connected.
            Detector.None();
            form.btnReadDict.PerformClick();
            Assert.Equal("设备未连接", form.lbStatus.Text);
        }

        [Fact]
        public void ReadShowsTheDeviceValuesInTheRows()
        {
            // The window starts with 13 rows, version first. The production date entry is not
            // among them.
            var rows = form.flpDict.Controls.OfType<DictCtrl>().Select(r => r.Controls["lbDescription"].Text).ToList();
            Assert.Equal(13, rows.Count);
            Assert.Equal("软件版本", rows[0]);
            Assert.DoesNotContain("设备生产日期", rows);
            Read();
            Assert.Equal("10", Shown("硬件版本"));
            Assert.Equal("85", Shown("电池电量"));
            Assert.Equal("60", Shown("息屏时间"));
            Assert.Equal("2026-12-01 08:00:00", Shown("当前时间"));
            Assert.Equal("关闭", Shown("报警开启"));
            // The current time row can't be edited; the screen timeout row can.
            Assert.False(Row("当前时间").Controls["txtDictValue"].Enabled);
            Assert.True(Row("息屏时间").Controls["txtDictValue"].Enabled);
        }

        [Fact]
        public void WriteRefusesBadValuesAndSendsNothing()
        {
            Read();
            // A non-numeric value and a value under the range of 1 to 999 are each reported on
            // their own row.
            Row("息屏时间").Controls["txtDictValue"].Text = "abc";
            Row("记录间隔(秒)").Controls["txtDictValue"].Text = "0";
            form.btnWriteDict.PerformClick();
            Assert.Equal("输入格式错误", Info("息屏时间"));
            Assert.Equal("取值范围在1和999之间", Info("记录间隔(秒)"));
            // Until returning false means no row was acknowledged within five seconds, so nothing
            // was written. This costs the full five seconds.
            Assert.False(Detector.Until(() => Info("允许记录") == "写入成功"));
        }

        [Fact]
        public void WriteIsAcknowledgedOnItsRow()
        {
            Read();
            // Every row is unticked first, so only the one ticked row is written.
            foreach (var row in form.flpDict.Controls.OfType<DictCtrl>())
                ((CheckBox)row.Controls["chkWriteDict"]).Checked = false;
            Row("息屏时间").Controls["txtDictValue"].Text = "120";
            Tick("息屏时间", true);
            form.btnWriteDict.PerformClick();
            Assert.True(Detector.Until(() => Info("息屏时间") == "写入成功"));
            Assert.Equal("", Info("声音开启"));
            // The box is cleared so that 120 can only come back from the device on the re-read.
            Row("息屏时间").Controls["txtDictValue"].Text = "";
            form.btnReadDict.PerformClick();
            Assert.True(Detector.Until(() => Shown("息屏时间") == "120"));
        }

        [Fact]
        public void TimmingSetsTheDeviceClock()
        {
            form.btnTimming.PerformClick();
            Assert.True(Detector.Until(() => Info("当前时间") == "写入成功"));
            Read();
            // The device clock must be within one minute of the local time after timing.
            Assert.True(Math.Abs((DateTime.Parse(Shown("当前时间")) - DateTime.Now).TotalMinutes) < 1);
        }

        [Fact]
        public void ClearEmptiesTheStore()
        {
            form.btnClearStore.PerformClick();
            Assert.True(Detector.Until(() => Info("存储清零") == "写入成功"));
            Read();
            Assert.Equal("0", Shown("已经存储的条目数"));
            form.btnReadStore.PerformClick();
            // Reading the store switches to the record tab even when there is nothing to show.
            Assert.True(Detector.Until(() => form.tabMain.SelectedTab == form.tabRecord));
            Assert.Equal(0, form.dgvRecords.Rows.Count);
            Assert.True(form.curveCtrl.Controls["lbNoData"].Visible);
        }

        [Fact]
        public void RestartDropsTheDeviceAndItComesBack()
        {
            // The status turns to not connected once the device drops off. The test then waits 600
            // ms before reading again.
            form.btnRestart.PerformClick();
            Assert.True(Detector.Until(() => form.lbStatus.Text == "设备未连接"));
            Thread.Sleep(600);
            Read();
            Assert.Equal("设备已连接", form.lbStatus.Text);
        }

        [Fact]
        public void ReadRecordsFillsTheGridAndTheChart()
        {
            // The chart page is deleted so later checks see only what this read writes. The
            // working directory is moved away so the page must be found relative to the program's
            // base directory.
            string page = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "html", "historyChart_temp.html");
            File.Delete(page);
            Environment.CurrentDirectory = Path.GetTempPath();
            form.btnReadStore.PerformClick();
            // The splash is shown while records load and hidden once all 8 rows are in.
            Assert.True(UserControls.DlgSplash.Instance.Visible);
            Assert.True(Detector.Until(() => form.dgvRecords.Rows.Count == 8));
            Assert.False(UserControls.DlgSplash.Instance.Visible);
            var first = form.dgvRecords.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value));
            Assert.Equal(new[] { "2026-12-01 08:00:00", "温度水分", "温度水分-水分", "1", "21.5", "记录数据", "无", "在线" }, first);
            Assert.Equal("发生报警", form.dgvRecords.Rows[7].Cells[5].Value);
            Assert.Contains("seriesOptions[2] = { name: '电导率 地址-2', data: [[1796140800000,1.2],[1796141400000,1.25]]", File.ReadAllText(page));
            // Loading a new list rewrites the page with a second series.
            form.curveCtrl.LoadHistory(new List<StoreDataItem>
            {
                new StoreDataItem { DeviceId = 8, DepositId = 1, ModbusAddr = "15", TimeStamp = 1796140800 },
                new StoreDataItem { DeviceId = 8, DepositId = 11, ModbusAddr = "5", TimeStamp = 1796140800 }
            });
            Assert.Contains("seriesOptions[1]", File.ReadAllText(page));
        }

        [Fact]
        public void ExportsWriteTheGridWithTheReadOnlyValues()
        {
            // Reading first fills the read-only values that ExportHeaders puts at the top of each
            // export.
            Read();
            form.btnReadStore.PerformClick();
            Assert.True(Detector.Until(() => form.dgvRecords.Rows.Count == 8));
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            Assert.Equal("导出成功", Export.ExportTXT(form.dgvRecords, form.ExportHeaders(), Path.Combine(dir, "a.txt")));
            Assert.Equal("导出成功", Export.ExportExcel(form.dgvRecords, form.ExportHeaders(), Path.Combine(dir, "a.xlsx")));
            Assert.Equal("导出成功", Export.ExportPDF(form.dgvRecords, form.ExportHeaders(), Path.Combine(dir, "a.pdf")));
            string text = File.ReadAllText(Path.Combine(dir, "a.txt"));
            Assert.StartsWith("软件版本:121\t硬件版本:10\r\n", text);
            Assert.Contains("2026-12-01 08:20:00\t\t温度水分\t\t温度水分-温度\t\t1\t\t25.3", text);
            Assert.True(new FileInfo(Path.Combine(dir, "a.pdf")).Length > 1000);
            var font = BaseFont.CreateFont(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "simhei.ttf"), BaseFont.IDENTITY_H, false);
            Assert.True(font.CharExists('0') && font.CharExists('P'));
            // Counts the text-show operators on page one of a PDF exported with the first pairs
            // headers.
            Func<int, int> texts = pairs =>
            {
                Export.ExportPDF(form.dgvRecords, form.ExportHeaders().Take(pairs).ToList(), Path.Combine(dir, "b.pdf"));
                return Encoding.ASCII.GetString(new PdfReader(Path.Combine(dir, "b.pdf")).GetPageContent(1)).Split(new[] { "Tj" }, StringSplitOptions.None).Length;
            };
            // A fourth header pair adds exactly two text-show operators.
            Assert.Equal(texts(3) + 2, texts(4));
            // A path in a missing directory gives the failure text rather than an exception.
            Assert.Equal("导出失败", Export.ExportTXT(form.dgvRecords, form.ExportHeaders(), Path.Combine(dir, "none", "a.txt")));
            Assert.Equal("导出失败", Export.ExportPDF(form.dgvRecords, form.ExportHeaders(), Path.Combine(dir, "none", "a.pdf")));
        }

        [Fact]
        public void RowsKeepTheirFormatAndAnUnmatchedChoice()
        {
            // Row 5017 shows a formatted word instead of the raw 0 and stays unticked once its
            // config is set.
            var alarm = new DictCtrl(new DictItem { DictId = 5017, DictValue = "0" });
            // Value 5 matches no choice, and the row keeps it as it is.
            var choice = new DictCtrl(new DictItem { DictId = 0x1001, DictValue = "5", ValueDescription = new Dictionary<string, string> { { "开启", "1" }, { "关闭", "0" } } });
            form.flpDict.Controls.Add(alarm);
            form.flpDict.Controls.Add(choice);
            alarm.DictConfig = new DictConfig { DictId = 5017, DictValue = "0" };
            Assert.Equal("正常", alarm.Controls["txtDictValue"].Text);
            Assert.False(((CheckBox)alarm.Controls["chkWriteDict"]).Checked);
            Assert.Equal("5", choice.DictConfig.DictValue);
        }

        [Fact]
        public void OverlaysEnableAgainOnlyWhatTheyDisabled()
        {
            // One button starts enabled and one disabled. Hiding each overlay must enable only the
            // button that the overlay disabled.
            var on = new Button();
            var off = new Button { Enabled = false };
            var panel = new Panel();
            panel.Controls.AddRange(new Control[] { on, off });
            form.Controls.Add(panel);
            UserControls.DlgSplash.Instance.Holder = panel;
            UserControls.DlgSplash.Instance.ShowSplash();
            Assert.False(on.Enabled);
            UserControls.DlgSplash.Instance.HideSplash();
            Assert.True(on.Enabled && !off.Enabled);
            Splash.Instance.Holder = panel;
            Splash.Instance.ShowSplash();
            Splash.Instance.HideSplash();
            Assert.True(on.Enabled && !off.Enabled);
        }
    }
}
