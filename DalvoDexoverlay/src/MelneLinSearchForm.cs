/*
 * Runs paged searches against the remote service reached through the MelneLinApi singleton and
 * lets the user act on the rows found. The search button builds searchCondition from the text box,
 * radio buttons and status check boxes; search() sends it, fills the list with one row per result
 * and stores each RealiveApiInfo in the row's Tag; setSearchControl then sets the paging controls.
 * Previous and next reuse the stored condition and change only its offset. The context menu's
 * Opening handler enables items from the selection, and the item handlers read the rows' Tag
 * objects back, fetching full details before they open the property dialog or hand the session to
 * mainForm.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DalvoDex.MelneLin.api;
using DalvoDex.MelneLin.data;
using DalvoDex.MelneLin.exception;
using DalvoDex.overlay.control;
using DalvoDex.overlay.data;
using DalvoDex.overlay.utils;

namespace DalvoDex.overlay
{
    public partial class MelneLinSearchForm : Form
    {
        /// <summary>
        /// Page size. It sets both the requested count and the offset step, so page n starts at
        /// offset (n - 1) * 20; page 3 asks for rows 40 to 59.
        /// </summary>
        public const int pagePerCount = 20;

        /// <summary>
        /// One-based page shown in the list. It stays 0 until the first search, when it is set to
        /// 1.
        /// </summary>
        private int currentPageIndex;
        /// <summary>
        /// Last page number, worked out from the total count in setSearchControl; the next button
        /// compares against it.
        /// </summary>
        private int maxPage;
        /// <summary>
        /// Condition of the last search started with the search button. It stays null until then,
        /// and paging changes only its offset, so edits to the keyword or check boxes take effect
        /// only on a new search.
        /// </summary>
        private RealiveSearchCondition searchCondition;
        private List<RealiveListViewControl> realiveListViewControlList;

        private MainForm mainForm;

        public MelneLinSearchForm(MainForm mainForm)
        {
            InitializeComponent();
            this.mainForm = mainForm;
            currentPageIndex = 0;
            maxPage = 0;
            realiveListViewControlList = new List<RealiveListViewControl>();
            // With no condition and no result yet, this takes the else branch and disables the
            // page box and both arrow buttons.
            setSearchControl(false, null);
        }

        private void btnRealiveSearch_Click(object sender, EventArgs e)
        {
            // A new search always starts at page 1, so the offset below is 0.
            currentPageIndex = 1;
            searchCondition = new RealiveSearchCondition();
            // The text goes into exactly one of keyword or tag, whichever radio button is checked;
            // the other field keeps its default.
            if (radioKeyword.Checked)
            {
                searchCondition.keyword = txtKeyword.Text;
            }
            else if (radioTag.Checked)
            {
                searchCondition.tag = txtKeyword.Text;
            }
            searchCondition.beforeStatus = chkBefore.Checked;
            searchCondition.runStatus = chkRunning.Checked;
            searchCondition.endStatus = chkAfter.Checked;
            searchCondition.offset = (currentPageIndex - 1) * pagePerCount;
            searchCondition.count = pagePerCount;

            search();
        }

        /// <summary>
        /// Sends searchCondition to the service and rebuilds the result page. The list is cleared
        /// only after the call returns, so a failed search leaves the previous rows in place and
        /// shows an error instead.
        /// </summary>
        private void search()
        {
            MelneLinApi api = MelneLinApi.getInstance();
            RealiveService service = api.realiveService;

            try
            {
                RealiveSearchResult searchResult = service.search(searchCondition);
                lstSearchresult.Items.Clear();
                lblCount.Text = searchResult.count.ToString();
                // Paging controls are updated from the returned total before the rows are added,
                // so maxPage is current when the arrow buttons are next pressed.
                setSearchControl(true, searchResult);

                for (int i = 0; i < searchResult.resultList.Count; ++i)
                {
                    RealiveApiInfo realiveInfo = searchResult.resultList[i];
                    // Row number across all pages, not within the page: on page 2 (offset 20) the
                    // first row shows 21.
                    int p = (searchCondition.offset + i + 1);
                    ListViewItem item = lstSearchresult.Items.Add(p.ToString());
                    item.SubItems.Add(realiveInfo.realiveName);
                    

                    item.SubItems.Add(realiveInfo.startDate.ToString("yyyy-MM-dd HH:mm"));
                    item.SubItems.Add(realiveInfo.endDate.ToString("yyyy-MM-dd HH:mm"));
                    // Rows created by the logged-in account are highlighted; with nobody logged
                    // in, none is.
                    if (api.accountInfo != null && realiveInfo.createUser.accountId.Equals(api.accountInfo.accountId))
                    {
                        item.BackColor = Color.Cyan;
                    }
                    // Fills the media column. For a media type with no case here no fifth sub-item
                    // is added, so that row's media cell stays empty.
                    switch (realiveInfo.media.mediaType)
                    {
                        case MediaInfoEnum.media2ch:
                            string boardName = "２ちゃんねる";
                            // An unrecognised board type leaves the label without a suffix.
                            switch (realiveInfo.media.boardType)
                            {
                                case BoardType.net:
                                    boardName += "(2ch.net)";
                                    break;
                                case BoardType.open:
                                    boardName += "(open2ch.net)";
                                    break;
                                case BoardType.sc:
                                    boardName += "(2ch.sc)";
                                    break;
                                default:
                                    break;
                            }
                            
                            item.SubItems.Add(boardName);
                            break;
                        case MediaInfoEnum.mediaTwitter:
                            item.SubItems.Add("Twitter");
                            break;
                        case MediaInfoEnum.mediaNico:
                            item.SubItems.Add("ニコニコ実況");
                            break;
                        case MediaInfoEnum.mediaother:
                            item.SubItems.Add("その他実況");
                            break;
                        default:
                            break;
                    }
                    // Later handlers read this Tag back as RealiveApiInfo; the detail, copy and
                    // link handlers replace it with the fuller object from select.
                    item.Tag = realiveInfo;
                }
            }
            catch
            {
                MessageDlgUtil.ShowErrorMessage(this, "実況検索でエラーが発生しました。", this.Text);
            }
        }

        /// <summary>
        /// Either sets up paging from a result or disables it. It needs both a condition and a
        /// result for the enabled branch; otherwise the page box is cleared and disabled and both
        /// arrow buttons are disabled.
        /// </summary>
        private void setSearchControl(bool enabled, RealiveSearchResult searchResult)
        {
            if (enabled && searchCondition != null && searchResult != null)
            {
                // Ceiling of total over page size, but never below 1. With 45 hits and 20 per
                // page, (45 + 19) / 20 = 3 pages; with 0 hits, 19 / 20 = 0, raised to 1 so the
                // page box still shows page 1.
                maxPage = Math.Max(1, (searchResult.count + searchCondition.count - 1) / searchCondition.count);
                btnPrev.Enabled = true;
                btnNext.Enabled = true;
                // Both checks can apply at once: with a single page, both arrow buttons end up
                // disabled.
                if (currentPageIndex == 1)
                {
                    btnPrev.Enabled = false;
                }
                if (currentPageIndex == maxPage)
                {
                    btnNext.Enabled = false;
                }
                cmbPage.Items.Clear();
                for (int i = 1; i <= maxPage; ++i)
                {
                    cmbPage.Items.Add(i);
                }
                // The page box is refilled with 1 to maxPage, and its text is set to the current
                // page.
                cmbPage.Text = currentPageIndex.ToString();
                cmbPage.Enabled = true;
            }
            else
            {
                cmbPage.SelectedIndex = -1;
                cmbPage.Enabled = false;
                btnPrev.Enabled = false;
                btnNext.Enabled = false;
            }
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            try
            {
                // The bounds check keeps currentPageIndex at 1 or above. The offset is recomputed
                // from the new page and the stored condition is searched again.
                if (currentPageIndex > 1)
                {
                    currentPageIndex--;
                    searchCondition.offset = (currentPageIndex - 1) * pagePerCount;
                    search();
                }
            }
            catch
            {
                MessageDlgUtil.ShowErrorMessage(this, "検索処理でエラーが発生しました。", this.Text);
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            try
            {
                // Stops at maxPage from the last search; the new offset follows the same (page -
                // 1) * 20 rule.
                if (currentPageIndex < maxPage)
                {
                    currentPageIndex++;
                    searchCondition.offset = (currentPageIndex - 1) * pagePerCount;
                    search();
                }
            }
            catch
            {
                MessageDlgUtil.ShowErrorMessage(this, "検索処理でエラーが発生しました。", this.Text);
            }
        }

        /// <summary>
        /// Decides which menu items are usable before the menu appears; with nothing selected the
        /// menu is not shown at all.
        /// </summary>
        private void searchResultContextMenu_Opening(object sender, CancelEventArgs e)
        {
            if (lstSearchresult.SelectedItems.Count == 0)
            {
                e.Cancel = true;
                return;
            }

            if (lstSearchresult.SelectedItems.Count == 1)
            {
                mnuRealiveDefine.Enabled = true;

                RealiveApiInfo realiveInfo = lstSearchresult.SelectedItems[0].Tag as RealiveApiInfo;
                // New registration from a row is allowed only for these three media types, and
                // only while the session's start is still later than now plus the countdown
                // interval.
                if (realiveInfo.media.mediaType == MediaInfoEnum.media2ch ||
                     realiveInfo.media.mediaType == MediaInfoEnum.mediaTwitter ||
                     realiveInfo.media.mediaType == MediaInfoEnum.mediaNico)
                {
                    // The interval is read in seconds: with an interval of 300 and the clock at
                    // 12:00, the start must be after 12:05 for the register items to be enabled.
                    DateTime dtCheck = DateTime.Now.AddSeconds(mainForm.optionInfo.realive.CountDownInterval);
                    if (realiveInfo.startDate > dtCheck)
                    {
                        mnuNewRealive.Enabled = true;
                        mnuNewCopyRealive.Enabled = true;
                        mnuNewLinkRealive.Enabled = true;
                    }
                    else
                    {
                        mnuNewRealive.Enabled = false;
                        mnuNewCopyRealive.Enabled = false;
                        mnuNewLinkRealive.Enabled = false;
                    }
                }
                else
                {
                    mnuNewRealive.Enabled = false;
                    mnuNewCopyRealive.Enabled = false;
                    mnuNewLinkRealive.Enabled = false;
                }
            }
            else
            {
                mnuRealiveDefine.Enabled = false;
                mnuNewRealive.Enabled = false;
                mnuNewCopyRealive.Enabled = false;
                mnuNewLinkRealive.Enabled = false;
            }

            // Delete is enabled when someone is logged in and at least one selected row was
            // created by that account; the loop stops at the first match. Rows created by others
            // are filtered out again in the delete handler.
            bool canDelete = false;
            AccountInfo userInfo = MelneLinApi.getInstance().accountInfo;
            RealiveApiInfo selectedInfo;
            if ( userInfo != null )
            {
                foreach (ListViewItem item in lstSearchresult.SelectedItems)
                {
                    selectedInfo = item.Tag as RealiveApiInfo;
                    if (selectedInfo.createUser.accountId.Equals(userInfo.accountId))
                    {
                        canDelete = true;
                        break;
                    }
                }
            }

            mnuDeleteRealive.Enabled = canDelete;
        }


        /// <summary>
        /// Shows the property dialog for exactly one selected row. It first fetches the full record
        /// by realiveId and stores it back in the row's Tag, so the dialog and later actions use
        /// the detailed data.
        /// </summary>
        private void mnuRealiveDefine_Click(object sender, EventArgs e)
        {
            if (lstSearchresult.SelectedItems.Count == 0)
            {
                MessageDlgUtil.ShowErrorMessage(this, "詳細表示する実況を選択してください。");
                return;
            }
            if (lstSearchresult.SelectedItems.Count >= 2)
            {
                MessageDlgUtil.ShowErrorMessage(this, "詳細表示する実況を一つだけ選択してください。");
                return;
            }

            RealiveApiInfo realiveInfo = lstSearchresult.SelectedItems[0].Tag as RealiveApiInfo;

            MelneLinApi api = MelneLinApi.getInstance();
            RealiveService service = api.realiveService;

            try
            {
                realiveInfo = service.select(realiveInfo.realiveId);
                lstSearchresult.SelectedItems[0].Tag = realiveInfo;
            }
            catch ( MelneLinException tcex )
            {
                MessageDlgUtil.ShowErrorMessage(this, "実況詳細情報の取得に失敗しました。（原因：" + tcex.Message + "）");
                return;
            }
            catch
            {
                MessageDlgUtil.ShowErrorMessage(this, "実況詳細情報の取得に失敗しました。");
                return;
            }

            MelneLinRealivePropertyForm dlg = new MelneLinRealivePropertyForm(mainForm, realiveInfo);
            dlg.ShowDialog(this);
        }

        /// <summary>
        /// Deletes the selected rows created by the logged-in account after one confirmation. The
        /// first loop keeps only those rows and builds a newline-separated list of their names for
        /// the prompt.
        /// </summary>
        private void mnuDeleteRealive_Click(object sender, EventArgs e)
        {
            if (lstSearchresult.SelectedItems.Count == 0)
            {
                MessageDlgUtil.ShowErrorMessage(this, "削除する実況を選択してください。");
                return;
            }

            MelneLinApi api = MelneLinApi.getInstance();
            RealiveApiInfo realiveInfo;
            AccountInfo userInfo = api.accountInfo;

            List<ListViewItem> selectedItems = new List<ListViewItem>();
            StringBuilder sb = new StringBuilder();
            foreach (ListViewItem item in lstSearchresult.SelectedItems)
            {
                realiveInfo = item.Tag as RealiveApiInfo;
                if (realiveInfo.createUser.accountId.Equals(userInfo.accountId))
                {
                    if (selectedItems.Count > 0)
                    {
                        sb.Append("\n");
                    }
                    selectedItems.Add(item);
                    sb.Append(realiveInfo.realiveName);
                }
            }

            // If none of the selected rows belongs to the account, the user gets a message and
            // nothing is sent.
            if (selectedItems.Count == 0)
            {
                MessageDlgUtil.ShowErrorMessage(this, "選択した実況の中で削除できる実況はありません。");
                return;
            }


            string msg = "以下の実況を削除してもよろしいですか？\n" + sb.ToString();
            if (MessageDlgUtil.ShowConfirmMessage(this, msg) == DialogResult.Yes)
            {
                RealiveService service = api.realiveService;
                // The same builder is reused to collect the names of rows whose delete call
                // failed.
                sb.Clear();
                foreach (ListViewItem item in selectedItems)
                {
                    realiveInfo = item.Tag as RealiveApiInfo;
                    // Each row is deleted on its own: a row leaves the list only when its delete
                    // call succeeds, and a failure does not stop the remaining deletes. With three
                    // rows and a failure on the second, the first and third are removed and the
                    // warning lists the second.
                    try
                    {
                        service.delete(realiveInfo.realiveId);
                        lstSearchresult.Items.Remove(item);
                    }
                    catch
                    {
                        if (sb.Length > 0)
                        {
                            sb.Append("\n");
                        }
                        sb.Append(realiveInfo.realiveName);
                    }
                }

                if (sb.Length == 0)
                {
                    MessageDlgUtil.ShowInfoMessage(this, "実況を削除しました。");
                }
                else
                {
                    msg = "以下の実況は削除できませんでした。再度実行してください。\n" + sb.ToString();
                    MessageDlgUtil.ShowWarningMessage(this, msg);
                }
            }
        }

        /// <summary>
        /// Passes mode 0 to mainForm.createNewRealive, after the same single-selection checks and
        /// detail fetch as the detail view; the link handler is identical apart from mode 1 and its
        /// duplicate check.
        /// </summary>
        private void mnuNewCopyRealive_Click(object sender, EventArgs e)
        {
            int opMode = 0;
            if (lstSearchresult.SelectedItems.Count == 0)
            {
                MessageDlgUtil.ShowErrorMessage(this, "ベースとなる実況を選択してください。");
                return;
            }
            if (lstSearchresult.SelectedItems.Count >= 2)
            {
                MessageDlgUtil.ShowErrorMessage(this, "ベースとなる実況を一つだけ選択してください。");
                return;
            }

            RealiveApiInfo realiveInfo = lstSearchresult.SelectedItems[0].Tag as RealiveApiInfo;

            MelneLinApi api = MelneLinApi.getInstance();
            RealiveService service = api.realiveService;

            try
            {
                realiveInfo = service.select(realiveInfo.realiveId);
                lstSearchresult.SelectedItems[0].Tag = realiveInfo;
            }
            catch (MelneLinException tcex)
            {
                MessageDlgUtil.ShowErrorMessage(this, "実況詳細情報の取得に失敗しました。（原因：" + tcex.Message + "）");
                return;
            }
            catch
            {
                MessageDlgUtil.ShowErrorMessage(this, "実況詳細情報の取得に失敗しました。");
                return;
            }

            // Reached only when the detail fetch succeeded, so createNewRealive gets the full
            // record rather than the search summary.
            mainForm.createNewRealive(realiveInfo, opMode);
        }

        private void mnuNewLinkRealive_Click(object sender, EventArgs e)
        {
            int opMode = 1;
            if (lstSearchresult.SelectedItems.Count == 0)
            {
                MessageDlgUtil.ShowErrorMessage(this, "リンクする実況を選択してください。");
                return;
            }
            if (lstSearchresult.SelectedItems.Count >= 2)
            {
                MessageDlgUtil.ShowErrorMessage(this, "リンクする実況を一つだけ選択してください。");
                return;
            }

            RealiveApiInfo realiveInfo = lstSearchresult.SelectedItems[0].Tag as RealiveApiInfo;
            // A MelneLin session may be linked only once. If a local session already links to this
            // realiveId, the user is told where it lives and nothing is fetched or created.
            RealiveInfo linkRealive = mainForm.realiveList.getMelneLinLinkRealiveInfo(realiveInfo.realiveId);
            if (linkRealive != null)
            {
                StringBuilder sb = new StringBuilder("このTCNote実況は、既に作成されています。\n");
                // A linked session with no category is shown as being in the root category;
                // otherwise the full category path is shown with its name.
                if (linkRealive.category == null)
                {
                    sb.Append("カテゴリ：ルートカテゴリ\n実況名：").Append(linkRealive.RealiveName);
                }
                else
                {
                    sb.Append("カテゴリ：")
                        .Append(linkRealive.category.getCategoryTreeName())
                        .Append("\n実況名：")
                        .Append(linkRealive.RealiveName);
                }
                MessageDlgUtil.ShowErrorMessage(this, sb.ToString());
                return;
            }

            MelneLinApi api = MelneLinApi.getInstance();
            RealiveService service = api.realiveService;

            try
            {
                realiveInfo = service.select(realiveInfo.realiveId);
                lstSearchresult.SelectedItems[0].Tag = realiveInfo;
            }
            catch (MelneLinException tcex)
            {
                MessageDlgUtil.ShowErrorMessage(this, "実況詳細情報の取得に失敗しました。（原因：" + tcex.Message + "）");
                return;
            }
            catch
            {
                MessageDlgUtil.ShowErrorMessage(this, "実況詳細情報の取得に失敗しました。");
                return;
            }

            // Mode 1 marks this call as the link variant; the rest of the flow matches the copy
            // handler.
            mainForm.createNewRealive(realiveInfo, opMode);
        }
    }
}
