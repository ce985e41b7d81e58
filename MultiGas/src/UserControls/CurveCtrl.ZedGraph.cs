/*
 * Plots a list of stored gas readings as four line curves (oxygen, combustible gas, CO, H2S) on
 * the hosted ZedGraph control, with one point per record in list order and each record's timestamp
 * as a text label on the X axis. DrawReportCauve rebuilds the pane on every call: it resets the
 * zoom, clears the old curves, titles the chart with the earliest and latest record times, adds
 * the curves, and then recalculates the axes and repaints. Double-clicking the chart returns the
 * pane to its original scale after the user has zoomed or panned.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZedGraph;
using MultiGas.Command.Model;
using System.Linq;

namespace MultiGas.UserControls
{
    public partial class CurveCtrl : UserControl
    {
        public CurveCtrl()
        {
            InitializeComponent();
        }

        public void DrawReportCauve(List<StoreDataItem> storeDataItemList)
        {
            // Null or empty input clears the previous plot and returns early.
            if (storeDataItemList == null || storeDataItemList.Count <= 0)
            {
                this.zedGraphControl1.GraphPane.CurveList.Clear();
                this.zedGraphControl1.Invalidate();
                return;
            }

            // Any exception is logged, and the chart may be left partly built.
            try
            {
                // Min and Max are taken over the whole list, so the title shows the true time
                // range even when records are not sorted; X positions still follow list order.
                DateTime min = storeDataItemList.Min(a => a.RecordTime);
                DateTime max = storeDataItemList.Max(a => a.RecordTime);
                GraphPane myPane = this.zedGraphControl1.GraphPane;
                // Undoes any zoom left over from the previous plot before the curves are replaced.
                this.zedGraphControl1.RestoreScale(myPane);
                myPane.CurveList.Clear();
                myPane.Title.Text = "数据曲线 " + min.ToString("yyyy-MM-dd HH:mm:ss") + "到" + max.ToString("yyyy-MM-dd HH:mm:ss");
                myPane.XAxis.Title.Text = "";
                myPane.XAxis.Title.FontSpec = new FontSpec("Arial", 10, System.Drawing.Color.Black, false, false, false);
                // With a text axis and null X values passed to AddCurve, point i gets X = i + 1
                // and sits under label i; for example, three records give points at 1, 2 and 3,
                // labelled with their three timestamps.
                myPane.XAxis.Type = AxisType.Text;
                myPane.YAxis.Title.IsVisible = false;
                myPane.YAxis.Title.Text = "";
                myPane.YAxis.Title.FontSpec = new FontSpec("Arial", 10, System.Drawing.Color.Red, false, false, false);
                // Every array is built from the same list in the same order, so index i of each
                // curve and of the label array all describe the same record.
                double[] dataO2 = storeDataItemList.Select(a => (double)a.O2).ToArray<double>();
                double[] dataGas = storeDataItemList.Select(a => (double)a.Gas).ToArray<double>();
                double[] dataCO = storeDataItemList.Select(a => (double)a.CO).ToArray<double>();
                double[] dataH2S = storeDataItemList.Select(a => (double)a.H2S).ToArray<double>();
                String[] time = storeDataItemList.Select(a => a.RecordTime.ToString("yyyy-MM-dd HH:mm:ss")).ToArray<String>();
                myPane.XAxis.Scale.TextLabels = time;
                myPane.XAxis.Scale.Format = "yyyy-MM-dd HH:mm:ss";
                myPane.XAxis.Scale.FontSpec.Size = 10;
                myPane.XAxis.Title.FontSpec.FontColor = System.Drawing.Color.Black;

                // The line and symbol share one color per gas, and all four curves use the primary
                // Y axis, so they share a single value scale.
                LineItem myCurve = myPane.AddCurve("氧气浓度", null, dataO2, System.Drawing.Color.FromArgb(137, 165, 78), SymbolType.Circle);
                myCurve.Symbol.Fill = new Fill(System.Drawing.Color.FromArgb(137, 165, 78));
                myCurve.Symbol.Size = 3;
                myCurve.Line.Width = 2;
                myCurve.IsY2Axis = false;

                LineItem myCurve1 = myPane.AddCurve("可燃气体浓度", null, dataGas, System.Drawing.Color.FromArgb(69, 114, 167), SymbolType.Circle);
                myCurve1.Symbol.Fill = new Fill(System.Drawing.Color.FromArgb(69, 114, 167));
                myCurve1.Symbol.Size = 3;
                myCurve1.Line.Width = 2;
                myCurve1.IsY2Axis = false;

                LineItem myCurve2 = myPane.AddCurve("一氧化碳浓度", null, dataCO, System.Drawing.Color.FromArgb(205, 51, 51), SymbolType.Circle);
                myCurve2.Symbol.Fill = new Fill(System.Drawing.Color.FromArgb(205, 51, 51));
                myCurve2.Symbol.Size = 3;
                myCurve2.Line.Width = 2;
                myCurve2.IsY2Axis = false;

                LineItem myCurve3 = myPane.AddCurve("硫化氢浓度", null, dataH2S, System.Drawing.Color.FromArgb(139, 35, 35), SymbolType.Circle);
                myCurve3.Symbol.Fill = new Fill(System.Drawing.Color.FromArgb(139, 35, 35));
                myCurve3.Symbol.Size = 3;
                myCurve3.Line.Width = 2;
                myCurve3.IsY2Axis = false;

                myPane.XAxis.MajorGrid.IsVisible = true;//设置是否被显示

                myPane.YAxis.Scale.FontSpec.Size = 10;
                myPane.YAxis.Scale.FontSpec.FontColor = System.Drawing.Color.Red;
                myPane.YAxis.Title.FontSpec.FontColor = System.Drawing.Color.Red;
                myPane.YAxis.MajorTic.IsOpposite = false;
                myPane.YAxis.MinorTic.IsOpposite = false;
                myPane.YAxis.MajorGrid.IsZeroLine = false;
                myPane.YAxis.MajorGrid.IsVisible = true;
                myPane.YAxis.Scale.Align = AlignP.Inside;

                myPane.Chart.Fill = new Fill(System.Drawing.Color.White, System.Drawing.Color.LightGray, 45.0f);

                // Hovering over a point shows its value, which raises the PointValueEvent wired up
                // in InitializeComponent.
                this.zedGraphControl1.IsShowPointValues = true;
                // AxisChange has to run after the curves are added so the axis ranges cover the
                // new data; the repaint calls come after it.
                this.zedGraphControl1.AxisChange();
                this.zedGraphControl1.Invalidate();
                this.zedGraphControl1.Refresh();
            }
            catch (Exception e)
            {
                MultiGas.Common.AppLog.Write("CurveCtrl," + e.Message);
            }
        }

        private void zedGraphControl1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-click resets the zoom and pan to the full data range.
            this.zedGraphControl1.RestoreScale(this.zedGraphControl1.GraphPane);
        }
    }
}
