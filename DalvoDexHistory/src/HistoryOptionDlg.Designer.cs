namespace DalvoDex.overlay {
	partial class HistoryOptionDlg {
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
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label22 = new System.Windows.Forms.Label();
            this.numAACharCount = new System.Windows.Forms.NumericUpDown();
            this.label21 = new System.Windows.Forms.Label();
            this.txtAAChars = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.chkExceptAACond = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.numUpDownTime = new System.Windows.Forms.NumericUpDown();
            this.label36 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.upCommentSpeed = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkCommentShadow = new System.Windows.Forms.CheckBox();
            this.cmbColor = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.upLarge = new System.Windows.Forms.NumericUpDown();
            this.upNormal = new System.Windows.Forms.NumericUpDown();
            this.upSmall = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbLargeFont = new System.Windows.Forms.ComboBox();
            this.cmbNormalFont = new System.Windows.Forms.ComboBox();
            this.cmbSmallFont = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label32 = new System.Windows.Forms.Label();
            this.btnNGDelete = new System.Windows.Forms.Button();
            this.btnNGEdit = new System.Windows.Forms.Button();
            this.btnNGAdd = new System.Windows.Forms.Button();
            this.lstNGList = new System.Windows.Forms.ListView();
            this.columnNGType = new System.Windows.Forms.ColumnHeader();
            this.columnText = new System.Windows.Forms.ColumnHeader();
            this.ColumnRegExp = new System.Windows.Forms.ColumnHeader();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.chkSumGraphView = new System.Windows.Forms.CheckBox();
            this.label39 = new System.Windows.Forms.Label();
            this.cmbSumGraphColor = new System.Windows.Forms.ComboBox();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.chkTimeLineView = new System.Windows.Forms.CheckBox();
            this.label40 = new System.Windows.Forms.Label();
            this.cmbTimeLineColor = new System.Windows.Forms.ComboBox();
            this.cmbCommentGraphColor = new System.Windows.Forms.ComboBox();
            this.label41 = new System.Windows.Forms.Label();
            this.tabPage5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAACharCount)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upCommentSpeed)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upLarge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upSmall)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(98, 357);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(109, 28);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(306, 357);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(103, 29);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.groupBox6);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(503, 306);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "コメント設定";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label22);
            this.groupBox6.Controls.Add(this.numAACharCount);
            this.groupBox6.Controls.Add(this.label21);
            this.groupBox6.Controls.Add(this.txtAAChars);
            this.groupBox6.Controls.Add(this.label20);
            this.groupBox6.Controls.Add(this.chkExceptAACond);
            this.groupBox6.Location = new System.Drawing.Point(17, 18);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(466, 78);
            this.groupBox6.TabIndex = 1;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "AAの扱い";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(397, 40);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(63, 12);
            this.label22.TabIndex = 6;
            this.label22.Text = "以上の場合";
            // 
            // numAACharCount
            // 
            this.numAACharCount.Location = new System.Drawing.Point(339, 37);
            this.numAACharCount.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numAACharCount.Name = "numAACharCount";
            this.numAACharCount.Size = new System.Drawing.Size(52, 19);
            this.numAACharCount.TabIndex = 5;
            this.numAACharCount.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(319, 40);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(14, 12);
            this.label21.TabIndex = 4;
            this.label21.Text = "を";
            // 
            // txtAAChars
            // 
            this.txtAAChars.Location = new System.Drawing.Point(72, 37);
            this.txtAAChars.Name = "txtAAChars";
            this.txtAAChars.Size = new System.Drawing.Size(241, 19);
            this.txtAAChars.TabIndex = 3;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(21, 40);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(45, 12);
            this.label20.TabIndex = 2;
            this.label20.Text = "AA文字";
            // 
            // chkExceptAACond
            // 
            this.chkExceptAACond.AutoSize = true;
            this.chkExceptAACond.Location = new System.Drawing.Point(23, 18);
            this.chkExceptAACond.Name = "chkExceptAACond";
            this.chkExceptAACond.Size = new System.Drawing.Size(252, 16);
            this.chkExceptAACond.TabIndex = 1;
            this.chkExceptAACond.Text = "以下のAA条件を満たすレスはコメント表示しない";
            this.chkExceptAACond.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(503, 306);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "表示設定";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.numUpDownTime);
            this.groupBox3.Controls.Add(this.label36);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.upCommentSpeed);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Location = new System.Drawing.Point(16, 203);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(472, 97);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "コメントの表示速度の設定";
            // 
            // numUpDownTime
            // 
            this.numUpDownTime.DecimalPlaces = 1;
            this.numUpDownTime.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numUpDownTime.Location = new System.Drawing.Point(325, 68);
            this.numUpDownTime.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numUpDownTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDownTime.Name = "numUpDownTime";
            this.numUpDownTime.Size = new System.Drawing.Size(120, 19);
            this.numUpDownTime.TabIndex = 10;
            this.numUpDownTime.Value = new decimal(new int[] {
            25,
            0,
            0,
            65536});
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(15, 70);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(254, 12);
            this.label36.TabIndex = 9;
            this.label36.Text = "上下コメントの表示時間（1～10秒の範囲で指定可）";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(15, 46);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(160, 12);
            this.label9.TabIndex = 2;
            this.label9.Text = "20%から500%まで指定可能です。";
            // 
            // upCommentSpeed
            // 
            this.upCommentSpeed.Location = new System.Drawing.Point(325, 27);
            this.upCommentSpeed.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.upCommentSpeed.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.upCommentSpeed.Name = "upCommentSpeed";
            this.upCommentSpeed.Size = new System.Drawing.Size(120, 19);
            this.upCommentSpeed.TabIndex = 1;
            this.upCommentSpeed.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(15, 29);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(266, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "速度倍率（100%が標準、値が大きいほど速くなります。）";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkCommentShadow);
            this.groupBox2.Controls.Add(this.cmbColor);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.upLarge);
            this.groupBox2.Controls.Add(this.upNormal);
            this.groupBox2.Controls.Add(this.upSmall);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.cmbLargeFont);
            this.groupBox2.Controls.Add(this.cmbNormalFont);
            this.groupBox2.Controls.Add(this.cmbSmallFont);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Location = new System.Drawing.Point(16, 15);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(472, 182);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "表示フォントの設定（次回表示分から反映されます。）";
            // 
            // chkCommentShadow
            // 
            this.chkCommentShadow.AutoSize = true;
            this.chkCommentShadow.Location = new System.Drawing.Point(23, 160);
            this.chkCommentShadow.Name = "chkCommentShadow";
            this.chkCommentShadow.Size = new System.Drawing.Size(130, 16);
            this.chkCommentShadow.TabIndex = 13;
            this.chkCommentShadow.Text = "コメントに影を表示する";
            this.chkCommentShadow.UseVisualStyleBackColor = true;
            // 
            // cmbColor
            // 
            this.cmbColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbColor.FormattingEnabled = true;
            this.cmbColor.Items.AddRange(new object[] {
            "white",
            "red",
            "pink",
            "orange",
            "yellow",
            "green",
            "cyan",
            "blue",
            "purple",
            "black"});
            this.cmbColor.Location = new System.Drawing.Point(101, 127);
            this.cmbColor.Name = "cmbColor";
            this.cmbColor.Size = new System.Drawing.Size(191, 20);
            this.cmbColor.TabIndex = 12;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(21, 130);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(60, 12);
            this.label18.TabIndex = 11;
            this.label18.Text = "コメントの色";
            // 
            // upLarge
            // 
            this.upLarge.Location = new System.Drawing.Point(331, 96);
            this.upLarge.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.upLarge.Minimum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.upLarge.Name = "upLarge";
            this.upLarge.Size = new System.Drawing.Size(120, 19);
            this.upLarge.TabIndex = 10;
            this.upLarge.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // upNormal
            // 
            this.upNormal.Location = new System.Drawing.Point(331, 67);
            this.upNormal.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.upNormal.Minimum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.upNormal.Name = "upNormal";
            this.upNormal.Size = new System.Drawing.Size(120, 19);
            this.upNormal.TabIndex = 9;
            this.upNormal.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // upSmall
            // 
            this.upSmall.Location = new System.Drawing.Point(331, 39);
            this.upSmall.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.upSmall.Minimum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.upSmall.Name = "upSmall";
            this.upSmall.Size = new System.Drawing.Size(120, 19);
            this.upSmall.TabIndex = 8;
            this.upSmall.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(340, 18);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(58, 12);
            this.label7.TabIndex = 7;
            this.label7.Text = "表示サイズ";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(154, 18);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(62, 12);
            this.label6.TabIndex = 6;
            this.label6.Text = "表示フォント";
            // 
            // cmbLargeFont
            // 
            this.cmbLargeFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLargeFont.FormattingEnabled = true;
            this.cmbLargeFont.Location = new System.Drawing.Point(101, 96);
            this.cmbLargeFont.Name = "cmbLargeFont";
            this.cmbLargeFont.Size = new System.Drawing.Size(191, 20);
            this.cmbLargeFont.TabIndex = 5;
            // 
            // cmbNormalFont
            // 
            this.cmbNormalFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNormalFont.FormattingEnabled = true;
            this.cmbNormalFont.Location = new System.Drawing.Point(101, 67);
            this.cmbNormalFont.Name = "cmbNormalFont";
            this.cmbNormalFont.Size = new System.Drawing.Size(191, 20);
            this.cmbNormalFont.TabIndex = 4;
            // 
            // cmbSmallFont
            // 
            this.cmbSmallFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSmallFont.FormattingEnabled = true;
            this.cmbSmallFont.Location = new System.Drawing.Point(101, 39);
            this.cmbSmallFont.Name = "cmbSmallFont";
            this.cmbSmallFont.Size = new System.Drawing.Size(191, 20);
            this.cmbSmallFont.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(21, 99);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(62, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "巨大フォント";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(21, 70);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(62, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "普通フォント";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 42);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "小フォント";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(12, 19);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(511, 332);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label32);
            this.tabPage1.Controls.Add(this.btnNGDelete);
            this.tabPage1.Controls.Add(this.btnNGEdit);
            this.tabPage1.Controls.Add(this.btnNGAdd);
            this.tabPage1.Controls.Add(this.lstNGList);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(503, 306);
            this.tabPage1.TabIndex = 5;
            this.tabPage1.Text = "実況別NG設定";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(11, 15);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(105, 12);
            this.label32.TabIndex = 11;
            this.label32.Text = "実況別NG設定一覧";
            // 
            // btnNGDelete
            // 
            this.btnNGDelete.Location = new System.Drawing.Point(402, 129);
            this.btnNGDelete.Name = "btnNGDelete";
            this.btnNGDelete.Size = new System.Drawing.Size(90, 30);
            this.btnNGDelete.TabIndex = 10;
            this.btnNGDelete.Text = "削除";
            this.btnNGDelete.UseVisualStyleBackColor = true;
            this.btnNGDelete.Click += new System.EventHandler(this.btnNGDelete_Click);
            // 
            // btnNGEdit
            // 
            this.btnNGEdit.Location = new System.Drawing.Point(402, 84);
            this.btnNGEdit.Name = "btnNGEdit";
            this.btnNGEdit.Size = new System.Drawing.Size(90, 29);
            this.btnNGEdit.TabIndex = 9;
            this.btnNGEdit.Text = "編集";
            this.btnNGEdit.UseVisualStyleBackColor = true;
            this.btnNGEdit.Click += new System.EventHandler(this.btnNGEdit_Click);
            // 
            // btnNGAdd
            // 
            this.btnNGAdd.Location = new System.Drawing.Point(402, 39);
            this.btnNGAdd.Name = "btnNGAdd";
            this.btnNGAdd.Size = new System.Drawing.Size(90, 28);
            this.btnNGAdd.TabIndex = 8;
            this.btnNGAdd.Text = "追加";
            this.btnNGAdd.UseVisualStyleBackColor = true;
            this.btnNGAdd.Click += new System.EventHandler(this.btnNGAdd_Click);
            // 
            // lstNGList
            // 
            this.lstNGList.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lstNGList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnNGType,
            this.columnText,
            this.ColumnRegExp});
            this.lstNGList.FullRowSelect = true;
            this.lstNGList.Location = new System.Drawing.Point(13, 39);
            this.lstNGList.Name = "lstNGList";
            this.lstNGList.Size = new System.Drawing.Size(373, 224);
            this.lstNGList.TabIndex = 7;
            this.lstNGList.UseCompatibleStateImageBehavior = false;
            this.lstNGList.View = System.Windows.Forms.View.Details;
            // 
            // columnNGType
            // 
            this.columnNGType.Text = "種別";
            this.columnNGType.Width = 80;
            // 
            // columnText
            // 
            this.columnText.Text = "設定内容";
            this.columnText.Width = 200;
            // 
            // ColumnRegExp
            // 
            this.ColumnRegExp.Text = "正規表現";
            this.ColumnRegExp.Width = 80;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.label37);
            this.tabPage3.Controls.Add(this.label38);
            this.tabPage3.Controls.Add(this.groupBox12);
            this.tabPage3.Controls.Add(this.groupBox13);
            this.tabPage3.Controls.Add(this.cmbCommentGraphColor);
            this.tabPage3.Controls.Add(this.label41);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(503, 306);
            this.tabPage3.TabIndex = 6;
            this.tabPage3.Text = "グラフビュー";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(15, 19);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(90, 12);
            this.label37.TabIndex = 46;
            this.label37.Text = "グラフビューの設定";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label38.ForeColor = System.Drawing.Color.Red;
            this.label38.Location = new System.Drawing.Point(112, 19);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(102, 12);
            this.label38.TabIndex = 45;
            this.label38.Text = "（シェアウェア機能）";
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.chkSumGraphView);
            this.groupBox12.Controls.Add(this.label39);
            this.groupBox12.Controls.Add(this.cmbSumGraphColor);
            this.groupBox12.Location = new System.Drawing.Point(17, 179);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(472, 85);
            this.groupBox12.TabIndex = 44;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "累計グラフの設定";
            // 
            // chkSumGraphView
            // 
            this.chkSumGraphView.AutoSize = true;
            this.chkSumGraphView.Location = new System.Drawing.Point(16, 28);
            this.chkSumGraphView.Name = "chkSumGraphView";
            this.chkSumGraphView.Size = new System.Drawing.Size(266, 16);
            this.chkSumGraphView.TabIndex = 17;
            this.chkSumGraphView.Text = "累計グラフを表示する（グラフビューで変更可能です）";
            this.chkSumGraphView.UseVisualStyleBackColor = true;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(14, 57);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(76, 12);
            this.label39.TabIndex = 16;
            this.label39.Text = "累計グラフの色";
            // 
            // cmbSumGraphColor
            // 
            this.cmbSumGraphColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSumGraphColor.FormattingEnabled = true;
            this.cmbSumGraphColor.Items.AddRange(new object[] {
            "white",
            "red",
            "pink",
            "orange",
            "yellow",
            "green",
            "cyan",
            "blue",
            "purple",
            "black"});
            this.cmbSumGraphColor.Location = new System.Drawing.Point(133, 54);
            this.cmbSumGraphColor.Name = "cmbSumGraphColor";
            this.cmbSumGraphColor.Size = new System.Drawing.Size(191, 20);
            this.cmbSumGraphColor.TabIndex = 15;
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.chkTimeLineView);
            this.groupBox13.Controls.Add(this.label40);
            this.groupBox13.Controls.Add(this.cmbTimeLineColor);
            this.groupBox13.Location = new System.Drawing.Point(17, 76);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(472, 88);
            this.groupBox13.TabIndex = 43;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "タイムラインの設定";
            // 
            // chkTimeLineView
            // 
            this.chkTimeLineView.AutoSize = true;
            this.chkTimeLineView.Location = new System.Drawing.Point(16, 27);
            this.chkTimeLineView.Name = "chkTimeLineView";
            this.chkTimeLineView.Size = new System.Drawing.Size(278, 16);
            this.chkTimeLineView.TabIndex = 19;
            this.chkTimeLineView.Text = "タイムラインを表示する（グラフビューで変更可能です。）";
            this.chkTimeLineView.UseVisualStyleBackColor = true;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(16, 56);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(80, 12);
            this.label40.TabIndex = 17;
            this.label40.Text = "タイムラインの色";
            // 
            // cmbTimeLineColor
            // 
            this.cmbTimeLineColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTimeLineColor.FormattingEnabled = true;
            this.cmbTimeLineColor.Items.AddRange(new object[] {
            "white",
            "red",
            "pink",
            "orange",
            "yellow",
            "green",
            "cyan",
            "blue",
            "purple",
            "black"});
            this.cmbTimeLineColor.Location = new System.Drawing.Point(133, 53);
            this.cmbTimeLineColor.Name = "cmbTimeLineColor";
            this.cmbTimeLineColor.Size = new System.Drawing.Size(191, 20);
            this.cmbTimeLineColor.TabIndex = 18;
            // 
            // cmbCommentGraphColor
            // 
            this.cmbCommentGraphColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCommentGraphColor.FormattingEnabled = true;
            this.cmbCommentGraphColor.Items.AddRange(new object[] {
            "white",
            "red",
            "pink",
            "orange",
            "yellow",
            "green",
            "cyan",
            "blue",
            "purple",
            "black"});
            this.cmbCommentGraphColor.Location = new System.Drawing.Point(150, 47);
            this.cmbCommentGraphColor.Name = "cmbCommentGraphColor";
            this.cmbCommentGraphColor.Size = new System.Drawing.Size(191, 20);
            this.cmbCommentGraphColor.TabIndex = 42;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(31, 50);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(85, 12);
            this.label41.TabIndex = 41;
            this.label41.Text = "コメントグラフの色";
            // 
            // RealiveOptionDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(535, 398);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RealiveOptionDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "実況履歴設定";
            this.tabPage5.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAACharCount)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upCommentSpeed)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upLarge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upNormal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upSmall)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.ResumeLayout(false);

		}
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.NumericUpDown numAACharCount;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtAAChars;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.CheckBox chkExceptAACond;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown upCommentSpeed;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox cmbColor;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.NumericUpDown upLarge;
        private System.Windows.Forms.NumericUpDown upNormal;
        private System.Windows.Forms.NumericUpDown upSmall;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbLargeFont;
        private System.Windows.Forms.ComboBox cmbNormalFont;
        private System.Windows.Forms.ComboBox cmbSmallFont;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.CheckBox chkCommentShadow;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Button btnNGDelete;
        private System.Windows.Forms.Button btnNGEdit;
        private System.Windows.Forms.Button btnNGAdd;
        private System.Windows.Forms.ListView lstNGList;
        private System.Windows.Forms.ColumnHeader columnNGType;
        private System.Windows.Forms.ColumnHeader columnText;
        private System.Windows.Forms.ColumnHeader ColumnRegExp;
        private System.Windows.Forms.NumericUpDown numUpDownTime;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.CheckBox chkSumGraphView;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.ComboBox cmbSumGraphColor;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.CheckBox chkTimeLineView;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.ComboBox cmbTimeLineColor;
        private System.Windows.Forms.ComboBox cmbCommentGraphColor;
        private System.Windows.Forms.Label label41;
		#endregion
	}
}
