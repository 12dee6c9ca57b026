namespace DalvoDex.overlay {
	partial class RealivePackageDlg {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.label1 = new System.Windows.Forms.Label();
			this.txtFileName = new System.Windows.Forms.TextBox();
			this.btnFileDlg = new System.Windows.Forms.Button();
			this.chkCategory = new System.Windows.Forms.CheckBox();
			this.chkNGList = new System.Windows.Forms.CheckBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(53, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "ファイル名";
			// 
			// txtFileName
			// 
			this.txtFileName.Location = new System.Drawing.Point(80, 12);
			this.txtFileName.Name = "txtFileName";
			this.txtFileName.Size = new System.Drawing.Size(330, 19);
			this.txtFileName.TabIndex = 1;
			// 
			// btnFileDlg
			// 
			this.btnFileDlg.Location = new System.Drawing.Point(416, 10);
			this.btnFileDlg.Name = "btnFileDlg";
			this.btnFileDlg.Size = new System.Drawing.Size(24, 23);
			this.btnFileDlg.TabIndex = 2;
			this.btnFileDlg.Text = "…";
			this.btnFileDlg.UseVisualStyleBackColor = true;
			this.btnFileDlg.Click += new System.EventHandler(this.btnFileDlg_Click);
			// 
			// chkCategory
			// 
			this.chkCategory.AutoSize = true;
			this.chkCategory.Checked = true;
			this.chkCategory.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkCategory.Location = new System.Drawing.Point(80, 42);
			this.chkCategory.Name = "chkCategory";
			this.chkCategory.Size = new System.Drawing.Size(144, 16);
			this.chkCategory.TabIndex = 3;
			this.chkCategory.Text = "カテゴリ情報を含める";
			this.chkCategory.UseVisualStyleBackColor = true;
			// 
			// chkNGList
			// 
			this.chkNGList.AutoSize = true;
			this.chkNGList.Checked = true;
			this.chkNGList.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkNGList.Location = new System.Drawing.Point(80, 64);
			this.chkNGList.Name = "chkNGList";
			this.chkNGList.Size = new System.Drawing.Size(120, 16);
			this.chkNGList.TabIndex = 4;
			this.chkNGList.Text = "NGリストを含める";
			this.chkNGList.UseVisualStyleBackColor = true;
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(80, 94);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(109, 28);
			this.btnOk.TabIndex = 5;
			this.btnOk.Text = "OK";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(260, 94);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(109, 28);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "rpk";
			this.saveFileDialog1.Filter = "DalvoDex Packageファイル|*.rpk";
			this.saveFileDialog1.Title = "実況履歴パッケージファイルの保存";
			// 
			// RealivePackageDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(452, 134);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtFileName);
			this.Controls.Add(this.btnFileDlg);
			this.Controls.Add(this.chkCategory);
			this.Controls.Add(this.chkNGList);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RealivePackageDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "実況履歴パッケージの作成";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtFileName;
		private System.Windows.Forms.Button btnFileDlg;
		private System.Windows.Forms.CheckBox chkCategory;
		private System.Windows.Forms.CheckBox chkNGList;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
	}
}
