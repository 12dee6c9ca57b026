namespace DalvoDex.overlay
{
    partial class MelneLinSearchForm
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
            this.panelCondition = new System.Windows.Forms.Panel();
            this.chkAfter = new System.Windows.Forms.CheckBox();
            this.chkRunning = new System.Windows.Forms.CheckBox();
            this.chkBefore = new System.Windows.Forms.CheckBox();
            this.btnRealiveSearch = new System.Windows.Forms.Button();
            this.radioTag = new System.Windows.Forms.RadioButton();
            this.radioKeyword = new System.Windows.Forms.RadioButton();
            this.txtKeyword = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panelResultControl = new System.Windows.Forms.Panel();
            this.lblCount = new System.Windows.Forms.Label();
            this.lblResult = new System.Windows.Forms.Label();
            this.cmbPage = new System.Windows.Forms.ComboBox();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnPrev = new System.Windows.Forms.Button();
            this.lstSearchresult = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.searchResultContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuRealiveDefine = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuNewRealive = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNewCopyRealive = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNewLinkRealive = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDeleteRealive = new System.Windows.Forms.ToolStripMenuItem();
            this.panelCondition.SuspendLayout();
            this.panelResultControl.SuspendLayout();
            this.searchResultContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCondition
            // 
            this.panelCondition.Controls.Add(this.chkAfter);
            this.panelCondition.Controls.Add(this.chkRunning);
            this.panelCondition.Controls.Add(this.chkBefore);
            this.panelCondition.Controls.Add(this.btnRealiveSearch);
            this.panelCondition.Controls.Add(this.radioTag);
            this.panelCondition.Controls.Add(this.radioKeyword);
            this.panelCondition.Controls.Add(this.txtKeyword);
            this.panelCondition.Controls.Add(this.label1);
            this.panelCondition.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCondition.Location = new System.Drawing.Point(0, 0);
            this.panelCondition.Name = "panelCondition";
            this.panelCondition.Size = new System.Drawing.Size(656, 101);
            this.panelCondition.TabIndex = 0;
            // 
            // chkAfter
            // 
            this.chkAfter.AutoSize = true;
            this.chkAfter.Location = new System.Drawing.Point(317, 62);
            this.chkAfter.Name = "chkAfter";
            this.chkAfter.Size = new System.Drawing.Size(72, 16);
            this.chkAfter.TabIndex = 29;
            this.chkAfter.Text = "実況終了";
            this.chkAfter.UseVisualStyleBackColor = true;
            // 
            // chkRunning
            // 
            this.chkRunning.AutoSize = true;
            this.chkRunning.Location = new System.Drawing.Point(238, 62);
            this.chkRunning.Name = "chkRunning";
            this.chkRunning.Size = new System.Drawing.Size(60, 16);
            this.chkRunning.TabIndex = 28;
            this.chkRunning.Text = "実況中";
            this.chkRunning.UseVisualStyleBackColor = true;
            // 
            // chkBefore
            // 
            this.chkBefore.AutoSize = true;
            this.chkBefore.Location = new System.Drawing.Point(135, 62);
            this.chkBefore.Name = "chkBefore";
            this.chkBefore.Size = new System.Drawing.Size(84, 16);
            this.chkBefore.TabIndex = 27;
            this.chkBefore.Text = "実況開始前";
            this.chkBefore.UseVisualStyleBackColor = true;
            // 
            // btnRealiveSearch
            // 
            this.btnRealiveSearch.Location = new System.Drawing.Point(428, 53);
            this.btnRealiveSearch.Name = "btnRealiveSearch";
            this.btnRealiveSearch.Size = new System.Drawing.Size(110, 33);
            this.btnRealiveSearch.TabIndex = 23;
            this.btnRealiveSearch.Text = "実況検索";
            this.btnRealiveSearch.UseVisualStyleBackColor = true;
            this.btnRealiveSearch.Click += new System.EventHandler(this.btnRealiveSearch_Click);
            // 
            // radioTag
            // 
            this.radioTag.AutoSize = true;
            this.radioTag.Location = new System.Drawing.Point(238, 40);
            this.radioTag.Name = "radioTag";
            this.radioTag.Size = new System.Drawing.Size(40, 16);
            this.radioTag.TabIndex = 3;
            this.radioTag.Text = "タグ";
            this.radioTag.UseVisualStyleBackColor = true;
            // 
            // radioKeyword
            // 
            this.radioKeyword.AutoSize = true;
            this.radioKeyword.Checked = true;
            this.radioKeyword.Location = new System.Drawing.Point(135, 40);
            this.radioKeyword.Name = "radioKeyword";
            this.radioKeyword.Size = new System.Drawing.Size(71, 16);
            this.radioKeyword.TabIndex = 2;
            this.radioKeyword.TabStop = true;
            this.radioKeyword.Text = "キーワード";
            this.radioKeyword.UseVisualStyleBackColor = true;
            // 
            // txtKeyword
            // 
            this.txtKeyword.Location = new System.Drawing.Point(135, 15);
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.Size = new System.Drawing.Size(403, 19);
            this.txtKeyword.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "キーワードもしくはタグ";
            // 
            // panelResultControl
            // 
            this.panelResultControl.Controls.Add(this.lblCount);
            this.panelResultControl.Controls.Add(this.lblResult);
            this.panelResultControl.Controls.Add(this.cmbPage);
            this.panelResultControl.Controls.Add(this.btnNext);
            this.panelResultControl.Controls.Add(this.btnPrev);
            this.panelResultControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelResultControl.Location = new System.Drawing.Point(0, 101);
            this.panelResultControl.Name = "panelResultControl";
            this.panelResultControl.Size = new System.Drawing.Size(656, 42);
            this.panelResultControl.TabIndex = 2;
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(322, 13);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(0, 12);
            this.lblCount.TabIndex = 4;
            // 
            // lblResult
            // 
            this.lblResult.AutoSize = true;
            this.lblResult.Location = new System.Drawing.Point(257, 13);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(59, 12);
            this.lblResult.TabIndex = 3;
            this.lblResult.Text = "検索結果：";
            // 
            // cmbPage
            // 
            this.cmbPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPage.FormattingEnabled = true;
            this.cmbPage.Location = new System.Drawing.Point(97, 9);
            this.cmbPage.Name = "cmbPage";
            this.cmbPage.Size = new System.Drawing.Size(74, 20);
            this.cmbPage.TabIndex = 2;
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(187, 8);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(50, 23);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = "＞";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrev
            // 
            this.btnPrev.Location = new System.Drawing.Point(25, 8);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(53, 23);
            this.btnPrev.TabIndex = 0;
            this.btnPrev.Text = "＜";
            this.btnPrev.UseVisualStyleBackColor = true;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // lstSearchresult
            // 
            this.lstSearchresult.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            this.lstSearchresult.ContextMenuStrip = this.searchResultContextMenu;
            this.lstSearchresult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstSearchresult.FullRowSelect = true;
            this.lstSearchresult.Location = new System.Drawing.Point(0, 143);
            this.lstSearchresult.Name = "lstSearchresult";
            this.lstSearchresult.Size = new System.Drawing.Size(656, 419);
            this.lstSearchresult.TabIndex = 3;
            this.lstSearchresult.UseCompatibleStateImageBehavior = false;
            this.lstSearchresult.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "#";
            this.columnHeader1.Width = 30;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "実況名";
            this.columnHeader2.Width = 220;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "開始日時";
            this.columnHeader3.Width = 140;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "終了日時";
            this.columnHeader4.Width = 140;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "メディア種別";
            this.columnHeader5.Width = 100;
            // 
            // searchResultContextMenu
            // 
            this.searchResultContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuRealiveDefine,
            this.toolStripMenuItem1,
            this.mnuNewRealive,
            this.mnuDeleteRealive});
            this.searchResultContextMenu.Name = "searchResultContextMenu";
            this.searchResultContextMenu.Size = new System.Drawing.Size(185, 76);
            this.searchResultContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.searchResultContextMenu_Opening);
            // 
            // mnuRealiveDefine
            // 
            this.mnuRealiveDefine.Name = "mnuRealiveDefine";
            this.mnuRealiveDefine.Size = new System.Drawing.Size(184, 22);
            this.mnuRealiveDefine.Text = "詳細表示";
            this.mnuRealiveDefine.Click += new System.EventHandler(this.mnuRealiveDefine_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(181, 6);
            // 
            // mnuNewRealive
            // 
            this.mnuNewRealive.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNewCopyRealive,
            this.mnuNewLinkRealive});
            this.mnuNewRealive.Name = "mnuNewRealive";
            this.mnuNewRealive.Size = new System.Drawing.Size(184, 22);
            this.mnuNewRealive.Text = "選択した実況を登録";
            // 
            // mnuNewCopyRealive
            // 
            this.mnuNewCopyRealive.Name = "mnuNewCopyRealive";
            this.mnuNewCopyRealive.Size = new System.Drawing.Size(220, 22);
            this.mnuNewCopyRealive.Text = "内容をコピーして新規作成";
            this.mnuNewCopyRealive.Click += new System.EventHandler(this.mnuNewCopyRealive_Click);
            // 
            // mnuNewLinkRealive
            // 
            this.mnuNewLinkRealive.Name = "mnuNewLinkRealive";
            this.mnuNewLinkRealive.Size = new System.Drawing.Size(220, 22);
            this.mnuNewLinkRealive.Text = "リンク実況作成";
            this.mnuNewLinkRealive.Click += new System.EventHandler(this.mnuNewLinkRealive_Click);
            // 
            // mnuDeleteRealive
            // 
            this.mnuDeleteRealive.Name = "mnuDeleteRealive";
            this.mnuDeleteRealive.Size = new System.Drawing.Size(184, 22);
            this.mnuDeleteRealive.Text = "選択した実況を削除";
            this.mnuDeleteRealive.Click += new System.EventHandler(this.mnuDeleteRealive_Click);
            // 
            // MelneLinSearchForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(656, 562);
            this.Controls.Add(this.lstSearchresult);
            this.Controls.Add(this.panelResultControl);
            this.Controls.Add(this.panelCondition);
            this.MinimumSize = new System.Drawing.Size(640, 300);
            this.Name = "MelneLinSearchForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TCNote検索";
            this.panelCondition.ResumeLayout(false);
            this.panelCondition.PerformLayout();
            this.panelResultControl.ResumeLayout(false);
            this.panelResultControl.PerformLayout();
            this.searchResultContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelCondition;
        private System.Windows.Forms.RadioButton radioTag;
        private System.Windows.Forms.RadioButton radioKeyword;
        private System.Windows.Forms.TextBox txtKeyword;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkAfter;
        private System.Windows.Forms.CheckBox chkRunning;
        private System.Windows.Forms.CheckBox chkBefore;
        private System.Windows.Forms.Button btnRealiveSearch;
        private System.Windows.Forms.Panel panelResultControl;
        private System.Windows.Forms.Label lblResult;
        private System.Windows.Forms.ComboBox cmbPage;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnPrev;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.ListView lstSearchresult;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ContextMenuStrip searchResultContextMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuRealiveDefine;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuNewRealive;
        private System.Windows.Forms.ToolStripMenuItem mnuNewCopyRealive;
        private System.Windows.Forms.ToolStripMenuItem mnuNewLinkRealive;
        private System.Windows.Forms.ToolStripMenuItem mnuDeleteRealive;
    }
}
