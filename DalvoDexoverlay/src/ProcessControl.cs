/*
 * Ties an overlay window to a window of a monitored process and records where the overlay sits
 * relative to it. Toggling lock-on installs a TCMouseHook whose callback stores the handle, thread
 * id, class name and text of a window of that process when the left button is released over it.
 * Ending lock-on packs these into a LockOnInfo and snaps the overlay onto that window. OK turns
 * the overlay's current bounds into offsets in ApplicationInfo by the chosen radio button, and
 * setOverlayPosition applies those offsets to the window's current rectangle. The overlay is
 * closed when this dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;

using DalvoDex.overlay.data;
using DalvoDex.overlay.utils;

using DalvoDex.overlay.lib;

using DalvoDex.overlay.exception;


namespace DalvoDex.overlay
{
    /// <summary>
    /// Built in two ways: for a new process with a fresh ApplicationInfo, or with an existing
    /// ApplicationInfo whose saved mode and lock-on data are loaded into the dialog.
    /// </summary>
    public class ProcessControl : Form
    {

        #region メンバ変数

        /// <summary>
        /// マウス左ボタンダウンのメッセージ
        /// </summary>
        private const int WM_LBUTTONDOWN = 0x0201;

        /// <summary>
        /// マウス左ボタンアップのメッセージ
        /// </summary>
        private const int WM_LBUTTONUP = 0x0202;

        /// <summary>
        /// 監視プロセス
        /// </summary>
        private Process proc;

        /// <summary>
        /// ロックオンモード
        /// </summary>
        private bool lockonMode = false;

        /// <summary>
        /// ロックオンモード検出用マウスフック
        /// </summary>
        private TCMouseHook mouseHook = null;

        /// <summary>
        /// OverlayForm
        /// </summary>
        private OverlayForm overlayForm = null;

        /// <summary>
        /// RealiveForm
        /// </summary>
        private NewRealive realiveForm = null;

        /// <summary>
        /// マウスダウン検出
        /// </summary>
        private bool mouseDown = false;

        /// <summary>
        /// 文字組み立てバッファ
        /// </summary>
        private StringBuilder stBuild = null;

        /// <summary>
        /// ロックオンウィンドウのクラス名
        /// </summary>
        private String LockOnClass = null;

        /// <summary>
        /// ロックオンウィンドウのテキスト
        /// </summary>
        private String WindowText = null;

        /// <summary>
        /// ロックオンウィンドウの親クラス名
        /// </summary>
        private String LockOnParentClass = null;

        /// <summary>
        /// ロックオン対象のハンドル
        /// </summary>
        private IntPtr handle = IntPtr.Zero;

        /// <summary>
        /// スレッドID
        /// </summary>
        private uint threadId;

        /// <summary>
        /// ロックオン情報
        /// </summary>
        private lib.data.LockOnInfo lockOnInfo;

        /// <summary>
        /// DIALOG TITLE lockon start
        /// </summary>
        private const string title_lockon_start = "ロックオン開始";

        /// <summary>
        /// DIALOG TITLE lockon end
        /// </summary>
        private const string title_lockon_stop = "ロックオン終了";

        /// <summary>
        /// ApplicationInfo
        /// </summary>
        public ApplicationInfo appInfo
        {
            get;
            set;
        }

        #endregion

        #region コンポーネントメンバ変数

        /// <summary>
        /// Lable対象アプリのパス
        /// </summary>
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Lableパスの項目
        /// </summary>
        private System.Windows.Forms.Label lblAppPath;

        /// <summary>
        /// グループボックスの位置調整調整
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;

        /// <summary>
        /// ラジオボタン右下
        /// </summary>
        private System.Windows.Forms.RadioButton radioRightBottom;

        /// <summary>
        /// ラジオボタン左上右下
        /// </summary>
        private System.Windows.Forms.RadioButton radioRect;

        /// <summary>
        /// ラジオボタン左上
        /// </summary>
        private System.Windows.Forms.RadioButton radioBothLeftTop;

        /// <summary>
        /// OKボタン
        /// </summary>
        private System.Windows.Forms.Button btnOk;

        /// <summary>
        /// キャンセルボタン
        /// </summary>
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// コンポーネント初期化コンテナ
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 通常用プロセスコントロール
        /// </summary>
        /// <param name="pProc">監視プロセス</param>
        public ProcessControl(Process pProc)
        {
            // The first constructor creates and shows the overlay at once, so it already exists
            // when the Shown handler calls ShowOverlayForm.
            InitializeComponent();
            if (this.overlayForm == null)
            {
                this.overlayForm = new OverlayForm(realiveForm);
                this.overlayForm.Show();
            }
            this.proc = pProc;
            this.lockonMode = false;
            this.mouseHook = null;
            this.mouseDown = false;
            // The label and the new ApplicationInfo both take the path from the process's
            // StartInfo.FileName.
            this.lblAppPath.Text = this.proc.StartInfo.FileName;
            this.lockonInfoReset();
            // A fresh ApplicationInfo is made here, while the second constructor keeps the
            // caller's object; OK writes into whichever one this instance holds.
            this.appInfo = new ApplicationInfo();
            this.appInfo.AppPath = this.proc.StartInfo.FileName;
            this.Focus();

        }

        /// <summary>
        /// モード切替用プロセスコントロール
        /// </summary>
        /// <param name="realiveForm">実況フォーム</param>
        /// <param name="pProc">監視プロセス</param>
        /// <param name="pAppInfo">アプリケーション情報</param>
        public ProcessControl(NewRealive realiveForm,Process pProc,ApplicationInfo pAppInfo)
        {
            // This constructor creates no overlay; ProcessControl_Shown calls ShowOverlayForm,
            // which creates it on demand.
            InitializeComponent();
            this.realiveForm = realiveForm;
            this.proc = pProc;
            this.mouseHook = null;
            this.mouseDown = false;
            this.lblAppPath.Text = this.proc.StartInfo.FileName;
            // The caller's ApplicationInfo is held by reference, so the values getApplicationInfo
            // writes on OK are visible to the caller.
            this.appInfo = pAppInfo;
            setAppInfo();
        }

        #endregion

        #region 表示更新処理

        /// <summary>
        /// Places the overlay from appInfo: with lock-on data it is positioned relative to the
        /// stored window handle; without it the four diff values are taken as the overlay's
        /// absolute edges, matching what getApplicationInfo stores in that case. Example: diffLeft
        /// 100, diffTop 50, diffRight 500, diffBottom 350 give a 400 by 300 overlay at (100, 50).
        /// </summary>
        public void ShowOverlayForm()
        {
            // Recreates the overlay when it was never made, as with the second constructor, or was
            // closed and cleared.
            if (overlayForm == null)
            {
                this.overlayForm = new OverlayForm(realiveForm);
                this.overlayForm.Show();
            }
            if (appInfo.lockOnInfo != null)
            {
                setOverlayPosition(appInfo.lockOnInfo.Handle);
            }
            else
            {
                overlayForm.Left = appInfo.diffLeft;
                overlayForm.Top = appInfo.diffTop;
                overlayForm.Width = appInfo.diffRight - appInfo.diffLeft;
                overlayForm.Height = appInfo.diffBottom - appInfo.diffTop;

            }
        }

        #endregion

        #region ループ管理イベント

        /// <summary>
        /// LockOnInfoの初期化
        /// </summary>
        private void lockonInfoReset()
        {
            // WindowText and threadId are not cleared here; they are overwritten by the next
            // lock-on that hits a window of the monitored process.
            lockonMode = false;
            LockOnClass = null;
            handle = IntPtr.Zero;
            lockOnInfo = null;
            LockOnParentClass = null;
        }

        /// <summary>
        /// AppInfoの情報をセットする
        /// </summary>
        private void setAppInfo()
        {
            // Takes over the stored LockOnInfo so that pressing OK without a new lock-on writes
            // the same object back into appInfo.
            this.lockOnInfo = appInfo.lockOnInfo;
            lockonMode = false;
            LockOnClass = null;
            LockOnParentClass = null;
            handle = IntPtr.Zero;


            // A mode value matching none of the cases leaves the designer default, radioRect,
            // checked.
            switch (appInfo.positionMode)
            {
                case PositionMode.targetLeftTopRightBottom:
                    radioRect.Checked = true;
                    break;
                case PositionMode.targetBothLeftTop:
                    radioBothLeftTop.Checked = true;
                    break;
                case PositionMode.targetBothRightBottom:
                    radioRightBottom.Checked = true;
                    break;
            }
            // Only the class name and window text are restored; the parent class stays null until
            // a new lock-on.
            if (appInfo.lockOnInfo != null)
            {
                LockOnClass = appInfo.lockOnInfo.ClassName;
                WindowText = appInfo.lockOnInfo.WindowText;

            }
        }

        /// <summary>
        /// オーバーレイの位置を設定する。
        /// </summary>
        /// <param name="handle">親ウィンドウのハンドル</param>
        private void setOverlayPosition(IntPtr handle)
        {
            // The handle is kept in the field because getApplicationInfo measures the window
            // through this.handle.
            this.handle = handle;

            if (stBuild == null)
            {
                stBuild = new StringBuilder();
            }
            else
            {
                stBuild.Remove(0, stBuild.Length);
            }
            // The window's current rectangle is read, and the cases below rebuild the overlay from
            // the offsets getApplicationInfo stored for the same mode; the default case leaves the
            // overlay untouched.
            WinApiUtil.WinApiRect windowRect;
            WinApiUtil.GetWindowRect(handle, out windowRect);

            stBuild.Append("X:").Append(windowRect.left).Append(",");
            stBuild.Append("Y:").Append(windowRect.top).Append(",");
            stBuild.Append("Width:").Append(windowRect.right - windowRect.left).Append(",");
            stBuild.Append("Height:").Append(windowRect.bottom - windowRect.top);



            switch (appInfo.positionMode)
            {

                //左上基準、右下基準
                case PositionMode.targetLeftTopRightBottom:
                    //オーバーレイ座標をセット
                    Point newLoc = new Point();
                    // Each overlay edge follows its own window edge. Example: offsets 20, 20, -20,
                    // -20 with a window at left 200, top 100, right 1000, bottom 700 give location
                    // (220, 120) and size 760 by 560; moving the right edge to 1100 widens the
                    // overlay to 860.
                    newLoc.X = appInfo.diffLeft + windowRect.left;
                    newLoc.Y = appInfo.diffTop + windowRect.top;
                    this.overlayForm.DesktopLocation = newLoc;
                    //オーバーレイサイズをセット
                    this.overlayForm.Width = (appInfo.diffRight + windowRect.right) - (appInfo.diffLeft + windowRect.left);
                    this.overlayForm.Height = (appInfo.diffBottom + windowRect.bottom) - (appInfo.diffTop + windowRect.top);
                    break;

                //左上基準
                case PositionMode.targetBothLeftTop:
                    //オーバーレイ座標をセット
                    this.overlayForm.Width = (appInfo.diffRight + windowRect.left) - (appInfo.diffLeft + windowRect.left);
                    this.overlayForm.Height = (appInfo.diffBottom + windowRect.top) - (appInfo.diffTop + windowRect.top);
                    this.overlayForm.Left = appInfo.diffLeft + windowRect.left;
                    this.overlayForm.Top = appInfo.diffTop + windowRect.top;
                    break;

                //右下基準
                case PositionMode.targetBothRightBottom:
                    //オーバーレイ座標をセット
                    this.overlayForm.Width = (appInfo.diffRight + windowRect.right) - (appInfo.diffLeft + windowRect.right);
                    this.overlayForm.Height = (appInfo.diffBottom + windowRect.bottom) - (appInfo.diffTop + windowRect.bottom);
                    this.overlayForm.Left = appInfo.diffLeft + windowRect.right;
                    this.overlayForm.Top = appInfo.diffTop + windowRect.bottom;
                    break;

                default:
                    break;
            }

        }

        #endregion

        #region イベント処理

        /// <summary>
        /// ロックオン開始ボタンイベント
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントデータ</param>
        private void btnLockOn_Click(object sender, EventArgs e)
        {
            //ロックオンモードを解除する。
            if (this.lockonMode == true)
            {
                // Ending lock-on: the hook is disposed first so that no further click changes the
                // captured handle.
                if (mouseHook != null)
                {
                    mouseHook.Dispose();
                    mouseHook = null;
                }
                this.lockonMode = false;

                // A new LockOnInfo is built only when a handle was captured; otherwise lockOnInfo
                // keeps its earlier value.
                if (this.handle != IntPtr.Zero)
                {

                    lockOnInfo = new lib.data.LockOnInfo();
                    lockOnInfo.Handle = this.handle;
                    lockOnInfo.ClassName = LockOnClass;
                    lockOnInfo.WindowText = WindowText;
                    lockOnInfo.ThreadId = threadId;
                    lockOnInfo.LockOnProcess = this.proc;

                    WinApiUtil.WinApiRect windowRect;
                    WinApiUtil.GetWindowRect(this.handle, out windowRect);


                    // The overlay is snapped to exactly the window's rectangle, so pressing OK
                    // without moving it gives offsets of 0, 0, 0, 0 in radioRect mode.
                    overlayForm.Left = windowRect.left;
                    overlayForm.Top = windowRect.top;
                    overlayForm.Width = (windowRect.right - windowRect.left);
                    overlayForm.Height = (windowRect.bottom - windowRect.top);
                }
                // OK and Cancel are re-enabled only here, so while the hook is active the dialog
                // cannot be confirmed or cancelled with them.
                btnOk.Enabled = true;
                btnCancel.Enabled = true;
                return;
            }
            //ロックオンモードに入る。
            else
            {
                // Starting lock-on: the hook passes mouse messages to MouseHookedEventProc until
                // the next click of this toggle disposes it.
                mouseHook = new TCMouseHook(new MouseHookedEventHandler(MouseHookedEventProc));
                this.lockonMode = true;
                btnOk.Enabled = false;
                btnCancel.Enabled = false;
            }

        }

        /// <summary>
        /// マウスフックイベント
        /// </summary>
        /// <param name="sender">フックのイベントハンドラ</param>
        /// <param name="e">イベントデータ</param>
        public void MouseHookedEventProc(Object sender, MouseHookedEventArgs e)
        {

            //マウス左ボタンがダウンしたとき
            if (e.Message == WM_LBUTTONDOWN)
            {
                // A left button press arms the check below; a release is acted on only after a
                // press has been seen.
                this.mouseDown = true;
            }
            //マウスがダウンしていて、左ボタンがアップした時
            else if (mouseDown && (e.Message == WM_LBUTTONUP))
            {

                //マウスポインタ位置のウィンドウを取得
                WinApiUtil.WinApiPoint pt = new WinApiUtil.WinApiPoint { x = e.Point.X
                                                                       , y = e.Point.Y
                                                                       };
                // The window under the pointer at release is looked up, then the thread id and
                // process id that own it.
                IntPtr ptr = WinApiUtil.WindowFromPoint(pt);
                int pid;
                uint tid = WinApiUtil.GetWindowThreadProcessId(ptr, out pid);

                //ロックオンした場合
                if (this.proc.Id == pid)
                {
                    this.handle = ptr;
                    this.threadId = tid;

                    // Class name and window text are read into 256-character buffers, so longer
                    // values come back truncated.
                    StringBuilder sbClass = new StringBuilder(256);
                    WinApiUtil.GetClassName(this.handle, sbClass, 256);
                    this.LockOnClass = sbClass.ToString();


                    StringBuilder sbWindowText = new StringBuilder(256);
                    WinApiUtil.GetWindowText(this.handle, sbWindowText, 256);
                    this.WindowText = sbWindowText.ToString();


                    // The parent class is cleared first, so a window for which GetParent returns
                    // IntPtr.Zero leaves it null instead of keeping an older value.
                    this.LockOnParentClass = null;
                    IntPtr gpHandle = WinApiUtil.GetParent(this.handle);
                    if (gpHandle != IntPtr.Zero)
                    {
                        sbClass = new StringBuilder(256);
                        WinApiUtil.GetClassName(gpHandle, sbClass, 256);
                        this.LockOnParentClass = sbClass.ToString();
                    }

                    if (stBuild == null)
                    {
                        stBuild = new StringBuilder();
                    }
                    else
                    {
                        stBuild.Remove(0, stBuild.Length);
                    }
                    WinApiUtil.WinApiRect windowRect;
                    WinApiUtil.GetWindowRect(this.handle, out windowRect);

                    stBuild.Append("X:").Append(windowRect.left).Append(",");
                    stBuild.Append("Y:").Append(windowRect.top).Append(",");
                    stBuild.Append("Width:").Append(windowRect.right - windowRect.left).Append(",");
                    stBuild.Append("Height:").Append(windowRect.bottom - windowRect.top);

                }
            }

        }

        /// <summary>
        /// OKボタンイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントデータ</param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // appInfo is filled before realiveForm is asked to show the lock-on data, so it
            // displays the new values; the button's DialogResult of OK then closes a modally shown
            // dialog.
            getApplicationInfo();
            if (realiveForm != null)
            {
                realiveForm.showLockOnInfo();
            }

        }

        /// <summary>
        /// アプリケーション情報を取得する
        /// </summary>
        private void getApplicationInfo()
        {
            // Turns the overlay's current bounds into four offsets whose reference edges depend on
            // the checked radio button, mirroring the cases in setOverlayPosition. Example for
            // radioRect: window 100, 50, 900, 650 and overlay 120, 70, 880, 630 give 20, 20, -20,
            // -20.
            appInfo.lockOnInfo = lockOnInfo;
            if (null != lockOnInfo)
            {
                WinApiUtil.WinApiRect windowRect;
                WinApiUtil.GetWindowRect(this.handle, out windowRect);

                if (radioRect.Checked == true)
                {
                    appInfo.positionMode = PositionMode.targetLeftTopRightBottom;
                    appInfo.diffLeft = overlayForm.Left - windowRect.left;
                    appInfo.diffTop = overlayForm.Top - windowRect.top;
                    appInfo.diffRight = overlayForm.Right - windowRect.right;
                    appInfo.diffBottom = overlayForm.Bottom - windowRect.bottom;
                }
                else if (radioBothLeftTop.Checked)
                {
                    appInfo.positionMode = PositionMode.targetBothLeftTop;
                    appInfo.diffLeft = overlayForm.Left - windowRect.left;
                    appInfo.diffTop = overlayForm.Top - windowRect.top;
                    // Right and bottom are also measured from the window's top-left, so they are
                    // distances that fix the overlay's size, for example 880 - 100 = 780.
                    appInfo.diffRight = overlayForm.Right - windowRect.left;
                    appInfo.diffBottom = overlayForm.Bottom - windowRect.top;
                }
                else if (radioRightBottom.Checked)
                {
                    appInfo.positionMode = PositionMode.targetBothRightBottom;
                    // All four offsets are measured from the window's bottom-right, so an overlay
                    // lying inside the window yields values of zero or less.
                    appInfo.diffLeft = overlayForm.Left - windowRect.right;
                    appInfo.diffTop = overlayForm.Top - windowRect.bottom;
                    appInfo.diffRight = overlayForm.Right - windowRect.right;
                    appInfo.diffBottom = overlayForm.Bottom - windowRect.bottom;

                }
                appInfo.lockOnInfo = lockOnInfo;

            }
            else
            {
                // Without lock-on the radio choice is still saved, but the diffs hold the
                // overlay's absolute edges, which ShowOverlayForm reads back directly.
                if (radioRect.Checked == true)
                {
                    appInfo.positionMode = PositionMode.targetLeftTopRightBottom;
                }
                else if (radioBothLeftTop.Checked)
                {
                    appInfo.positionMode = PositionMode.targetBothLeftTop;
                }
                else if (radioRightBottom.Checked)
                {
                    appInfo.positionMode = PositionMode.targetBothRightBottom;
                }
                appInfo.diffLeft = overlayForm.Left;
                appInfo.diffTop = overlayForm.Top;
                appInfo.diffRight = overlayForm.Right ;
                appInfo.diffBottom = overlayForm.Bottom;
                appInfo.lockOnInfo = null;
            }
            
        }

        /// <summary>
        /// プロセスコントロールフォームがクローズされるときに発生するイベントハンドラ。
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントデータ</param>
        private void ProcessControl_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
            // The overlay is closed along with the dialog and the field cleared, so a later
            // ShowOverlayForm call on this instance would create a new one.
            if (overlayForm != null) {
                this.overlayForm.Close();
                this.overlayForm = null;
            }
        }

        /// <summary>
        /// キャンセルボタンイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントデータ</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// フォームイベント(表示されたとき)
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントデータ</param>
        private void ProcessControl_Shown(object sender, EventArgs e)
        {
            //位置合わせ
            ShowOverlayForm();
        }


        #endregion

        #region リソース管理

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion

        #region コンポーネント初期化
        /// <summary>
        /// コンポーネント初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lblAppPath = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioRightBottom = new System.Windows.Forms.RadioButton();
            this.radioRect = new System.Windows.Forms.RadioButton();
            this.radioBothLeftTop = new System.Windows.Forms.RadioButton();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "対象アプリケーション:\r\n";
            // 
            // lblAppPath
            // 
            this.lblAppPath.AutoSize = true;
            this.lblAppPath.Location = new System.Drawing.Point(36, 30);
            this.lblAppPath.Name = "lblAppPath";
            this.lblAppPath.Size = new System.Drawing.Size(35, 12);
            this.lblAppPath.TabIndex = 2;
            this.lblAppPath.Text = "label2";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioRightBottom);
            this.groupBox1.Controls.Add(this.radioRect);
            this.groupBox1.Controls.Add(this.radioBothLeftTop);
            this.groupBox1.Location = new System.Drawing.Point(14, 55);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(258, 90);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "レイヤー座標の設定方法";
            // 
            // radioRightBottom
            // 
            this.radioRightBottom.AutoSize = true;
            this.radioRightBottom.Location = new System.Drawing.Point(14, 62);
            this.radioRightBottom.Name = "radioRightBottom";
            this.radioRightBottom.Size = new System.Drawing.Size(106, 16);
            this.radioRightBottom.TabIndex = 2;
            this.radioRightBottom.Text = "どちらも右下基準";
            this.radioRightBottom.UseVisualStyleBackColor = true;
            // 
            // radioRect
            // 
            this.radioRect.AutoSize = true;
            this.radioRect.Checked = true;
            this.radioRect.Location = new System.Drawing.Point(14, 18);
            this.radioRect.Name = "radioRect";
            this.radioRect.Size = new System.Drawing.Size(195, 16);
            this.radioRect.TabIndex = 1;
            this.radioRect.TabStop = true;
            this.radioRect.Text = "左上は左上基準、右下は右下基準";
            this.radioRect.UseVisualStyleBackColor = true;
            // 
            // radioBothLeftTop
            // 
            this.radioBothLeftTop.AutoSize = true;
            this.radioBothLeftTop.Location = new System.Drawing.Point(14, 40);
            this.radioBothLeftTop.Name = "radioBothLeftTop";
            this.radioBothLeftTop.Size = new System.Drawing.Size(106, 16);
            this.radioBothLeftTop.TabIndex = 0;
            this.radioBothLeftTop.Text = "どちらも左上基準";
            this.radioBothLeftTop.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(28, 151);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(89, 25);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(164, 151);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 25);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ProcessControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 193);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblAppPath);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProcessControl";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "レイヤーの設定";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProcessControl_FormClosing);
            this.Shown += new System.EventHandler(this.ProcessControl_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
