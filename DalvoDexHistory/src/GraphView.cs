/*
 * Charts how many non-NG comments were posted in each second of a recorded playback, with an
 * optional running-total line on a second Y axis and an optional vertical line at the current play
 * position. init reads the comment list and the start and end dates from historyWorker, sorts the
 * comments into one-second buckets, and builds the chart area, series and axes. The overlays can
 * only be added after init, because they look up that area and series by name. The checkbox states
 * and colours are read from historyWorker's graph options and written back to them. controlBox
 * supplies the play position and receives the index of a double-clicked point. The series are
 * found by the names "commentTimeChart", "sumTimeChart" and "playline", so those strings must
 * match in every method.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.IO;


using DalvoDex.overlay.data;
using DalvoDex.overlay.core;
using DalvoDex.overlay.utils;
using System.Windows.Forms.DataVisualization.Charting;


namespace DalvoDex.overlay
{
    /// <summary>
    /// コメントグラフ表示フォームのクラスです。
    /// </summary>
    public class GraphView : Form
    {
        /// <summary>
        /// Supplies the comment list, the history's start and end dates and the graph options. init
        /// and the option handlers read it, and setIniForm needs it to be set before it runs, which
        /// the constructor ensures.
        /// </summary>
        public HistoryWorker historyWorker { get; set; }
        /// <summary>
        /// Provides currentPosition for the play line and receives setPosition when a point is
        /// double-clicked.
        /// </summary>
        public HistoryControlBox controlBox { get; set; }

        /// <summary>
        /// Set by a right-button press on the chart and cleared on leave or release, so a tooltip
        /// shows only when the press and the release both happen on the chart.
        /// </summary>
        private bool bToolTipView = false;//ツールチップビュー


        public int diffSum { get; set; }

        /// <summary>
        /// Number of comments that fell inside the plotted 0..end range; init resets and rebuilds
        /// it.
        /// </summary>
        private int viewDataCount = 0;
        /// <summary>
        /// Non-NG comments counted by init, including those dated before the start or after the
        /// end, which are not plotted. It is shown in lblDataCount and scales the secondary Y axis.
        /// </summary>
        private int totalCount = 0;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GraphView(HistoryControlBox controlBox, HistoryWorker historyWorker)
        {
            InitializeComponent();
            this.controlBox = controlBox;
            this.historyWorker = historyWorker;
            diffSum = 0;
            btnSaveGraphImage.Enabled = false;
            bToolTipView = false;
            // Runs after historyWorker is assigned because it reads the options. Checking the
            // boxes here can fire the CheckedChanged handlers, but their create methods return
            // early because the "コメントグラフ" area does not exist until init runs.
            setIniForm();
        }

        /// <summary>
        /// Rebuilds the whole chart from historyWorker. The save button stays disabled while
        /// building, so an incomplete chart can't be saved.
        /// </summary>
        public void init()
        {
            btnSaveGraphImage.Enabled = false;

            // Clearing removes the designer's default area and every previous series, including
            // the overlays, so they are rebuilt too.
            commentChart.Series.Clear();
            commentChart.ChartAreas.Clear();

            ChartArea ca = new ChartArea("コメントグラフ");
            commentChart.ChartAreas.Add(ca);

            Axis xAxis = new Axis();
            viewDataCount = 0;
            totalCount = 0;
            Series s = commentChart.Series.Add("commentTimeChart");
            s.Color = TenUtils.getCommentColor(historyWorker.optionInfo.graphViewOption.commentGraphColor);
            s.ChartType = SeriesChartType.Line;
            s.XValueType = ChartValueType.Time;

            RealiveHistory his = historyWorker.realiveHistory;
            // Whole seconds from start to end, truncated. The histogram gets maxSec + 1 points,
            // one for each second from 0 to maxSec.
            int maxSec = (int)(his.endDate - his.startDate).TotalSeconds;//総再生秒数
            // Maps a second offset to its comment count; only seconds with at least one comment
            // get a key.
            Hashtable dataList = new Hashtable();

            //コメントのリストを作る
            for (int i = 0; i < historyWorker.allCommentList.Count; i++)
            {
                RealiveComment comment = historyWorker.allCommentList[i];
                if (!comment.NGFlag)
                {
                    //0秒から1秒刻みでデータを収集する
                    TimeSpan ts = comment.commentDate - his.startDate; //コメントの日付差分
                    // Comments before the start are left out of the histogram but are still
                    // counted in totalCount below.
                    if (ts.TotalSeconds >= 0)
                    {
                        // Truncation puts offsets from 12.0 to 12.9 seconds, for example, into
                        // bucket 12.
                        int diffSec = (int)ts.TotalSeconds;
                        if (!dataList.ContainsKey(diffSec))
                        {
                            dataList.Add(diffSec, 1);
                        }
                        else
                        {
                            int wk = (int)dataList[diffSec];
                            wk++;
                            dataList[diffSec] = wk;
                        }
                    }
                    totalCount++;
                }
            }

            int maxData = 0;
            int totalDataCount = totalCount;
            // Emits one point per second, with zero where no comment fell, so point index i is
            // second i; the double-click handler relies on that. Buckets beyond maxSec are never
            // read.
            for (int i = 0; i <= maxSec; i++)
            {
                int nCount = 0;
                if (dataList.ContainsKey(i))
                {
                    nCount = (int)dataList[i];
                    totalDataCount -= nCount;
                    viewDataCount += nCount;
                }
                else
                {
                    nCount = 0;
                }
                DataPoint dp = new DataPoint(changeToOADate(i), nCount);
                s.Points.Add(dp);
                if (maxData < nCount)
                {
                    maxData = nCount;
                }
            }
            // A trailing zero point one second past the end brings the line back down to the
            // bottom, and the X axis maximum is set to this extended length.
            maxSec++;
            DataPoint zeroDp = new DataPoint(changeToOADate(maxSec), 0);
            s.Points.Add(zeroDp);

            setXAxis(xAxis, maxSec);
            xAxis.Title = "再生位置（時間）";
            Axis yAxis = new Axis();
            setYAxis(yAxis, maxData);
            ca.AxisX = xAxis;
            ca.AxisY = yAxis;

            // 第2Y軸の表示設定
            Axis y2Axis = new Axis();
            y2Axis.Minimum = 0;
            // The secondary axis is scaled to totalCount so the running-total series fits on it.
            setYAxis(y2Axis, totalCount);
            y2Axis.MajorGrid.LineDashStyle = ChartDashStyle.NotSet;
            ca.AxisY2 = y2Axis;

            // Setting Checked fires CheckedChanged only when the value changes, so the explicit
            // calls below cover boxes that were already checked. The create methods skip any
            // series that already exists, so no duplicate is added.
            chkTimeBar.Checked = his.optionInfo.graphViewOption.isTimeLine;
            chkTotalGraphView.Checked = his.optionInfo.graphViewOption.isSumGraph;

            // The play line reads AxisY.Maximum, so it must be built after setYAxis above.
            if (chkTimeBar.Checked)
            {
                createTimeLine();
            }
            if (chkTotalGraphView.Checked)
            {
                createSumChart();
            }

            // Shows totalCount, which can be larger than the plotted sum when comments lie outside
            // the start–end range.
            lblDataCount.Text = totalCount.ToString();

            foreach (Legend l in commentChart.Legends)
            {
                l.Enabled = false;
            }

            commentChart.Invalidate();
            btnSaveGraphImage.Enabled = true;
        }

        /// <summary>
        /// Rounds maxSec up to a multiple of a step chosen from its length: 1800 above 7200 s, 600
        /// above 1200 s, 300 for any other positive length, and 60 for zero or less. For 1000: the
        /// step is 300, wk is 4, and 3*300 = 900 differs from 1000, so the result is 1200. For 900,
        /// the result stays 900.
        /// </summary>
        public int getMaxSize(int maxSec)
        {
            int maxDivData = maxSec;
            double sec = maxSec;
            int bunkatu = 60;
            if ((sec / 1800) > 4)
            {
                bunkatu = 1800;
            }
            else if ((sec / 600) > 2)
            {
                bunkatu = 600;
            }
            else if ((sec / 600) > 0)
            {
                bunkatu = 300;
            }
            int wk = (int)(sec / bunkatu + 1);
            if (maxSec != (wk - 1) * bunkatu)
            {
                maxDivData = wk * bunkatu;
            }
            else
            {
                maxDivData = maxSec;
            }
            return maxDivData;
        }

        /// <summary>
        /// Picks the major and minor grid steps from the integer-divided length: 9000 s or more
        /// gives 1800/600, 1800 s or more gives 600/300, 600 s or more gives 300/60, and anything
        /// shorter gives 60/30. For 1201 s, 1201/600 is 2, so 300/60 applies. Limits and intervals
        /// are converted to OADate because the X values are.
        /// </summary>
        public void setXAxis(Axis xAxis, int maxSec)
        {
            xAxis.Minimum = 0;
            xAxis.MinorGrid.Enabled = true;
            xAxis.MinorGrid.LineDashStyle = ChartDashStyle.Dash;


            int bunkatu = 0;
            int wk = 0;
            if ((maxSec / 1800) > 4)
            {
                bunkatu = 1800;
                wk = 600;
            }
            else if ((maxSec / 600) > 2)
            {
                bunkatu = 600;
                wk = 300;
            }
            else if ((maxSec / 600) > 0)
            {
                bunkatu = 300;
                wk = 60;
            }
            else
            {
                bunkatu = 60;
                wk = 30;
            }

            xAxis.Maximum = changeToOADate(maxSec);

            // Under an hour, the hours are dropped from the labels.
            if (maxSec < (3600))
            {
                xAxis.LabelStyle.Format = "mm:ss";
            }
            else
            {
                xAxis.LabelStyle.Format = "HH:mm:ss";
            }
            xAxis.Interval = changeToOADate(bunkatu);
            xAxis.MinorGrid.Interval = changeToOADate(wk);
        }

        /// <summary>
        /// Adds the seconds to the zero DateTime and converts the result. For spans under a day
        /// this gives the fraction of a day, so 3600 seconds becomes 3600/86400 ≈ 0.0417, the same
        /// unit the axis limits use.
        /// </summary>
        private double changeToOADate(double sec)
        {
            DateTime dtm = new DateTime();
            dtm = dtm.AddSeconds(sec);
            return dtm.ToOADate();
        }

        /// <summary>
        /// Chooses a rounded maximum and tick interval. keta ends as the digit count of maxData,
        /// and calc as its leading digit, rounded up when any digits follow it. A leading digit of
        /// 6–9 gets an interval of 2·10^(keta-1), with 7 and 9 raised to 8 and 10 so the maximum
        /// lands on a tick; 3–5 get 10^(keta-1); 0–2 get half of that. For example, 347 gives calc
        /// 4, interval 100 and maximum 400; 65 gives calc 7, raised to 8, interval 20 and maximum
        /// 80; 0 gives interval 0.5 and maximum 0.
        /// </summary>
        public void setYAxis(Axis yAxis, int maxData)
        {
            //10の乗数を求める
            int keta = 1;
            int calc = (int)(maxData / System.Math.Pow(10, keta));
            while (calc > 0)
            {
                keta++;
                calc = (int)(maxData / System.Math.Pow(10, keta));
            }
            calc = (int)(maxData / System.Math.Pow(10, keta - 1));
            if (maxData > calc * System.Math.Pow(10, keta - 1))
            {
                calc++;
            }
            if (calc > 5)
            {
                if (calc == 7 || calc == 9)
                {
                    calc += 1;
                }
                yAxis.Interval = System.Math.Pow(10, keta - 1) * 2;
            }
            else if (calc > 2)
            {
                yAxis.Interval = System.Math.Pow(10, keta - 1);
            }
            else
            {
                yAxis.Interval = System.Math.Pow(10, keta - 1) / 2;
            }

            yAxis.Maximum = calc * System.Math.Pow(10, keta - 1);
            return;
        }

        /// <summary>
        /// Leaves the chart empty, so init must run again before the overlays can be added.
        /// </summary>
        public void clearGraph()
        {
            commentChart.Series.Clear();
            commentChart.ChartAreas.Clear();
        }

        /// <summary>
        /// 対象グラフのダブルクリック
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベントパラメータ</param>
        private void commentChart_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                HitTestResult result = this.commentChart.HitTest(e.X, e.Y);//ここでHitTest
                if (result != null)
                {
                    //データポイントをクリック
                    int putNo = result.PointIndex;  //データポイントのインデックス（putNo）を取る
                    // PointIndex is -1 when no point was hit. On the per-second and running-total
                    // series the index equals the second offset from the start; on the play line
                    // it is 0 or 1.
                    if (putNo >= 0)
                    {
                        controlBox.setPosition(putNo);
                    }
                }
            }
        }

        /// <summary>
        /// Moves both ends of the play line to sec so the line stays vertical; does nothing while
        /// the line is hidden.
        /// </summary>
        public void movePlayLine(double sec)
        {
            if (commentChart.Series.IndexOf("playline") == -1)
            {
                return;
            }
            Series s = commentChart.Series["playline"];
            foreach (DataPoint dp in s.Points)
            {
                dp.XValue = changeToOADate(sec);
            }
        }

        private void setIniForm()
        {
            // A width of 0 means no geometry has been saved yet, so the designer's size and
            // position stay.
            if (historyWorker.optionInfo.graphViewOption.width > 0)
            {
                Left = historyWorker.optionInfo.graphViewOption.left;
                Top = historyWorker.optionInfo.graphViewOption.top;
                Width = historyWorker.optionInfo.graphViewOption.width;
                Height = historyWorker.optionInfo.graphViewOption.height;
            }

            chkTimeBar.Checked = historyWorker.optionInfo.graphViewOption.isTimeLine;
            chkTotalGraphView.Checked = historyWorker.optionInfo.graphViewOption.isSumGraph;
        }

        /// <summary>
        /// Adds a vertical line at controlBox's current position, from 0 up to the primary Y axis
        /// maximum. Returns without any change if the graph area hasn't been built or the line
        /// already exists.
        /// </summary>
        private void createTimeLine()
        {
            //タイムラインを引く
            if (historyWorker == null)
            {
                return;
            }
            if (commentChart.ChartAreas.IndexOf("コメントグラフ") == -1)
            {
                return;
            }
            if (commentChart.Series.IndexOf("playline") != -1)
            {
                return;
            }
            ChartArea ca = commentChart.ChartAreas["コメントグラフ"];
            double sec = controlBox.currentPosition; //再生位置に移動

            Series s = commentChart.Series.Add("playline");
            s.Name = "playline";
            s.Color = TenUtils.getCommentColor(historyWorker.optionInfo.graphViewOption.timeLineColor);
            s.BorderWidth = 2;

            s.ChartType = SeriesChartType.Line;
            DataPoint dp = new DataPoint(changeToOADate(sec), 0d);
            s.Points.Add(dp);
            dp = new DataPoint(changeToOADate(sec), ca.AxisY.Maximum);
            s.Points.Add(dp);
        }

        /// <summary>
        /// Builds a running total of the per-second series point by point, so counts 2, 0, 3 become
        /// 2, 2, 5, plotted against the secondary axis. It needs the per-second series and does
        /// nothing if the total already exists.
        /// </summary>
        private void createSumChart()
        {
            //累計グラフを作る
            if (historyWorker == null)
            {
                return;
            }
            if (commentChart.ChartAreas.IndexOf("コメントグラフ") == -1)
            {
                return;
            }
            if (commentChart.Series.IndexOf("commentTimeChart") == -1)
            {
                return;
            }
            if (commentChart.Series.IndexOf("sumTimeChart") != -1)
            {
                return;
            }

            Series s = commentChart.Series.Add("sumTimeChart");

            s.Color = TenUtils.getCommentColor(historyWorker.optionInfo.graphViewOption.sumGraphColor);
            s.ChartType = SeriesChartType.Line;
            s.XValueType = ChartValueType.Time;

            s.YAxisType = AxisType.Secondary;

            Series comment = commentChart.Series["commentTimeChart"];

            double sum = 0;
            for (int i = 0; i < comment.Points.Count; i++)
            {
                DataPoint dp = comment.Points[i];
                sum += dp.YValues[0];
                DataPoint wp = new DataPoint(dp.XValue, sum);
                s.Points.Add(wp);
            }
        }


        /// <summary>
        /// Saves the choice to the options, then adds or removes the play line to match.
        /// </summary>
        private void chkTimeBar_CheckedChanged(object sender, EventArgs e)
        {
            historyWorker.optionInfo.graphViewOption.isTimeLine = chkTimeBar.Checked;
            if (chkTimeBar.Checked)
            {
                createTimeLine();
            }
            else
            {
                if (commentChart.Series.IndexOf("playline") == -1)
                {
                    return;
                }
                Series s = commentChart.Series["playline"];
                commentChart.Series.Remove(s);
            }
        }

        /// <summary>
        /// Follows the same pattern as the time-line box, for the running-total series.
        /// </summary>
        private void chkTotalGraphView_CheckedChanged(object sender, EventArgs e)
        {
            historyWorker.optionInfo.graphViewOption.isSumGraph = chkTotalGraphView.Checked;
            if (chkTotalGraphView.Checked)
            {
                createSumChart();
            }
            else
            {
                if (commentChart.Series.IndexOf("sumTimeChart") == -1)
                {
                    return;
                }
                Series s = commentChart.Series["sumTimeChart"];
                commentChart.Series.Remove(s);
            }
        }

        /// <summary>
        /// Any exception from writing the image is reported in a dialog instead of being thrown on.
        /// </summary>
        private void btnSaveGraphImage_Click(object sender, EventArgs e)
        {
            //ファイルの保存ダイアログ
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = TenUtils.graphImageFileFilter;
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                //保存処理
                try
                {
                    string fileName = sfd.FileName;
                    ChartImageFormat chif = getImageFormat(fileName);
                    commentChart.SaveImage(fileName, chif);

                    MessageDlgUtil.ShowInfoMessage("グラフイメージを保存しました。", this.Text);
                }
                catch
                {
                    MessageDlgUtil.ShowErrorMessage(this, "グラフイメージの保存に失敗しました。", this.Text);
                }
            }
        }

        /// <summary>
        /// Matches the extension without regard to case. Only .jpg, .jpeg, .bmp, .gif, .png and
        /// .tiff are recognised; anything else, including no extension, is saved as JPEG.
        /// </summary>
        private ChartImageFormat getImageFormat(string fileName)
        {
            string ext = Path.GetExtension(fileName);

            if (ext == null || ext.Trim().Length == 0)
            {
                return ChartImageFormat.Jpeg;
            }

            ext = ext.Trim().ToLower();
            if (".jpg".Equals(ext) || ".jpeg".Equals(ext))
            {
                return ChartImageFormat.Jpeg;
            }
            else if (".bmp".Equals(ext))
            {
                return ChartImageFormat.Bmp;
            }
            else if (".gif".Equals(ext))
            {
                return ChartImageFormat.Gif;
            }
            else if (".png".Equals(ext))
            {
                return ChartImageFormat.Png;
            }
            else if (".tiff".Equals(ext))
            {
                return ChartImageFormat.Tiff;
            }
            return ChartImageFormat.Jpeg;
        }

        private void commentChart_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                bToolTipView = true;
            }
        }

        private void commentChart_MouseLeave(object sender, EventArgs e)
        {
            bToolTipView = false;
        }

        /// <summary>
        /// Shows a tooltip for the point under the cursor when a right-button release follows a
        /// right-button press on the chart.
        /// </summary>
        private void commentChart_MouseUp(object sender, MouseEventArgs e)
        {
            if (bToolTipView)
            {
                bToolTipView = false;
                if (e.Button == MouseButtons.Right)
                {
                    HitTestResult result = this.commentChart.HitTest(e.X, e.Y);//ここでHitTest
                    if (result != null && result.Series != null )
                    {
                        //データポイントをクリック
                        int putNo = result.PointIndex;  //データポイントのインデックス（putNo）を取る
                        if (putNo >= 0)
                        {
                            DataPoint clickedPoint = result.Series.Points[putNo];

                            ToolTip toolTip1 = new ToolTip();

                            toolTip1.InitialDelay = 0;

                            toolTip1.ReshowDelay = 100;

                            //表示している時間
                            toolTip1.AutoPopDelay = 2000;

                            toolTip1.ShowAlways = true;

                            double time = clickedPoint.XValue;
                            // The Y value is truncated to int for display.
                            int count = (int)clickedPoint.YValues[0];

                            DateTime dt = DateTime.FromOADate(time);
                            string strDate = "";
                            // FromOADate on a fraction of a day gives a time on the OADate base
                            // day, so Hour is 0 for positions under an hour and the shorter mm:ss
                            // format matches the axis labels.
                            if (dt.Hour > 0)
                            {
                                strDate = dt.ToString("HH:mm:ss");
                            }
                            else
                            {
                                strDate = dt.ToString("mm:ss");
                            }

                            string tipText = "";
                            // The text depends on which named series was hit: the count, the
                            // running total, or only the time for the play line.
                            if (result.Series.Name.Equals("commentTimeChart"))
                            {
                                tipText = "再生時間：" + strDate + ", コメント数：" + count;
                            }
                            else if (result.Series.Name.Equals("sumTimeChart"))
                            {
                                tipText = "再生時間：" + strDate + ", 累計コメント数：" + count;
                            }
                            else if (result.Series.Name.Equals("playline"))
                            {
                                tipText = "再生時間：" + strDate;
                            }
                            toolTip1.Show(tipText, commentChart, e.X, e.Y, 1000);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores the current geometry in the options so that setIniForm can restore it.
        /// </summary>
        public void setFormInfo()
        {
            historyWorker.optionInfo.graphViewOption.left = Left;
            historyWorker.optionInfo.graphViewOption.top = Top;
            historyWorker.optionInfo.graphViewOption.width = Width;
            historyWorker.optionInfo.graphViewOption.height = Height;
        }

        /// <summary>
        /// Reapplies the options after they change. Setting the boxes may fire the handlers that
        /// add or remove overlays, and any series that exists is recoloured.
        /// </summary>
        public void setChangeOptionInfo()
        {
            //コメントグラフの再表示
            chkTimeBar.Checked = historyWorker.optionInfo.graphViewOption.isTimeLine;
            chkTotalGraphView.Checked = historyWorker.optionInfo.graphViewOption.isSumGraph;
            if (commentChart.Series.IndexOf("commentTimeChart") != -1)
            {
                Series s = commentChart.Series["commentTimeChart"];
                s.Color = TenUtils.getCommentColor(historyWorker.optionInfo.graphViewOption.commentGraphColor);
            }
            if (commentChart.Series.IndexOf("sumTimeChart") != -1)
            {
                Series s = commentChart.Series["sumTimeChart"];
                s.Color = TenUtils.getCommentColor(historyWorker.optionInfo.graphViewOption.sumGraphColor);
            }
            if (commentChart.Series.IndexOf("playline") != -1)
            {
                Series s = commentChart.Series["playline"];
                s.Color = TenUtils.getCommentColor(historyWorker.optionInfo.graphViewOption.timeLineColor);
            }

        
        }

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// リソースの破棄を行います。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }




        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            this.panelGraph = new System.Windows.Forms.Panel();
            this.commentChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.panelToolBox = new System.Windows.Forms.Panel();
            this.btnSaveGraphImage = new System.Windows.Forms.Button();
            this.lblDataCount = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.chkTotalGraphView = new System.Windows.Forms.CheckBox();
            this.chkTimeBar = new System.Windows.Forms.CheckBox();
            this.panelGraph.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commentChart)).BeginInit();
            this.panelToolBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGraph
            // 
            this.panelGraph.Controls.Add(this.commentChart);
            this.panelGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGraph.Location = new System.Drawing.Point(0, 40);
            this.panelGraph.Name = "panelGraph";
            this.panelGraph.Size = new System.Drawing.Size(759, 117);
            this.panelGraph.TabIndex = 4;
            // 
            // commentChart
            // 
            chartArea1.Name = "ChartArea1";
            this.commentChart.ChartAreas.Add(chartArea1);
            this.commentChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.commentChart.Location = new System.Drawing.Point(0, 0);
            this.commentChart.Name = "commentChart";
            this.commentChart.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.commentChart.Size = new System.Drawing.Size(759, 117);
            this.commentChart.TabIndex = 0;
            this.commentChart.Text = "chart1";
            this.commentChart.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.commentChart_MouseDoubleClick);
            this.commentChart.MouseDown += new System.Windows.Forms.MouseEventHandler(this.commentChart_MouseDown);
            this.commentChart.MouseLeave += new System.EventHandler(this.commentChart_MouseLeave);
            this.commentChart.MouseUp += new System.Windows.Forms.MouseEventHandler(this.commentChart_MouseUp);
            // 
            // panelToolBox
            // 
            this.panelToolBox.Controls.Add(this.btnSaveGraphImage);
            this.panelToolBox.Controls.Add(this.lblDataCount);
            this.panelToolBox.Controls.Add(this.label1);
            this.panelToolBox.Controls.Add(this.chkTotalGraphView);
            this.panelToolBox.Controls.Add(this.chkTimeBar);
            this.panelToolBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelToolBox.Location = new System.Drawing.Point(0, 0);
            this.panelToolBox.Name = "panelToolBox";
            this.panelToolBox.Size = new System.Drawing.Size(759, 40);
            this.panelToolBox.TabIndex = 3;
            // 
            // btnSaveGraphImage
            // 
            this.btnSaveGraphImage.Location = new System.Drawing.Point(441, 8);
            this.btnSaveGraphImage.Name = "btnSaveGraphImage";
            this.btnSaveGraphImage.Size = new System.Drawing.Size(126, 23);
            this.btnSaveGraphImage.TabIndex = 4;
            this.btnSaveGraphImage.Text = "グラフイメージの保存";
            this.btnSaveGraphImage.UseVisualStyleBackColor = true;
            this.btnSaveGraphImage.Click += new System.EventHandler(this.btnSaveGraphImage_Click);
            // 
            // lblDataCount
            // 
            this.lblDataCount.AutoSize = true;
            this.lblDataCount.Location = new System.Drawing.Point(394, 13);
            this.lblDataCount.Name = "lblDataCount";
            this.lblDataCount.Size = new System.Drawing.Size(0, 12);
            this.lblDataCount.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(296, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(92, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "対象コメント件数：";
            // 
            // chkTotalGraphView
            // 
            this.chkTotalGraphView.AutoSize = true;
            this.chkTotalGraphView.Location = new System.Drawing.Point(171, 12);
            this.chkTotalGraphView.Name = "chkTotalGraphView";
            this.chkTotalGraphView.Size = new System.Drawing.Size(107, 16);
            this.chkTotalGraphView.TabIndex = 1;
            this.chkTotalGraphView.Text = "累計グラフの表示";
            this.chkTotalGraphView.UseVisualStyleBackColor = true;
            this.chkTotalGraphView.CheckedChanged += new System.EventHandler(this.chkTotalGraphView_CheckedChanged);
            // 
            // chkTimeBar
            // 
            this.chkTimeBar.AutoSize = true;
            this.chkTimeBar.Location = new System.Drawing.Point(12, 12);
            this.chkTimeBar.Name = "chkTimeBar";
            this.chkTimeBar.Size = new System.Drawing.Size(139, 16);
            this.chkTimeBar.TabIndex = 0;
            this.chkTimeBar.Text = "タイムラインの表示を行う";
            this.chkTimeBar.UseVisualStyleBackColor = true;
            this.chkTimeBar.CheckedChanged += new System.EventHandler(this.chkTimeBar_CheckedChanged);
            // 
            // GraphView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(759, 157);
            this.ControlBox = false;
            this.Controls.Add(this.panelGraph);
            this.Controls.Add(this.panelToolBox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GraphView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "グラフビュー";
            this.panelGraph.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.commentChart)).EndInit();
            this.panelToolBox.ResumeLayout(false);
            this.panelToolBox.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Panel panelGraph;
        /// <summary>
        /// Holds the named series commentTimeChart, sumTimeChart and playline in the area that init
        /// builds.
        /// </summary>
        private System.Windows.Forms.DataVisualization.Charting.Chart commentChart;
        private System.Windows.Forms.Panel panelToolBox;
        private System.Windows.Forms.Button btnSaveGraphImage;
        private System.Windows.Forms.Label lblDataCount;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkTotalGraphView;
        private System.Windows.Forms.CheckBox chkTimeBar;
    }
}
