// Stand-in for System.Windows.Forms.DataVisualization.Charting.Chart (Mono's assembly throws
// NotImplementedException): a plain line chart drawn with GDI+ in the first chart area, with the
// X axis, the primary and secondary Y axes, their gridlines and labels, the X axis title,
// HitTest and SaveImage. Legends are kept but not drawn.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// 折れ線グラフのコントロール。
    /// </summary>
    public class Chart : Control, ISupportInitialize
    {
        public ChartAreaCollection ChartAreas { get; private set; }
        public SeriesCollection Series { get; private set; }
        public LegendCollection Legends { get; private set; }

        public Chart()
        {
            ChartAreas = new ChartAreaCollection(this);
            Series = new SeriesCollection(this);
            Legends = new LegendCollection(this);
            BackColor = Color.White;
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            draw(e.Graphics, ClientSize);
        }

        /// <summary>
        /// 画面座標の点に最も近い、4ピクセル以内の線の点。後から描いた系列を優先する。
        /// </summary>
        public HitTestResult HitTest(int x, int y)
        {
            HitTestResult result = new HitTestResult { PointIndex = -1 };
            Scale sc;
            using (Graphics g = CreateGraphics())
            {
                sc = scale(g, ClientSize);
            }
            for (int k = Series.Count - 1; sc != null && k >= 0 && result.Series == null; k--)
            {
                Series s = Series[k];
                double best = 4;
                for (int i = 0; i < s.Points.Count; i++)
                {
                    PointF p = sc.point(s, s.Points[i]);
                    PointF q = i > 0 ? sc.point(s, s.Points[i - 1]) : p;
                    double d = distance(q, p, x, y);
                    if (d <= best)
                    {
                        best = d;
                        result.Series = s;
                        result.PointIndex = distance(p, p, x, y) <= distance(q, q, x, y) ? i : i - 1;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 今の大きさのグラフを画像ファイルに保存する。
        /// </summary>
        public void SaveImage(string imageFileName, ChartImageFormat format)
        {
            ImageFormat[] formats = { ImageFormat.Jpeg, ImageFormat.Png, ImageFormat.Bmp, ImageFormat.Tiff, ImageFormat.Gif };
            using (Bitmap bmp = new Bitmap(Math.Max(Width, 1), Math.Max(Height, 1)))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(BackColor);
                    draw(g, bmp.Size);
                }
                bmp.Save(imageFileName, formats[(int)format]);
            }
        }

        /// <summary>
        /// 描画領域の矩形と各軸の範囲。
        /// </summary>
        private class Scale
        {
            public Rectangle rect;
            public double xMin, xMax, yMin, yMax, y2Min, y2Max;
            public bool time, y2;

            public PointF point(Series s, DataPoint dp)
            {
                return new PointF(x(dp.XValue), y(dp.YValues[0], s.YAxisType == AxisType.Secondary));
            }

            public float x(double v)
            {
                return clamp(rect.Left + (v - xMin) / (xMax - xMin) * rect.Width);
            }

            public float y(double v, bool second)
            {
                return second ? clamp(rect.Bottom - (v - y2Min) / (y2Max - y2Min) * rect.Height)
                              : clamp(rect.Bottom - (v - yMin) / (yMax - yMin) * rect.Height);
            }

            private static float clamp(double v)
            {
                return (float)Math.Max(-1e6, Math.Min(1e6, v));
            }
        }

        private Scale scale(Graphics g, Size size)
        {
            if (ChartAreas.Count == 0) return null;
            ChartArea ca = ChartAreas[0];
            Scale sc = new Scale();
            List<double> xs = new List<double>(), ys = new List<double>(), y2s = new List<double>();
            foreach (Series s in Series)
            {
                sc.time |= s.XValueType == ChartValueType.Time;
                sc.y2 |= s.YAxisType == AxisType.Secondary;
                foreach (DataPoint dp in s.Points)
                {
                    xs.Add(dp.XValue);
                    (s.YAxisType == AxisType.Secondary ? y2s : ys).Add(dp.YValues[0]);
                }
            }
            range(ca.AxisX, xs, out sc.xMin, out sc.xMax);
            range(ca.AxisY, ys, out sc.yMin, out sc.yMax);
            range(ca.AxisY2, y2s, out sc.y2Min, out sc.y2Max);

            int fontH = Font.Height;
            float yw = 0, y2w = 0;
            foreach (double v in ticks(ca.AxisY, ca.AxisY.Interval, sc.yMin, sc.yMax)) yw = Math.Max(yw, g.MeasureString(label(ca.AxisY, v, false), Font).Width);
            foreach (double v in ticks(ca.AxisY2, ca.AxisY2.Interval, sc.y2Min, sc.y2Max)) y2w = Math.Max(y2w, g.MeasureString(label(ca.AxisY2, v, false), Font).Width);
            int left = Padding.Left + (int)yw + 6;
            int right = size.Width - Padding.Right - (sc.y2 ? (int)y2w + 6 : 10);
            int top = Padding.Top + fontH / 2 + 2;
            int bottom = size.Height - Padding.Bottom - fontH - 4 - (string.IsNullOrEmpty(ca.AxisX.Title) ? 0 : fontH + 2);
            if (right <= left || bottom <= top) return null;
            sc.rect = Rectangle.FromLTRB(left, top, right, bottom);
            return sc;
        }

        private void draw(Graphics g, Size size)
        {
            Scale sc = scale(g, size);
            if (sc == null) return;
            ChartArea ca = ChartAreas[0];
            Rectangle r = sc.rect;
            Axis x = ca.AxisX, y = ca.AxisY, y2 = ca.AxisY2;

            grid(g, x.MinorGrid, ticks(x, x.MinorGrid.Interval, sc.xMin, sc.xMax), v => sc.x(v), true, r);
            grid(g, x.MajorGrid, ticks(x, x.MajorGrid.Interval, sc.xMin, sc.xMax), v => sc.x(v), true, r);
            grid(g, y.MajorGrid, ticks(y, y.MajorGrid.Interval, sc.yMin, sc.yMax), v => sc.y(v, false), false, r);
            if (sc.y2) grid(g, y2.MajorGrid, ticks(y2, y2.MajorGrid.Interval, sc.y2Min, sc.y2Max), v => sc.y(v, true), false, r);
            g.DrawRectangle(Pens.Gray, r);

            using (Brush text = new SolidBrush(ForeColor))
            {
                StringFormat center = new StringFormat { Alignment = StringAlignment.Center };
                StringFormat far = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center };
                StringFormat near = new StringFormat { LineAlignment = StringAlignment.Center };
                foreach (double v in ticks(x, x.Interval, sc.xMin, sc.xMax))
                    g.DrawString(label(x, v, sc.time), Font, text, sc.x(v), r.Bottom + 2, center);
                foreach (double v in ticks(y, y.Interval, sc.yMin, sc.yMax))
                    g.DrawString(label(y, v, false), Font, text, r.Left - 3, sc.y(v, false), far);
                if (sc.y2)
                {
                    foreach (double v in ticks(y2, y2.Interval, sc.y2Min, sc.y2Max))
                        g.DrawString(label(y2, v, false), Font, text, r.Right + 3, sc.y(v, true), near);
                }
                if (!string.IsNullOrEmpty(x.Title))
                    g.DrawString(x.Title, Font, text, (r.Left + r.Right) / 2f, r.Bottom + Font.Height + 4, center);
            }

            g.SetClip(r);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            foreach (Series s in Series)
            {
                if (s.Points.Count < 2) continue;
                PointF[] line = new PointF[s.Points.Count];
                for (int i = 0; i < line.Length; i++) line[i] = sc.point(s, s.Points[i]);
                using (Pen pen = new Pen(s.Color, s.BorderWidth))
                {
                    g.DrawLines(pen, line);
                }
            }
            g.ResetClip();
        }

        private static void grid(Graphics g, Grid grid, IEnumerable<double> values, Func<double, float> at, bool vertical, Rectangle r)
        {
            if (!grid.Enabled || grid.LineDashStyle == ChartDashStyle.NotSet) return;
            using (Pen pen = new Pen(Color.LightGray))
            {
                pen.DashStyle = grid.LineDashStyle == ChartDashStyle.Dash ? DashStyle.Dash : DashStyle.Solid;
                foreach (double v in values)
                {
                    float p = at(v);
                    if (vertical) g.DrawLine(pen, p, r.Top, p, r.Bottom);
                    else g.DrawLine(pen, r.Left, p, r.Right, p);
                }
            }
        }

        /// <summary>
        /// 未設定の最小値は 0 とデータの最小の小さい方、最大値はデータの最大。
        /// </summary>
        private static void range(Axis axis, List<double> values, out double min, out double max)
        {
            double lo = values.Count > 0 ? double.MaxValue : 0, hi = values.Count > 0 ? double.MinValue : 1;
            foreach (double v in values)
            {
                lo = Math.Min(lo, v);
                hi = Math.Max(hi, v);
            }
            min = double.IsNaN(axis.Minimum) ? Math.Min(0, lo) : axis.Minimum;
            max = double.IsNaN(axis.Maximum) ? hi : axis.Maximum;
            if (max <= min) max = min + 1;
        }

        /// <summary>
        /// 最小値から interval ごとの目盛。未設定なら軸の Interval、それもなければ5等分。
        /// </summary>
        private static IEnumerable<double> ticks(Axis axis, double interval, double min, double max)
        {
            if (double.IsNaN(interval) || interval <= 0) interval = axis.Interval;
            if (double.IsNaN(interval) || interval <= 0) interval = (max - min) / 5;
            for (int i = 0; i <= 1000; i++)
            {
                double v = min + i * interval;
                if (v > max + interval * 1e-9) break;
                yield return v;
            }
        }

        private static string label(Axis axis, double v, bool time)
        {
            string format = string.IsNullOrEmpty(axis.LabelStyle.Format) ? "G" : axis.LabelStyle.Format;
            return time ? DateTime.FromOADate(v).ToString(format) : Math.Round(v, 10).ToString(format);
        }

        private static double distance(PointF a, PointF b, int x, int y)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y, len = dx * dx + dy * dy;
            double t = len == 0 ? 0 : Math.Max(0, Math.Min(1, ((x - a.X) * dx + (y - a.Y) * dy) / len));
            double px = a.X + t * dx - x, py = a.Y + t * dy - y;
            return Math.Sqrt(px * px + py * py);
        }
    }
}
