namespace DalvoDex.overlay
{
    partial class RealiveControlBox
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
            this.toolControl = new System.Windows.Forms.ToolStrip();
            this.btnEnd = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnLayerSet = new System.Windows.Forms.ToolStripButton();
            this.btnPositionReset = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCommentBox = new System.Windows.Forms.ToolStripButton();
            this.btnOption = new System.Windows.Forms.ToolStripButton();
            this.btnThread = new System.Windows.Forms.ToolStripButton();
            this.panelPost = new System.Windows.Forms.Panel();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.btnPost = new System.Windows.Forms.Button();
            this.panelKeyword = new System.Windows.Forms.Panel();
            this.lblKeyword = new System.Windows.Forms.Label();
            this.txtKeyword = new System.Windows.Forms.TextBox();
            this.btnKeyword = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.closeTimer = new System.Windows.Forms.Timer(this.components);
            this.endCheckTimer = new System.Windows.Forms.Timer(this.components);
            this.toolControl.SuspendLayout();
            this.panelPost.SuspendLayout();
            this.panelKeyword.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolControl
            // 
            this.toolControl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnEnd,
            this.toolStripSeparator1,
            this.btnLayerSet,
            this.btnPositionReset,
            this.toolStripSeparator2,
            this.btnCommentBox,
            this.btnOption,
            this.btnThread});
            this.toolControl.Location = new System.Drawing.Point(0, 0);
            this.toolControl.Name = "toolControl";
            this.toolControl.Size = new System.Drawing.Size(460, 25);
            this.toolControl.TabIndex = 0;
            // 
            // btnEnd
            // 
            this.btnEnd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Text = "終了";
            this.btnEnd.ToolTipText = "実況の終了";
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // btnLayerSet
            // 
            this.btnLayerSet.CheckOnClick = true;
            this.btnLayerSet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnLayerSet.Name = "btnLayerSet";
            this.btnLayerSet.Text = "位置変更";
            this.btnLayerSet.ToolTipText = "設定位置の変更";
            this.btnLayerSet.Click += new System.EventHandler(this.btnLayerSet_Click);
            // 
            // btnPositionReset
            // 
            this.btnPositionReset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnPositionReset.Name = "btnPositionReset";
            this.btnPositionReset.Text = "位置リセット";
            this.btnPositionReset.ToolTipText = "設定位置のリセット";
            this.btnPositionReset.Click += new System.EventHandler(this.btnPositionReset_Click);
            // 
            // btnCommentBox
            // 
            this.btnCommentBox.CheckOnClick = true;
            this.btnCommentBox.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCommentBox.Name = "btnCommentBox";
            this.btnCommentBox.Text = "コメント一覧";
            this.btnCommentBox.ToolTipText = "コメント一覧を表示します";
            this.btnCommentBox.Click += new System.EventHandler(this.btnCommentBox_Click);
            // 
            // btnOption
            // 
            this.btnOption.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnOption.Name = "btnOption";
            this.btnOption.Text = "実況設定";
            this.btnOption.ToolTipText = "実況の設定を変更します";
            this.btnOption.Click += new System.EventHandler(this.btnOption_Click);
            // 
            // btnThread
            // 
            this.btnThread.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnThread.Name = "btnThread";
            this.btnThread.Text = "スレッド変更";
            this.btnThread.ToolTipText = "実況するスレッドを変更します";
            this.btnThread.Click += new System.EventHandler(this.btnThread_Click);
            // 
            // panelPost
            // 
            this.panelPost.Controls.Add(this.txtComment);
            this.panelPost.Controls.Add(this.btnPost);
            this.panelPost.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelPost.Location = new System.Drawing.Point(0, 25);
            this.panelPost.Name = "panelPost";
            this.panelPost.Size = new System.Drawing.Size(460, 30);
            this.panelPost.TabIndex = 1;
            // 
            // txtComment
            // 
            this.txtComment.Location = new System.Drawing.Point(6, 5);
            this.txtComment.Name = "txtComment";
            this.txtComment.Size = new System.Drawing.Size(368, 19);
            this.txtComment.TabIndex = 0;
            // 
            // btnPost
            // 
            this.btnPost.Location = new System.Drawing.Point(380, 3);
            this.btnPost.Name = "btnPost";
            this.btnPost.Size = new System.Drawing.Size(75, 23);
            this.btnPost.TabIndex = 1;
            this.btnPost.Text = "投稿";
            this.btnPost.UseVisualStyleBackColor = true;
            this.btnPost.Click += new System.EventHandler(this.btnPost_Click);
            // 
            // panelKeyword
            // 
            this.panelKeyword.Controls.Add(this.lblKeyword);
            this.panelKeyword.Controls.Add(this.txtKeyword);
            this.panelKeyword.Controls.Add(this.btnKeyword);
            this.panelKeyword.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelKeyword.Location = new System.Drawing.Point(0, 55);
            this.panelKeyword.Name = "panelKeyword";
            this.panelKeyword.Size = new System.Drawing.Size(460, 30);
            this.panelKeyword.TabIndex = 2;
            // 
            // lblKeyword
            // 
            this.lblKeyword.AutoSize = true;
            this.lblKeyword.Location = new System.Drawing.Point(6, 9);
            this.lblKeyword.Name = "lblKeyword";
            this.lblKeyword.Size = new System.Drawing.Size(53, 12);
            this.lblKeyword.Text = "検索語：";
            // 
            // txtKeyword
            // 
            this.txtKeyword.Location = new System.Drawing.Point(66, 5);
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.Size = new System.Drawing.Size(308, 19);
            this.txtKeyword.TabIndex = 0;
            // 
            // btnKeyword
            // 
            this.btnKeyword.Location = new System.Drawing.Point(380, 3);
            this.btnKeyword.Name = "btnKeyword";
            this.btnKeyword.Size = new System.Drawing.Size(75, 23);
            this.btnKeyword.TabIndex = 1;
            this.btnKeyword.Text = "変更";
            this.btnKeyword.UseVisualStyleBackColor = true;
            this.btnKeyword.Click += new System.EventHandler(this.btnKeyword_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 85);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(460, 22);
            this.statusStrip1.TabIndex = 3;
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // closeTimer
            // 
            this.closeTimer.Tick += new System.EventHandler(this.closeTimer_Tick);
            // 
            // endCheckTimer
            // 
            this.endCheckTimer.Interval = 1000;
            this.endCheckTimer.Tick += new System.EventHandler(this.endCheckTimer_Tick);
            // 
            // RealiveControlBox
            // 
            this.AcceptButton = this.btnPost;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 107);
            this.Controls.Add(this.panelKeyword);
            this.Controls.Add(this.panelPost);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "RealiveControlBox";
            this.Text = "実況コントロールボックス";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RealiveControlBox_FormClosing);
            this.toolControl.ResumeLayout(false);
            this.toolControl.PerformLayout();
            this.panelPost.ResumeLayout(false);
            this.panelPost.PerformLayout();
            this.panelKeyword.ResumeLayout(false);
            this.panelKeyword.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ToolStrip toolControl;
        private System.Windows.Forms.ToolStripButton btnEnd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnLayerSet;
        private System.Windows.Forms.ToolStripButton btnPositionReset;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btnCommentBox;
        private System.Windows.Forms.ToolStripButton btnOption;
        private System.Windows.Forms.ToolStripButton btnThread;
        private System.Windows.Forms.Panel panelPost;
        private System.Windows.Forms.TextBox txtComment;
        private System.Windows.Forms.Button btnPost;
        private System.Windows.Forms.Panel panelKeyword;
        private System.Windows.Forms.Label lblKeyword;
        private System.Windows.Forms.TextBox txtKeyword;
        private System.Windows.Forms.Button btnKeyword;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.Timer closeTimer;
        private System.Windows.Forms.Timer endCheckTimer;
    }
}
