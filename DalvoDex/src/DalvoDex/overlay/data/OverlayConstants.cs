/*
 * Shared constants: display names for each comment source, the suffixes that label 2ch board
 * types, the keys for once, daily and weekly schedules, and the lower and upper bounds for daily
 * and weekly repeat intervals.
 */
namespace DalvoDex.overlay.data
{
	public class OverlayConstants
	{
		public const string media_2ch = "２ちゃんねる";
		public const string media_twitter = "Twitter";
		public const string media_nicojk = "ニコニコ実況";
		public const string media_other = "その他実況";

		// 2ちゃんねるの板タイプ
		public const string boardtype_net = "(2ch.net)";
		public const string boardtype_sc = "(2ch.sc)";
		public const string boardtype_open = "(open2ch.net)";

		// スケジュールタイプ
		public const string schedule_once = "once";
		public const string schedule_daily = "daily";
		public const string schedule_weekly = "weekly";

		// 日毎の繰り返し間隔
		public const int daily_interval_max = 30;
		public const int daily_interval_min = 1;

		// 週毎の繰り返し間隔
		public const int weekly_interval_max = 10;
		public const int weekly_interval_min = 1;
	}
}
