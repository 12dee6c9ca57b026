/*
 * Holds the settings for the comment graph view: colors for the comment, timeline and cumulative
 * series, which series are shown, the live range, the view mode, the redraw interval and the
 * window rectangle. The constructor fills every property from the default constants. clone copies
 * them into a fresh object. isModified compares two instances property by property, so an editor
 * can work on a copy and then ask whether anything changed.
 */
using System;

namespace DalvoDex.overlay.data
{
	[Serializable]
	public class GraphViewOption
	{
		/// <summary>
		/// コメントグラフの色のデフォルト値
		/// </summary>
		public const string defaultCommentGraphColor = "blue";

		/// <summary>
		/// タイムラインの色のデフォルト値
		/// </summary>
		public const string defaultTimeLineColor = "red";

		/// <summary>
		/// コメント累積の色のデフォルト値
		/// </summary>
		public const string defaultSumGraphColor = "green";

		/// <summary>
		/// グラフ描画間隔のデフォルト値
		/// </summary>
		public const decimal defaultGraphViewInterval = 5m;
		
		/// <summary>
		/// リアルタイム領域のデフォルト値
		/// </summary>
		public const int defaultLiveGraphViewRange = 10;

		/// <summary>
		/// タイムライン表示ないかどうかのデフォルト値
		/// </summary>
		public const bool defaultIsTimeLine = true;

		/// <summary>
		/// 累積グラフ表示異世界かどうかの defaultの値
		/// </summary>
		public const bool defaultIsSumGraph = false;

		/// <summary>
		/// String forms of the two view modes; the constructor sets chartViewMode from
		/// LiveChartViewEnum, not from these strings.
		/// </summary>
		public const string viewmode_realtime = "realtime";
		public const string viewmode_all = "all";

		// コメントグラフ色
		public string commentGraphColor { get; set; }

		// タイムラインを表示するかどうか
		public bool isTimeLine { get; set; }
        
		// タイムライン色
		public string timeLineColor { get; set; }

		// コメンント累積を表示するかどうか
		public bool isSumGraph { get; set; }

		// コメント累積の色
		public string sumGraphColor { get; set; }

		// リアルタイム領域
		public int liveGraphViewRange { get; set; }
		public LiveChartViewEnum chartViewMode { get; set; }
		public decimal graphViewInterval { get; set; }

		/// <summary>
		/// Window rectangle of the graph view; the constructor sets all four to 0.
		/// </summary>
		public int left { get; set; }
		public int top { get; set; }
		public int width { get; set; }
		public int height { get; set; }

		/// <summary>
		/// Every property gets a value here, so a new instance starts with non-null colors taken
		/// from the default constants.
		/// </summary>
		public GraphViewOption()
		{
			this.commentGraphColor = defaultCommentGraphColor;
			this.isTimeLine = defaultIsTimeLine;
			this.timeLineColor = defaultTimeLineColor;
			this.isSumGraph = defaultIsSumGraph;
			this.sumGraphColor = defaultSumGraphColor;
			this.liveGraphViewRange = defaultLiveGraphViewRange;
			this.chartViewMode = LiveChartViewEnum.realtime;
			this.graphViewInterval = defaultGraphViewInterval;
			left=0;
			top=0;
			width=0;
			height=0;
		}
        
		/// <summary>
		/// グラフ表示オプション情報をクローンする
		/// </summary>
		/// <returns></returns>
		public GraphViewOption clone()
		{
			// The copy is built through the constructor, and then each of the twelve properties is
			// overwritten, so every value comes from this instance rather than from the defaults.
			GraphViewOption newGraphViewOption = new GraphViewOption();
			newGraphViewOption.commentGraphColor = this.commentGraphColor;
			newGraphViewOption.isSumGraph = this.isSumGraph;
			newGraphViewOption.isTimeLine = this.isTimeLine;
			newGraphViewOption.sumGraphColor = this.sumGraphColor;
			newGraphViewOption.timeLineColor = this.timeLineColor;
			newGraphViewOption.liveGraphViewRange = this.liveGraphViewRange;
			newGraphViewOption.chartViewMode = this.chartViewMode;
			newGraphViewOption.graphViewInterval = this.graphViewInterval;
			newGraphViewOption.left = this.left;
			newGraphViewOption.top = this.top;
			newGraphViewOption.width = this.width;
			newGraphViewOption.height = this.height;
			return newGraphViewOption;
		}

		/// <summary>
		/// オプション情報が修正されているかどうかを調べる
		/// </summary>
		/// <param name="graphViewOption"></param>
		/// <returns></returns>
		public bool isModified(GraphViewOption graphViewOption)
		{
			// Returns true at the first property that differs and false only when all twelve
			// match. Colors compare as string values, so "blue" and "Blue" count as different. The
			// interval compares as a decimal, so 5m equals 5.0m.
			if (this.commentGraphColor != graphViewOption.commentGraphColor)
			{
				return true;
			}
			else if (graphViewOption.isSumGraph != this.isSumGraph)
			{
				return true;
			}
			else if (graphViewOption.isTimeLine != this.isTimeLine)
			{
				return true;
			}
			else if (graphViewOption.sumGraphColor != this.sumGraphColor)
			{
				return true;
			}
			else if (graphViewOption.timeLineColor != this.timeLineColor)
			{
				return true;
			}
			else if (graphViewOption.liveGraphViewRange != this.liveGraphViewRange)
			{
				return true;
			}
			else if (graphViewOption.chartViewMode != this.chartViewMode)
			{
				return true;
			}
			else if (graphViewOption.graphViewInterval != this.graphViewInterval)
			{
				return true;
			}
			else if (graphViewOption.left != this.left)
			{
				return true;
			}
			else if (graphViewOption.top != this.top)
			{
				return true;
			}
			else if (graphViewOption.width != this.width)
			{
				return true;
			}
			else if (graphViewOption.height != this.height)
			{
				return true;
			}

			return false;
		}
	}
}
