/*
 * A dialog that builds one NGInfo from a type choice, a text and a regex flag, either to add a new
 * entry or to edit editNGInfo. All four constructors funnel into the last one, which fills in the
 * controls when editing. On OK, the text must be non-empty, must compile as a Regex when the flag
 * is on, and must not duplicate any other entry gathered by getOtherNGList. Only then is ngInfo
 * set and DialogResult set to OK, which closes the modal dialog. The caller reads ngInfo
 * afterwards; the dialog itself changes no list.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DalvoDex.overlay.data;
using DalvoDex.overlay.utils;

namespace DalvoDex.overlay
{
    /// <summary>
    /// NG設定ダイアログ
    /// NG情報を一件追加または編集します。
    /// </summary>
    public partial class NGBox : Form
    {
        /// <summary>
        /// [OK]で確定したNG情報
        /// </summary>
        public NGInfo ngInfo { get; private set; }

        /// <summary>
        /// The source of existing entries: each item's Tag is expected to be an NGInfo, and items
        /// with other Tags are skipped.
        /// </summary>
        private ListView ngListView = null;
        private NGInfo editNGInfo = null;
        private RealiveHistory realiveHistory = null;
        /// <summary>
        /// Entries of realiveHistory.ngList at or after this index were added after the dialog
        /// opened, and they are checked too.
        /// </summary>
        private int openNgCount = 0;

        /// <summary>
        /// コンストラクタ(追加)
        /// </summary>
        /// <param name="ngListView">NG情報をTagに持つリスト</param>
        public NGBox(ListView ngListView) : this(null, ngListView, null, 0)
        {
        }

        /// <summary>
        /// コンストラクタ(編集)
        /// </summary>
        /// <param name="ngListView">NG情報をTagに持つリスト</param>
        /// <param name="editNGInfo">編集するNG情報</param>
        public NGBox(ListView ngListView, NGInfo editNGInfo) : this(null, ngListView, editNGInfo, 0)
        {
        }

        /// <summary>
        /// コンストラクタ(実況中の追加)
        /// </summary>
        /// <param name="realiveHistory">実況中の履歴</param>
        /// <param name="ngListView">NG情報をTagに持つリスト</param>
        /// <param name="openNgCount">ダイアログ表示時のNGリストの件数</param>
        public NGBox(RealiveHistory realiveHistory, ListView ngListView, int openNgCount) : this(realiveHistory, ngListView, null, openNgCount)
        {
        }

        /// <summary>
        /// コンストラクタ(実況中の編集)
        /// </summary>
        /// <param name="realiveHistory">実況中の履歴</param>
        /// <param name="ngListView">NG情報をTagに持つリスト</param>
        /// <param name="editNGInfo">編集するNG情報</param>
        /// <param name="openNgCount">ダイアログ表示時のNGリストの件数</param>
        public NGBox(RealiveHistory realiveHistory, ListView ngListView, NGInfo editNGInfo, int openNgCount)
        {
            InitializeComponent();

            this.realiveHistory = realiveHistory;
            this.ngListView = ngListView;
            this.editNGInfo = editNGInfo;
            this.openNgCount = openNgCount;

            // In InitializeComponent's item list, index 0 is id and index 1 is comment, so a new
            // entry defaults to id.
            cmbNGType.SelectedIndex = 0;
            if (editNGInfo != null)
            {
                cmbNGType.SelectedIndex = (editNGInfo.ngType == NGInfoType.comment) ? 1 : 0;
                txtNGText.Text = editNGInfo.text;
                chkRegExp.Checked = editNGInfo.isRegExp;
            }
        }

        /// <summary>
        /// OKボタン押下イベント
        /// OKは全てのチェックを通った時だけ設定するので、チェックに失敗した時はダイアログが開いたままになります。
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Only an empty string is rejected; text made only of whitespace passes.
            if (txtNGText.Text.Length == 0)
            {
                MessageDlgUtil.ShowErrorMessage(this, "NGにする文字列を入力してください。", Text);
                return;
            }

            if (chkRegExp.Checked)
            {
                try
                {
                    // The Regex is built only to validate the pattern: an invalid pattern throws
                    // ArgumentException, and the object is discarded either way.
                    new Regex(txtNGText.Text);
                }
                catch (ArgumentException)
                {
                    MessageDlgUtil.ShowErrorMessage(this, "正規表現が正しくありません。", Text);
                    return;
                }
            }

            NGInfo info = new NGInfo();
            // Mirrors the constructor's mapping: index 1 gives comment, and any other index gives
            // id.
            info.ngType = (cmbNGType.SelectedIndex == 1) ? NGInfoType.comment : NGInfoType.id;
            info.text = txtNGText.Text;
            info.isRegExp = chkRegExp.Checked;

            // Duplicates are judged by NGUtils.isNGSet against every other entry, so saving an
            // edit unchanged does not collide with the entry itself.
            if (NGUtils.isNGSet(info, getOtherNGList()))
            {
                MessageDlgUtil.ShowErrorMessage(this, "既に登録されているNG情報です。", Text);
                return;
            }

            ngInfo = info;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 編集中のもの以外の登録済みNG情報
        /// リストのTagと、実況中にペナルティで追い出し予定として追加されたもの(openNgCount以降)
        /// </summary>
        private List<NGInfo> getOtherNGList()
        {
            // Builds a fresh list on each call, so nothing here changes ngListView or ngList.
            List<NGInfo> list = new List<NGInfo>();
            foreach (ListViewItem item in ngListView.Items)
            {
                NGInfo tag = item.Tag as NGInfo;
                // The entry being edited is skipped so that it cannot count as its own duplicate.
                if (tag != null && tag != editNGInfo)
                {
                    list.Add(tag);
                }
            }
            if (realiveHistory != null)
            {
                // Example: with openNgCount 5 and 7 entries in ngList, indices 5 and 6 are
                // checked, and only those flagged isPenultyOut are kept. With openNgCount 0, every
                // entry is scanned.
                for (int i = openNgCount; i < realiveHistory.ngList.Count; i++)
                {
                    NGInfo penaltyOut = realiveHistory.ngList[i];
                    if (penaltyOut.isPenultyOut && penaltyOut != editNGInfo)
                    {
                        list.Add(penaltyOut);
                    }
                }
            }
            return list;
        }
    }
}
