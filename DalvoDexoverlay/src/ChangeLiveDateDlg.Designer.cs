namespace DalvoDex.overlay
{
    partial class ChangeLiveDateDlg
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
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
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblRealiveName = new System.Windows.Forms.Label();
            this.lblOldDate = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpLiveDate = new System.Windows.Forms.DateTimePicker();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblRealiveName
            // 
            this.lblRealiveName.AutoSize = true;
            this.lblRealiveName.Location = new System.Drawing.Point(12, 12);
            this.lblRealiveName.Name = "lblRealiveName";
            this.lblRealiveName.Size = new System.Drawing.Size(200, 12);
            this.lblRealiveName.TabIndex = 0;
            // 
            // lblOldDate
            // 
            this.lblOldDate.AutoSize = true;
            this.lblOldDate.Location = new System.Drawing.Point(12, 36);
            this.lblOldDate.Name = "lblOldDate";
            this.lblOldDate.Size = new System.Drawing.Size(200, 12);
            this.lblOldDate.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 66);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "新しい開始日時";
            // 
            // dtpLiveDate
            // 
            this.dtpLiveDate.CustomFormat = "yyyy/MM/dd HH:mm";
            this.dtpLiveDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpLiveDate.Location = new System.Drawing.Point(110, 62);
            this.dtpLiveDate.Name = "dtpLiveDate";
            this.dtpLiveDate.Size = new System.Drawing.Size(150, 19);
            this.dtpLiveDate.TabIndex = 3;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(64, 100);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(90, 27);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(174, 100);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 27);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ChangeLiveDateDlg
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(328, 139);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.dtpLiveDate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblOldDate);
            this.Controls.Add(this.lblRealiveName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangeLiveDateDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "実況開始日時の変更";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblRealiveName;
        private System.Windows.Forms.Label lblOldDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dtpLiveDate;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
