/*
 * Shows a read-only two-column list, item name and value, of one realive's details. Each addItem
 * call appends a row, so the call order in the constructor is the row order. The media rows that
 * appear depend on the media type.
 */
using System;
using System.Windows.Forms;
using DalvoDex.MelneLin.data;
using DalvoDex.overlay.data;

namespace DalvoDex.overlay
{
    /// <summary>
    /// TCNote実況の詳細表示画面
    /// </summary>
    public partial class MelneLinRealivePropertyForm : Form
    {
        /// <summary>
        /// メイン画面
        /// </summary>
        private MainForm mainForm;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="mainForm">メイン画面</param>
        /// <param name="realiveInfo">表示するTCNote実況(select で取得した詳細)</param>
        public MelneLinRealivePropertyForm(MainForm mainForm, RealiveApiInfo realiveInfo)
        {
            InitializeComponent();
            this.mainForm = mainForm;

            addItem("実況名", realiveInfo.realiveName);
            addItem("説明", realiveInfo.description);
            addItem("開始日時", realiveInfo.startDate.ToString("yyyy-MM-dd HH:mm"));
            addItem("終了日時", realiveInfo.endDate.ToString("yyyy-MM-dd HH:mm"));
            RealiveMediaInfo media = realiveInfo.media;
            // 2ch media adds board type, board and thread rows, Twitter a hashtag row, and Nico a
            // channel row. Any other type adds only the URL row besides the media name.
            switch (media.mediaType)
            {
                case MediaInfoEnum.media2ch:
                    // sc and open each have their own label, and every other board type is shown
                    // with the net label.
                    addItem("実況媒体", OverlayConstants.media_2ch + (media.boardType == BoardType.sc ? OverlayConstants.boardtype_sc
                        : media.boardType == BoardType.open ? OverlayConstants.boardtype_open : OverlayConstants.boardtype_net));
                    // A missing board gives an empty value, and a present one gives its name
                    // followed by its URL in parentheses.
                    addItem("板", media.boardInfo == null ? "" : media.boardInfo.boardName + "(" + media.boardInfo.boardUrl + ")");
                    // "(正規表現)" is appended only when the thread name is a regular expression.
                    addItem("スレッド", media.threadName + (media.regExp ? "(正規表現)" : ""));
                    break;
                case MediaInfoEnum.mediaTwitter:
                    addItem("実況媒体", OverlayConstants.media_twitter);
                    addItem("ハッシュタグ", media.hashTag);
                    break;
                case MediaInfoEnum.mediaNico:
                    addItem("実況媒体", OverlayConstants.media_nicojk);
                    addItem("チャンネル", media.channelInfo == null ? "" : media.channelInfo.channelName);
                    break;
                default:
                    addItem("実況媒体", OverlayConstants.media_other);
                    addItem("URL", media.realiveUrl);
                    break;
            }
            // Tag names are joined with single spaces, so tags a and b give "a b". A null list
            // gives an empty value.
            addItem("タグ", realiveInfo.tagInfoList == null ? "" : string.Join(" ", realiveInfo.tagInfoList.ConvertAll(t => t.tag.tagName)));
            addItem("作成者", realiveInfo.createUser == null ? "" : realiveInfo.createUser.userName);
        }

        private void addItem(string name, string value)
        {
            // The name goes in the first column and the value becomes the second column's subitem.
            ListViewItem item = lstProperty.Items.Add(name);
            item.SubItems.Add(value);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
