namespace DalvoDex.overlay
{
    partial class MelneLinInfoDlg
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.lstInformation = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.infoContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuInfoDefine = new System.Windows.Forms.ToolStripMenuItem();
            this.label2 = new System.Windows.Forms.Label();
            this.lstUserInformation = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.userInfoContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuUserInfoDefine = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuUserInfoDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.btnClose = new System.Windows.Forms.Button();
            this.infoContextMenu.SuspendLayout();
            this.userInfoContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(97, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "運営からのお知らせ";
            // 
            // lstInformation
            // 
            this.lstInformation.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lstInformation.ContextMenuStrip = this.infoContextMenu;
            this.lstInformation.FullRowSelect = true;
            this.lstInformation.Location = new System.Drawing.Point(27, 45);
            this.lstInformation.MultiSelect = false;
            this.lstInformation.Name = "lstInformation";
            this.lstInformation.Size = new System.Drawing.Size(545, 174);
            this.lstInformation.TabIndex = 1;
            this.lstInformation.UseCompatibleStateImageBehavior = false;
            this.lstInformation.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "日時";
            this.columnHeader1.Width = 150;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "件名";
            this.columnHeader2.Width = 300;
            // 
            // infoContextMenu
            // 
            this.infoContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuInfoDefine});
            this.infoContextMenu.Name = "infoContextMenu";
            this.infoContextMenu.Size = new System.Drawing.Size(125, 26);
            // 
            // mnuInfoDefine
            // 
            this.mnuInfoDefine.Name = "mnuInfoDefine";
            this.mnuInfoDefine.Size = new System.Drawing.Size(124, 22);
            this.mnuInfoDefine.Text = "詳細表示";
            this.mnuInfoDefine.Click += new System.EventHandler(this.mnuInfoDefine_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 240);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(134, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "ユーザー別インフォメーション";
            // 
            // lstUserInformation
            // 
            this.lstUserInformation.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
            this.lstUserInformation.ContextMenuStrip = this.userInfoContextMenu;
            this.lstUserInformation.FullRowSelect = true;
            this.lstUserInformation.Location = new System.Drawing.Point(27, 269);
            this.lstUserInformation.MultiSelect = false;
            this.lstUserInformation.Name = "lstUserInformation";
            this.lstUserInformation.Size = new System.Drawing.Size(545, 174);
            this.lstUserInformation.TabIndex = 3;
            this.lstUserInformation.UseCompatibleStateImageBehavior = false;
            this.lstUserInformation.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "日時";
            this.columnHeader3.Width = 150;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "件名";
            this.columnHeader4.Width = 300;
            // 
            // userInfoContextMenu
            // 
            this.userInfoContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuUserInfoDefine,
            this.toolStripMenuItem1,
            this.mnuUserInfoDelete});
            this.userInfoContextMenu.Name = "userInfoContextMenu";
            this.userInfoContextMenu.Size = new System.Drawing.Size(153, 76);
            // 
            // mnuUserInfoDefine
            // 
            this.mnuUserInfoDefine.Name = "mnuUserInfoDefine";
            this.mnuUserInfoDefine.Size = new System.Drawing.Size(152, 22);
            this.mnuUserInfoDefine.Text = "詳細表示";
            this.mnuUserInfoDefine.Click += new System.EventHandler(this.mnuUserInfoDefine_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(149, 6);
            // 
            // mnuUserInfoDelete
            // 
            this.mnuUserInfoDelete.Name = "mnuUserInfoDelete";
            this.mnuUserInfoDelete.Size = new System.Drawing.Size(152, 22);
            this.mnuUserInfoDelete.Text = "削除(&D)";
            this.mnuUserInfoDelete.Click += new System.EventHandler(this.mnuUserInfoDelete_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(258, 469);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(106, 35);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "閉じる";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // MelneLinInfoDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(615, 516);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lstUserInformation);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lstInformation);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MelneLinInfoDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TCNoteインフォメーション";
            this.infoContextMenu.ResumeLayout(false);
            this.userInfoContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListView lstInformation;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListView lstUserInformation;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ContextMenuStrip infoContextMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuInfoDefine;
        private System.Windows.Forms.ContextMenuStrip userInfoContextMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuUserInfoDefine;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuUserInfoDelete;
    }
}
