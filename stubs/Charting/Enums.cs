// Stand-in for the enums of System.Windows.Forms.DataVisualization.Charting (Mono's assembly
// throws NotImplementedException): only the members GraphView names, and the defaults.

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// グラフの種類。線グラフのみ。
    /// </summary>
    public enum SeriesChartType
    {
        Line
    }

    /// <summary>
    /// X値の型。Time は OLE オートメーション日付として目盛を書く。
    /// </summary>
    public enum ChartValueType
    {
        Auto,
        Time
    }

    /// <summary>
    /// 系列が使うY軸。
    /// </summary>
    public enum AxisType
    {
        Primary,
        Secondary
    }

    /// <summary>
    /// 線の種類。NotSet は線を引かない。
    /// </summary>
    public enum ChartDashStyle
    {
        NotSet,
        Dash,
        Solid
    }

    /// <summary>
    /// SaveImage の画像形式。
    /// </summary>
    public enum ChartImageFormat
    {
        Jpeg,
        Png,
        Bmp,
        Tiff,
        Gif
    }
}
