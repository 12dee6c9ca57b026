namespace DalvoDex.overlay {
	partial class RealivePropertyForm {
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
			this.lstProperty = new System.Windows.Forms.ListView();
			this.columnName = new System.Windows.Forms.ColumnHeader();
			this.columnValue = new System.Windows.Forms.ColumnHeader();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstProperty
			// 
			this.lstProperty.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnName,
				this.columnValue});
			this.lstProperty.FullRowSelect = true;
			this.lstProperty.GridLines = true;
			this.lstProperty.Location = new System.Drawing.Point(12, 12);
			this.lstProperty.Name = "lstProperty";
			this.lstProperty.Size = new System.Drawing.Size(460, 300);
			this.lstProperty.TabIndex = 0;
			this.lstProperty.UseCompatibleStateImageBehavior = false;
			this.lstProperty.View = System.Windows.Forms.View.Details;
			// 
			// columnName
			// 
			this.columnName.Text = "項目";
			this.columnName.Width = 120;
			// 
			// columnValue
			// 
			this.columnValue.Text = "内容";
			this.columnValue.Width = 330;
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(188, 322);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(109, 28);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "閉じる";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// RealivePropertyForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(484, 362);
			this.Controls.Add(this.lstProperty);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RealivePropertyForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "実況履歴のプロパティ";
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.ListView lstProperty;
		private System.Windows.Forms.ColumnHeader columnName;
		private System.Windows.Forms.ColumnHeader columnValue;
		private System.Windows.Forms.Button btnClose;
	}
}
