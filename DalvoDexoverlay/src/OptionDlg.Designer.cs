namespace DalvoDex.overlay {
	partial class OptionDlg {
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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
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
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.numUpDownTime = new System.Windows.Forms.NumericUpDown();
            this.label36 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.upCommentSpeed = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.numCountDown = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.numCommentListLimit = new System.Windows.Forms.NumericUpDown();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtCommentPath = new System.Windows.Forms.TextBox();
            this.btnCommentPath = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.numCommentFileSize = new System.Windows.Forms.NumericUpDown();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label22 = new System.Windows.Forms.Label();
            this.numAACharCount = new System.Windows.Forms.NumericUpDown();
            this.label21 = new System.Windows.Forms.Label();
            this.txtAAChars = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.chkExceptAACond = new System.Windows.Forms.CheckBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.option2chnet = new DalvoDex.overlay.control.Option2chControl();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.option2chsc = new DalvoDex.overlay.control.Option2chControl();
            this.tabPage12 = new System.Windows.Forms.TabPage();
            this.optionOpen2ch = new DalvoDex.overlay.control.Option2chControl();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.chkMyTwitter = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtConsumerKey = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtConsumerSecret = new System.Windows.Forms.TextBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.label17 = new System.Windows.Forms.Label();
            this.lblTwitterAuth = new System.Windows.Forms.Label();
            this.btnTwitterPin = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.txtPinCode = new System.Windows.Forms.TextBox();
            this.btnTwitterAuth = new System.Windows.Forms.Button();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.label23 = new System.Windows.Forms.Label();
            this.numTwitterInterval = new System.Windows.Forms.NumericUpDown();
            this.label24 = new System.Windows.Forms.Label();
            this.numTwitterRange = new System.Windows.Forms.NumericUpDown();
            this.label27 = new System.Windows.Forms.Label();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.label25 = new System.Windows.Forms.Label();
            this.txtNicoMail = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtNicoPassword = new System.Windows.Forms.TextBox();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.label32 = new System.Windows.Forms.Label();
            this.btnNGDelete = new System.Windows.Forms.Button();
            this.btnNGEdit = new System.Windows.Forms.Button();
            this.btnNGAdd = new System.Windows.Forms.Button();
            this.lstNGList = new System.Windows.Forms.ListView();
            this.columnNGType = new System.Windows.Forms.ColumnHeader();
            this.columnText = new System.Windows.Forms.ColumnHeader();
            this.ColumnRegExp = new System.Windows.Forms.ColumnHeader();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.groupGraph = new System.Windows.Forms.GroupBox();
            this.label41 = new System.Windows.Forms.Label();
            this.cmbCommentGraphColor = new System.Windows.Forms.ComboBox();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.chkTimeLineView = new System.Windows.Forms.CheckBox();
            this.label40 = new System.Windows.Forms.Label();
            this.cmbTimeLineColor = new System.Windows.Forms.ComboBox();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.chkSumGraphView = new System.Windows.Forms.CheckBox();
            this.label39 = new System.Windows.Forms.Label();
            this.cmbSumGraphColor = new System.Windows.Forms.ComboBox();
            this.label42 = new System.Windows.Forms.Label();
            this.cmbGraphViewMode = new System.Windows.Forms.ComboBox();
            this.label43 = new System.Windows.Forms.Label();
            this.numRealTimeInterval = new System.Windows.Forms.NumericUpDown();
            this.label44 = new System.Windows.Forms.Label();
            this.numGraphViewInterval = new System.Windows.Forms.NumericUpDown();
            this.tabPage10 = new System.Windows.Forms.TabPage();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.chkCountFilter = new System.Windows.Forms.CheckBox();
            this.numCountInterval = new System.Windows.Forms.NumericUpDown();
            this.label45 = new System.Windows.Forms.Label();
            this.numCountLimit = new System.Windows.Forms.NumericUpDown();
            this.label46 = new System.Windows.Forms.Label();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.chkCommentFilter = new System.Windows.Forms.CheckBox();
            this.numCommentInterval = new System.Windows.Forms.NumericUpDown();
            this.label47 = new System.Windows.Forms.Label();
            this.numCommentLimit = new System.Windows.Forms.NumericUpDown();
            this.label48 = new System.Windows.Forms.Label();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.chkCommandFilter = new System.Windows.Forms.CheckBox();
            this.lstCommandFilter = new System.Windows.Forms.ListView();
            this.columnCommand = new System.Windows.Forms.ColumnHeader();
            this.columnInterval = new System.Windows.Forms.ColumnHeader();
            this.columnLimit = new System.Windows.Forms.ColumnHeader();
            this.btnCommandDelete = new System.Windows.Forms.Button();
            this.label49 = new System.Windows.Forms.Label();
            this.txtCommand = new System.Windows.Forms.TextBox();
            this.numCommandInterval = new System.Windows.Forms.NumericUpDown();
            this.label50 = new System.Windows.Forms.Label();
            this.numCommandLimit = new System.Windows.Forms.NumericUpDown();
            this.label51 = new System.Windows.Forms.Label();
            this.btnCommandAdd = new System.Windows.Forms.Button();
            this.tabPage11 = new System.Windows.Forms.TabPage();
            this.label52 = new System.Windows.Forms.Label();
            this.txtShareCode = new System.Windows.Forms.TextBox();
            this.lblShareStatus = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upLarge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upSmall)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upCommentSpeed)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCountDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCommentListLimit)).BeginInit();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCommentFileSize)).BeginInit();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAACharCount)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage12.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTwitterInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTwitterRange)).BeginInit();
            this.tabPage7.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.tabPage9.SuspendLayout();
            this.groupGraph.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRealTimeInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGraphViewInterval)).BeginInit();
            this.tabPage10.SuspendLayout();
            this.groupBox14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCountInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCountLimit)).BeginInit();
            this.groupBox15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCommentInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCommentLimit)).BeginInit();
            this.groupBox16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCommandInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCommandLimit)).BeginInit();
            this.tabPage11.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(150, 478);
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
            this.btnCancel.Location = new System.Drawing.Point(320, 478);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(109, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabControl1.Controls.Add(this.tabPage8);
            this.tabControl1.Controls.Add(this.tabPage9);
            this.tabControl1.Controls.Add(this.tabPage10);
            this.tabControl1.Controls.Add(this.tabPage11);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(556, 460);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(548, 434);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "表示設定";
            this.tabPage1.UseVisualStyleBackColor = true;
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
            this.groupBox2.Size = new System.Drawing.Size(512, 190);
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
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.numUpDownTime);
            this.groupBox3.Controls.Add(this.label36);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.upCommentSpeed);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Location = new System.Drawing.Point(16, 215);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(512, 97);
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
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox4);
            this.tabPage2.Controls.Add(this.groupBox5);
            this.tabPage2.Controls.Add(this.groupBox6);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(548, 434);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "実況設定";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.numCountDown);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Controls.Add(this.numCommentListLimit);
            this.groupBox4.Location = new System.Drawing.Point(16, 15);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(512, 80);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "実況の設定";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(15, 24);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(250, 12);
            this.label10.TabIndex = 0;
            this.label10.Text = "実況開始前にカウントダウンを始める時間（秒）";
            // 
            // numCountDown
            // 
            this.numCountDown.Location = new System.Drawing.Point(325, 22);
            this.numCountDown.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.numCountDown.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numCountDown.Name = "numCountDown";
            this.numCountDown.Size = new System.Drawing.Size(120, 19);
            this.numCountDown.TabIndex = 1;
            this.numCountDown.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(15, 52);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(250, 12);
            this.label11.TabIndex = 2;
            this.label11.Text = "コメントリストの表示件数（0は無制限）";
            // 
            // numCommentListLimit
            // 
            this.numCommentListLimit.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numCommentListLimit.Location = new System.Drawing.Point(325, 50);
            this.numCommentListLimit.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numCommentListLimit.Name = "numCommentListLimit";
            this.numCommentListLimit.Size = new System.Drawing.Size(120, 19);
            this.numCommentListLimit.TabIndex = 3;
            this.numCommentListLimit.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label12);
            this.groupBox5.Controls.Add(this.txtCommentPath);
            this.groupBox5.Controls.Add(this.btnCommentPath);
            this.groupBox5.Controls.Add(this.label13);
            this.groupBox5.Controls.Add(this.numCommentFileSize);
            this.groupBox5.Location = new System.Drawing.Point(16, 105);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(512, 80);
            this.groupBox5.TabIndex = 1;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "コメントファイルの保存";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(15, 24);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(41, 12);
            this.label12.TabIndex = 0;
            this.label12.Text = "保存先";
            // 
            // txtCommentPath
            // 
            this.txtCommentPath.Location = new System.Drawing.Point(72, 21);
            this.txtCommentPath.Name = "txtCommentPath";
            this.txtCommentPath.ReadOnly = true;
            this.txtCommentPath.Size = new System.Drawing.Size(340, 19);
            this.txtCommentPath.TabIndex = 1;
            // 
            // btnCommentPath
            // 
            this.btnCommentPath.Location = new System.Drawing.Point(420, 18);
            this.btnCommentPath.Name = "btnCommentPath";
            this.btnCommentPath.Size = new System.Drawing.Size(75, 25);
            this.btnCommentPath.TabIndex = 2;
            this.btnCommentPath.Text = "参照...";
            this.btnCommentPath.UseVisualStyleBackColor = true;
            this.btnCommentPath.Click += new System.EventHandler(this.btnCommentPath_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(15, 52);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(180, 12);
            this.label13.TabIndex = 3;
            this.label13.Text = "コメントファイルの容量（MB）";
            // 
            // numCommentFileSize
            // 
            this.numCommentFileSize.Location = new System.Drawing.Point(325, 50);
            this.numCommentFileSize.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numCommentFileSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numCommentFileSize.Name = "numCommentFileSize";
            this.numCommentFileSize.Size = new System.Drawing.Size(120, 19);
            this.numCommentFileSize.TabIndex = 4;
            this.numCommentFileSize.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label22);
            this.groupBox6.Controls.Add(this.numAACharCount);
            this.groupBox6.Controls.Add(this.label21);
            this.groupBox6.Controls.Add(this.txtAAChars);
            this.groupBox6.Controls.Add(this.label20);
            this.groupBox6.Controls.Add(this.chkExceptAACond);
            this.groupBox6.Location = new System.Drawing.Point(16, 195);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(512, 78);
            this.groupBox6.TabIndex = 2;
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
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.tabControl2);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(548, 434);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "2ch";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage4);
            this.tabControl2.Controls.Add(this.tabPage5);
            this.tabControl2.Controls.Add(this.tabPage12);
            this.tabControl2.Location = new System.Drawing.Point(0, 3);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(548, 428);
            this.tabControl2.TabIndex = 0;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.option2chnet);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(540, 402);
            this.tabPage4.TabIndex = 0;
            this.tabPage4.Text = "2ch.net";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // option2chnet
            // 
            this.option2chnet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.option2chnet.Location = new System.Drawing.Point(0, 0);
            this.option2chnet.Name = "option2chnet";
            this.option2chnet.Size = new System.Drawing.Size(540, 402);
            this.option2chnet.TabIndex = 0;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.option2chsc);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(540, 402);
            this.tabPage5.TabIndex = 1;
            this.tabPage5.Text = "2ch.sc";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // option2chsc
            // 
            this.option2chsc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.option2chsc.Location = new System.Drawing.Point(0, 0);
            this.option2chsc.Name = "option2chsc";
            this.option2chsc.Size = new System.Drawing.Size(540, 402);
            this.option2chsc.TabIndex = 0;
            // 
            // tabPage12
            // 
            this.tabPage12.Controls.Add(this.optionOpen2ch);
            this.tabPage12.Location = new System.Drawing.Point(4, 22);
            this.tabPage12.Name = "tabPage12";
            this.tabPage12.Size = new System.Drawing.Size(540, 402);
            this.tabPage12.TabIndex = 2;
            this.tabPage12.Text = "おーぷん2ch";
            this.tabPage12.UseVisualStyleBackColor = true;
            // 
            // optionOpen2ch
            // 
            this.optionOpen2ch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.optionOpen2ch.Location = new System.Drawing.Point(0, 0);
            this.optionOpen2ch.Name = "optionOpen2ch";
            this.optionOpen2ch.Size = new System.Drawing.Size(540, 402);
            this.optionOpen2ch.TabIndex = 0;
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.groupBox7);
            this.tabPage6.Controls.Add(this.groupBox8);
            this.tabPage6.Controls.Add(this.groupBox9);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(548, 434);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Text = "Twitter";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label16);
            this.groupBox7.Controls.Add(this.chkMyTwitter);
            this.groupBox7.Controls.Add(this.label14);
            this.groupBox7.Controls.Add(this.txtConsumerKey);
            this.groupBox7.Controls.Add(this.label15);
            this.groupBox7.Controls.Add(this.txtConsumerSecret);
            this.groupBox7.Location = new System.Drawing.Point(16, 15);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(512, 125);
            this.groupBox7.TabIndex = 0;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Twitterアプリケーションの設定";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(15, 20);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(400, 12);
            this.label16.TabIndex = 0;
            this.label16.Text = "Twitterの実況には、ご自分でTwitterに登録したアプリケーションのキーが必要です。";
            // 
            // chkMyTwitter
            // 
            this.chkMyTwitter.AutoSize = true;
            this.chkMyTwitter.Location = new System.Drawing.Point(17, 40);
            this.chkMyTwitter.Name = "chkMyTwitter";
            this.chkMyTwitter.Size = new System.Drawing.Size(250, 16);
            this.chkMyTwitter.TabIndex = 1;
            this.chkMyTwitter.Text = "自分のTwitterアプリケーションのキーを使用する";
            this.chkMyTwitter.UseVisualStyleBackColor = true;
            this.chkMyTwitter.CheckedChanged += new System.EventHandler(this.chkMyTwitter_CheckedChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(15, 69);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(80, 12);
            this.label14.TabIndex = 2;
            this.label14.Text = "Consumer Key";
            // 
            // txtConsumerKey
            // 
            this.txtConsumerKey.Location = new System.Drawing.Point(130, 66);
            this.txtConsumerKey.Name = "txtConsumerKey";
            this.txtConsumerKey.Size = new System.Drawing.Size(360, 19);
            this.txtConsumerKey.TabIndex = 3;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(15, 96);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(95, 12);
            this.label15.TabIndex = 4;
            this.label15.Text = "Consumer Secret";
            // 
            // txtConsumerSecret
            // 
            this.txtConsumerSecret.Location = new System.Drawing.Point(130, 93);
            this.txtConsumerSecret.Name = "txtConsumerSecret";
            this.txtConsumerSecret.Size = new System.Drawing.Size(360, 19);
            this.txtConsumerSecret.TabIndex = 5;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.label17);
            this.groupBox8.Controls.Add(this.lblTwitterAuth);
            this.groupBox8.Controls.Add(this.btnTwitterPin);
            this.groupBox8.Controls.Add(this.label19);
            this.groupBox8.Controls.Add(this.txtPinCode);
            this.groupBox8.Controls.Add(this.btnTwitterAuth);
            this.groupBox8.Location = new System.Drawing.Point(16, 150);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(512, 110);
            this.groupBox8.TabIndex = 1;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "アカウントの認証";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(15, 24);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(53, 12);
            this.label17.TabIndex = 0;
            this.label17.Text = "認証状態";
            // 
            // lblTwitterAuth
            // 
            this.lblTwitterAuth.AutoSize = true;
            this.lblTwitterAuth.Location = new System.Drawing.Point(130, 24);
            this.lblTwitterAuth.Name = "lblTwitterAuth";
            this.lblTwitterAuth.Size = new System.Drawing.Size(41, 12);
            this.lblTwitterAuth.TabIndex = 1;
            this.lblTwitterAuth.Text = "未認証";
            // 
            // btnTwitterPin
            // 
            this.btnTwitterPin.Location = new System.Drawing.Point(17, 45);
            this.btnTwitterPin.Name = "btnTwitterPin";
            this.btnTwitterPin.Size = new System.Drawing.Size(220, 25);
            this.btnTwitterPin.TabIndex = 2;
            this.btnTwitterPin.Text = "ブラウザで認証ページを開く";
            this.btnTwitterPin.UseVisualStyleBackColor = true;
            this.btnTwitterPin.Click += new System.EventHandler(this.btnTwitterPin_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(15, 82);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(54, 12);
            this.label19.TabIndex = 3;
            this.label19.Text = "PINコード";
            // 
            // txtPinCode
            // 
            this.txtPinCode.Location = new System.Drawing.Point(130, 79);
            this.txtPinCode.Name = "txtPinCode";
            this.txtPinCode.Size = new System.Drawing.Size(150, 19);
            this.txtPinCode.TabIndex = 4;
            // 
            // btnTwitterAuth
            // 
            this.btnTwitterAuth.Location = new System.Drawing.Point(295, 76);
            this.btnTwitterAuth.Name = "btnTwitterAuth";
            this.btnTwitterAuth.Size = new System.Drawing.Size(90, 25);
            this.btnTwitterAuth.TabIndex = 5;
            this.btnTwitterAuth.Text = "認証";
            this.btnTwitterAuth.UseVisualStyleBackColor = true;
            this.btnTwitterAuth.Click += new System.EventHandler(this.btnTwitterAuth_Click);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.label23);
            this.groupBox9.Controls.Add(this.numTwitterInterval);
            this.groupBox9.Controls.Add(this.label24);
            this.groupBox9.Controls.Add(this.numTwitterRange);
            this.groupBox9.Controls.Add(this.label27);
            this.groupBox9.Location = new System.Drawing.Point(16, 270);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(512, 70);
            this.groupBox9.TabIndex = 2;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "実況時の設定";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(15, 24);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(116, 12);
            this.label23.TabIndex = 0;
            this.label23.Text = "タイムラインの取得間隔";
            // 
            // numTwitterInterval
            // 
            this.numTwitterInterval.DecimalPlaces = 1;
            this.numTwitterInterval.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numTwitterInterval.Location = new System.Drawing.Point(150, 22);
            this.numTwitterInterval.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numTwitterInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numTwitterInterval.Name = "numTwitterInterval";
            this.numTwitterInterval.Size = new System.Drawing.Size(86, 19);
            this.numTwitterInterval.TabIndex = 1;
            this.numTwitterInterval.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(245, 24);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(17, 12);
            this.label24.TabIndex = 2;
            this.label24.Text = "±";
            // 
            // numTwitterRange
            // 
            this.numTwitterRange.DecimalPlaces = 1;
            this.numTwitterRange.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numTwitterRange.Location = new System.Drawing.Point(270, 22);
            this.numTwitterRange.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numTwitterRange.Name = "numTwitterRange";
            this.numTwitterRange.Size = new System.Drawing.Size(86, 19);
            this.numTwitterRange.TabIndex = 3;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(15, 48);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(278, 12);
            this.label27.TabIndex = 4;
            this.label27.Text = "（基本間隔は1秒～10秒、変動幅は0～5秒で指定）";
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.groupBox10);
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage7.Size = new System.Drawing.Size(548, 434);
            this.tabPage7.TabIndex = 6;
            this.tabPage7.Text = "ニコニコ";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.label25);
            this.groupBox10.Controls.Add(this.txtNicoMail);
            this.groupBox10.Controls.Add(this.label26);
            this.groupBox10.Controls.Add(this.txtNicoPassword);
            this.groupBox10.Location = new System.Drawing.Point(16, 15);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(512, 85);
            this.groupBox10.TabIndex = 0;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "ニコニコ動画のログイン情報";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(15, 27);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(72, 12);
            this.label25.TabIndex = 0;
            this.label25.Text = "メールアドレス";
            // 
            // txtNicoMail
            // 
            this.txtNicoMail.Location = new System.Drawing.Point(130, 24);
            this.txtNicoMail.Name = "txtNicoMail";
            this.txtNicoMail.Size = new System.Drawing.Size(300, 19);
            this.txtNicoMail.TabIndex = 1;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(15, 55);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(52, 12);
            this.label26.TabIndex = 2;
            this.label26.Text = "パスワード";
            // 
            // txtNicoPassword
            // 
            this.txtNicoPassword.Location = new System.Drawing.Point(130, 52);
            this.txtNicoPassword.Name = "txtNicoPassword";
            this.txtNicoPassword.PasswordChar = '*';
            this.txtNicoPassword.Size = new System.Drawing.Size(300, 19);
            this.txtNicoPassword.TabIndex = 3;
            // 
            // tabPage8
            // 
            this.tabPage8.Controls.Add(this.label32);
            this.tabPage8.Controls.Add(this.btnNGDelete);
            this.tabPage8.Controls.Add(this.btnNGEdit);
            this.tabPage8.Controls.Add(this.btnNGAdd);
            this.tabPage8.Controls.Add(this.lstNGList);
            this.tabPage8.Location = new System.Drawing.Point(4, 22);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage8.Size = new System.Drawing.Size(548, 434);
            this.tabPage8.TabIndex = 7;
            this.tabPage8.Text = "NG設定";
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(11, 15);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(105, 12);
            this.label32.TabIndex = 11;
            this.label32.Text = "共通NG設定一覧";
            // 
            // btnNGDelete
            // 
            this.btnNGDelete.Location = new System.Drawing.Point(440, 129);
            this.btnNGDelete.Name = "btnNGDelete";
            this.btnNGDelete.Size = new System.Drawing.Size(90, 30);
            this.btnNGDelete.TabIndex = 10;
            this.btnNGDelete.Text = "削除";
            this.btnNGDelete.UseVisualStyleBackColor = true;
            this.btnNGDelete.Click += new System.EventHandler(this.btnNGDelete_Click);
            // 
            // btnNGEdit
            // 
            this.btnNGEdit.Location = new System.Drawing.Point(440, 84);
            this.btnNGEdit.Name = "btnNGEdit";
            this.btnNGEdit.Size = new System.Drawing.Size(90, 29);
            this.btnNGEdit.TabIndex = 9;
            this.btnNGEdit.Text = "編集";
            this.btnNGEdit.UseVisualStyleBackColor = true;
            this.btnNGEdit.Click += new System.EventHandler(this.btnNGEdit_Click);
            // 
            // btnNGAdd
            // 
            this.btnNGAdd.Location = new System.Drawing.Point(440, 39);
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
            this.lstNGList.Size = new System.Drawing.Size(410, 340);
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
            this.columnText.Width = 230;
            // 
            // ColumnRegExp
            // 
            this.ColumnRegExp.Text = "正規表現";
            this.ColumnRegExp.Width = 80;
            // 
            // tabPage9
            // 
            this.tabPage9.Controls.Add(this.label37);
            this.tabPage9.Controls.Add(this.label38);
            this.tabPage9.Controls.Add(this.groupGraph);
            this.tabPage9.Location = new System.Drawing.Point(4, 22);
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage9.Size = new System.Drawing.Size(548, 434);
            this.tabPage9.TabIndex = 8;
            this.tabPage9.Text = "グラフビュー";
            this.tabPage9.UseVisualStyleBackColor = true;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(15, 15);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(90, 12);
            this.label37.TabIndex = 0;
            this.label37.Text = "グラフビューの設定";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label38.ForeColor = System.Drawing.Color.Red;
            this.label38.Location = new System.Drawing.Point(112, 15);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(102, 12);
            this.label38.TabIndex = 1;
            this.label38.Text = "（シェアウェア機能）";
            // 
            // groupGraph
            // 
            this.groupGraph.Controls.Add(this.label41);
            this.groupGraph.Controls.Add(this.cmbCommentGraphColor);
            this.groupGraph.Controls.Add(this.groupBox13);
            this.groupGraph.Controls.Add(this.groupBox12);
            this.groupGraph.Controls.Add(this.label42);
            this.groupGraph.Controls.Add(this.cmbGraphViewMode);
            this.groupGraph.Controls.Add(this.label43);
            this.groupGraph.Controls.Add(this.numRealTimeInterval);
            this.groupGraph.Controls.Add(this.label44);
            this.groupGraph.Controls.Add(this.numGraphViewInterval);
            this.groupGraph.Location = new System.Drawing.Point(16, 35);
            this.groupGraph.Name = "groupGraph";
            this.groupGraph.Size = new System.Drawing.Size(512, 315);
            this.groupGraph.TabIndex = 2;
            this.groupGraph.TabStop = false;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(15, 22);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(85, 12);
            this.label41.TabIndex = 0;
            this.label41.Text = "コメントグラフの色";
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
            this.cmbCommentGraphColor.Location = new System.Drawing.Point(150, 19);
            this.cmbCommentGraphColor.Name = "cmbCommentGraphColor";
            this.cmbCommentGraphColor.Size = new System.Drawing.Size(191, 20);
            this.cmbCommentGraphColor.TabIndex = 1;
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.chkTimeLineView);
            this.groupBox13.Controls.Add(this.label40);
            this.groupBox13.Controls.Add(this.cmbTimeLineColor);
            this.groupBox13.Location = new System.Drawing.Point(15, 48);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(482, 78);
            this.groupBox13.TabIndex = 2;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "タイムラインの設定";
            // 
            // chkTimeLineView
            // 
            this.chkTimeLineView.AutoSize = true;
            this.chkTimeLineView.Location = new System.Drawing.Point(16, 22);
            this.chkTimeLineView.Name = "chkTimeLineView";
            this.chkTimeLineView.Size = new System.Drawing.Size(278, 16);
            this.chkTimeLineView.TabIndex = 0;
            this.chkTimeLineView.Text = "タイムラインを表示する（グラフビューで変更可能です。）";
            this.chkTimeLineView.UseVisualStyleBackColor = true;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(16, 50);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(80, 12);
            this.label40.TabIndex = 1;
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
            this.cmbTimeLineColor.Location = new System.Drawing.Point(133, 47);
            this.cmbTimeLineColor.Name = "cmbTimeLineColor";
            this.cmbTimeLineColor.Size = new System.Drawing.Size(191, 20);
            this.cmbTimeLineColor.TabIndex = 2;
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.chkSumGraphView);
            this.groupBox12.Controls.Add(this.label39);
            this.groupBox12.Controls.Add(this.cmbSumGraphColor);
            this.groupBox12.Location = new System.Drawing.Point(15, 134);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(482, 78);
            this.groupBox12.TabIndex = 3;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "累計グラフの設定";
            // 
            // chkSumGraphView
            // 
            this.chkSumGraphView.AutoSize = true;
            this.chkSumGraphView.Location = new System.Drawing.Point(16, 22);
            this.chkSumGraphView.Name = "chkSumGraphView";
            this.chkSumGraphView.Size = new System.Drawing.Size(266, 16);
            this.chkSumGraphView.TabIndex = 0;
            this.chkSumGraphView.Text = "累計グラフを表示する（グラフビューで変更可能です）";
            this.chkSumGraphView.UseVisualStyleBackColor = true;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(16, 50);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(76, 12);
            this.label39.TabIndex = 1;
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
            this.cmbSumGraphColor.Location = new System.Drawing.Point(133, 47);
            this.cmbSumGraphColor.Name = "cmbSumGraphColor";
            this.cmbSumGraphColor.Size = new System.Drawing.Size(191, 20);
            this.cmbSumGraphColor.TabIndex = 2;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(15, 225);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(77, 12);
            this.label42.TabIndex = 4;
            this.label42.Text = "初期表示モード";
            // 
            // cmbGraphViewMode
            // 
            this.cmbGraphViewMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGraphViewMode.FormattingEnabled = true;
            this.cmbGraphViewMode.Items.AddRange(new object[] {
            "リアルタイムモード",
            "全体表示モード"});
            this.cmbGraphViewMode.Location = new System.Drawing.Point(250, 222);
            this.cmbGraphViewMode.Name = "cmbGraphViewMode";
            this.cmbGraphViewMode.Size = new System.Drawing.Size(191, 20);
            this.cmbGraphViewMode.TabIndex = 5;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(15, 253);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(193, 12);
            this.label43.TabIndex = 6;
            this.label43.Text = "リアルタイムモードのグラフ表示時間（分）";
            // 
            // numRealTimeInterval
            // 
            this.numRealTimeInterval.Location = new System.Drawing.Point(250, 251);
            this.numRealTimeInterval.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numRealTimeInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numRealTimeInterval.Name = "numRealTimeInterval";
            this.numRealTimeInterval.Size = new System.Drawing.Size(120, 19);
            this.numRealTimeInterval.TabIndex = 7;
            this.numRealTimeInterval.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(15, 281);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(105, 12);
            this.label44.TabIndex = 8;
            this.label44.Text = "グラフ描画間隔（秒）";
            // 
            // numGraphViewInterval
            // 
            this.numGraphViewInterval.DecimalPlaces = 1;
            this.numGraphViewInterval.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numGraphViewInterval.Location = new System.Drawing.Point(250, 279);
            this.numGraphViewInterval.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numGraphViewInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numGraphViewInterval.Name = "numGraphViewInterval";
            this.numGraphViewInterval.Size = new System.Drawing.Size(120, 19);
            this.numGraphViewInterval.TabIndex = 9;
            this.numGraphViewInterval.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // tabPage10
            // 
            this.tabPage10.Controls.Add(this.groupBox14);
            this.tabPage10.Controls.Add(this.groupBox15);
            this.tabPage10.Controls.Add(this.groupBox16);
            this.tabPage10.Location = new System.Drawing.Point(4, 22);
            this.tabPage10.Name = "tabPage10";
            this.tabPage10.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage10.Size = new System.Drawing.Size(548, 434);
            this.tabPage10.TabIndex = 9;
            this.tabPage10.Text = "ペナルティアウト";
            this.tabPage10.UseVisualStyleBackColor = true;
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.chkCountFilter);
            this.groupBox14.Controls.Add(this.numCountInterval);
            this.groupBox14.Controls.Add(this.label45);
            this.groupBox14.Controls.Add(this.numCountLimit);
            this.groupBox14.Controls.Add(this.label46);
            this.groupBox14.Location = new System.Drawing.Point(16, 10);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(512, 52);
            this.groupBox14.TabIndex = 0;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "コメント数フィルター";
            // 
            // chkCountFilter
            // 
            this.chkCountFilter.AutoSize = true;
            this.chkCountFilter.Location = new System.Drawing.Point(15, 22);
            this.chkCountFilter.Name = "chkCountFilter";
            this.chkCountFilter.Size = new System.Drawing.Size(130, 16);
            this.chkCountFilter.TabIndex = 0;
            this.chkCountFilter.Text = "同じIDのコメントが";
            this.chkCountFilter.UseVisualStyleBackColor = true;
            // 
            // numCountInterval
            // 
            this.numCountInterval.Location = new System.Drawing.Point(170, 20);
            this.numCountInterval.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.numCountInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numCountInterval.Name = "numCountInterval";
            this.numCountInterval.Size = new System.Drawing.Size(60, 19);
            this.numCountInterval.TabIndex = 1;
            this.numCountInterval.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(235, 23);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(41, 12);
            this.label45.TabIndex = 2;
            this.label45.Text = "秒間に";
            // 
            // numCountLimit
            // 
            this.numCountLimit.Location = new System.Drawing.Point(285, 20);
            this.numCountLimit.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numCountLimit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numCountLimit.Name = "numCountLimit";
            this.numCountLimit.Size = new System.Drawing.Size(60, 19);
            this.numCountLimit.TabIndex = 3;
            this.numCountLimit.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(350, 23);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(100, 12);
            this.label46.TabIndex = 4;
            this.label46.Text = "回以上でNGにする";
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.chkCommentFilter);
            this.groupBox15.Controls.Add(this.numCommentInterval);
            this.groupBox15.Controls.Add(this.label47);
            this.groupBox15.Controls.Add(this.numCommentLimit);
            this.groupBox15.Controls.Add(this.label48);
            this.groupBox15.Location = new System.Drawing.Point(16, 68);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(512, 52);
            this.groupBox15.TabIndex = 1;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "同一コメントフィルター";
            // 
            // chkCommentFilter
            // 
            this.chkCommentFilter.AutoSize = true;
            this.chkCommentFilter.Location = new System.Drawing.Point(15, 22);
            this.chkCommentFilter.Name = "chkCommentFilter";
            this.chkCommentFilter.Size = new System.Drawing.Size(130, 16);
            this.chkCommentFilter.TabIndex = 0;
            this.chkCommentFilter.Text = "同じコメントが";
            this.chkCommentFilter.UseVisualStyleBackColor = true;
            // 
            // numCommentInterval
            // 
            this.numCommentInterval.Location = new System.Drawing.Point(170, 20);
            this.numCommentInterval.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.numCommentInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numCommentInterval.Name = "numCommentInterval";
            this.numCommentInterval.Size = new System.Drawing.Size(60, 19);
            this.numCommentInterval.TabIndex = 1;
            this.numCommentInterval.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(235, 23);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(41, 12);
            this.label47.TabIndex = 2;
            this.label47.Text = "秒間に";
            // 
            // numCommentLimit
            // 
            this.numCommentLimit.Location = new System.Drawing.Point(285, 20);
            this.numCommentLimit.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numCommentLimit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numCommentLimit.Name = "numCommentLimit";
            this.numCommentLimit.Size = new System.Drawing.Size(60, 19);
            this.numCommentLimit.TabIndex = 3;
            this.numCommentLimit.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(350, 23);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(100, 12);
            this.label48.TabIndex = 4;
            this.label48.Text = "回以上でNGにする";
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.chkCommandFilter);
            this.groupBox16.Controls.Add(this.lstCommandFilter);
            this.groupBox16.Controls.Add(this.btnCommandDelete);
            this.groupBox16.Controls.Add(this.label49);
            this.groupBox16.Controls.Add(this.txtCommand);
            this.groupBox16.Controls.Add(this.numCommandInterval);
            this.groupBox16.Controls.Add(this.label50);
            this.groupBox16.Controls.Add(this.numCommandLimit);
            this.groupBox16.Controls.Add(this.label51);
            this.groupBox16.Controls.Add(this.btnCommandAdd);
            this.groupBox16.Location = new System.Drawing.Point(16, 126);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(512, 255);
            this.groupBox16.TabIndex = 2;
            this.groupBox16.TabStop = false;
            this.groupBox16.Text = "コマンドフィルター";
            // 
            // chkCommandFilter
            // 
            this.chkCommandFilter.AutoSize = true;
            this.chkCommandFilter.Location = new System.Drawing.Point(15, 20);
            this.chkCommandFilter.Name = "chkCommandFilter";
            this.chkCommandFilter.Size = new System.Drawing.Size(300, 16);
            this.chkCommandFilter.TabIndex = 0;
            this.chkCommandFilter.Text = "以下のコマンドのコメントが続いた場合にNGにする";
            this.chkCommandFilter.UseVisualStyleBackColor = true;
            // 
            // lstCommandFilter
            // 
            this.lstCommandFilter.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnCommand,
            this.columnInterval,
            this.columnLimit});
            this.lstCommandFilter.FullRowSelect = true;
            this.lstCommandFilter.Location = new System.Drawing.Point(15, 42);
            this.lstCommandFilter.Name = "lstCommandFilter";
            this.lstCommandFilter.Size = new System.Drawing.Size(400, 160);
            this.lstCommandFilter.TabIndex = 1;
            this.lstCommandFilter.UseCompatibleStateImageBehavior = false;
            this.lstCommandFilter.View = System.Windows.Forms.View.Details;
            // 
            // columnCommand
            // 
            this.columnCommand.Text = "コマンド";
            this.columnCommand.Width = 200;
            // 
            // columnInterval
            // 
            this.columnInterval.Text = "秒間";
            this.columnInterval.Width = 80;
            // 
            // columnLimit
            // 
            this.columnLimit.Text = "回数";
            this.columnLimit.Width = 80;
            // 
            // btnCommandDelete
            // 
            this.btnCommandDelete.Location = new System.Drawing.Point(425, 42);
            this.btnCommandDelete.Name = "btnCommandDelete";
            this.btnCommandDelete.Size = new System.Drawing.Size(75, 28);
            this.btnCommandDelete.TabIndex = 2;
            this.btnCommandDelete.Text = "削除";
            this.btnCommandDelete.UseVisualStyleBackColor = true;
            this.btnCommandDelete.Click += new System.EventHandler(this.btnCommandDelete_Click);
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(13, 219);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(44, 12);
            this.label49.TabIndex = 3;
            this.label49.Text = "コマンド";
            // 
            // txtCommand
            // 
            this.txtCommand.Location = new System.Drawing.Point(63, 216);
            this.txtCommand.Name = "txtCommand";
            this.txtCommand.Size = new System.Drawing.Size(140, 19);
            this.txtCommand.TabIndex = 4;
            // 
            // numCommandInterval
            // 
            this.numCommandInterval.Location = new System.Drawing.Point(210, 216);
            this.numCommandInterval.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.numCommandInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numCommandInterval.Name = "numCommandInterval";
            this.numCommandInterval.Size = new System.Drawing.Size(55, 19);
            this.numCommandInterval.TabIndex = 5;
            this.numCommandInterval.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(268, 219);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(41, 12);
            this.label50.TabIndex = 6;
            this.label50.Text = "秒間に";
            // 
            // numCommandLimit
            // 
            this.numCommandLimit.Location = new System.Drawing.Point(312, 216);
            this.numCommandLimit.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numCommandLimit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numCommandLimit.Name = "numCommandLimit";
            this.numCommandLimit.Size = new System.Drawing.Size(55, 19);
            this.numCommandLimit.TabIndex = 7;
            this.numCommandLimit.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(370, 219);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(41, 12);
            this.label51.TabIndex = 8;
            this.label51.Text = "回以上";
            // 
            // btnCommandAdd
            // 
            this.btnCommandAdd.Location = new System.Drawing.Point(425, 212);
            this.btnCommandAdd.Name = "btnCommandAdd";
            this.btnCommandAdd.Size = new System.Drawing.Size(75, 28);
            this.btnCommandAdd.TabIndex = 9;
            this.btnCommandAdd.Text = "追加";
            this.btnCommandAdd.UseVisualStyleBackColor = true;
            this.btnCommandAdd.Click += new System.EventHandler(this.btnCommandAdd_Click);
            // 
            // tabPage11
            // 
            this.tabPage11.Controls.Add(this.label52);
            this.tabPage11.Controls.Add(this.txtShareCode);
            this.tabPage11.Controls.Add(this.lblShareStatus);
            this.tabPage11.Controls.Add(this.label53);
            this.tabPage11.Location = new System.Drawing.Point(4, 22);
            this.tabPage11.Name = "tabPage11";
            this.tabPage11.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage11.Size = new System.Drawing.Size(548, 434);
            this.tabPage11.TabIndex = 10;
            this.tabPage11.Text = "シェアウェア";
            this.tabPage11.UseVisualStyleBackColor = true;
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(15, 20);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(100, 12);
            this.label52.TabIndex = 0;
            this.label52.Text = "シェアウェアコード";
            // 
            // txtShareCode
            // 
            this.txtShareCode.Location = new System.Drawing.Point(17, 40);
            this.txtShareCode.Name = "txtShareCode";
            this.txtShareCode.Size = new System.Drawing.Size(510, 19);
            this.txtShareCode.TabIndex = 1;
            // 
            // lblShareStatus
            // 
            this.lblShareStatus.AutoSize = true;
            this.lblShareStatus.Location = new System.Drawing.Point(15, 72);
            this.lblShareStatus.Name = "lblShareStatus";
            this.lblShareStatus.Size = new System.Drawing.Size(0, 12);
            this.lblShareStatus.TabIndex = 2;
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(15, 96);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(300, 12);
            this.label53.TabIndex = 3;
            this.label53.Text = "コードを空欄にすると試用版として動作します。";
            // 
            // OptionDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(580, 518);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "オプション設定";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upLarge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upNormal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upSmall)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upCommentSpeed)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCountDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCommentListLimit)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCommentFileSize)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAACharCount)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage12.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTwitterInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTwitterRange)).EndInit();
            this.tabPage7.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.tabPage8.ResumeLayout(false);
            this.tabPage8.PerformLayout();
            this.tabPage9.ResumeLayout(false);
            this.tabPage9.PerformLayout();
            this.groupGraph.ResumeLayout(false);
            this.groupGraph.PerformLayout();
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRealTimeInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGraphViewInterval)).EndInit();
            this.tabPage10.ResumeLayout(false);
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCountInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCountLimit)).EndInit();
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCommentInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCommentLimit)).EndInit();
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCommandInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCommandLimit)).EndInit();
            this.tabPage11.ResumeLayout(false);
            this.tabPage11.PerformLayout();
            this.ResumeLayout(false);

		}
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkCommentShadow;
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
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.NumericUpDown numUpDownTime;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown upCommentSpeed;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown numCountDown;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown numCommentListLimit;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtCommentPath;
        private System.Windows.Forms.Button btnCommentPath;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown numCommentFileSize;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.NumericUpDown numAACharCount;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtAAChars;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.CheckBox chkExceptAACond;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPage4;
        private DalvoDex.overlay.control.Option2chControl option2chnet;
        private System.Windows.Forms.TabPage tabPage5;
        private DalvoDex.overlay.control.Option2chControl option2chsc;
        private System.Windows.Forms.TabPage tabPage12;
        private DalvoDex.overlay.control.Option2chControl optionOpen2ch;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.CheckBox chkMyTwitter;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtConsumerKey;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtConsumerSecret;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lblTwitterAuth;
        private System.Windows.Forms.Button btnTwitterPin;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtPinCode;
        private System.Windows.Forms.Button btnTwitterAuth;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.NumericUpDown numTwitterInterval;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.NumericUpDown numTwitterRange;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtNicoMail;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txtNicoPassword;
        private System.Windows.Forms.TabPage tabPage8;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Button btnNGDelete;
        private System.Windows.Forms.Button btnNGEdit;
        private System.Windows.Forms.Button btnNGAdd;
        private System.Windows.Forms.ListView lstNGList;
        private System.Windows.Forms.ColumnHeader columnNGType;
        private System.Windows.Forms.ColumnHeader columnText;
        private System.Windows.Forms.ColumnHeader ColumnRegExp;
        private System.Windows.Forms.TabPage tabPage9;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.GroupBox groupGraph;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.ComboBox cmbCommentGraphColor;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.CheckBox chkTimeLineView;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.ComboBox cmbTimeLineColor;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.CheckBox chkSumGraphView;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.ComboBox cmbSumGraphColor;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.ComboBox cmbGraphViewMode;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.NumericUpDown numRealTimeInterval;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.NumericUpDown numGraphViewInterval;
        private System.Windows.Forms.TabPage tabPage10;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.CheckBox chkCountFilter;
        private System.Windows.Forms.NumericUpDown numCountInterval;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.NumericUpDown numCountLimit;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.CheckBox chkCommentFilter;
        private System.Windows.Forms.NumericUpDown numCommentInterval;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.NumericUpDown numCommentLimit;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.GroupBox groupBox16;
        private System.Windows.Forms.CheckBox chkCommandFilter;
        private System.Windows.Forms.ListView lstCommandFilter;
        private System.Windows.Forms.ColumnHeader columnCommand;
        private System.Windows.Forms.ColumnHeader columnInterval;
        private System.Windows.Forms.ColumnHeader columnLimit;
        private System.Windows.Forms.Button btnCommandDelete;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.TextBox txtCommand;
        private System.Windows.Forms.NumericUpDown numCommandInterval;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.NumericUpDown numCommandLimit;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Button btnCommandAdd;
        private System.Windows.Forms.TabPage tabPage11;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.TextBox txtShareCode;
        private System.Windows.Forms.Label lblShareStatus;
        private System.Windows.Forms.Label label53;
		#endregion
	}
}
