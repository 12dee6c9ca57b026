namespace DalvoDex.overlay.data
{
    /// <summary>
    /// Span of time covered by the live chart.
    /// </summary>
    public enum LiveChartViewEnum{
        /// <summary>
        /// 実況中はリアルタイムに表示
        /// </summary>
        realtime,
        /// <summary>
        /// 開始～終了までを表示
        /// </summary>
        allview}
}
