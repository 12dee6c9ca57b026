namespace DalvoDex.overlay {
	partial class TemplateDlg {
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
			this.label2 = new System.Windows.Forms.Label();
			this.txtTemplateName = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtArgs = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.btnPathDlg = new System.Windows.Forms.Button();
			this.txtAppPath = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.cmbPositionMode = new System.Windows.Forms.ComboBox();
			this.label14 = new System.Windows.Forms.Label();
			this.btnViewOverlay = new System.Windows.Forms.Button();
			this.lblPosition = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.btnSetPos = new System.Windows.Forms.Button();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(14, 9);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(65, 12);
			this.label2.TabIndex = 0;
			this.label2.Text = "テンプレート名";
			// 
			// txtTemplateName
			// 
			this.txtTemplateName.Location = new System.Drawing.Point(100, 6);
			this.txtTemplateName.MaxLength = 100;
			this.txtTemplateName.Name = "txtTemplateName";
			this.txtTemplateName.Size = new System.Drawing.Size(419, 19);
			this.txtTemplateName.TabIndex = 1;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.txtArgs);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.btnPathDlg);
			this.groupBox1.Controls.Add(this.txtAppPath);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Location = new System.Drawing.Point(14, 34);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(505, 65);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "アプリケーションの設定";
			// 
			// txtArgs
			// 
			this.txtArgs.Location = new System.Drawing.Point(121, 39);
			this.txtArgs.Name = "txtArgs";
			this.txtArgs.Size = new System.Drawing.Size(348, 19);
			this.txtArgs.TabIndex = 10;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(6, 42);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(98, 12);
			this.label10.TabIndex = 9;
			this.label10.Text = "アプリケーション引数";
			// 
			// btnPathDlg
			// 
			this.btnPathDlg.Location = new System.Drawing.Point(475, 13);
			this.btnPathDlg.Name = "btnPathDlg";
			this.btnPathDlg.Size = new System.Drawing.Size(24, 23);
			this.btnPathDlg.TabIndex = 7;
			this.btnPathDlg.Text = "…";
			this.btnPathDlg.UseVisualStyleBackColor = true;
			this.btnPathDlg.Click += new System.EventHandler(this.btnPathDlg_Click);
			// 
			// txtAppPath
			// 
			this.txtAppPath.Location = new System.Drawing.Point(121, 15);
			this.txtAppPath.Name = "txtAppPath";
			this.txtAppPath.ReadOnly = true;
			this.txtAppPath.Size = new System.Drawing.Size(348, 19);
			this.txtAppPath.TabIndex = 6;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(6, 18);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(98, 12);
			this.label11.TabIndex = 5;
			this.label11.Text = "アプリケーション設定";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.cmbPositionMode);
			this.groupBox4.Controls.Add(this.label14);
			this.groupBox4.Controls.Add(this.btnViewOverlay);
			this.groupBox4.Controls.Add(this.lblPosition);
			this.groupBox4.Controls.Add(this.label1);
			this.groupBox4.Controls.Add(this.btnSetPos);
			this.groupBox4.Location = new System.Drawing.Point(14, 105);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(505, 118);
			this.groupBox4.TabIndex = 3;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "OverLayの設定";
			// 
			// cmbPositionMode
			// 
			this.cmbPositionMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPositionMode.Enabled = false;
			this.cmbPositionMode.FormattingEnabled = true;
			this.cmbPositionMode.Items.AddRange(new object[] {
				"アプリケーションに合わせて表示",
				"左上を基準に固定表示",
				"右下を基準に固定表示",
				"上部を基準に高さ固定で表示",
				"下部を基準に高さ固定で表示"});
			this.cmbPositionMode.Location = new System.Drawing.Point(16, 47);
			this.cmbPositionMode.Name = "cmbPositionMode";
			this.cmbPositionMode.Size = new System.Drawing.Size(222, 20);
			this.cmbPositionMode.TabIndex = 22;
			this.cmbPositionMode.SelectedIndexChanged += new System.EventHandler(this.cmbPositionMode_SelectedIndexChanged);
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(18, 23);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(125, 12);
			this.label14.TabIndex = 21;
			this.label14.Text = "レイヤー座標の設定方法";
			// 
			// btnViewOverlay
			// 
			this.btnViewOverlay.Location = new System.Drawing.Point(394, 61);
			this.btnViewOverlay.Name = "btnViewOverlay";
			this.btnViewOverlay.Size = new System.Drawing.Size(98, 23);
			this.btnViewOverlay.TabIndex = 17;
			this.btnViewOverlay.Text = "Overlayを非表示";
			this.btnViewOverlay.UseVisualStyleBackColor = true;
			this.btnViewOverlay.Click += new System.EventHandler(this.btnViewOverlay_Click);
			// 
			// lblPosition
			// 
			this.lblPosition.AutoSize = true;
			this.lblPosition.Location = new System.Drawing.Point(80, 101);
			this.lblPosition.Name = "lblPosition";
			this.lblPosition.Size = new System.Drawing.Size(35, 12);
			this.lblPosition.TabIndex = 15;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(10, 101);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(53, 12);
			this.label1.TabIndex = 14;
			this.label1.Text = "相対座標";
			// 
			// btnSetPos
			// 
			this.btnSetPos.Location = new System.Drawing.Point(394, 18);
			this.btnSetPos.Name = "btnSetPos";
			this.btnSetPos.Size = new System.Drawing.Size(98, 23);
			this.btnSetPos.TabIndex = 9;
			this.btnSetPos.Text = "Overlayの設定";
			this.btnSetPos.UseVisualStyleBackColor = true;
			this.btnSetPos.Click += new System.EventHandler(this.btnSetPos_Click);
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(60, 235);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(109, 28);
			this.btnOk.TabIndex = 4;
			this.btnOk.Text = "OK";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
			// 
			// btnDelete
			// 
			this.btnDelete.Location = new System.Drawing.Point(212, 235);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(109, 28);
			this.btnDelete.TabIndex = 5;
			this.btnDelete.Text = "削除";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(364, 235);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(109, 28);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// TemplateDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(535, 275);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtTemplateName);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TemplateDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = alart_title;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TemplateDlg_FormClosing);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtTemplateName;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtArgs;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Button btnPathDlg;
		private System.Windows.Forms.TextBox txtAppPath;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.ComboBox cmbPositionMode;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Button btnViewOverlay;
		private System.Windows.Forms.Label lblPosition;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnSetPos;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnCancel;
	}
}
