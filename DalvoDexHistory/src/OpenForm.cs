/*
 * Shows a small dialog without a control box while execution history files are loaded through the
 * shared HistoryWorker. When the form is first shown it centres itself over the HistoryControlBox
 * and starts a background thread. That thread loads each file, sorts and initialises comments, and
 * reports progress by marshalling label updates onto the UI thread with Invoke. The thread also
 * closes the form, so the form must not be closed elsewhere while loading runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using DalvoDex.overlay.utils;
using DalvoDex.overlay.core;
using System.Threading;

namespace DalvoDex.overlay
{
    /// <summary>
    /// 実行履歴の読み込み中に表示されるフォームクラスです。
    /// </summary>
    public class OpenForm : Form
    {
        /// <summary>
        /// Parameterless callback type used for every Invoke call in this form.
        /// </summary>
        public delegate void OpenFileDelegate();
        private IContainer components = null;
        private const string alart_title = "DalvoDex Overlay";
        /// <summary>
        /// Owner window that this form centres over and whose status label receives the final
        /// message.
        /// </summary>
        private HistoryControlBox controlBox;

        /// <summary>
        /// Shared worker whose fileList drives the loading loop and which holds the loaded history.
        /// </summary>
        private HistoryWorker historyWorker;
        private Label label1;

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="controlBox">コントロールボックス</param>
        /// <param name="historyWorker">履歴ワーカー</param>
        public OpenForm(HistoryControlBox controlBox, HistoryWorker historyWorker)
        {
            // Runs first so that label1 exists before the Shown handler uses it.
            InitializeComponent();
            this.controlBox = controlBox;
            this.historyWorker = historyWorker;
        }
        #endregion
        #region イベントハンドラ処理
        /// <summary>
        /// イベントハンドラ処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenFormShown(object sender, EventArgs e)
        {
            // Clears the designer placeholder text before any progress is shown.
            label1.Text = "";
            Focus();
            //location
            var x = controlBox.Left + (controlBox.Width - Width) / 2;
            var y = controlBox.Top + (controlBox.Height - Height) / 2;
            // Example: controlBox Left 100, Width 600 and form Width 420 give x = 100 + (600 -
            // 420) / 2 = 190.
            Location = new Point(x, y);
            //ローディング開始
            var thread = new Thread(loadFile);
            // Loading runs off the UI thread so the dialog can repaint. The thread is not joined;
            // loadFile closes the form itself when it finishes.
            thread.Start();
        }
        #endregion
        #region ファイル読み込み処理
        /// <summary>
        /// ファイル読み込み処理
        /// </summary>
        private void loadFile()
        {
            // Only unexpected failures set this flag. Missing files are reported but do not
            // trigger the final warning.
            var err = false;

            //ファイル読み込み
            for (var i = 0; i < historyWorker.realiveHistory.fileList.Count; i++)
            {
                try
                {
                    setText((i + 1) + "番目のファイルを読み込んでいます。");
                    // i is the zero-based index into fileList, while the messages are one-based,
                    // so i = 0 shows as the first file.
                    historyWorker.loadHistoryFile(i);
                    setText((i + 1) + "番目のファイルを読み込みました。");
                    Application.DoEvents();
                    // Repaints both windows on the UI thread after each file, so the loaded
                    // history appears file by file.
                    Invoke(new OpenFileDelegate(() =>
                    {
                        Invalidate();
                        controlBox.Invalidate();
                    }));
                }
                catch (System.IO.FileNotFoundException)
                {
                    // A missing file only updates the label, and the loop moves on to the next
                    // index.
                    setText((i + 1) + "番目のファイルのファイルは存在しません。");
                }
                catch (Exception)
                {
                    setText((i + 1) + "番目のファイルの読み込みに失敗しました。");
                    err = true;
                }
            }

            //コメントをソートしておく
            setText("コメントを初期化中...");
            //sort
            historyWorker.commentSort();
            // Sorting runs on the worker thread. initComment runs on the UI thread, and Invoke
            // blocks until it returns.
            Invoke(new OpenFileDelegate(() =>
            {
                //初期化処理
                historyWorker.initComment();
            }));

            setText("実行履歴ファイルの読み込みを完了しました。");
            //広告ワーカー設定
            try
            {
                // Any exception here is discarded and does not affect err or the final message.
                historyWorker.setAdsenseWorker();
            }
            catch
            {
            }

            // Stays empty on error, so the status label is cleared after the warning instead of
            // reporting success.
            var msgText = "";
            if (err)
            {
                // Invoke blocks the worker until the warning dialog is dismissed, so the form
                // closes only afterwards.
                Invoke(new OpenFileDelegate(() =>
                {
                    MessageDlgUtil.ShowWarningMessage(this, "いくつかの実行履歴ファイルの読み込みに失敗しました。", alart_title);
                }));
            }
            else
            {
                msgText = "実行履歴ファイルの読み込みを完了しました。";
            }
            // Final step on the UI thread: it updates the owner's status and ends this dialog.
            Invoke(new OpenFileDelegate(() =>
            {
                controlBox.setLabelStatus(msgText);
                controlBox.Invalidate();
                //フォームを閉じる
                Close();
            }));

        }
        /// <summary>
        /// 表示テキストをセットする
        /// </summary>
        /// <param name="text"></param>
        public void setText(string text)
        {
            // Called from the worker thread, and blocks until the label is updated. Re-centres the
            // label, e.g. form Width 420 and label Width 392 give left 14.
            Invoke(new OpenFileDelegate(() =>
            {
                label1.Text = text;
                int nLeft = (Width - label1.Width) / 2;
                int nTop = (Height - label1.Height) / 2;
                label1.Location = new Point(nLeft, nTop);
            }));
        }
        #endregion
        #region Disposeメソッド
        /// <summary>
        /// Disposeメソッド
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only when disposing is true; the base class is
            // always called.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        #region
        /// <summary>
        ///フォームの初期化メソッド
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(12, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(392, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // OpenForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(13)))), ((int)(((byte)(13)))));
            this.ClientSize = new System.Drawing.Size(414, 47);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "OpenForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.OpenFormShown);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
