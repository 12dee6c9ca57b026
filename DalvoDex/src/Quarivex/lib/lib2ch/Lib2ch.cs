/*
 * Downloads the board menu page for the configured board type and turns it into categories, each
 * holding its boards. getBoardInfoList picks the menu URL by boardType and fetches it as Shift_JIS
 * through HttpUtils.HttpGet. parseMenu then walks the HTML line by line: a category line starts a
 * new group, and a link whose URL contains the host pattern of the same type joins the current
 * group. Groups with no boards are dropped.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Quarivex.lib.lib2ch
{
	public class Lib2ch
	{
		//２ちゃんねるリスト取得用正規表現
		private static Regex regex_uri = new Regex(Lib2chConstants.MENU_PATTERN_URI);
		//２ちゃんねるカテゴリ用正規表現
		private static Regex regex_category = new Regex(Lib2chConstants.MENU_PATTERN_CATEGORY);

		public Board2chType boardType { get; set; }
		
		public Lib2ch(Board2chType boardType)
		{
			this.boardType = boardType;
		}

		/// <summary>
		/// 板一覧情報の取得メソッド
		/// </summary>
		/// <returns></returns>
		public List<Board2chInfo> getBoardInfoList()
		{
			// HttpGet does not catch, so a failed menu download raises its WebException here.
			string res = null;
			HttpUtils http = new HttpUtils(boardType);
			http.docEncode = Encoding.GetEncoding("shift_jis");
			switch (boardType)
			{
				case Board2chType.net:
					res = http.HttpGet(Lib2chConstants.URI_MENU2CH_NET);
					break;
				case Board2chType.sc:
					res = http.HttpGet(Lib2chConstants.URI_MENU2CH_SC);
					break;
				case Board2chType.open:
					res = http.HttpGet(Lib2chConstants.URI_MENUOPEN2CH);
					break;
			}
			return parseMenu(res);
		}

		public string version
		{
			get { return "1.0"; }
		}

		/// <summary>
		/// ２ちゃんねるのメニューの解析を行う
		/// </summary>
		/// <param name="html"></param>
		/// <returns></returns>
		private List<Board2chInfo> parseMenu(string html)
		{
			List<Board2chInfo> list = new List<Board2chInfo>();
			Board2chInfo boardInfo = null;
			// Lines are split on '\n' only; the patterns are not anchored, so a trailing '\r' does
			// not stop a match.
			foreach (string line in html.Split('\n'))
			{
				Match match = regex_category.Match(line);
				if (match.Success)
				{
					//新しいカテゴリー
					if (boardInfo != null && boardInfo.boardList.Count > 0)
					{
						list.Add(boardInfo);
					}
					boardInfo = new Board2chInfo(match.Groups["categoryName"].ToString());
				}
				else
				{
					match = regex_uri.Match(line);
					if (match.Success)
					{
						string url = match.Groups["url"].ToString();
						string boardText = match.Groups["boardText"].ToString();
						String hostPattern = null;
						switch (boardType)
						{
							case Board2chType.net:
								hostPattern = Lib2chConstants.URI_PATTERN_2CH_NET;
								break;
							case Board2chType.sc:
								hostPattern = Lib2chConstants.URI_PATTERN_2CH_SC;
								break;
							case Board2chType.open:
								hostPattern = Lib2chConstants.URI_PATTERN_OPEN2CH;
								break;
						}
						// IndexOf > 0 keeps links whose URL contains the host pattern after the
						// first character, so links to other hosts are skipped. Links seen before
						// any category line are dropped.
						if (url != null && url.IndexOf(hostPattern) > 0)
						{
							if (boardInfo != null)
							{
								Board2chInfo a2chInfo = new Board2chInfo(boardText, url, boardType);
								boardInfo.boardList.Add(a2chInfo);
							}
						}
					}
				}
			}
			if (boardInfo != null && boardInfo.boardList.Count > 0)
			{
				list.Add(boardInfo);
			}
			return list;
		}
	}
}
