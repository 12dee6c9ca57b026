namespace DalvoDex.overlay {
    partial class NewRealive {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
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
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.chkAutoEnd = new System.Windows.Forms.CheckBox();
            this.label15 = new System.Windows.Forms.Label();
            this.upEndMinute = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.upEndHour = new System.Windows.Forms.NumericUpDown();
            this.DtpEndDateTime = new System.Windows.Forms.DateTimePicker();
            this.chkEndDate = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.chkAutoStart = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.upMinute = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.upHour = new System.Windows.Forms.NumericUpDown();
            this.DtpRealiveDateTime = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.chkLiveDate = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtRealiveName = new System.Windows.Forms.TextBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.btnCategorySelect = new System.Windows.Forms.Button();
            this.txtCategoryName = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.cmbRunMode = new System.Windows.Forms.ComboBox();
            this.grpMedia.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upEndMinute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upEndHour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upMinute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upHour)).BeginInit();
            this.groupBox6.SuspendLayout();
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
            this.grpMedia.Location = new System.Drawing.Point(11, 400);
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
            this.groupBox2.Location = new System.Drawing.Point(11, 69);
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
            this.btnOk.Location = new System.Drawing.Point(90, 583);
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
            this.btnCancel.Location = new System.Drawing.Point(278, 583);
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
            this.groupBox3.Location = new System.Drawing.Point(13, 140);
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
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.chkAutoEnd);
            this.groupBox5.Controls.Add(this.label15);
            this.groupBox5.Controls.Add(this.upEndMinute);
            this.groupBox5.Controls.Add(this.label16);
            this.groupBox5.Controls.Add(this.upEndHour);
            this.groupBox5.Controls.Add(this.DtpEndDateTime);
            this.groupBox5.Controls.Add(this.chkEndDate);
            this.groupBox5.Controls.Add(this.label11);
            this.groupBox5.Controls.Add(this.chkAutoStart);
            this.groupBox5.Controls.Add(this.label10);
            this.groupBox5.Controls.Add(this.upMinute);
            this.groupBox5.Controls.Add(this.label9);
            this.groupBox5.Controls.Add(this.upHour);
            this.groupBox5.Controls.Add(this.DtpRealiveDateTime);
            this.groupBox5.Controls.Add(this.label6);
            this.groupBox5.Controls.Add(this.chkLiveDate);
            this.groupBox5.Location = new System.Drawing.Point(11, 222);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(470, 113);
            this.groupBox5.TabIndex = 10;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "実況日時の設定";
            // 
            // chkAutoEnd
            // 
            this.chkAutoEnd.AutoSize = true;
            this.chkAutoEnd.Location = new System.Drawing.Point(186, 90);
            this.chkAutoEnd.Name = "chkAutoEnd";
            this.chkAutoEnd.Size = new System.Drawing.Size(153, 16);
            this.chkAutoEnd.TabIndex = 18;
            this.chkAutoEnd.Text = "実況を自動的に終了させる";
            this.chkAutoEnd.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(433, 65);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(17, 12);
            this.label15.TabIndex = 17;
            this.label15.Text = "分";
            // 
            // upEndMinute
            // 
            this.upEndMinute.Location = new System.Drawing.Point(382, 62);
            this.upEndMinute.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.upEndMinute.Name = "upEndMinute";
            this.upEndMinute.Size = new System.Drawing.Size(45, 19);
            this.upEndMinute.TabIndex = 16;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(359, 65);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(17, 12);
            this.label16.TabIndex = 15;
            this.label16.Text = "時";
            // 
            // upEndHour
            // 
            this.upEndHour.Location = new System.Drawing.Point(304, 62);
            this.upEndHour.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.upEndHour.Name = "upEndHour";
            this.upEndHour.Size = new System.Drawing.Size(49, 19);
            this.upEndHour.TabIndex = 14;
            // 
            // DtpEndDateTime
            // 
            this.DtpEndDateTime.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.DtpEndDateTime.Location = new System.Drawing.Point(158, 62);
            this.DtpEndDateTime.Name = "DtpEndDateTime";
            this.DtpEndDateTime.Size = new System.Drawing.Size(140, 19);
            this.DtpEndDateTime.TabIndex = 13;
            // 
            // chkEndDate
            // 
            this.chkEndDate.AutoSize = true;
            this.chkEndDate.Location = new System.Drawing.Point(22, 62);
            this.chkEndDate.Name = "chkEndDate";
            this.chkEndDate.Size = new System.Drawing.Size(129, 16);
            this.chkEndDate.TabIndex = 12;
            this.chkEndDate.Text = "実況終了日時を指定";
            this.chkEndDate.UseVisualStyleBackColor = true;
            this.chkEndDate.CheckedChanged += new System.EventHandler(this.chkEndDate_CheckedChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(22, 40);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(77, 12);
            this.label11.TabIndex = 11;
            this.label11.Text = "実況開始日時";
            // 
            // chkAutoStart
            // 
            this.chkAutoStart.AutoSize = true;
            this.chkAutoStart.Location = new System.Drawing.Point(22, 90);
            this.chkAutoStart.Name = "chkAutoStart";
            this.chkAutoStart.Size = new System.Drawing.Size(145, 16);
            this.chkAutoStart.TabIndex = 10;
            this.chkAutoStart.Text = "実況を自動的に開始する";
            this.chkAutoStart.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(433, 40);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(17, 12);
            this.label10.TabIndex = 7;
            this.label10.Text = "分";
            // 
            // upMinute
            // 
            this.upMinute.Location = new System.Drawing.Point(382, 37);
            this.upMinute.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.upMinute.Name = "upMinute";
            this.upMinute.Size = new System.Drawing.Size(45, 19);
            this.upMinute.TabIndex = 6;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(359, 40);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(17, 12);
            this.label9.TabIndex = 5;
            this.label9.Text = "時";
            // 
            // upHour
            // 
            this.upHour.Location = new System.Drawing.Point(304, 37);
            this.upHour.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.upHour.Name = "upHour";
            this.upHour.Size = new System.Drawing.Size(49, 19);
            this.upHour.TabIndex = 4;
            // 
            // DtpRealiveDateTime
            // 
            this.DtpRealiveDateTime.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.DtpRealiveDateTime.Location = new System.Drawing.Point(158, 37);
            this.DtpRealiveDateTime.Name = "DtpRealiveDateTime";
            this.DtpRealiveDateTime.Size = new System.Drawing.Size(140, 19);
            this.DtpRealiveDateTime.TabIndex = 3;
            this.DtpRealiveDateTime.ValueChanged += new System.EventHandler(this.DtpRealiveDateTime_ValueChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Red;
            this.label6.Location = new System.Drawing.Point(156, 19);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(263, 12);
            this.label6.TabIndex = 2;
            this.label6.Text = "（実況日時を指定しない場合は即時実況になります。）";
            // 
            // chkLiveDate
            // 
            this.chkLiveDate.AutoSize = true;
            this.chkLiveDate.Location = new System.Drawing.Point(22, 18);
            this.chkLiveDate.Name = "chkLiveDate";
            this.chkLiveDate.Size = new System.Drawing.Size(124, 16);
            this.chkLiveDate.TabIndex = 1;
            this.chkLiveDate.Text = "実況日時を指定する";
            this.chkLiveDate.UseVisualStyleBackColor = true;
            this.chkLiveDate.CheckedChanged += new System.EventHandler(this.chkLiveDate_CheckedChanged);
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
            this.groupBox6.Location = new System.Drawing.Point(11, 341);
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
            this.label19.Location = new System.Drawing.Point(10, 36);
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
            this.cmbRunMode.Size = new System.Drawing.Size(262, 20);
            this.cmbRunMode.TabIndex = 17;
            this.cmbRunMode.SelectedIndexChanged += new System.EventHandler(this.cmbRunMode_SelectedIndexChanged);
            // 
            // NewRealive
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(493, 621);
            this.Controls.Add(this.cmbRunMode);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.txtRealiveName);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.grpMedia);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewRealive";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新規実況設定";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NewRealive_FormClosing);
            this.Shown += new System.EventHandler(this.NewRealive_Shown);
            this.grpMedia.ResumeLayout(false);
            this.grpMedia.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upEndMinute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upEndHour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upMinute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upHour)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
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
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.DateTimePicker DtpRealiveDateTime;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox chkLiveDate;
        private System.Windows.Forms.Button btnViewOverlay;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtRealiveName;
        private System.Windows.Forms.NumericUpDown upHour;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown upMinute;
        private System.Windows.Forms.Label label9;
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
        private System.Windows.Forms.CheckBox chkAutoStart;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.NumericUpDown upEndMinute;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.NumericUpDown upEndHour;
        private System.Windows.Forms.DateTimePicker DtpEndDateTime;
        private System.Windows.Forms.CheckBox chkEndDate;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox chkAutoEnd;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox cmb2chType;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox cmbRunMode;
    }
}
