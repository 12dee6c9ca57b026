namespace DalvoDex.overlay
{
    partial class ScheduleRealiveDlg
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
            this.grpMedia = new System.Windows.Forms.GroupBox();
            this.cmb2chType = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.btnNicoJkSelect = new System.Windows.Forms.Button();
            this.txtNicoChannel = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.radioNicoJk = new System.Windows.Forms.RadioButton();
            this.txtHashTag = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.chkRegExp = new System.Windows.Forms.CheckBox();
            this.btnThreadSelect = new System.Windows.Forms.Button();
            this.txtThreadSelect = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnBoardSelect = new System.Windows.Forms.Button();
            this.txtSelectBoard = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.radioTwitter = new System.Windows.Forms.RadioButton();
            this.radio2ch = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtArgs = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnPathDlg = new System.Windows.Forms.Button();
            this.txtAppPath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cmbPositionMode = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.btnAddTemplate = new System.Windows.Forms.Button();
            this.btnViewOverlay = new System.Windows.Forms.Button();
            this.lblPosition = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.btnSetPos = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.txtRealiveName = new System.Windows.Forms.TextBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.btnCategorySelect = new System.Windows.Forms.Button();
            this.txtCategoryName = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.cmbRunMode = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkScheduleInValid = new System.Windows.Forms.CheckBox();
            this.groupRange = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.dtpEndDate = new System.Windows.Forms.DateTimePicker();
            this.dtpStartDate = new System.Windows.Forms.DateTimePicker();
            this.groupTime = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.numEndMinute = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.numStartHour = new System.Windows.Forms.NumericUpDown();
            this.numEndHour = new System.Windows.Forms.NumericUpDown();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.numStartMinute = new System.Windows.Forms.NumericUpDown();
            this.chkSunday = new System.Windows.Forms.CheckBox();
            this.chkSaturday = new System.Windows.Forms.CheckBox();
            this.chkFriday = new System.Windows.Forms.CheckBox();
            this.chkThursday = new System.Windows.Forms.CheckBox();
            this.radioDaily = new System.Windows.Forms.RadioButton();
            this.chkWednesday = new System.Windows.Forms.CheckBox();
            this.label22 = new System.Windows.Forms.Label();
            this.chkTuesday = new System.Windows.Forms.CheckBox();
            this.numDailyInterval = new System.Windows.Forms.NumericUpDown();
            this.chkMonday = new System.Windows.Forms.CheckBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.radioWeekly = new System.Windows.Forms.RadioButton();
            this.numWeeklyInterval = new System.Windows.Forms.NumericUpDown();
            this.label25 = new System.Windows.Forms.Label();
            this.grpMedia.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupRange.SuspendLayout();
            this.groupTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEndMinute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStartHour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEndHour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStartMinute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDailyInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWeeklyInterval)).BeginInit();
            this.SuspendLayout();
            // 
            // grpMedia
            // 
            this.grpMedia.Controls.Add(this.cmb2chType);
            this.grpMedia.Controls.Add(this.label18);
            this.grpMedia.Controls.Add(this.btnNicoJkSelect);
            this.grpMedia.Controls.Add(this.txtNicoChannel);
            this.grpMedia.Controls.Add(this.label12);
            this.grpMedia.Controls.Add(this.radioNicoJk);
            this.grpMedia.Controls.Add(this.txtHashTag);
            this.grpMedia.Controls.Add(this.label4);
            this.grpMedia.Controls.Add(this.chkRegExp);
            this.grpMedia.Controls.Add(this.btnThreadSelect);
            this.grpMedia.Controls.Add(this.txtThreadSelect);
            this.grpMedia.Controls.Add(this.label3);
            this.grpMedia.Controls.Add(this.btnBoardSelect);
            this.grpMedia.Controls.Add(this.txtSelectBoard);
            this.grpMedia.Controls.Add(this.label2);
            this.grpMedia.Controls.Add(this.radioTwitter);
            this.grpMedia.Controls.Add(this.radio2ch);
            this.grpMedia.Location = new System.Drawing.Point(15, 504);
            this.grpMedia.Name = "grpMedia";
            this.grpMedia.Size = new System.Drawing.Size(470, 168);
            this.grpMedia.TabIndex = 5;
            this.grpMedia.TabStop = false;
            this.grpMedia.Text = "実況メディアの設定";
            // 
            // cmb2chType
            // 
            this.cmb2chType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb2chType.FormattingEnabled = true;
            this.cmb2chType.Items.AddRange(new object[] {
            "2ch.sc",
            "オープン2ch"});
            this.cmb2chType.Location = new System.Drawing.Point(144, 17);
            this.cmb2chType.Name = "cmb2chType";
            this.cmb2chType.Size = new System.Drawing.Size(249, 20);
            this.cmb2chType.TabIndex = 16;
            this.cmb2chType.SelectedIndexChanged += new System.EventHandler(this.cmb2chType_SelectedIndexChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(73, 21);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(47, 12);
            this.label18.TabIndex = 15;
            this.label18.Text = "2ch種別";
            // 
            // btnNicoJkSelect
            // 
            this.btnNicoJkSelect.Location = new System.Drawing.Point(399, 139);
            this.btnNicoJkSelect.Name = "btnNicoJkSelect";
            this.btnNicoJkSelect.Size = new System.Drawing.Size(63, 23);
            this.btnNicoJkSelect.TabIndex = 14;
            this.btnNicoJkSelect.Text = "選択";
            this.btnNicoJkSelect.UseVisualStyleBackColor = true;
            this.btnNicoJkSelect.Click += new System.EventHandler(this.btnNicoJkSelect_Click);
            // 
            // txtNicoChannel
            // 
            this.txtNicoChannel.Location = new System.Drawing.Point(149, 143);
            this.txtNicoChannel.Name = "txtNicoChannel";
            this.txtNicoChannel.ReadOnly = true;
            this.txtNicoChannel.Size = new System.Drawing.Size(244, 19);
            this.txtNicoChannel.TabIndex = 13;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(92, 146);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(51, 12);
            this.label12.TabIndex = 12;
            this.label12.Text = "チャンネル";
            // 
            // radioNicoJk
            // 
            this.radioNicoJk.AutoSize = true;
            this.radioNicoJk.Location = new System.Drawing.Point(8, 144);
            this.radioNicoJk.Name = "radioNicoJk";
            this.radioNicoJk.Size = new System.Drawing.Size(81, 16);
            this.radioNicoJk.TabIndex = 11;
            this.radioNicoJk.Text = "ニコニコ実況";
            this.radioNicoJk.UseVisualStyleBackColor = true;
            // 
            // txtHashTag
            // 
            this.txtHashTag.Location = new System.Drawing.Point(149, 114);
            this.txtHashTag.Name = "txtHashTag";
            this.txtHashTag.Size = new System.Drawing.Size(313, 19);
            this.txtHashTag.TabIndex = 10;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(73, 117);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(57, 12);
            this.label4.TabIndex = 9;
            this.label4.Text = "検索ワード";
            // 
            // chkRegExp
            // 
            this.chkRegExp.AutoSize = true;
            this.chkRegExp.Location = new System.Drawing.Point(144, 94);
            this.chkRegExp.Name = "chkRegExp";
            this.chkRegExp.Size = new System.Drawing.Size(124, 16);
            this.chkRegExp.TabIndex = 8;
            this.chkRegExp.Text = "正規表現を使用する";
            this.chkRegExp.UseVisualStyleBackColor = true;
            // 
            // btnThreadSelect
            // 
            this.btnThreadSelect.Location = new System.Drawing.Point(401, 67);
            this.btnThreadSelect.Name = "btnThreadSelect";
            this.btnThreadSelect.Size = new System.Drawing.Size(64, 23);
            this.btnThreadSelect.TabIndex = 7;
            this.btnThreadSelect.Text = "選択";
            this.btnThreadSelect.UseVisualStyleBackColor = true;
            this.btnThreadSelect.Click += new System.EventHandler(this.btnThreadSelect_Click);
            // 
            // txtThreadSelect
            // 
            this.txtThreadSelect.Location = new System.Drawing.Point(144, 69);
            this.txtThreadSelect.Name = "txtThreadSelect";
            this.txtThreadSelect.Size = new System.Drawing.Size(249, 19);
            this.txtThreadSelect.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(73, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "スレッド名";
            // 
            // btnBoardSelect
            // 
            this.btnBoardSelect.Location = new System.Drawing.Point(401, 42);
            this.btnBoardSelect.Name = "btnBoardSelect";
            this.btnBoardSelect.Size = new System.Drawing.Size(64, 23);
            this.btnBoardSelect.TabIndex = 4;
            this.btnBoardSelect.Text = "選択";
            this.btnBoardSelect.UseVisualStyleBackColor = true;
            this.btnBoardSelect.Click += new System.EventHandler(this.btnBoardSelect_Click);
            // 
            // txtSelectBoard
            // 
            this.txtSelectBoard.Location = new System.Drawing.Point(144, 44);
            this.txtSelectBoard.Name = "txtSelectBoard";
            this.txtSelectBoard.ReadOnly = true;
            this.txtSelectBoard.Size = new System.Drawing.Size(249, 19);
            this.txtSelectBoard.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(73, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "掲示板";
            // 
            // radioTwitter
            // 
            this.radioTwitter.AutoSize = true;
            this.radioTwitter.Location = new System.Drawing.Point(8, 115);
            this.radioTwitter.Name = "radioTwitter";
            this.radioTwitter.Size = new System.Drawing.Size(59, 16);
            this.radioTwitter.TabIndex = 1;
            this.radioTwitter.Text = "Twitter";
            this.radioTwitter.UseVisualStyleBackColor = true;
            this.radioTwitter.CheckedChanged += new System.EventHandler(this.radioTwitter_CheckedChanged);
            // 
            // radio2ch
            // 
            this.radio2ch.AutoSize = true;
            this.radio2ch.Checked = true;
            this.radio2ch.Location = new System.Drawing.Point(8, 17);
            this.radio2ch.Name = "radio2ch";
            this.radio2ch.Size = new System.Drawing.Size(41, 16);
            this.radio2ch.TabIndex = 0;
            this.radio2ch.TabStop = true;
            this.radio2ch.Text = "2ch";
            this.radio2ch.UseVisualStyleBackColor = true;
            this.radio2ch.CheckedChanged += new System.EventHandler(this.radio2ch_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtArgs);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.btnPathDlg);
            this.groupBox2.Controls.Add(this.txtAppPath);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(14, 59);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(470, 65);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "アプリケーションの設定";
            // 
            // txtArgs
            // 
            this.txtArgs.Location = new System.Drawing.Point(121, 39);
            this.txtArgs.Name = "txtArgs";
            this.txtArgs.Size = new System.Drawing.Size(312, 19);
            this.txtArgs.TabIndex = 10;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 42);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(98, 12);
            this.label5.TabIndex = 9;
            this.label5.Text = "アプリケーション引数";
            // 
            // btnPathDlg
            // 
            this.btnPathDlg.Location = new System.Drawing.Point(440, 13);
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
            this.txtAppPath.Size = new System.Drawing.Size(312, 19);
            this.txtAppPath.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(98, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "アプリケーション設定";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(93, 678);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(90, 27);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(281, 678);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 27);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cmbPositionMode);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.btnAddTemplate);
            this.groupBox3.Controls.Add(this.btnViewOverlay);
            this.groupBox3.Controls.Add(this.lblPosition);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.btnSetPos);
            this.groupBox3.Location = new System.Drawing.Point(15, 130);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(470, 76);
            this.groupBox3.TabIndex = 9;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "OverLayの設定";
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
            this.cmbPositionMode.Location = new System.Drawing.Point(137, 19);
            this.cmbPositionMode.Name = "cmbPositionMode";
            this.cmbPositionMode.Size = new System.Drawing.Size(190, 20);
            this.cmbPositionMode.TabIndex = 20;
            this.cmbPositionMode.SelectedIndexChanged += new System.EventHandler(this.cmbPositionMode_SelectedIndexChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(10, 23);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(115, 12);
            this.label14.TabIndex = 19;
            this.label14.Text = "レイヤー座標設定方法";
            // 
            // btnAddTemplate
            // 
            this.btnAddTemplate.Location = new System.Drawing.Point(340, 47);
            this.btnAddTemplate.Name = "btnAddTemplate";
            this.btnAddTemplate.Size = new System.Drawing.Size(114, 23);
            this.btnAddTemplate.TabIndex = 18;
            this.btnAddTemplate.Text = "テンプレートに追加";
            this.btnAddTemplate.UseVisualStyleBackColor = true;
            this.btnAddTemplate.Click += new System.EventHandler(this.btnAddTemplate_Click);
            // 
            // btnViewOverlay
            // 
            this.btnViewOverlay.Location = new System.Drawing.Point(401, 18);
            this.btnViewOverlay.Name = "btnViewOverlay";
            this.btnViewOverlay.Size = new System.Drawing.Size(64, 23);
            this.btnViewOverlay.TabIndex = 17;
            this.btnViewOverlay.Text = "非表示";
            this.btnViewOverlay.UseVisualStyleBackColor = true;
            this.btnViewOverlay.Click += new System.EventHandler(this.btnViewOverlay_Click);
            // 
            // lblPosition
            // 
            this.lblPosition.AutoSize = true;
            this.lblPosition.Location = new System.Drawing.Point(75, 52);
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.Size = new System.Drawing.Size(35, 12);
            this.lblPosition.TabIndex = 15;
            this.lblPosition.Text = "label9";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 52);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 14;
            this.label8.Text = "相対座標";
            // 
            // btnSetPos
            // 
            this.btnSetPos.Location = new System.Drawing.Point(340, 18);
            this.btnSetPos.Name = "btnSetPos";
            this.btnSetPos.Size = new System.Drawing.Size(53, 23);
            this.btnSetPos.TabIndex = 9;
            this.btnSetPos.Text = "設定";
            this.btnSetPos.UseVisualStyleBackColor = true;
            this.btnSetPos.Click += new System.EventHandler(this.btnSetPos_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 11);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 11;
            this.label7.Text = "実況名";
            // 
            // txtRealiveName
            // 
            this.txtRealiveName.Location = new System.Drawing.Point(77, 8);
            this.txtRealiveName.MaxLength = 100;
            this.txtRealiveName.Name = "txtRealiveName";
            this.txtRealiveName.Size = new System.Drawing.Size(339, 19);
            this.txtRealiveName.TabIndex = 12;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.btnCategorySelect);
            this.groupBox6.Controls.Add(this.txtCategoryName);
            this.groupBox6.Controls.Add(this.label13);
            this.groupBox6.Location = new System.Drawing.Point(15, 445);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(470, 53);
            this.groupBox6.TabIndex = 13;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "カテゴリの選択";
            // 
            // btnCategorySelect
            // 
            this.btnCategorySelect.Location = new System.Drawing.Point(370, 20);
            this.btnCategorySelect.Name = "btnCategorySelect";
            this.btnCategorySelect.Size = new System.Drawing.Size(63, 23);
            this.btnCategorySelect.TabIndex = 2;
            this.btnCategorySelect.Text = "選択";
            this.btnCategorySelect.UseVisualStyleBackColor = true;
            this.btnCategorySelect.Click += new System.EventHandler(this.btnCategorySelect_Click);
            // 
            // txtCategoryName
            // 
            this.txtCategoryName.Location = new System.Drawing.Point(77, 22);
            this.txtCategoryName.Name = "txtCategoryName";
            this.txtCategoryName.ReadOnly = true;
            this.txtCategoryName.Size = new System.Drawing.Size(280, 19);
            this.txtCategoryName.TabIndex = 1;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(10, 25);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(51, 12);
            this.label13.TabIndex = 0;
            this.label13.Text = "カテゴリ名";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(13, 36);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(57, 12);
            this.label19.TabIndex = 16;
            this.label19.Text = "実行モード";
            // 
            // cmbRunMode
            // 
            this.cmbRunMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRunMode.FormattingEnabled = true;
            this.cmbRunMode.Items.AddRange(new object[] {
            "ノーマルモード",
            "サイレントモード"});
            this.cmbRunMode.Location = new System.Drawing.Point(77, 33);
            this.cmbRunMode.Name = "cmbRunMode";
            this.cmbRunMode.Size = new System.Drawing.Size(219, 20);
            this.cmbRunMode.TabIndex = 17;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkScheduleInValid);
            this.groupBox1.Controls.Add(this.groupRange);
            this.groupBox1.Controls.Add(this.groupTime);
            this.groupBox1.Controls.Add(this.chkSunday);
            this.groupBox1.Controls.Add(this.chkSaturday);
            this.groupBox1.Controls.Add(this.chkFriday);
            this.groupBox1.Controls.Add(this.chkThursday);
            this.groupBox1.Controls.Add(this.radioDaily);
            this.groupBox1.Controls.Add(this.chkWednesday);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.chkTuesday);
            this.groupBox1.Controls.Add(this.numDailyInterval);
            this.groupBox1.Controls.Add(this.chkMonday);
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Controls.Add(this.label24);
            this.groupBox1.Controls.Add(this.radioWeekly);
            this.groupBox1.Controls.Add(this.numWeeklyInterval);
            this.groupBox1.Controls.Add(this.label25);
            this.groupBox1.Location = new System.Drawing.Point(15, 212);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(470, 227);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "実況スケジュールの設定";
            // 
            // chkScheduleInValid
            // 
            this.chkScheduleInValid.AutoSize = true;
            this.chkScheduleInValid.Location = new System.Drawing.Point(10, 205);
            this.chkScheduleInValid.Name = "chkScheduleInValid";
            this.chkScheduleInValid.Size = new System.Drawing.Size(186, 16);
            this.chkScheduleInValid.TabIndex = 63;
            this.chkScheduleInValid.Text = "スケジュールを一時的に無効にする";
            this.chkScheduleInValid.UseVisualStyleBackColor = true;
            // 
            // groupRange
            // 
            this.groupRange.Controls.Add(this.label6);
            this.groupRange.Controls.Add(this.label9);
            this.groupRange.Controls.Add(this.dtpEndDate);
            this.groupRange.Controls.Add(this.dtpStartDate);
            this.groupRange.Location = new System.Drawing.Point(10, 68);
            this.groupRange.Name = "groupRange";
            this.groupRange.Size = new System.Drawing.Size(454, 42);
            this.groupRange.TabIndex = 11;
            this.groupRange.TabStop = false;
            this.groupRange.Text = "期間";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(230, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 25;
            this.label6.Text = "終了日";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 20);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 12);
            this.label9.TabIndex = 24;
            this.label9.Text = "開始日";
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.dtpEndDate.Location = new System.Drawing.Point(287, 16);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(140, 19);
            this.dtpEndDate.TabIndex = 23;
            // 
            // dtpStartDate
            // 
            this.dtpStartDate.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.dtpStartDate.Location = new System.Drawing.Point(76, 16);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.Size = new System.Drawing.Size(140, 19);
            this.dtpStartDate.TabIndex = 22;
            // 
            // groupTime
            // 
            this.groupTime.Controls.Add(this.label10);
            this.groupTime.Controls.Add(this.label11);
            this.groupTime.Controls.Add(this.label15);
            this.groupTime.Controls.Add(this.numEndMinute);
            this.groupTime.Controls.Add(this.label16);
            this.groupTime.Controls.Add(this.numStartHour);
            this.groupTime.Controls.Add(this.numEndHour);
            this.groupTime.Controls.Add(this.label20);
            this.groupTime.Controls.Add(this.label21);
            this.groupTime.Controls.Add(this.numStartMinute);
            this.groupTime.Location = new System.Drawing.Point(10, 18);
            this.groupTime.Name = "groupTime";
            this.groupTime.Size = new System.Drawing.Size(454, 44);
            this.groupTime.TabIndex = 19;
            this.groupTime.TabStop = false;
            this.groupTime.Text = "時間";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(10, 19);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 26;
            this.label10.Text = "開始時間";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(427, 20);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(17, 12);
            this.label11.TabIndex = 36;
            this.label11.Text = "分";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(230, 19);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 12);
            this.label15.TabIndex = 27;
            this.label15.Text = "終了時間";
            // 
            // numEndMinute
            // 
            this.numEndMinute.Location = new System.Drawing.Point(376, 17);
            this.numEndMinute.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numEndMinute.Name = "numEndMinute";
            this.numEndMinute.Size = new System.Drawing.Size(45, 19);
            this.numEndMinute.TabIndex = 35;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(353, 20);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(17, 12);
            this.label16.TabIndex = 34;
            this.label16.Text = "時";
            // 
            // numStartHour
            // 
            this.numStartHour.Location = new System.Drawing.Point(78, 17);
            this.numStartHour.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.numStartHour.Name = "numStartHour";
            this.numStartHour.Size = new System.Drawing.Size(49, 19);
            this.numStartHour.TabIndex = 29;
            // 
            // numEndHour
            // 
            this.numEndHour.Location = new System.Drawing.Point(298, 17);
            this.numEndHour.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.numEndHour.Name = "numEndHour";
            this.numEndHour.Size = new System.Drawing.Size(49, 19);
            this.numEndHour.TabIndex = 33;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(207, 20);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(17, 12);
            this.label20.TabIndex = 32;
            this.label20.Text = "分";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(133, 20);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(17, 12);
            this.label21.TabIndex = 30;
            this.label21.Text = "時";
            // 
            // numStartMinute
            // 
            this.numStartMinute.Location = new System.Drawing.Point(156, 17);
            this.numStartMinute.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numStartMinute.Name = "numStartMinute";
            this.numStartMinute.Size = new System.Drawing.Size(45, 19);
            this.numStartMinute.TabIndex = 31;
            // 
            // chkSunday
            // 
            this.chkSunday.AutoSize = true;
            this.chkSunday.Location = new System.Drawing.Point(260, 182);
            this.chkSunday.Name = "chkSunday";
            this.chkSunday.Size = new System.Drawing.Size(60, 16);
            this.chkSunday.TabIndex = 62;
            this.chkSunday.Text = "日曜日";
            this.chkSunday.UseVisualStyleBackColor = true;
            // 
            // chkSaturday
            // 
            this.chkSaturday.AutoSize = true;
            this.chkSaturday.Location = new System.Drawing.Point(187, 182);
            this.chkSaturday.Name = "chkSaturday";
            this.chkSaturday.Size = new System.Drawing.Size(60, 16);
            this.chkSaturday.TabIndex = 61;
            this.chkSaturday.Text = "土曜日";
            this.chkSaturday.UseVisualStyleBackColor = true;
            // 
            // chkFriday
            // 
            this.chkFriday.AutoSize = true;
            this.chkFriday.Location = new System.Drawing.Point(108, 182);
            this.chkFriday.Name = "chkFriday";
            this.chkFriday.Size = new System.Drawing.Size(60, 16);
            this.chkFriday.TabIndex = 60;
            this.chkFriday.Text = "金曜日";
            this.chkFriday.UseVisualStyleBackColor = true;
            // 
            // chkThursday
            // 
            this.chkThursday.AutoSize = true;
            this.chkThursday.Location = new System.Drawing.Point(326, 163);
            this.chkThursday.Name = "chkThursday";
            this.chkThursday.Size = new System.Drawing.Size(60, 16);
            this.chkThursday.TabIndex = 59;
            this.chkThursday.Text = "木曜日";
            this.chkThursday.UseVisualStyleBackColor = true;
            // 
            // radioDaily
            // 
            this.radioDaily.AutoSize = true;
            this.radioDaily.Location = new System.Drawing.Point(10, 116);
            this.radioDaily.Name = "radioDaily";
            this.radioDaily.Size = new System.Drawing.Size(71, 16);
            this.radioDaily.TabIndex = 20;
            this.radioDaily.TabStop = true;
            this.radioDaily.Text = "日次実況";
            this.radioDaily.UseVisualStyleBackColor = true;
            this.radioDaily.CheckedChanged += new System.EventHandler(this.radioDaily_CheckedChanged);
            // 
            // chkWednesday
            // 
            this.chkWednesday.AutoSize = true;
            this.chkWednesday.Location = new System.Drawing.Point(260, 163);
            this.chkWednesday.Name = "chkWednesday";
            this.chkWednesday.Size = new System.Drawing.Size(60, 16);
            this.chkWednesday.TabIndex = 58;
            this.chkWednesday.Text = "水曜日";
            this.chkWednesday.UseVisualStyleBackColor = true;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(106, 118);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(29, 12);
            this.label22.TabIndex = 28;
            this.label22.Text = "間隔";
            // 
            // chkTuesday
            // 
            this.chkTuesday.AutoSize = true;
            this.chkTuesday.Location = new System.Drawing.Point(187, 163);
            this.chkTuesday.Name = "chkTuesday";
            this.chkTuesday.Size = new System.Drawing.Size(60, 16);
            this.chkTuesday.TabIndex = 57;
            this.chkTuesday.Text = "火曜日";
            this.chkTuesday.UseVisualStyleBackColor = true;
            // 
            // numDailyInterval
            // 
            this.numDailyInterval.Location = new System.Drawing.Point(149, 113);
            this.numDailyInterval.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numDailyInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numDailyInterval.Name = "numDailyInterval";
            this.numDailyInterval.Size = new System.Drawing.Size(45, 19);
            this.numDailyInterval.TabIndex = 37;
            this.numDailyInterval.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // chkMonday
            // 
            this.chkMonday.AutoSize = true;
            this.chkMonday.Location = new System.Drawing.Point(108, 163);
            this.chkMonday.Name = "chkMonday";
            this.chkMonday.Size = new System.Drawing.Size(60, 16);
            this.chkMonday.TabIndex = 56;
            this.chkMonday.Text = "月曜日";
            this.chkMonday.UseVisualStyleBackColor = true;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(202, 118);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(17, 12);
            this.label23.TabIndex = 38;
            this.label23.Text = "日";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(202, 142);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(17, 12);
            this.label24.TabIndex = 55;
            this.label24.Text = "週";
            // 
            // radioWeekly
            // 
            this.radioWeekly.AutoSize = true;
            this.radioWeekly.Location = new System.Drawing.Point(10, 138);
            this.radioWeekly.Name = "radioWeekly";
            this.radioWeekly.Size = new System.Drawing.Size(71, 16);
            this.radioWeekly.TabIndex = 21;
            this.radioWeekly.TabStop = true;
            this.radioWeekly.Text = "週次実況";
            this.radioWeekly.UseVisualStyleBackColor = true;
            this.radioWeekly.CheckedChanged += new System.EventHandler(this.radioWeekly_CheckedChanged);
            // 
            // numWeeklyInterval
            // 
            this.numWeeklyInterval.Location = new System.Drawing.Point(149, 138);
            this.numWeeklyInterval.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numWeeklyInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numWeeklyInterval.Name = "numWeeklyInterval";
            this.numWeeklyInterval.Size = new System.Drawing.Size(45, 19);
            this.numWeeklyInterval.TabIndex = 54;
            this.numWeeklyInterval.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(106, 141);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(29, 12);
            this.label25.TabIndex = 45;
            this.label25.Text = "間隔";
            // 
            // ScheduleRealiveDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 717);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmbRunMode);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.txtRealiveName);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.grpMedia);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScheduleRealiveDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "繰返し実況設定";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NewRealive_FormClosing);
            this.grpMedia.ResumeLayout(false);
            this.grpMedia.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupRange.ResumeLayout(false);
            this.groupRange.PerformLayout();
            this.groupTime.ResumeLayout(false);
            this.groupTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEndMinute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStartHour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEndHour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStartMinute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDailyInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWeeklyInterval)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox grpMedia;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnPathDlg;
        private System.Windows.Forms.TextBox txtAppPath;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioTwitter;
        private System.Windows.Forms.RadioButton radio2ch;
        private System.Windows.Forms.TextBox txtSelectBoard;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnBoardSelect;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnThreadSelect;
        private System.Windows.Forms.TextBox txtThreadSelect;
        private System.Windows.Forms.CheckBox chkRegExp;
        private System.Windows.Forms.TextBox txtHashTag;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TextBox txtArgs;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnSetPos;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblPosition;
        private System.Windows.Forms.Button btnViewOverlay;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtRealiveName;
        private System.Windows.Forms.Button btnAddTemplate;
        private System.Windows.Forms.RadioButton radioNicoJk;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtNicoChannel;
        private System.Windows.Forms.Button btnNicoJkSelect;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtCategoryName;
        private System.Windows.Forms.Button btnCategorySelect;
        private System.Windows.Forms.ComboBox cmbPositionMode;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox cmb2chType;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox cmbRunMode;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkScheduleInValid;
        private System.Windows.Forms.GroupBox groupRange;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.DateTimePicker dtpEndDate;
        private System.Windows.Forms.DateTimePicker dtpStartDate;
        private System.Windows.Forms.GroupBox groupTime;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.NumericUpDown numEndMinute;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.NumericUpDown numStartHour;
        private System.Windows.Forms.NumericUpDown numEndHour;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.NumericUpDown numStartMinute;
        private System.Windows.Forms.CheckBox chkSunday;
        private System.Windows.Forms.CheckBox chkSaturday;
        private System.Windows.Forms.CheckBox chkFriday;
        private System.Windows.Forms.CheckBox chkThursday;
        private System.Windows.Forms.RadioButton radioDaily;
        private System.Windows.Forms.CheckBox chkWednesday;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.CheckBox chkTuesday;
        private System.Windows.Forms.NumericUpDown numDailyInterval;
        private System.Windows.Forms.CheckBox chkMonday;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.RadioButton radioWeekly;
        private System.Windows.Forms.NumericUpDown numWeeklyInterval;
        private System.Windows.Forms.Label label25;
    }
}
