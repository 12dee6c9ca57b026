/*
 * Shows a read-only two-column list of a history's properties, filled once from the RealiveHistory
 * given to the constructor.
 */
using System;
using System.Windows.Forms;
using DalvoDex.overlay.data;
using Quarivex.lib.lib2ch;

namespace DalvoDex.overlay
{
	/// <summary>
	/// 実況履歴のプロパティ画面です。内容は表示するだけで変更しません。
	/// </summary>
	public partial class RealivePropertyForm : Form
	{
		private RealiveHistory realiveHistory;

		public RealivePropertyForm(RealiveHistory realiveHistory)
		{
			InitializeComponent();
			this.realiveHistory = realiveHistory;
			setProperty();
		}

		/// <summary>
		/// 実況履歴の内容を一覧に表示します。
		/// </summary>
		private void setProperty()
		{
			RealiveInfo realiveInfo = realiveHistory.realiveInfo;
			lstProperty.Items.Clear();
			addProperty("実況名", realiveInfo.RealiveName);
			// A history without a category is shown under the root category label.
			addProperty("カテゴリ", (realiveHistory.category != null) ? realiveHistory.category.getCategoryTreeName() : "ルートカテゴリ");
			addProperty("開始日時", realiveHistory.startDate.ToString("yyyy/MM/dd HH:mm:ss"));
			addProperty("終了日時", realiveHistory.endDate.ToString("yyyy/MM/dd HH:mm:ss"));
			LiveMediaInfo liveMedia = realiveInfo.liveMedia;
			switch (liveMedia.media)
			{
				case LiveMediaEnum.live2ch:
					// Missing board info gives an empty board name; a site suffix is added only
					// for the three listed board types, so any other type shows the bare name.
					string boardName = (liveMedia.boardInfo != null) ? liveMedia.boardInfo.boardName : "";
					switch (liveMedia.boardType)
					{
						case Board2chType.net:
							boardName += "(2ch.net)";
							break;
						case Board2chType.open:
							boardName += "(open2ch.net)";
							break;
						case Board2chType.sc:
							boardName += "(2ch.sc)";
							break;
					}
					addProperty("実況メディア", "2ch");
					addProperty("板", boardName);
					addProperty("スレッド", liveMedia.thread);
					break;
				case LiveMediaEnum.twitter:
					addProperty("実況メディア", "Twitter");
					addProperty("ハッシュタグ", liveMedia.HashTag);
					break;
				case LiveMediaEnum.liveNico:
					addProperty("実況メディア", "ニコニコ実況");
					addProperty("チャンネル", (liveMedia.channelListInfo != null) ? liveMedia.channelListInfo.channelName : "");
					break;
			}
			addProperty("アプリケーション", realiveInfo.appInfo.AppPath);
			addProperty("アプリケーション引数", realiveInfo.appInfo.Args);
			// Only the NG entry count is shown, so 3 entries read "3件"; each name in fileList then
			// gets its own row.
			addProperty("NG情報", realiveHistory.ngList.Count + "件");
			foreach (string fileName in realiveHistory.fileList)
			{
				addProperty("実況ファイル", fileName);
			}
		}

		private void addProperty(string name, string value)
		{
			ListViewItem item = lstProperty.Items.Add(name);
			// A null value becomes an empty cell.
			item.SubItems.Add(value ?? "");
		}
	}
}
