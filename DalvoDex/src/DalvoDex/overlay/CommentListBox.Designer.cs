namespace DalvoDex.overlay
{
    partial class CommentListBox
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.listComment = new System.Windows.Forms.ListView();
            this.colTime = new System.Windows.Forms.ColumnHeader();
            this.colId = new System.Windows.Forms.ColumnHeader();
            this.colComment = new System.Windows.Forms.ColumnHeader();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuNGId = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNGComment = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblPause = new System.Windows.Forms.ToolStripStatusLabel();
            this.contextMenu.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listComment
            // 
            this.listComment.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colTime,
            this.colId,
            this.colComment});
            this.listComment.ContextMenuStrip = this.contextMenu;
            this.listComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listComment.FullRowSelect = true;
            this.listComment.HideSelection = false;
            this.listComment.Location = new System.Drawing.Point(0, 0);
            this.listComment.MultiSelect = false;
            this.listComment.Name = "listComment";
            this.listComment.Size = new System.Drawing.Size(464, 339);
            this.listComment.TabIndex = 0;
            this.listComment.UseCompatibleStateImageBehavior = false;
            this.listComment.View = System.Windows.Forms.View.Details;
            this.listComment.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listComment_MouseClick);
            // 
            // colTime
            // 
            this.colTime.Text = "時刻";
            this.colTime.Width = 70;
            // 
            // colId
            // 
            this.colId.Text = "ID";
            this.colId.Width = 90;
            // 
            // colComment
            // 
            this.colComment.Text = "コメント";
            this.colComment.Width = 280;
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuNGId,
            this.menuNGComment});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(200, 48);
            this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_Opening);
            // 
            // menuNGId
            // 
            this.menuNGId.Name = "menuNGId";
            this.menuNGId.Size = new System.Drawing.Size(199, 22);
            this.menuNGId.Text = "このIDをNGに追加";
            this.menuNGId.Click += new System.EventHandler(this.menuNGId_Click);
            // 
            // menuNGComment
            // 
            this.menuNGComment.Name = "menuNGComment";
            this.menuNGComment.Size = new System.Drawing.Size(199, 22);
            this.menuNGComment.Text = "このコメントをNGに追加";
            this.menuNGComment.Click += new System.EventHandler(this.menuNGComment_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblPause});
            this.statusStrip1.Location = new System.Drawing.Point(0, 339);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(464, 22);
            this.statusStrip1.TabIndex = 1;
            // 
            // lblPause
            // 
            this.lblPause.Name = "lblPause";
            this.lblPause.Size = new System.Drawing.Size(0, 17);
            // 
            // CommentListBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 361);
            this.Controls.Add(this.listComment);
            this.Controls.Add(this.statusStrip1);
            this.Name = "CommentListBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "コメント";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CommentListBox_FormClosing);
            this.VisibleChanged += new System.EventHandler(this.CommentListBox_VisibleChanged);
            this.contextMenu.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView listComment;
        private System.Windows.Forms.ColumnHeader colTime;
        private System.Windows.Forms.ColumnHeader colId;
        private System.Windows.Forms.ColumnHeader colComment;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem menuNGId;
        private System.Windows.Forms.ToolStripMenuItem menuNGComment;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblPause;
    }
}
