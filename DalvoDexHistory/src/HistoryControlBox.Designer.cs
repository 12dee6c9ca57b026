namespace DalvoDex.overlay
{
    partial class HistoryControlBox
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HistoryControlBox));
            this.toolControl = new System.Windows.Forms.ToolStrip();
            this.btnPause = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnPlay = new System.Windows.Forms.ToolStripButton();
            this.btnLivePause = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnLayerSet = new System.Windows.Forms.ToolStripButton();
            this.btnPositionReset = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCommentBox = new System.Windows.Forms.ToolStripButton();
            this.btnGraph = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnOption = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAmazon = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.panelRealiveArea = new System.Windows.Forms.Panel();
            this.panelTrackbar = new System.Windows.Forms.Panel();
            this.playTrackBar = new System.Windows.Forms.TrackBar();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblTotalTime = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblCurrentTime = new System.Windows.Forms.Label();
            this.lblCommentCount = new System.Windows.Forms.Label();
            this.closeTimer = new System.Windows.Forms.Timer(this.components);
            this.tcAdsenseControl1 = new DalvoDex.share.advertise.TCAdsenseControl();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.btnHelp = new System.Windows.Forms.ToolStripButton();
            this.toolControl.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panelRealiveArea.SuspendLayout();
            this.panelTrackbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.playTrackBar)).BeginInit();
            this.panelInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolControl
            // 
            this.toolControl.BackColor = System.Drawing.Color.Transparent;
            this.toolControl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPause,
            this.toolStripSeparator4,
            this.btnPlay,
            this.btnLivePause,
            this.toolStripSeparator3,
            this.btnLayerSet,
            this.btnPositionReset,
            this.toolStripSeparator2,
            this.btnCommentBox,
            this.btnGraph,
            this.toolStripSeparator1,
            this.btnOption,
            this.toolStripSeparator5,
            this.btnAmazon,
            this.toolStripSeparator6,
            this.btnHelp});
            this.toolControl.Location = new System.Drawing.Point(0, 0);
            this.toolControl.Name = "toolControl";
            this.toolControl.Size = new System.Drawing.Size(520, 25);
            this.toolControl.TabIndex = 1;
            this.toolControl.Text = "toolStrip1";
            // 
            // btnPause
            // 
            this.btnPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPause.Image = ((System.Drawing.Image)(resources.GetObject("btnPause.Image")));
            this.btnPause.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(23, 22);
            this.btnPause.Text = "実況の終了";
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // btnPlay
            // 
            this.btnPlay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPlay.Image = ((System.Drawing.Image)(resources.GetObject("btnPlay.Image")));
            this.btnPlay.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(23, 22);
            this.btnPlay.Text = "実況再生";
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // btnLivePause
            // 
            this.btnLivePause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLivePause.Image = ((System.Drawing.Image)(resources.GetObject("btnLivePause.Image")));
            this.btnLivePause.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLivePause.Name = "btnLivePause";
            this.btnLivePause.Size = new System.Drawing.Size(23, 22);
            this.btnLivePause.Text = "実況一時中止";
            this.btnLivePause.Click += new System.EventHandler(this.btnLivePause_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // btnLayerSet
            // 
            this.btnLayerSet.CheckOnClick = true;
            this.btnLayerSet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLayerSet.Image = ((System.Drawing.Image)(resources.GetObject("btnLayerSet.Image")));
            this.btnLayerSet.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLayerSet.Name = "btnLayerSet";
            this.btnLayerSet.Size = new System.Drawing.Size(23, 22);
            this.btnLayerSet.Text = "設定位置の変更";
            this.btnLayerSet.Click += new System.EventHandler(this.btnLayerSet_Click);
            // 
            // btnPositionReset
            // 
            this.btnPositionReset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPositionReset.Image = ((System.Drawing.Image)(resources.GetObject("btnPositionReset.Image")));
            this.btnPositionReset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPositionReset.Name = "btnPositionReset";
            this.btnPositionReset.Size = new System.Drawing.Size(23, 22);
            this.btnPositionReset.Text = "設定位置のリセット";
            this.btnPositionReset.Click += new System.EventHandler(this.btnPositionReset_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnCommentBox
            // 
            this.btnCommentBox.CheckOnClick = true;
            this.btnCommentBox.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCommentBox.Image = ((System.Drawing.Image)(resources.GetObject("btnCommentBox.Image")));
            this.btnCommentBox.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCommentBox.Name = "btnCommentBox";
            this.btnCommentBox.Size = new System.Drawing.Size(23, 22);
            this.btnCommentBox.Text = "コメント一覧を表示します";
            this.btnCommentBox.Click += new System.EventHandler(this.btnCommentBox_Click);
            // 
            // btnGraph
            // 
            this.btnGraph.CheckOnClick = true;
            this.btnGraph.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnGraph.Image = ((System.Drawing.Image)(resources.GetObject("btnGraph.Image")));
            this.btnGraph.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnGraph.Name = "btnGraph";
            this.btnGraph.Size = new System.Drawing.Size(23, 22);
            this.btnGraph.Text = "toolStripButton1";
            this.btnGraph.Click += new System.EventHandler(this.btnGraph_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnOption
            // 
            this.btnOption.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnOption.Image = ((System.Drawing.Image)(resources.GetObject("btnOption.Image")));
            this.btnOption.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOption.Name = "btnOption";
            this.btnOption.Size = new System.Drawing.Size(23, 22);
            this.btnOption.Text = "実況履歴の編集を行う";
            this.btnOption.Click += new System.EventHandler(this.btnOption_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // btnAmazon
            // 
            this.btnAmazon.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAmazon.Image = ((System.Drawing.Image)(resources.GetObject("btnAmazon.Image")));
            this.btnAmazon.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAmazon.Name = "btnAmazon";
            this.btnAmazon.Size = new System.Drawing.Size(23, 22);
            this.btnAmazon.Text = "Amazonでお買いもの";
            this.btnAmazon.Click += new System.EventHandler(this.btnAmazon_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.Transparent;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 126);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(520, 22);
            this.statusStrip1.TabIndex = 4;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblStatus
            // 
            this.lblStatus.ForeColor = System.Drawing.Color.White;
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // panelRealiveArea
            // 
            this.panelRealiveArea.Controls.Add(this.panelTrackbar);
            this.panelRealiveArea.Controls.Add(this.panelInfo);
            this.panelRealiveArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRealiveArea.Location = new System.Drawing.Point(0, 25);
            this.panelRealiveArea.Name = "panelRealiveArea";
            this.panelRealiveArea.Size = new System.Drawing.Size(520, 65);
            this.panelRealiveArea.TabIndex = 6;
            // 
            // panelTrackbar
            // 
            this.panelTrackbar.Controls.Add(this.playTrackBar);
            this.panelTrackbar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTrackbar.Location = new System.Drawing.Point(0, 31);
            this.panelTrackbar.Name = "panelTrackbar";
            this.panelTrackbar.Size = new System.Drawing.Size(520, 34);
            this.panelTrackbar.TabIndex = 7;
            // 
            // playTrackBar
            // 
            this.playTrackBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.playTrackBar.Location = new System.Drawing.Point(0, 0);
            this.playTrackBar.Name = "playTrackBar";
            this.playTrackBar.Size = new System.Drawing.Size(520, 34);
            this.playTrackBar.TabIndex = 1;
            this.playTrackBar.Scroll += new System.EventHandler(this.playTrackBar_Scroll);
            // 
            // panelInfo
            // 
            this.panelInfo.Controls.Add(this.lblStartDate);
            this.panelInfo.Controls.Add(this.label3);
            this.panelInfo.Controls.Add(this.label1);
            this.panelInfo.Controls.Add(this.lblTotalTime);
            this.panelInfo.Controls.Add(this.label2);
            this.panelInfo.Controls.Add(this.lblCurrentTime);
            this.panelInfo.Controls.Add(this.lblCommentCount);
            this.panelInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelInfo.Location = new System.Drawing.Point(0, 0);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(520, 31);
            this.panelInfo.TabIndex = 7;
            // 
            // lblStartDate
            // 
            this.lblStartDate.AutoSize = true;
            this.lblStartDate.ForeColor = System.Drawing.Color.White;
            this.lblStartDate.Location = new System.Drawing.Point(190, 9);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(0, 12);
            this.lblStartDate.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(125, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "開始日時：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "コメント数：";
            // 
            // lblTotalTime
            // 
            this.lblTotalTime.AutoSize = true;
            this.lblTotalTime.ForeColor = System.Drawing.Color.White;
            this.lblTotalTime.Location = new System.Drawing.Point(467, 9);
            this.lblTotalTime.Name = "lblTotalTime";
            this.lblTotalTime.Size = new System.Drawing.Size(45, 12);
            this.lblTotalTime.TabIndex = 2;
            this.lblTotalTime.Text = "00:00:00";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(450, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(11, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "/";
            // 
            // lblCurrentTime
            // 
            this.lblCurrentTime.AutoSize = true;
            this.lblCurrentTime.ForeColor = System.Drawing.Color.White;
            this.lblCurrentTime.Location = new System.Drawing.Point(399, 9);
            this.lblCurrentTime.Name = "lblCurrentTime";
            this.lblCurrentTime.Size = new System.Drawing.Size(45, 12);
            this.lblCurrentTime.TabIndex = 4;
            this.lblCurrentTime.Text = "00:00:00";
            // 
            // lblCommentCount
            // 
            this.lblCommentCount.AutoSize = true;
            this.lblCommentCount.ForeColor = System.Drawing.Color.White;
            this.lblCommentCount.Location = new System.Drawing.Point(65, 9);
            this.lblCommentCount.Name = "lblCommentCount";
            this.lblCommentCount.Size = new System.Drawing.Size(11, 12);
            this.lblCommentCount.TabIndex = 6;
            this.lblCommentCount.Text = "0";
            // 
            // closeTimer
            // 
            this.closeTimer.Tick += new System.EventHandler(this.closeTimer_Tick);
            // 
            // tcAdsenseControl1
            // 
            this.tcAdsenseControl1.adsenseWorker = null;
            this.tcAdsenseControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tcAdsenseControl1.Location = new System.Drawing.Point(0, 90);
            this.tcAdsenseControl1.Name = "tcAdsenseControl1";
            this.tcAdsenseControl1.Size = new System.Drawing.Size(520, 36);
            this.tcAdsenseControl1.TabIndex = 7;
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // btnHelp
            // 
            this.btnHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp.Image")));
            this.btnHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(23, 22);
            this.btnHelp.Text = "この画面のヘルプを表示します。";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // HistoryControlBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(13, 13, 13);
            this.ClientSize = new System.Drawing.Size(520, 148);
            this.ControlBox = false;
            this.Controls.Add(this.panelRealiveArea);
            this.Controls.Add(this.tcAdsenseControl1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "HistoryControlBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "実況履歴コントロールボックス";
            this.toolControl.ResumeLayout(false);
            this.toolControl.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panelRealiveArea.ResumeLayout(false);
            this.panelTrackbar.ResumeLayout(false);
            this.panelTrackbar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.playTrackBar)).EndInit();
            this.panelInfo.ResumeLayout(false);
            this.panelInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ToolStrip toolControl;
        private System.Windows.Forms.ToolStripButton btnPause;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton btnLayerSet;
        private System.Windows.Forms.ToolStripButton btnPositionReset;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btnCommentBox;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnAmazon;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.ToolStripButton btnPlay;
        private System.Windows.Forms.ToolStripButton btnLivePause;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.Panel panelRealiveArea;
        private System.Windows.Forms.Label lblCurrentTime;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblTotalTime;
        private System.Windows.Forms.TrackBar playTrackBar;
        private System.Windows.Forms.Timer closeTimer;
        private System.Windows.Forms.ToolStripButton btnGraph;
        private System.Windows.Forms.ToolStripButton btnOption;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblCommentCount;
        private System.Windows.Forms.Panel panelInfo;
        private System.Windows.Forms.Panel panelTrackbar;
        private System.Windows.Forms.Label lblStartDate;
        private System.Windows.Forms.Label label3;
        private DalvoDex.share.advertise.TCAdsenseControl tcAdsenseControl1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton btnHelp;
    }
}
