/*
 * Draws stored readings as a chart inside an embedded browser. LoadHistory groups the readings
 * into one series per key and turns each series into [milliseconds, value] pairs. It fills the
 * placeholders of an HTML template read from HtmlText.txt, writes the page to
 * html/historyChart_temp.html and navigates the browser there. A null or empty list shows the
 * no-data label instead, and any exception is only logged.
 */
using MultiGas.Command;
using MultiGas.Command.Model;
using MultiGas.Common;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace MultiGas.UserControls
{
    public partial class CurveCtrl : UserControl
    {
        /// <summary>
        /// Created with the control and added in the constructor to fill it; it and lbNoData are
        /// shown or hidden in turn.
        /// </summary>
        private RK.WebBrowser.WebBrowser webbrowser = new RK.WebBrowser.WebBrowser { Dock = DockStyle.Fill };

        public CurveCtrl()
        {
            InitializeComponent();
            Controls.Add(webbrowser);

        }
        
        public void LoadHistory(List<StoreDataItem> list)
        {
            try
            {
                if (list == null || list.Count ==0)
                {
                    webbrowser.Hide();
                    lbNoData.Show();
                    return;
                }
                lbNoData.Hide();
                webbrowser.Show();
                // The template is read from, and the page written under, the application base
                // directory, whatever the working directory.
                var sPath = AppDomain.CurrentDomain.BaseDirectory;
                string sContent = File.ReadAllText(Path.Combine(sPath, "HtmlText.txt"), Encoding.UTF8);
                var itemMin = list.Min(a => a.RecordTime);
                var itemMax = list.Max(a => a.RecordTime);
                string seriesTag = "";
                var seriesItems = new Dictionary<string, List<StoreDataItem>>();
                foreach (var item in list)
                {
                    // Readings share a series when DeviceId, DepositId and ModbusAddr match, e.g.
                    // device 3, deposit 1 and address 5 give the key "3_1_5".
                    string key = item.DeviceId.ToString() + "_" + item.DepositId.ToString() + "_" + item.ModbusAddr;
                    if (seriesItems.ContainsKey(key))
                        seriesItems[key].Add(item);
                    else
                        seriesItems.Add(key, new List<StoreDataItem> { item });
                }
                int i = 0;
                foreach (var series in seriesItems)
                {
                    string sName = series.Value.FirstOrDefault().DepositName + MutiLanManager.Instance[" 地址-"] + series.Value.FirstOrDefault().ModbusAddr;
                    string dataContent = "";
                    // Sorted by time so each line is drawn from left to right.
                    series.Value.Sort((a, b) => a.RecordTime.CompareTo(b.RecordTime));
                    
                    foreach (var item in series.Value)
                    {
                        // Milliseconds since 1970-01-01 of the UTC time plus eight hours:
                        // 621355968000000000 is the tick count of that date and one millisecond is
                        // 10000 ticks, e.g. a reading at 1970-01-01 00:00 UTC gives 28800000.
                        string dateTime = ((item.RecordTime.ToUniversalTime().AddHours(8).Ticks - 621355968000000000) / 10000).ToString();
                        dataContent += "[" + dateTime + "," + item.DataValue.ToString(CultureInfo.InvariantCulture) + "],";
                    }
                    // Drops the trailing comma so the data array is valid, e.g. "[1,2],[3,4],"
                    // becomes "[1,2],[3,4]".
                    if (dataContent.Length > 0) dataContent = dataContent.Remove(dataContent.Length - 1, 1);
                    seriesTag += "seriesOptions[" + i + "] = { name: '" + sName.Replace("\\", "\\\\").Replace("'", "\\'") + "', data: [" + dataContent + "],type:'spline'};\r\n";
                    i++;
                }
                // The subtitle spans the earliest to the latest reading across all series.
                sContent = sContent.Replace("<%=title%>", MutiLanManager.Instance["数据曲线图"] ?? "").Replace("<%=subtitle%>", itemMin.ToString() + MutiLanManager.Instance["到"] + itemMax.ToString()).Replace("<%=series%>", seriesTag);
                // These replacements take effect only when the template contains exactly
                // "sourceWidth: 1800," and "sourceHeight: 600,"; they size the chart to this
                // control.
                sContent = sContent.Replace("sourceWidth: 1800,", "sourceWidth: " + this.Width.ToString() + ",");
                sContent = sContent.Replace("sourceHeight: 600,", "sourceHeight: " + this.Height.ToString() + ",");
                using (var sw = new StreamWriter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "html", "historyChart_temp.html"), false, Encoding.UTF8))
                    sw.Write(sContent);
                webbrowser.Navigate(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "html", "historyChart_temp.html"));
            }
            catch (Exception e) { AppLog.Write("CurveCtrl," + e.Message); }
        }
    }
}
