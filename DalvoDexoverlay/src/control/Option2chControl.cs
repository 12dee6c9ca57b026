/*
 * Edits an Option2ch object in a WinForms panel. setOption copies its values into the controls and
 * builds a tree of the chosen boards, and the board button lets OptionSelectBoardDlg replace that
 * choice. validate reports an empty combo box or an empty board choice, and getOption2ch builds a
 * new Option2ch from the controls. The option2ch field and selectBoardList are shared by these
 * steps, so setOption has to run first. getOption2ch does not check the inputs itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DalvoDex.overlay.data;
using DalvoDex.overlay.utils;
using Quarivex.lib.lib2ch;

namespace DalvoDex.overlay.control
{
    /// <summary>
    /// The panel keeps two pieces of state: the edited option in option2ch and the board choice in
    /// selectBoardList. Both are set in setOption and read back in getOption2ch.
    /// </summary>
    public class Option2chControl : UserControl
    {
        /// <summary>
        /// Taken from option2ch in setOption and replaced when the dialog returns OK. validate
        /// counts it, and getOption2ch copies it out in selected-board mode.
        /// </summary>
        private List<Board2chInfo> selectBoardList;

        #region プロパティ
        /// <summary>
        /// setOption assigns this value and getOption2ch replaces it with a new object. Its
        /// boardType is passed to the board dialog and carried into every rebuilt option.
        /// </summary>
        public Option2ch option2ch { get; set; }
        #endregion

        //*********************************************************************
        //  コンストラクタ
        //*********************************************************************
        #region 初期化するコンストラクタ
        /// <summary>
        /// 初期化
        /// </summary>
        public Option2chControl()
        {
            // Until setOption runs, the panel shows the designer defaults: interval 5, next
            // position 900, and nothing chosen in either combo box.
            InitializeComponent();
        }
        #endregion

        //*********************************************************************
        //  publicメソッド
        //*********************************************************************
        #region 設定画面にオプション情報をセットする
        /// <summary>
        /// 設定画面にオプション情報をセットする
        /// </summary>
        /// <param name="option2ch">２チャンネルのオプション</param>
        public void setOption(Option2ch option2ch)
        {
            // The field is stored before the null check, so a null call also clears an earlier
            // option.
            this.option2ch = option2ch;
            if (option2ch == null)
            {
                // A null option disables the whole panel, and getOption2ch then returns null.
                this.Enabled = false;
                return;
            }
            // The list is held apart from option2ch, so the dialog can replace it and it is only
            // written back in getOption2ch.
            selectBoardList = option2ch.selectList;

            // numNextPos accepts 1 to 1000, so a stored value of 0 or 1001 makes NumericUpDown
            // throw.
            numNextPos.Value = option2ch.nextListViewPos;
            // The stored interval is in milliseconds, but the box shows seconds with one decimal
            // place. The cast to decimal comes before the division so the fraction is kept: 2500
            // becomes 2.5, not 2. The value must lie within 1 to 10, or NumericUpDown throws.
            numInterval2ch.Value = (decimal)option2ch.TimeLineInterval / 1000;
            // The stored range is in milliseconds and must lie within 0 to 5 seconds (0 to 5000),
            // or NumericUpDown throws. For example, 1500 shows as 1.5.
            numRange2ch.Value = (decimal)option2ch.TimeLineRange / 1000;

            // The flag decides which radio button is checked and whether the tree is filled or
            // left empty.
            if (option2ch.viewSelectBoard)
            {
                radioAllThread.Checked = false;
                radioSelectBoard.Checked = true;
                setSelectBoardTreeView(selectBoardList);
            }
            else
            {
                radioAllThread.Checked = true;
                radioSelectBoard.Checked = false;
                // Only the tree is cleared. selectBoardList is kept for the dialog and for a later
                // switch back.
                tvSelectBoard.Nodes.Clear();
            }

            // Each index must follow the order of the Items added in InitializeComponent. An
            // unmatched mode leaves the selection as it was, which is -1 on a fresh panel, and
            // validate then rejects it.
            switch (option2ch.autoThreadSelectMode)
            {
                case AutoThreadSelectMode.none:
                    // Index 0 is the manual entry, which stands for AutoThreadSelectMode.none.
                    cmbThreadAutoSelectMode.SelectedIndex = 0;
                    break;
                case AutoThreadSelectMode.newest:
                    cmbThreadAutoSelectMode.SelectedIndex = 1;
                    break;
                case AutoThreadSelectMode.oldest:
                    cmbThreadAutoSelectMode.SelectedIndex = 2;
                    break;
                case AutoThreadSelectMode.most:
                    cmbThreadAutoSelectMode.SelectedIndex = 3;
                    break;
                case AutoThreadSelectMode.fewest:
                    cmbThreadAutoSelectMode.SelectedIndex = 4;
                    break;
                default:
                    break;
            }

            // This list has no Manual entry, so its indexes are one lower than in
            // cmbThreadAutoSelectMode. Keep both mappings in step with the Items order.
            switch (option2ch.silentSelectMode)
            {
                // none has no entry in this list, so it falls to default and the selection stays
                // as it was.
                case AutoThreadSelectMode.newest:
                    cmbSilentSelectMode.SelectedIndex = 0;
                    break;
                case AutoThreadSelectMode.oldest:
                    cmbSilentSelectMode.SelectedIndex = 1;
                    break;
                case AutoThreadSelectMode.most:
                    cmbSilentSelectMode.SelectedIndex = 2;
                    break;
                case AutoThreadSelectMode.fewest:
                    cmbSilentSelectMode.SelectedIndex = 3;
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region 2chのTreeViewを表示する
        /// <summary>
        /// The tree is cleared first, so each call shows only the given list and never adds to the
        /// nodes already there.
        /// </summary>
        private void setSelectBoardTreeView(List<Board2chInfo> boardList)
        {
            //初期化
            tvSelectBoard.Nodes.Clear();

            // With a null parent, top-level type 2 entries go straight to the root of the tree.
            setSelectBoardTreeView(null, boardList);
        }
        #endregion

        /// <summary>
        /// Type 1 entries become nodes at the top level and their boardList is added beneath them.
        /// Type 2 entries go under parentNode, or at the top level when it is null. Other types are
        /// skipped.
        /// </summary>
        private void setSelectBoardTreeView(System.Windows.Forms.TreeNode parentNode, List<Board2chInfo> boardList)
        {
            // Entries are added in list order, so the tree keeps the order the list has.
            foreach (Board2chInfo boardInfo in boardList)
            {
                switch (boardInfo.type)
                {
                    // For example, a type 1 entry whose boardList holds two type 2 boards gives
                    // one root node with two child nodes.
                    case 1:
                        //カテゴリ・ノード
                        TreeNode treeNode1 = new TreeNode(boardInfo.categoryName);
                        treeNode1.Tag = boardInfo;
                        tvSelectBoard.Nodes.Add(treeNode1);
                        setSelectBoardTreeView(treeNode1, boardInfo.boardList);
                        break;
                    case 2:
                        //板・ノード
                        TreeNode treeNode2 = new TreeNode(boardInfo.boardName);
                        treeNode2.Tag = boardInfo;
                        if (parentNode != null)
                        {
                            parentNode.Nodes.Add(treeNode2);
                        }
                        else
                        {
                            tvSelectBoard.Nodes.Add(treeNode2);
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        #region 掲示板の選択
        /// <summary>
        /// Wired to btnBoardSelect.Click in InitializeComponent.
        /// </summary>
        private void btnBoardSelect_Click(object sender, EventArgs e)
        {
            // Pressing the button switches to selected-board mode even if the dialog is then
            // cancelled.
            radioSelectBoard.Checked = true;
            // The dialog gets the current selection and the option's boardType. option2ch is not
            // null here, because a null option disables the whole panel and its button.
            OptionSelectBoardDlg selectBoardDlg = new OptionSelectBoardDlg(selectBoardList, option2ch.boardType);
            selectBoardDlg.setThreadBoardList();
            if (selectBoardDlg.ShowDialog() == DialogResult.OK)
            {
                // On cancel, both the list and the tree stay as they were.
                selectBoardList = selectBoardDlg.selectList;
                // The tree is rebuilt from the same list that was just stored, so the tree and
                // selectBoardList match.
                setSelectBoardTreeView(selectBoardDlg.selectList);
            }
        }
        #endregion

        #region out:オプション情報を返す
        /// <summary>
        /// オプション情報を返す
        /// </summary>
        /// <returns>２チャンネルのオプション</returns>
        public Option2ch getOption2ch()
        {
            // This matches the disabled panel left by setOption(null).
            if (option2ch == null) return null;

            // boardType has to be read before the field is replaced. After that, the new object
            // would give only its default.
            Board2chType boardType = option2ch.boardType;

            // A fresh object is built and only boardType is carried over, so anything this panel
            // does not set keeps the new object's defaults. The field is also replaced, so later
            // calls start from this object.
            option2ch = new Option2ch();
            option2ch.boardType = boardType;

            // numNextPos has no decimal places, so its value is a whole number and the conversion
            // is exact. For example, 900 stays 900.
            option2ch.nextListViewPos = Decimal.ToInt32(numNextPos.Value);
            // Seconds go back to milliseconds: 2.5 becomes 2500. With one decimal place the
            // product is always a whole number, so the truncation in ToInt32 loses nothing.
            option2ch.TimeLineInterval = Decimal.ToInt32(numInterval2ch.Value * 1000);
            // The range runs from 0 to 5 seconds, which is 0 to 5000 milliseconds. For example,
            // 1.5 becomes 1500.
            option2ch.TimeLineRange = Decimal.ToInt32(numRange2ch.Value * 1000);

            //選択したボードのみ
            if (radioSelectBoard.Checked)
            {
                //選択したボードのみ
                option2ch.viewSelectBoard = true;
                // selectList is only copied in selected-board mode. In all-boards mode it keeps
                // the new object's default.
                option2ch.selectList = selectBoardList;
            }
            else if (radioAllThread.Checked)
            {
                //全て表示する
                option2ch.viewSelectBoard = false;
            }

            // An index with no case leaves the mode as the new object has it. validate rejects -1
            // beforehand.
            switch (cmbThreadAutoSelectMode.SelectedIndex)
            {
                // This is the reverse of the mapping in setOption, and it depends on the same
                // Items order.
                case 0:
                    option2ch.autoThreadSelectMode = AutoThreadSelectMode.none;
                    break;
                case 1:
                    option2ch.autoThreadSelectMode = AutoThreadSelectMode.newest;
                    break;
                case 2:
                    option2ch.autoThreadSelectMode = AutoThreadSelectMode.oldest;
                    break;
                case 3:
                    option2ch.autoThreadSelectMode = AutoThreadSelectMode.most;
                    break;
                case 4:
                    option2ch.autoThreadSelectMode = AutoThreadSelectMode.fewest;
                    break;
                default:
                    break;
            }

            // Here index 0 means newest, which is one step lower than in cmbThreadAutoSelectMode.
            switch (cmbSilentSelectMode.SelectedIndex)
            {
                case 0:
                    option2ch.silentSelectMode = AutoThreadSelectMode.newest;
                    break;
                case 1:
                    option2ch.silentSelectMode = AutoThreadSelectMode.oldest;
                    break;
                case 2:
                    option2ch.silentSelectMode = AutoThreadSelectMode.most;
                    break;
                case 3:
                    option2ch.silentSelectMode = AutoThreadSelectMode.fewest;
                    break;
                default:
                    break;
            }

            // The returned object is the same one now held in option2ch, so later changes to it by
            // the caller also show here.
            return option2ch;
        }
        #endregion

        #region validate:入力チェック
        /// <summary>
        /// 設定画面の入力チェック
        /// </summary>
        /// <returns>チェックOKの場合にtrue</returns>
        public bool validate()
        {
            // Both combo boxes are DropDownList, so -1 can only mean nothing was chosen.
            if (cmbThreadAutoSelectMode.SelectedIndex == -1)
            {
                //入力がない場合はエラー
                MessageDlgUtil.ShowErrorMessage(this, "次スレッドの自動指定モードを指定してください。");
                // The checks stop at the first failure, so each call shows at most one error
                // message.
                return false;
            }

            if (cmbSilentSelectMode.SelectedIndex == -1)
            {
                //入力がない場合はエラー
                MessageDlgUtil.ShowErrorMessage(this, "サイレントモード時の次スレッドの自動指定モードを指定してください。");
                return false;
            }

            //選択したボードのみ
            if (radioSelectBoard.Checked)
            {
                //リストの数
                int count = 0;
                // Only the boards in each entry's boardList are counted. A list made only of
                // categories with no boards gives 0 and fails.
                foreach (Board2chInfo boardInfo in selectBoardList)
                {
                    // For example, two category entries with 3 and 0 boards give a count of 3, and
                    // the check passes.
                    count += boardInfo.boardList.Count;
                }

                if (count == 0)
                {
                    //リストがない場合はエラー
                    MessageDlgUtil.ShowErrorMessage(this, "2chの掲示板を選択してください。");
                    return false;
                }
            }

            // In all-boards mode the board list is not checked, so an empty selection is accepted.
            return true;
        }
        #endregion
        #region 項目
        private IContainer components;
        private GroupBox groupBox10;
        private Button btnBoardSelect;
        private TreeView tvSelectBoard;
        private RadioButton radioSelectBoard;
        private RadioButton radioAllThread;
        private GroupBox groupBox1;
        private NumericUpDown numRange2ch;
        private Label label28;
        private Label label26;
        private NumericUpDown numInterval2ch;
        private Label label27;
        private GroupBox groupBox7;
        private ComboBox cmbThreadAutoSelectMode;
        private Label label51;
        private Label label17;
        private NumericUpDown numNextPos;
        private Label label16;
        private Label label1;
        private ComboBox cmbSilentSelectMode;
        #endregion
        #region dispose
        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true and it has been set.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose always runs, and it releases the child controls added in
            // InitializeComponent.
            base.Dispose(disposing);
        }
        #endregion
        #region デザイナで生成されたコード
        /// <summary>
        /// Builds three group boxes: the next-thread settings at the top, the fetch interval in the
        /// middle, and the board list at the bottom. The Items order of the two combo boxes fixes
        /// the index mappings used in setOption and getOption2ch. The decimal(int[]) arguments are
        /// raw decimal bits. In {1,0,0,65536} the last value sets scale 1, so the number is 0.1,
        /// and that makes both time boxes step by a tenth of a second. Layout is suspended while
        /// the controls are added and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox10 = new GroupBox();
            this.btnBoardSelect = new Button();
            this.tvSelectBoard = new TreeView();
            this.radioSelectBoard = new RadioButton();
            this.radioAllThread = new RadioButton();
            this.groupBox1 = new GroupBox();
            this.numRange2ch = new NumericUpDown();
            this.label28 = new Label();
            this.label26 = new Label();
            this.numInterval2ch = new NumericUpDown();
            this.label27 = new Label();
            this.groupBox7 = new GroupBox();
            this.cmbThreadAutoSelectMode = new ComboBox();
            this.label51 = new Label();
            this.label17 = new Label();
            this.numNextPos = new NumericUpDown();
            this.label16 = new Label();
            this.cmbSilentSelectMode = new ComboBox();
            this.label1 = new Label();
            this.groupBox10.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRange2ch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numInterval2ch)).BeginInit();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numNextPos)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.btnBoardSelect);
            this.groupBox10.Controls.Add(this.tvSelectBoard);
            this.groupBox10.Controls.Add(this.radioSelectBoard);
            this.groupBox10.Controls.Add(this.radioAllThread);
            this.groupBox10.Location = new System.Drawing.Point(12, 182);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(514, 188);
            this.groupBox10.TabIndex = 6;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "実況設定で表示する掲示板リスト";
            // 
            // btnBoardSelect
            // 
            this.btnBoardSelect.Location = new System.Drawing.Point(225, 31);
            this.btnBoardSelect.Name = "btnBoardSelect";
            this.btnBoardSelect.Size = new System.Drawing.Size(160, 25);
            this.btnBoardSelect.TabIndex = 3;
            this.btnBoardSelect.Text = "掲示板の選択";
            this.btnBoardSelect.UseVisualStyleBackColor = true;
            this.btnBoardSelect.Click += new System.EventHandler(this.btnBoardSelect_Click);
            // 
            // tvSelectBoard
            // 
            this.tvSelectBoard.Location = new System.Drawing.Point(17, 62);
            this.tvSelectBoard.Name = "tvSelectBoard";
            this.tvSelectBoard.Size = new System.Drawing.Size(481, 120);
            this.tvSelectBoard.TabIndex = 2;
            // 
            // radioSelectBoard
            // 
            this.radioSelectBoard.AutoSize = true;
            this.radioSelectBoard.Location = new System.Drawing.Point(17, 40);
            this.radioSelectBoard.Name = "radioSelectBoard";
            this.radioSelectBoard.Size = new System.Drawing.Size(163, 16);
            this.radioSelectBoard.TabIndex = 1;
            this.radioSelectBoard.TabStop = true;
            this.radioSelectBoard.Text = "選択した掲示板だけ表示する";
            this.radioSelectBoard.UseVisualStyleBackColor = true;
            // 
            // radioAllThread
            // 
            this.radioAllThread.AutoSize = true;
            this.radioAllThread.Location = new System.Drawing.Point(17, 18);
            this.radioAllThread.Name = "radioAllThread";
            this.radioAllThread.Size = new System.Drawing.Size(68, 16);
            this.radioAllThread.TabIndex = 0;
            this.radioAllThread.TabStop = true;
            this.radioAllThread.Text = "全て表示";
            this.radioAllThread.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.numRange2ch);
            this.groupBox1.Controls.Add(this.label28);
            this.groupBox1.Controls.Add(this.label26);
            this.groupBox1.Controls.Add(this.numInterval2ch);
            this.groupBox1.Controls.Add(this.label27);
            this.groupBox1.Location = new System.Drawing.Point(12, 114);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(514, 59);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "実況時の設定";
            // 
            // numRange2ch
            // 
            this.numRange2ch.DecimalPlaces = 1;
            this.numRange2ch.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numRange2ch.Location = new System.Drawing.Point(258, 16);
            this.numRange2ch.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numRange2ch.Name = "numRange2ch";
            this.numRange2ch.Size = new System.Drawing.Size(101, 19);
            this.numRange2ch.TabIndex = 7;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(235, 18);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(17, 12);
            this.label28.TabIndex = 6;
            this.label28.Text = "±";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label26.ForeColor = System.Drawing.Color.Red;
            this.label26.Location = new System.Drawing.Point(21, 40);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(278, 12);
            this.label26.TabIndex = 5;
            this.label26.Text = "（基本間隔は1秒～10秒、変動幅は0～5秒で指定）";
            // 
            // numInterval2ch
            // 
            this.numInterval2ch.DecimalPlaces = 1;
            this.numInterval2ch.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numInterval2ch.Location = new System.Drawing.Point(143, 16);
            this.numInterval2ch.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numInterval2ch.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numInterval2ch.Name = "numInterval2ch";
            this.numInterval2ch.Size = new System.Drawing.Size(86, 19);
            this.numInterval2ch.TabIndex = 1;
            this.numInterval2ch.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(21, 18);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(116, 12);
            this.label27.TabIndex = 0;
            this.label27.Text = "タイムラインの取得間隔";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label1);
            this.groupBox7.Controls.Add(this.cmbSilentSelectMode);
            this.groupBox7.Controls.Add(this.cmbThreadAutoSelectMode);
            this.groupBox7.Controls.Add(this.label51);
            this.groupBox7.Controls.Add(this.label17);
            this.groupBox7.Controls.Add(this.numNextPos);
            this.groupBox7.Controls.Add(this.label16);
            this.groupBox7.Location = new System.Drawing.Point(12, 8);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(514, 100);
            this.groupBox7.TabIndex = 4;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "次スレの選択方法";
            // 
            // cmbThreadAutoSelectMode
            // 
            this.cmbThreadAutoSelectMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbThreadAutoSelectMode.FormattingEnabled = true;
            this.cmbThreadAutoSelectMode.Items.AddRange(new object[] {
            "手動で選択",
            "最も新しいスレッドを選択",
            "最も古いスレッドを選択",
            "最もレス数が多いスレッドを選択",
            "最もレス数が少ないスレッドを選択"});
            this.cmbThreadAutoSelectMode.Location = new System.Drawing.Point(214, 46);
            this.cmbThreadAutoSelectMode.Name = "cmbThreadAutoSelectMode";
            this.cmbThreadAutoSelectMode.Size = new System.Drawing.Size(255, 20);
            this.cmbThreadAutoSelectMode.TabIndex = 4;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(21, 49);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(121, 12);
            this.label51.TabIndex = 3;
            this.label51.Text = "次スレの自動選択モード";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(223, 21);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(115, 12);
            this.label17.TabIndex = 2;
            this.label17.Text = "以上のレスで一覧表示";
            // 
            // numNextPos
            // 
            this.numNextPos.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numNextPos.Location = new System.Drawing.Point(136, 19);
            this.numNextPos.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numNextPos.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numNextPos.Name = "numNextPos";
            this.numNextPos.Size = new System.Drawing.Size(81, 19);
            this.numNextPos.TabIndex = 1;
            this.numNextPos.Value = new decimal(new int[] {
            900,
            0,
            0,
            0});
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(21, 21);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(93, 12);
            this.label16.TabIndex = 0;
            this.label16.Text = "次スレ候補のリスト";
            // 
            // cmbSilentSelectMode
            // 
            this.cmbSilentSelectMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSilentSelectMode.FormattingEnabled = true;
            this.cmbSilentSelectMode.Items.AddRange(new object[] {
            "最も新しいスレッドを選択",
            "最も古いスレッドを選択",
            "最もレス数が多いスレッドを選択",
            "最もレス数が少ないスレッドを選択"});
            this.cmbSilentSelectMode.Location = new System.Drawing.Point(214, 72);
            this.cmbSilentSelectMode.Name = "cmbSilentSelectMode";
            this.cmbSilentSelectMode.Size = new System.Drawing.Size(255, 20);
            this.cmbSilentSelectMode.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 75);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(172, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "サイレント実況時の自動選択モード";
            // 
            // Option2chControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox10);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox7);
            this.Name = "Option2chControl";
            this.Size = new System.Drawing.Size(538, 378);
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRange2ch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numInterval2ch)).EndInit();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numNextPos)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
