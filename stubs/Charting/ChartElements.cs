// Stand-in for the chart elements of System.Windows.Forms.DataVisualization.Charting (Mono's
// assembly throws NotImplementedException): ChartArea, Axis, Grid, LabelStyle, Series, DataPoint,
// Legend, HitTestResult and their collections, with only the members GraphView uses.
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// 名前を持つグラフ要素。変更されると持ち主のグラフを描き直す。
    /// </summary>
    public abstract class ChartNamedElement
    {
        internal Chart chart;

        public string Name { get; set; }

        internal void invalidate()
        {
            if (chart != null) chart.Invalidate();
        }
    }

    /// <summary>
    /// 名前でも引けるグラフ要素のコレクション。
    /// </summary>
    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        private readonly Chart chart;

        internal ChartNamedElementCollection(Chart chart)
        {
            this.chart = chart;
        }

        public T this[string name]
        {
            get
            {
                int i = IndexOf(name);
                if (i < 0) throw new ArgumentException("グラフ要素 " + name + " がありません。");
                return this[i];
            }
        }

        /// <summary>
        /// 名前の位置。ないときは -1。
        /// </summary>
        public int IndexOf(string name)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Name == name) return i;
            }
            return -1;
        }

        protected override void InsertItem(int index, T item)
        {
            item.chart = chart;
            base.InsertItem(index, item);
            chart.Invalidate();
        }

        protected override void SetItem(int index, T item)
        {
            item.chart = chart;
            base.SetItem(index, item);
            chart.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            this[index].chart = null;
            base.RemoveItem(index);
            chart.Invalidate();
        }

        protected override void ClearItems()
        {
            foreach (T item in this) item.chart = null;
            base.ClearItems();
            chart.Invalidate();
        }
    }

    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea>
    {
        internal ChartAreaCollection(Chart chart) : base(chart) { }
    }

    public class SeriesCollection : ChartNamedElementCollection<Series>
    {
        internal SeriesCollection(Chart chart) : base(chart) { }

        /// <summary>
        /// 名前を付けた系列を作って加える。
        /// </summary>
        public Series Add(string name)
        {
            Series s = new Series(name);
            Add(s);
            return s;
        }
    }

    public class LegendCollection : ChartNamedElementCollection<Legend>
    {
        internal LegendCollection(Chart chart) : base(chart) { }
    }

    /// <summary>
    /// 描画領域。系列はすべて最初の領域に描く。
    /// </summary>
    public class ChartArea : ChartNamedElement
    {
        public Axis AxisX { get; set; }
        public Axis AxisY { get; set; }
        public Axis AxisY2 { get; set; }

        public ChartArea() : this(null) { }

        public ChartArea(string name)
        {
            Name = name;
            AxisX = new Axis();
            AxisY = new Axis();
            AxisY2 = new Axis();
        }
    }

    /// <summary>
    /// 軸。Minimum/Maximum/Interval は未設定(NaN)ならデータから決める。
    /// </summary>
    public class Axis : ChartNamedElement
    {
        public double Minimum { get; set; }
        public double Maximum { get; set; }
        public double Interval { get; set; }
        public string Title { get; set; }
        public Grid MajorGrid { get; set; }
        public Grid MinorGrid { get; set; }
        public LabelStyle LabelStyle { get; set; }

        public Axis()
        {
            Minimum = double.NaN;
            Maximum = double.NaN;
            Interval = double.NaN;
            Title = "";
            MajorGrid = new Grid { Enabled = true };
            MinorGrid = new Grid { Enabled = false };
            LabelStyle = new LabelStyle();
        }
    }

    /// <summary>
    /// 目盛線。Interval が未設定なら軸の Interval を使う。
    /// </summary>
    public class Grid
    {
        public bool Enabled { get; set; }
        public ChartDashStyle LineDashStyle { get; set; }
        public double Interval { get; set; }

        public Grid()
        {
            LineDashStyle = ChartDashStyle.Solid;
            Interval = double.NaN;
        }
    }

    /// <summary>
    /// 目盛ラベルの書式。時刻のX値は DateTime の書式で書く。
    /// </summary>
    public class LabelStyle
    {
        public string Format { get; set; }
    }

    public class Legend : ChartNamedElement
    {
        /// <summary>
        /// Enabled starts false in this stub, unlike the library, where a new legend is enabled.
        /// </summary>
        public bool Enabled { get; set; }
    }

    /// <summary>
    /// データ系列。折れ線で描く。
    /// </summary>
    public class Series : ChartNamedElement
    {
        /// <summary>
        /// A new series is blue here; in the library its color starts empty and is taken from the
        /// chart's palette when drawn.
        /// </summary>
        private Color color = Color.Blue;

        public SeriesChartType ChartType { get; set; }
        public ChartValueType XValueType { get; set; }
        public AxisType YAxisType { get; set; }
        public int BorderWidth { get; set; }
        public DataPointCollection Points { get; private set; }

        public Color Color
        {
            get { return color; }
            set { color = value; invalidate(); }
        }

        public Series(string name)
        {
            Name = name;
            BorderWidth = 1;
            Points = new DataPointCollection(this);
        }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series series;

        internal DataPointCollection(Series series)
        {
            this.series = series;
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            item.series = series;
            base.InsertItem(index, item);
            series.invalidate();
        }
    }

    /// <summary>
    /// データ点。X値を変えるとグラフを描き直す。
    /// </summary>
    public class DataPoint
    {
        internal Series series;
        private double xValue;

        public double[] YValues { get; set; }

        public double XValue
        {
            get { return xValue; }
            set
            {
                xValue = value;
                if (series != null) series.invalidate();
            }
        }

        public DataPoint(double xValue, double yValue)
        {
            this.xValue = xValue;
            YValues = new double[] { yValue };
        }
    }

    /// <summary>
    /// HitTest の結果。点に当たらなければ Series は null、PointIndex は -1。
    /// </summary>
    public class HitTestResult
    {
        public Series Series { get; internal set; }
        public int PointIndex { get; internal set; }
    }
}
