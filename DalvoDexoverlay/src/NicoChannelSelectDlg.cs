using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DalvoDex.overlay.NicoLiveAPI;
using DalvoDex.overlay.utils;

namespace DalvoDex.overlay
{
    /// <summary>
    /// ニコニコ実況のチャンネル選択ダイアログ
    /// </summary>
    public partial class NicoChannelSelectDlg : Form
    {
        /// <summary>選択したチャンネル</summary>
        public NicoChannelListInfo channelListInfo { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="current">選択中のチャンネル（未選択はnull）</param>
        public NicoChannelSelectDlg(NicoChannelListInfo current)
        {
            InitializeComponent();

            this.channelListInfo = current;
        }

        /// <summary>
        /// 表示時にチャンネル一覧の取得をワーカースレッドで開始する
        /// </summary>
        private void NicoChannelSelectDlg_Shown(object sender, EventArgs e)
        {
            System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(setChannelList));
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Runs on the worker thread; every touch of a control goes through Invoke.
        /// </summary>
        private void setChannelList()
        {
            MethodInvoker show;
            try
            {
                NicoLiveChannels channels = new NicoLiveChannels();
                channels.getChannels();
                show = new MethodInvoker(() => {
                    lstChannel.BeginUpdate();
                    lstChannel.Items.Clear();
                    addChannels(channels.channels, "テレビ");
                    addChannels(channels.bsChannels, "BS");
                    addChannels(channels.radioChannels, "ラジオ");
                    lstChannel.EndUpdate();
                    if (lstChannel.SelectedItems.Count > 0)
                    {
                        lstChannel.SelectedItems[0].EnsureVisible();
                    }
                    btnOk.Enabled = true;
                });
            }
            catch
            {
                show = new MethodInvoker(() => {
                    MessageDlgUtil.ShowErrorMessage(this, "チャンネル一覧取得処理でエラーが発生しました。", this.Text);
                    this.Close();
                });
            }
            // Nothing is shown when the dialog was closed (its window gone) before the answer came.
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                try
                {
                    this.Invoke(show);
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        /// <summary>
        /// チャンネルを一覧に追加する。選択中のチャンネルは種別とIDで判定して選択状態にする。
        /// </summary>
        private void addChannels<T>(List<T> list, string typeName) where T : NicoChannelListInfo
        {
            foreach (NicoChannelListInfo info in list)
            {
                ListViewItem item = new ListViewItem(info.channelName);
                item.SubItems.Add(typeName);
                item.Tag = info;
                lstChannel.Items.Add(item);
                if (this.channelListInfo != null && this.channelListInfo.channelType == info.channelType &&
                    this.channelListInfo.channelId == info.channelId)
                {
                    item.Selected = true;
                }
            }
        }

        /// <summary>
        /// OKボタン押下処理
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (lstChannel.SelectedItems.Count == 0)
            {
                MessageDlgUtil.ShowErrorMessage(this, "チャンネルを選択してください。", this.Text);
                return;
            }
            this.channelListInfo = (NicoChannelListInfo)lstChannel.SelectedItems[0].Tag;
            // OK is set only here, after the checks: Mono closes a modal form as soon as a button
            // with its own DialogResult is clicked, before the Click handler can refuse.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// チャンネルのダブルクリックで決定する
        /// </summary>
        private void lstChannel_DoubleClick(object sender, EventArgs e)
        {
            if (btnOk.Enabled && lstChannel.SelectedItems.Count > 0)
            {
                btnOk.PerformClick();
            }
        }
    }
}
