namespace Quarivex.lib.lib2ch
{
	/// <summary>
	/// ２ちゃんねるのURI等に関する定数クラス
	/// </summary>
	public class Lib2chConstants
	{
		//URI

		/// <summary>
		/// ２ちゃんねる板一覧層のURI
		/// </summary>
		public const string URI_MENU2CH_NET = "http://menu.2ch.net/bbsmenu.html";

		/// <summary>
		/// 2ch.scの板一覧層のURI
		/// </summary>
		public const string URI_MENU2CH_SC = "http://menu.2ch.sc/bbsmenu.html";

		/// <summary>
		/// オープン２ちゃんねるの板一覧層のURI
		/// </summary>
		public const string URI_MENUOPEN2CH = "http://menu.open2ch.net/bbsmenu.html";

		//URIパターン
		/// <summary>
		/// ２ちゃんねるの板URIパターン
		/// </summary>
		public const string URI_PATTERN_2CH_NET = "2ch.net";
        /// <summary>
        /// 2ch.scの板URIパターン
        /// </summary>
        public const string URI_PATTERN_2CH_SC = "2ch.sc";
		/// <summary>
		/// オープン２ちゃんねるの板URIパターン
		/// </summary>
		public const string URI_PATTERN_OPEN2CH = "open2ch.net";
		/// <summary>
		/// ぴんくちゃんねるの板URIパターン
		/// </summary>
		public const string URI_PATTERN_BBSPINK = "bbspink.com";
		/// <summary>
		/// まちBBSの板URIパターン
		/// </summary>
		public const string URI_PATTERN_MACHIBBS = "machi.to";

		//メニューの正規表現
		/// <summary>
		/// メニューカテゴリーの正規表現
		/// </summary>
		public const string MENU_PATTERN_CATEGORY = "<BR><BR><B>(?<categoryName>.*)</B><BR>";
		/// <summary>
		/// URIの正規表現
		/// </summary>
		public const string MENU_PATTERN_URI = "<A HREF=(?<url>.*)>(?<boardText>.*)</A>";

		//板の種類
		/// <summary>
		/// ２ちゃんねるの板の種類
		/// </summary>
		public const string BOARD_TYPESTR_NET = "net";
		/// <summary>
		/// 2ch.scの板の種類
		/// </summary>
		public const string BOARD_TYPESTR_SC = "sc";
		/// <summary>
		/// オープン２ちゃんねるの板の種類
		/// </summary>
		public const string BOARD_TYPESTR_OPEN = "open";
	}
}
