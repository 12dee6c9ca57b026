/*
 * Runs the main window of the overlay manager. The window shows stored sessions (RealiveInfo) in a
 * category tree and a list box, builds the history and template menus, and starts each session or
 * history replay as a child process through RealiveProcessList. Messages from those processes
 * arrive through RealiveMessageWorker, whose events the constructor binds to the on* handlers
 * here. The handlers update the shared realiveList and historyList, save them, and answer on the
 * process's TCP port. countDownTimer polls the schedules and either starts due sessions or prompts
 * for them. Shown then runs any command line, and FormClosing shuts the processes and workers down
 * in a fixed order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using Quarivex.lib.lib2ch;
using DalvoDex.overlay.NicoLiveAPI;
using DalvoDex.overlay.core;
using DalvoDex.overlay.data;
using DalvoDex.overlay.message;
using DalvoDex.overlay.utils;

namespace DalvoDex.overlay
{
	/// <summary>
	/// The form holds in memory the lists it shares with its dialogs and child processes. A change
	/// made here reaches disk only when one of the explicit SaveToFile or saveToFile calls runs, so
	/// each edit path below ends with one.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Caption of the single root node of treeCategory. The root has no Tag, which is how
		/// treeCategory_AfterSelect and removeItem tell it apart from category nodes, and code
		/// elsewhere reaches it as Nodes[0].
		/// </summary>
		const String ROOT_NODETEXT = "カテゴリ一覧";
		/// <summary>
		/// Caption for confirmation dialogs; its text is the same as alert_title.
		/// </summary>
		const String form_title = "DalvoDex Overlay";
		/// <summary>
		/// Caption for error and information dialogs.
		/// </summary>
		const String alert_title = "DalvoDex Overlay";

        // ------------------------------
		#region 定数・変数
        // ------------------------------

		public RealiveList realiveList
		{
			// These auto-properties have private setters and are assigned only in the constructor,
			// so the instances stay fixed for the life of the form.
			get;
			private set;
		}
        public TemplateList templateList
        {
            get;
            private set;
        }
		public RealiveHistoryList2 historyList
		{
			get;
			private set;
		}
		public OptionInfo optionInfo
		{
			get;
			private set;
		}
		public IniFileInfo iniFileInfo
		{
			get;
			private set;
		}
		public CommandLineInfo commandLineInfo
		{
			get;
			private set;
		}
        public RealiveProcessList realiveProcessList
        {
            get;
            private set;
        }
        /// <summary>
        /// Created at the end of the constructor by createTwitterSearchProcess and set to null by
        /// endTwitterSearchProcess during closing. liveValidate reads its twitterAccount, so it
        /// must exist before any session is validated.
        /// </summary>
        private TwitterSearchWorker twitterSearchWorker;

		/// <summary>
		/// Receives the messages that child processes send, both over iniFileInfo.mainTcpPort and
		/// as WM_COPYDATA handed over by WndProc. It raises the on* events that the constructor
		/// wires to this form.
		/// </summary>
		private RealiveMessageWorker messageWorker;

        #endregion

        /// <summary>
        /// Parallel to lstRealive.Items: entry i is the RealiveInfo whose name is list item i, so a
        /// selected index maps straight to a session. Every method that adds or removes a list item
        /// does the same here at the same position.
        /// </summary>
        private List<RealiveInfo> viewList;
        /// <summary>
        /// Sessions for which countDownTimer_Tick has already scheduled a one-second prompt timer.
        /// While a session is in this list, later ticks do not schedule another prompt for it. It
        /// is removed when the session is started, deleted or given a new date.
        /// </summary>
        private List<RealiveInfo> liveWaitList;

        /// <summary>
        /// Time the status text was last set. countDownTimer_Tick clears the label once it is more
        /// than one minute older than this.
        /// </summary>
        private DateTime statusDate;

        /// <summary>
        /// Container for the designer components that take it (the timer, the image list and the
        /// context menu); Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem FileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuClose;
        private System.Windows.Forms.ToolStripMenuItem mnuRealive;
        private System.Windows.Forms.ToolStripMenuItem mnuNewRealive;
        private System.Windows.Forms.ToolStripMenuItem mnuEditRealive;
        private System.Windows.Forms.ToolStripMenuItem mnuDeleteRealive;
        private System.Windows.Forms.ToolStripMenuItem mnuTemplate;
        private System.Windows.Forms.ToolStripMenuItem mnuRealiveHistory;
        private System.Windows.Forms.ToolStripMenuItem mnuEditHistory;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mnuNewTemplate;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem mnuTool;
        private System.Windows.Forms.ToolStripMenuItem mnuOption;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ToolStripMenuItem mnuVersion;
        private System.Windows.Forms.ToolStripMenuItem mnuAmazon;
        /// <summary>
        /// Starts at 1000 ms from InitializeComponent and is enabled only at the end of the
        /// constructor. Each tick then sets it to 60000 ms, or to 1000 ms while a silent session
        /// runs. FormClosing disables it before any shutdown step.
        /// </summary>
        private System.Windows.Forms.Timer countDownTimer;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        /// <summary>
        /// Public; Images[0] is the folder icon put on history category menu items.
        /// </summary>
        public System.Windows.Forms.ImageList menuImageList;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panelCenter;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        /// <summary>
        /// Shows session names only; the matching RealiveInfo objects sit at the same index in
        /// viewList.
        /// </summary>
        private System.Windows.Forms.ListBox lstRealive;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel7;
        /// <summary>
        /// Category tree rebuilt by showCategoryList. Each node except the root carries its
        /// category RealiveInfo in Tag.
        /// </summary>
        private System.Windows.Forms.TreeView treeCategory;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuItemRealiveModify;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem menuItemRealiveDelete;
        private System.Windows.Forms.ToolStripMenuItem mnuLoadPackage;
        private System.Windows.Forms.ToolStripMenuItem mnuItemHelp;
        private System.Windows.Forms.ToolStripMenuItem mnuDispHelp;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem mnuSilentRealive;
        private System.Windows.Forms.ToolStripMenuItem mnuNewRepeatRealive;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;

        // ------------------------------
		#region 初期化処理
        // ------------------------------
        public MainForm(OptionInfo optionInfo, IniFileInfo iniFileInfo, RealiveList realiveList, RealiveHistoryList2 historyList, CommandLineInfo commandLineInfo)
		{
			// Must run first: the menus, the status label and the tree used below are created
			// here. setStatusText in the trial check already writes to lblStatus.
			InitializeComponent();
            // A missing shareCodeAnalyze falls back to the trial date. The warning dialog appears
            // only during the first day after the trial ends, while the status text appears at
            // every start. Six hours after expiry the difference is -0.25 days, so both show.
            // Three days after, only the status text shows. A first start left with Cancel has
            // no trial yet, so nothing has ended.
            if (optionInfo.shareCodeAnalyze == null && optionInfo.trialCode != null)
			{
                TimeSpan diffSpan = optionInfo.trialDate - DateTime.Now;
				if (diffSpan.TotalMilliseconds < 0)
				{
					if (diffSpan.TotalDays > -1)
					{
						MessageDlgUtil.ShowWarningMessage(null, "試用期間が終了しています。シェアウェアの機能を継続して使用する場合はライセンスを取得してください。", "DalvoDex Player");
					}
					setStatusText("試用期間が終了しています。シェアウェアの機能を継続して使用する場合はライセンスを取得してください。");
				}
			}
            
            // Attaches the drop-down color handlers. This only needs the menu items that
            // InitializeComponent has just created.
            this.setMenu();

            this.realiveList = realiveList;
			this.optionInfo = optionInfo;
			this.iniFileInfo = iniFileInfo;
            this.templateList = TemplateList.getInstance();
			this.historyList = historyList;
			this.commandLineInfo = commandLineInfo;
			// Gives the history list the top-level history menu item.
			historyList.topMenuItem = this.mnuRealiveHistory;

            // Both lists must exist before showCategoryList below fills viewList, and before the
            // first tick uses liveWaitList.
            this.viewList = new List<RealiveInfo>();
            this.liveWaitList = new List<RealiveInfo>();

            // Tracks the child processes; it is built from iniFileInfo.
            this.realiveProcessList = new RealiveProcessList(iniFileInfo);

			// Every handler is attached before doStart, so a message that arrives right after the
			// worker starts already finds its handler.
			this.messageWorker = new RealiveMessageWorker(this, iniFileInfo.mainTcpPort);
			messageWorker.onRealiveEnd += new RealiveMessageWorker.RealiveEndDelegate(this.onRealiveEnd);
			messageWorker.onCommandLine += new RealiveMessageWorker.RealiveCommandLineDelegate(this.onRealiveCommandLine);
			messageWorker.onRealiveError += new RealiveMessageWorker.RealiveErrorDelegate(this.onRealiveError);
			messageWorker.onAppRequest += new RealiveMessageWorker.AppRequestDelegate(this.onAppRequest);
			messageWorker.onRealiveModify += new RealiveMessageWorker.RealiveModifyDelegate(this.onRealiveModify);
			messageWorker.onTwitterSearchModifyProcess += new RealiveMessageWorker.TwitterSearchModifyProcessDelegate(this.onTwitterSearchModifyProcess);
			// The current-thread change and the next-thread response share one delegate type but
			// go to different handlers.
			messageWorker.onCurrentThreadChange += new RealiveMessageWorker.NichThreadInfoDelegate(this.onCurrentThreadChange);
			messageWorker.onNextThreadResponse += new RealiveMessageWorker.NichThreadInfoDelegate(this.onNextThreadResponse);
			messageWorker.onPostCommentRequest += new RealiveMessageWorker.PostRequestDelegate(this.onPostRequest);
			// A child process announces itself through this event; onStartProcess then answers
			// with the start data.
			messageWorker.onRealiveStart += new RealiveMessageWorker.RealiveStartDelegate(this.onStartProcess);
            messageWorker.doStart();

			// Builds the tree and fills the list with top-level sessions; the menus follow.
			this.showCategoryList();
			// Template items are appended after the "new" item and the separator that the designer
			// placed in the template menu.
			this.showTemplateMenuList();
			this.showHistoryMenuItem();

			// Created after the message handlers, but before the timer is enabled and before Shown
			// runs the command line. Those are the first places that can validate or start a
			// Twitter session.
			this.createTwitterSearchProcess();

            // The timer's one-minute clearing of the status label is measured from this time.
            this.statusDate = DateTime.Now;
			// Enabled last, once every list and the Twitter worker exist, because each tick reads
			// all of them.
			this.countDownTimer.Enabled = true;
		}

		/// <summary>
		/// The same dark background as the designer menus (13, 13, 13), used for menu items created
		/// at run time.
		/// </summary>
		private Color menuColor = System.Drawing.Color.FromArgb(13, 13, 13);
		/// <summary>
		/// Each top-level menu shows black text while its drop-down is open and white text once it
		/// closes.
		/// </summary>
		private void setMenu()
		{
			this.FileMenuItem.DropDownOpening += (new EventHandler(this.DropDownOpeningEvent));
			this.FileMenuItem.DropDownClosed += (new EventHandler(this.DropDownClosedEvent));
			this.mnuRealive.DropDownOpening += (new EventHandler(this.DropDownOpeningEvent));
			this.mnuRealive.DropDownClosed += (new EventHandler(this.DropDownClosedEvent));
			this.mnuRealiveHistory.DropDownOpening += (new EventHandler(this.DropDownOpeningEvent));
			this.mnuRealiveHistory.DropDownClosed += (new EventHandler(this.DropDownClosedEvent));
			this.mnuTemplate.DropDownOpening += (new EventHandler(this.DropDownOpeningEvent));
			this.mnuTemplate.DropDownClosed += (new EventHandler(this.DropDownClosedEvent));
			this.mnuTool.DropDownOpening += (new EventHandler(this.DropDownOpeningEvent));
			this.mnuTool.DropDownClosed += (new EventHandler(this.DropDownClosedEvent));
			this.mnuHelp.DropDownOpening += (new EventHandler(this.DropDownOpeningEvent));
			this.mnuHelp.DropDownClosed += (new EventHandler(this.DropDownClosedEvent));
		}

		/// <summary>
		/// Clears the tree, adds the root, then adds a branch for each top-level category. Sessions
		/// never become nodes; they appear only in the list box. After the root is selected, the
		/// list holds the top-level sessions, which is also what AfterSelect shows for the root.
		/// </summary>
		private void showCategoryList()
		{
            treeCategory.Nodes.Clear();
            TreeNode rootNode = treeCategory.Nodes.Add(ROOT_NODETEXT);
            // Only top-level entries are scanned here; nested categories are reached by
            // showCategory recursing through childs.
            for (int i = 0; i < realiveList.Count; i++)
            {
                RealiveInfo realive = realiveList[i];
                if (realive.dataType == RealiveDataType.category)
                {
                    showCategory(rootNode, realive);
                }
            }
            treeCategory.SelectedNode = rootNode;
            showRealiveList();
		}
        /// <summary>
        /// Adds a node tagged with the category and recurses into child categories only. Example:
        /// category A holding category B and session S yields root &gt; A &gt; B; S shows in the
        /// list only when A is selected.
        /// </summary>
        private void showCategory(TreeNode parentNode, RealiveInfo category)
        {
            TreeNode categoryNode = new TreeNode(category.categoryName);
            categoryNode.Tag = category;
            parentNode.Nodes.Add(categoryNode);
            foreach (RealiveInfo realive in category.childs)
            {
                if (realive.dataType == RealiveDataType.category)
                {
                    showCategory(categoryNode, realive);
                }
            }
        }
        /// <summary>
        /// Finds the node for a category by first resolving its parent chain up to the root, then
        /// matching Tag by reference among that parent's children. Example: for B inside A, it
        /// finds A under the root, then B under A. Without bCreate it returns null when any level
        /// is missing. With bCreate, a missing node is built with showCategory and the lookup is
        /// repeated.
        /// </summary>
        public TreeNode getCategoryTreeNode(RealiveInfo category, bool bCreate)
        {
            TreeNode ret = null;
            if (category.category != null)
            {
                TreeNode parentNode = getCategoryTreeNode(category.category, bCreate);
                if (parentNode != null)
                {
                    foreach (TreeNode childNode in parentNode.Nodes)
                    {
                        // Tag holds the same RealiveInfo object given to showCategory, so
                        // reference equality identifies the node.
                        if ((RealiveInfo)childNode.Tag == category)
                        {
                            ret = childNode;
                            break;
                        }
                    }
                }
                if (bCreate && ret == null)
                {
                    // parentNode is not null here, because the recursive call with bCreate true
                    // has already created any missing ancestor.
                    showCategory(parentNode, category);
                    // The repeated lookup now finds the node that showCategory has just appended
                    // with this Tag.
                    ret = getCategoryTreeNode(category, bCreate);
                }
            }
            else
            {
                // The only top-level node is the root added by showCategoryList.
                TreeNode rootNode = treeCategory.Nodes[0];
                foreach (TreeNode childNode in rootNode.Nodes)
                {
                    if ((RealiveInfo)childNode.Tag == category)
                    {
                        ret = childNode;
                        break;
                    }
                }
                if (bCreate && ret == null)
                {
                    showCategory(rootNode, category);
                    ret = getCategoryTreeNode(category, bCreate);
                }
            }

            return ret;
        }

        /// <summary>
        /// Lists the top-level sessions, those in no category. The list box and viewList are
        /// cleared and filled together so their indexes stay aligned.
        /// </summary>
        private void showRealiveList()
        {
            lstRealive.Items.Clear();
            viewList.Clear();
            for (int i = 0; i < realiveList.Count; i++)
            {
                RealiveInfo realive = realiveList[i];
                if (realive.dataType == RealiveDataType.realive)
                {
                    lstRealive.Items.Add(realive.RealiveName);
                    viewList.Add(realive);
                }
            }
        }

        /// <summary>
        /// Lists only the direct child sessions of the category; sessions inside its subcategories
        /// are not shown.
        /// </summary>
        private void showRealiveList(RealiveInfo category)
        {
            lstRealive.Items.Clear();
            viewList.Clear();
            for (int i = 0; i < category.childs.Count; i++)
            {
                RealiveInfo realive = category.childs[i];
                if (realive.dataType == RealiveDataType.realive)
                {
                    lstRealive.Items.Add(realive.RealiveName);
                    viewList.Add(realive);
                }
            }
        }

        /// <summary>
        /// Adds one menu item per template, in the order the templates are stored.
        /// </summary>
        private void showTemplateMenuList()
        {
            foreach (TemplateInfo templateInfo in templateList.templates)
            {
                createTemplateMenu(templateInfo);
            }
        }

        /// <summary>
        /// Rebuilds the history menu from the top-level entries; nested entries are reached through
        /// setHistoryMenuItem recursion.
        /// </summary>
        private void showHistoryMenuItem()
        {
            foreach (RealiveHistory rh in historyList.historyList)
            {
                this.setHistoryMenuItem(rh);
            }
        }

        public void setHistoryMenuItem(RealiveHistory realiveHistory)
        {
            setHistoryMenuItem(realiveHistory, mnuRealiveHistory);
        }

        /// <summary>
        /// For a category, its own menu item is created first, because createHistoryCategoryMenu
        /// sets realiveHistory.menuItem, which then becomes the parent of each child's item.
        /// Sessions get a clickable item under parentMenuItem.
        /// </summary>
        public void setHistoryMenuItem(RealiveHistory realiveHistory, ToolStripMenuItem parentMenuItem)
        {
            switch (realiveHistory.dataType)
            {
                case RealiveDataType.category:
                    createHistoryCategoryMenu(parentMenuItem, realiveHistory);
                    foreach (RealiveHistory childHistory in realiveHistory.childs)
                    {
                        setHistoryMenuItem(childHistory, realiveHistory.menuItem);
                    }
                    break;
                case RealiveDataType.realive:
                    createHistoryMenu(parentMenuItem, realiveHistory);
                    break;
            }
        }

		/// <summary>
		/// Starts the session with its history entry at the top level of the history list.
		/// </summary>
		public void LiveStart(RealiveInfo realiveInfo)
		{
			this.LiveStart(null, realiveInfo);
		}

        /// <summary>
        /// Validates, builds a RealiveHistory, files it under category or at the top level, saves
        /// it, and launches the child process. A once session starts as itself; a daily or weekly
        /// one starts from a one-off copy made by RealiveUtils.createOnceRealiveInfo. If the
        /// session has autoEndMode and its end time has already passed, the history is recorded as
        /// ended and no process starts.
        /// </summary>
        public void LiveStart(RealiveHistory category, RealiveInfo realiveInfo)
        {
			RecordHistory currentRecord = null;
            
			// A validation message stops the start before anything is recorded.
			String message = liveValidate(realiveInfo, optionInfo);
            if (message != null)
            {
				MessageDlgUtil.ShowErrorMessage(this, message, this.Text);
                return;
            }
            RealiveInfo startInfo = null;
            switch (realiveInfo.scheduleInfo.scheduleMode)
            {
                case RealiveScheduleMode.once:
                    startInfo = realiveInfo;
                    break;
                case RealiveScheduleMode.daily:
					startInfo = RealiveUtils.createOnceRealiveInfo(realiveInfo);
                    break;
                case RealiveScheduleMode.weekly:
					startInfo = RealiveUtils.createOnceRealiveInfo(realiveInfo);
                    break;
            }
            // The history file name is set before the entry is attached and saved.
            RealiveHistory rh = new RealiveHistory(historyList, startInfo, optionInfo);
            rh.setHistoryFileName(optionInfo);
			if (category != null)
			{
                category.childs.Add(rh);
                rh.category = category;
			}
			else
			{
				historyList.Add(rh);
			}
            // Repeating sessions gain a RecordHistory for this run. nextRealiveDate is cleared so
            // that timerCheckRealive2 works out the following run again on a later tick.
            switch (realiveInfo.scheduleInfo.scheduleMode)
            {
                case RealiveScheduleMode.daily:
                case RealiveScheduleMode.weekly:
					currentRecord = RealiveUtils.createRecordHistory(rh);
					if (realiveInfo.recordHistoryList == null)
					{
						realiveInfo.recordHistoryList = new List<RecordHistory>();
					}
                    realiveInfo.recordHistoryList.Add(currentRecord);
                    realiveInfo.nextRealiveDate = null;
                    break;
            }
            // Example: a session ending at 21:00 started at 21:05 gets a history with start and
            // end both set to now, a menu item and saved files, but no process.
            if (startInfo.scheduleInfo.once.autoEndMode && startInfo.scheduleInfo.once.endDate <= DateTime.Now)
            {
                rh.startDate = DateTime.Now;
                rh.endDate = DateTime.Now;
                // The menu item is added here because no process will run; for a running session,
                // onRealiveEnd adds it when the process ends.
                this.createAllHistoryMenu(rh);
                rh.isPlaying = false;
                rh.isRealive = false;
                rh.saveToFile();
				this.historyList.saveToFile();
                switch (realiveInfo.scheduleInfo.scheduleMode)
                {
                    case RealiveScheduleMode.daily:
                    case RealiveScheduleMode.weekly:
                        // Only repeating sessions changed realiveList above, through their record
                        // list and the cleared next date, so only they save it.
                        realiveList.SaveToFile();
                        break;
                }

                setStatusText("実況（" + startInfo.RealiveName + "）は終了時刻を経過したため、自動的に終了しました。");

                return;
            }
            // The history and the history list are written before the child process is started.
            rh.saveToFile();
			this.historyList.saveToFile();
            
            // A null result means no process was started; an error is shown and the method stops
            // there.
            RealiveProcessInfo procInfo = this.realiveProcessList.startRealiveProcess(rh);
            if (procInfo == null)
            {
				MessageDlgUtil.ShowErrorMessage(this, "実況開始に失敗しました。設定を見直してください。", this.Text);
                return;
            }
            // A silent session is marked Running at once. A normal session's status is moved on by
            // the start handshake in onStartProcess.
            switch (startInfo.realiveRunMode)
            {
                case RealiveRunMode.normal:
                    break;
                case RealiveRunMode.silent:
                    procInfo.runStatus = RealiveRunStatus.Running;
                    setStatusText("実況（" + startInfo.RealiveName + "）をサイレントモードで起動しました。");
                    break;
            }
            // Twitter sessions are registered with the search worker. onRealiveEnd,
            // endSilentRealiveProcess and the -10001 case of onRealiveError remove them again.
            if (rh.realiveInfo.liveMedia.media == LiveMediaEnum.twitter)
            {
                this.twitterSearchWorker.addProcess(procInfo);
            }
            // Both flags stay true until an end or error handler clears them.
            rh.isPlaying = true;
            rh.isRealive = true;
        }

        /// <summary>
        /// Returns null when the session may start, or otherwise the message to show. live2ch
        /// sessions are refused for Board2chType.net boards. twitter sessions need a token and
        /// secret plus a logged-in account in the search worker. liveNico sessions need a login
        /// address and password. Any other media passes.
        /// </summary>
        public String liveValidate(RealiveInfo realiveInfo, OptionInfo optionInfo)
        {
            String message = null;
            switch (realiveInfo.liveMedia.media)
            {
                case LiveMediaEnum.live2ch:
                    if (realiveInfo.liveMedia.boardType == Quarivex.lib.lib2ch.Board2chType.net)
                    {
                        message = "実況メディアに2chを指定することはできません。";
                    }
                    break;
                case LiveMediaEnum.twitter:
                    if (String.IsNullOrEmpty(optionInfo.twitter.accessToken) || String.IsNullOrEmpty(optionInfo.twitter.accessTokenSecret))
                    {
                        message = "Twitterのアカウント設定が行われていないため、実況：" + realiveInfo.RealiveName + "を開始できません。";
                    }
                    else if (twitterSearchWorker.twitterAccount == null)
                    {
                        message = "Twitterのログインに失敗したため、実況：" + realiveInfo.RealiveName + "を開始できません。";
                    }
                    break;
                case LiveMediaEnum.liveNico:
                    if (String.IsNullOrEmpty(optionInfo.optionNico.loginMailAddress) || String.IsNullOrEmpty(optionInfo.optionNico.password))
                    {
                        message = "ニコニコ動画のアカウント設定が行われていないため、実況：" + realiveInfo.RealiveName + "を開始できません。";
                    }
                    break;
            }
            return message;
        }

        /// <summary>
        /// Replays a stored history as a child process. The history body is read from file on first
        /// use, and a linked application path is required. Any exception ends the method without
        /// setting isPlaying.
        /// </summary>
        private void HistoryStart(RealiveHistory realiveHistory)
        {
            RealiveProcessInfo procInfo = null;
			try
			{
				// isLoad tells whether the history body has already been read from its file.
				if(!realiveHistory.isLoad)
				{
					realiveHistory.loadFromFile();
				}

				// A null or empty AppPath stops the replay before any process is started.
				if(realiveHistory.realiveInfo.appInfo.AppPath == null 
					|| realiveHistory.realiveInfo.appInfo.AppPath.Length == 0)
				{
					MessageDlgUtil.ShowErrorMessage(this, "連携アプリケーションの設定を行なってください。", this.Text);
					return;
				}
                procInfo = this.realiveProcessList.startHistoryProcess(realiveHistory);
            }
            catch (Exception)
            {
                if (procInfo != null)
                {
					procInfo.runStatus = RealiveRunStatus.Error;
                }
				return;
            }

			// Reached only when the start call returned without throwing.
			realiveHistory.isPlaying = true;
		}

		/// <summary>
		/// Asks before closing while processes run. A running live session takes the first
		/// question; a history replay takes the second only when no live session runs. Shutdown
		/// order: stop the timer so nothing new starts, end every child process, stop the Twitter
		/// worker, stop the message worker, then save the history list. lblStatus reports each
		/// step.
		/// </summary>
		private void MainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
            bool bRealive = false;
            bool bHistory = false;
            foreach (RealiveProcessInfo procInfo in realiveProcessList.processList)
            {
                if (procInfo.procType == RealiveProcessTypeEnum.Realive)
                {
                    bRealive = true;
                }
                else if (procInfo.procType == RealiveProcessTypeEnum.History)
                {
                    bHistory = true;
                }
                // Both kinds have been seen, so the rest of the list cannot change the outcome.
                if (bRealive && bHistory) break;
            }
            if (bRealive)
            {
                if (MessageDlgUtil.ShowConfirmMessage(this, "現在実況を行っていますが、中断してもいいですか？", this.Text) != DialogResult.Yes)
                {
                    // Cancelling the close leaves every process and worker running.
                    e.Cancel = true;
                    return;
                }
            }
            else if (bHistory)
            {
                if (MessageDlgUtil.ShowConfirmMessage(this, "再生中の実況履歴を中断してもいいですか？", this.Text) != DialogResult.Yes)
                {
                    e.Cancel = true;
                    return;
                }
            }

			this.countDownTimer.Enabled = false;
            this.lblStatus.Text = "終了処理中です。";
            this.realiveProcessList.allEnd();
            this.lblStatus.Text = "全ての実況処理を終了しました。";
			this.endTwitterSearchProcess();
            this.lblStatus.Text = "データ取得処理を終了しました。";
            this.messageWorker.doEnd();
            this.lblStatus.Text = "制御処理を終了しました。";
			this.historyList.saveToFile();
            this.lblStatus.Text = "設定を保存しました。";
            this.lblStatus.Text = "正常に終了処理が完了しました。";
		}

		private void mnuNewRealive_Click(object sender, System.EventArgs e)
		{
		}

        /// <summary>
        /// Takes the shareware state and the Twitter settings before the dialog so they can be
        /// compared after it. When no stored session uses a net board, option2chnet is cleared
        /// before the dialog opens. After OK the options are saved; they are pushed to every
        /// running process when the NG settings or the shareware state changed. The Twitter setup
        /// is rebuilt when own-app mode is toggled, or when its consumer key or secret changes
        /// while the mode stays on.
        /// </summary>
        private void mnuOption_Click(object sender, System.EventArgs e)
        {
			bool bShareWare = optionInfo.isShareWare;
            // Kept as the before-state for the Twitter comparisons below.
            OptionTwitter twitter = optionInfo.twitter.Clone();
			if (!this.realiveList.is2chNetExist()) 
			{
				optionInfo.option2chnet = null;
			}
			OptionDlg dlg = new OptionDlg(optionInfo);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
                optionInfo.saveToFile();
                if (dlg.isNGModify)
                {
                    this.realiveProcessList.sendOptionInfo(optionInfo);
                }
				else if(bShareWare != optionInfo.isShareWare)
				{
					this.realiveProcessList.sendOptionInfo(optionInfo);
					// Clearing the label removes any trial or license text left from earlier.
					this.lblStatus.Text = "";
				}

				if (optionInfo.twitter.isMyTwitter != twitter.isMyTwitter)
				{
					twitterSearchWorker.modifyTwitterSetup(optionInfo);
				}
				else if (optionInfo.twitter.isMyTwitter)
				{
					// Keys are compared only while own-app mode is on both before and after the
					// dialog.
					if (!(optionInfo.twitter.consumerKey.Equals(twitter.consumerKey)
						&& optionInfo.twitter.consumerSecret.Equals(twitter.consumerSecret)))
					{
						twitterSearchWorker.modifyTwitterSetup(optionInfo);
					}
				}
			}
        }

		/// <summary>
		/// Edits the selected session. viewList gives the session at the list index, and the editor
		/// is chosen by schedule mode.
		/// </summary>
		private void mnuEditRealive_Click(object sender, System.EventArgs e)
		{
			// -1 means no list item is selected.
			if(this.lstRealive.SelectedIndex == -1)
			{
                MessageDlgUtil.ShowErrorMessage(this, "実況情報が選択されていません。", alert_title);
				return;
			}

			int index = this.lstRealive.SelectedIndex;
			RealiveInfo realiveInfo = viewList[index];
			
			switch (realiveInfo.scheduleInfo.scheduleMode)
			{
                case RealiveScheduleMode.once:
					editOnceRealive(realiveInfo);
					break;
                case RealiveScheduleMode.daily:
                case RealiveScheduleMode.weekly:
                    editRepeatRealive(realiveInfo);
                    break;

			}
		}

		/// <summary>
		/// isEdited makes timerCheckRealive2 skip the session while the modal dialog is open,
		/// because the timer keeps ticking meanwhile. On OK, a session without a scheduled date is
		/// removed from its category or the top level and started now. A session with a date stays
		/// stored, moving to the category chosen in the dialog.
		/// </summary>
		public void editOnceRealive(RealiveInfo realiveInfo)
		{
			int selectedIndex = lstRealive.SelectedIndex;
			realiveInfo.isEdited = true;
			RealiveInfo oldCategory = realiveInfo.category;
			realiveInfo.clone();

			NewRealive newDialog = new NewRealive(this, realiveInfo);
			DialogResult result = newDialog.ShowDialog();
			if(result == DialogResult.OK)
			{
				realiveInfo = newDialog.realiveInfo;
				// liveDateFlag false means the edited session has no scheduled date and starts
				// now.
				if(!realiveInfo.scheduleInfo.once.liveDateFlag)
				{
                    //-------------------------------
					// カテゴリ情報の変更を反映
                    //-------------------------------
                    //今まで所属していたカテゴリから削除
					if(oldCategory != null)
					{
						oldCategory.childs.Remove(realiveInfo);
						// An old category left empty is removed from the data.
						if(oldCategory.childs.Count == 0)
						{
							realiveList.remove(oldCategory);
						}
					}
					else
					{
						realiveList.realiveList.Remove(realiveInfo);
					}

                    //リストと、treeViewを更新
					removeItem(realiveInfo, ref selectedIndex);
                    //-------------------------------
					// 実況ファイルを保存
                    //-------------------------------
					realiveList.SaveToFile();

					//実況をすぐに開始する場合
					if(newDialog.category != null)
					{
						LiveStart(newDialog.category, realiveInfo);
					}
					else
					{
						LiveStart(realiveInfo);
					}
				}
				else
				{
					RealiveInfo newCategory = null;
					if(newDialog.category != null)
					{
						// The dialog's category is turned into realiveList's category through
						// convertCategory. A reference different from oldCategory means the
						// session moves.
						newCategory = realiveList.convertCategory(newDialog.category);
						if(newCategory != oldCategory)
						{
                            //今まで所属していたカテゴリから削除
                            if (oldCategory != null)
                            {
                                oldCategory.childs.Remove(realiveInfo);
                                if (oldCategory.childs.Count == 0)
                                {
                                    realiveList.remove(oldCategory);
                                    // The tree node goes together with the emptied category.
                                    removeCategoryItem(oldCategory);
                                }
                            }
                            else
                            {
                                realiveList.realiveList.Remove(realiveInfo);
                            }
                            if (newCategory != null)
                            {
                                newCategory.childs.Add(realiveInfo);
                                realiveInfo.category = newCategory;
                            }
                            else
                            {
                                realiveList.Add(realiveInfo);
                                realiveInfo.category = null;
                            }
						}
					}
					else if(oldCategory != null)
					{
						oldCategory.childs.Remove(realiveInfo);
						realiveList.Add(realiveInfo);
						realiveInfo.category = null;
					}
                    
					// getCategoryTreeNode with create true builds the node if the new category has
					// none yet.
					TreeNode newNode = null;
					if(newCategory != null)
					{
						newNode = getCategoryTreeNode(newCategory, true);
					}
					else
					{
						newNode = treeCategory.Nodes[0];
					}

                    // Selecting a different node refills the list through AfterSelect. When the
                    // node is already selected no event fires, so only the item text at the old
                    // index is updated.
                    if (treeCategory.SelectedNode != newNode)
                    {
                        treeCategory.SelectedNode = newNode;
                    }
                    else
                    {
                        lstRealive.Items[selectedIndex] = realiveInfo.RealiveName;
                    }
					realiveList.SaveToFile();
					MessageDlgUtil.ShowInfoMessage(this, "実況を変更しました。");
				}
				
			}
			realiveInfo.isEdited = false;
		}

		/// <summary>
		/// Needs share level 4 and refuses while a process is running for the session. The category
		/// move follows the same rules as editOnceRealive. isEdited keeps the timer away from the
		/// session while the dialog is open.
		/// </summary>
		public void editRepeatRealive(RealiveInfo realiveInfo)
        {
			if (!ShareCodeUtils.isShareLevel4(this.optionInfo, DateTime.Now))
			{
				MessageDlgUtil.ShowErrorMessage(this, "本機能を使用するには、シェアウェアLv4のライセンスの取得を行う必要があります。", this.Text);
				return;
			}
			int selectedIndex = lstRealive.SelectedIndex;
            // A non-null process entry means the session is currently running.
            if(realiveProcessList.getRealiveProcessInfo(realiveInfo) != null)
            {
                MessageDlgUtil.ShowErrorMessage(this, "実況中の繰返し実況の編集はできません。");
                return;
            }

            realiveInfo.isEdited = true;
            
			RealiveInfo oldCategory = realiveInfo.category;
			realiveInfo.clone();
            
			ScheduleRealiveDlg editDlg = new ScheduleRealiveDlg(this, realiveInfo);
			DialogResult result = editDlg.ShowDialog();
			if(result == DialogResult.OK)
			{
                realiveInfo = editDlg.realiveInfo;
                RealiveInfo newCategory = null;
				if(editDlg.category != null)
				{
                    newCategory = realiveList.convertCategory(editDlg.category);
					if(newCategory != oldCategory)
					{
                        //今まで所属していたカテゴリから削除
                        if (oldCategory != null)
                        {
                            oldCategory.childs.Remove(realiveInfo);
                            if (oldCategory.childs.Count == 0)
                            {
                                realiveList.remove(oldCategory);
                                removeCategoryItem(oldCategory);
                            }
                        }
                        else
                        {
                            realiveList.realiveList.Remove(realiveInfo);
                        }
                        if (newCategory != null)
                        {
                            newCategory.childs.Add(realiveInfo);
                            realiveInfo.category = newCategory;
                        }
                        else
                        {
                            realiveList.Add(realiveInfo);
                            realiveInfo.category = null;
                        }
					}
				}
				else if(oldCategory != null)
				{
                    oldCategory.childs.Remove(realiveInfo);
                    realiveList.Add(realiveInfo);
                    realiveInfo.category = null;
				}
                
				TreeNode newNode = null;
				if (newCategory != null)
				{
                    newNode = getCategoryTreeNode(newCategory, true);
				}
				else
				{
					newNode = treeCategory.Nodes[0];
				}

                if (treeCategory.SelectedNode != newNode)
                {
                    treeCategory.SelectedNode = newNode;
                }
                else
                {
                    lstRealive.Items[selectedIndex] = realiveInfo.RealiveName;
                }

                // Cleared so the next run is worked out from the edited schedule on the next tick.
                realiveInfo.nextRealiveDate = null;
                realiveList.SaveToFile();
                MessageDlgUtil.ShowInfoMessage(this, "実況を変更しました。");
			}
			realiveInfo.isEdited = false;
		}


		/// <summary>
		/// Deletes the selected session after confirmation. A daily or weekly session with a
		/// running process cannot be deleted. isEdited keeps the timer away during removal, and any
		/// exception shows a single error.
		/// </summary>
		private void mnuDeleteRealive_Click(object sender, System.EventArgs e)
		{
			if(this.lstRealive.SelectedIndex == -1)
			{
                MessageDlgUtil.ShowErrorMessage(this, "実況情報が選択されていません。", alert_title);
				return;
			}

			int index = this.lstRealive.SelectedIndex;
			RealiveInfo realiveInfo = viewList[index];

            switch (realiveInfo.scheduleInfo.scheduleMode)
            {
                case RealiveScheduleMode.daily:
                case RealiveScheduleMode.weekly:
                    if (realiveProcessList.getRealiveProcessInfo(realiveInfo) != null)
                    {
                        MessageDlgUtil.ShowErrorMessage(this, "実況中の繰返し実況の削除はできません。");
                        return;
                    }
                    break;
            }
            if (MessageDlgUtil.ShowConfirmMessage(this, "実況（" + realiveInfo.RealiveName + "）を削除してもよろしいですか？", alert_title) == DialogResult.Yes)
            {
                try
                {
                    realiveInfo.isEdited = true;
                    // The data is removed first; removeItem then updates the list and drops a
                    // category node left empty.
                    realiveList.remove(realiveInfo);
                    removeItem(realiveInfo, ref index);
                    MessageDlgUtil.ShowInfoMessage("実況（" + realiveInfo.RealiveName + "）を削除しました。", alert_title);
                    // Saved only after the information box is dismissed; an exception before this
                    // skips the save.
                    realiveList.SaveToFile();
                }
                catch
                {
                    MessageDlgUtil.ShowErrorMessage(this, "実況削除に失敗しました。");
                }
                finally
                {
                    realiveInfo.isEdited = false;
                }
            }
        }

        /// <summary>
        /// Adds a clickable item tagged with the template at the end of the template menu. It also
        /// stores the item in templateInfo.menuItem.
        /// </summary>
        public void createTemplateMenu(TemplateInfo templateInfo)
        {
            ToolStripMenuItem templateMenu = new ToolStripMenuItem(templateInfo.name);
            templateMenu.Tag = templateInfo;
            templateMenu.BackColor = this.menuColor;
            templateMenu.ForeColor = Color.White;
            templateMenu.Click += new EventHandler(this.templateMenuItemClick);
            templateInfo.menuItem = templateMenu;
            this.mnuTemplate.DropDownItems.Add(templateMenu);
        }

        /// <summary>
        /// TemplateDlg returns OK for a saved edit, so the item is renamed, and Yes for a deletion,
        /// so the item and the template are removed. Both save the template list.
        /// </summary>
        private void templateMenuItemClick(object sender, EventArgs e)
        {
            ToolStripMenuItem tsi = (ToolStripMenuItem)sender;
            TemplateInfo templateInfo = (TemplateInfo)tsi.Tag;
			TemplateDlg templateDlg = new TemplateDlg(this, templateInfo);
			DialogResult result = templateDlg.ShowDialog();
			if (result == DialogResult.OK)
			{
                tsi.Text = templateInfo.name;
                // TemplateList.getInstance() is the same instance the constructor stored in
                // templateList.
                TemplateList.getInstance().saveToFile();
            }
            else if (result == DialogResult.Yes)	//削除
            {
                this.mnuTemplate.DropDownItems.Remove(tsi);
                TemplateList.getInstance().templates.Remove(templateInfo);
				MessageDlgUtil.ShowInfoMessage("テンプレート：" + templateInfo.name + "を削除しました。", alert_title);
                TemplateList.getInstance().saveToFile();
            }
        }

        /// <summary>
        /// A new template reaches the menu and the list only when the dialog returns OK.
        /// </summary>
        private void mnuNewTemplate_Click(object sender, EventArgs e)
        {
            TemplateInfo templateInfo = new TemplateInfo();
			TemplateDlg templateDlg = new TemplateDlg(this, templateInfo);
			DialogResult result = templateDlg.ShowDialog();
			if (result == DialogResult.OK)
			{
                this.createTemplateMenu(templateInfo);
                TemplateList.getInstance().Add(templateInfo);
                TemplateList.getInstance().saveToFile();
			}
        }

        public void createHistoryMenu(RealiveHistory historyInfo)
        {
            createHistoryMenu(this.mnuRealiveHistory, historyInfo);
        }

        public void createHistoryCategoryMenu(RealiveHistory historyInfo)
        {
            createHistoryCategoryMenu(this.mnuRealiveHistory, historyInfo);
        }

        /// <summary>
        /// Category items get the folder icon and no Click handler, so only session items start a
        /// replay. The item is stored in historyInfo.menuItem for later parent lookups and removal.
        /// </summary>
        public void createHistoryCategoryMenu(ToolStripMenuItem parentMenu, RealiveHistory historyInfo)
        {
			ToolStripMenuItem eventBtn = new ToolStripMenuItem(historyInfo.categoryName);
            eventBtn.Tag = historyInfo;
			eventBtn.BackColor = this.menuColor;
			eventBtn.ForeColor = Color.White;
            eventBtn.Image = this.menuImageList.Images[0];
            historyInfo.menuItem = eventBtn;
            parentMenu.DropDownItems.Add(eventBtn);
        }

        /// <summary>
        /// Session items are captioned with the session name and open a replay when clicked.
        /// </summary>
        public void createHistoryMenu(ToolStripMenuItem parentMenu, RealiveHistory historyInfo)
        {
			ToolStripMenuItem eventBtn = new ToolStripMenuItem(historyInfo.realiveInfo.RealiveName);
            eventBtn.Tag = historyInfo;
			eventBtn.BackColor = this.menuColor;
			eventBtn.ForeColor = Color.White;
			eventBtn.Click += new EventHandler(this.historyMenuItemClick);
            historyInfo.menuItem = eventBtn;
            parentMenu.DropDownItems.Add(eventBtn);
        }

        /// <summary>
        /// Makes sure the history and all its ancestors have menu items. Example: history H in
        /// category C whose item does not exist yet; the recursion first creates C under C's parent
        /// (or the top level), then H under C. The menuItem == null checks keep an existing item
        /// from being added twice.
        /// </summary>
        public void createAllHistoryMenu(RealiveHistory realiveHistory)
        {
            ToolStripMenuItem parentMenuItem;
            RealiveHistory parent = realiveHistory.category;
            if (parent != null)
            {
                parentMenuItem = parent.menuItem;
                // The parent has no item yet, so it is built first, and then parent.menuItem is
                // used.
                if (parentMenuItem == null)
                {
                    //親がいない
                    this.createAllHistoryMenu(parent);
                    if (realiveHistory.menuItem == null)
                    {
                        switch (realiveHistory.dataType)
                        {
                            case RealiveDataType.category:
                                this.createHistoryCategoryMenu(parent.menuItem, realiveHistory);
                                break;
                            case RealiveDataType.realive:
                                this.createHistoryMenu(parent.menuItem, realiveHistory);
                                break;
                        }
                    }
                }
                else
                {
                    if (realiveHistory.menuItem == null)
                    {
                        switch (realiveHistory.dataType)
                        {
                            case RealiveDataType.category:
                                this.createHistoryCategoryMenu(parentMenuItem, realiveHistory);
                                break;
                            case RealiveDataType.realive:
                                this.createHistoryMenu(parentMenuItem, realiveHistory);
                                break;
                        }
                    }
                }
            }
            else
            {
                if (realiveHistory.menuItem == null)
                {
                    switch (realiveHistory.dataType)
                    {
                        case RealiveDataType.category:
                            this.createHistoryCategoryMenu(realiveHistory);
                            break;
                        case RealiveDataType.realive:
                            this.createHistoryMenu(realiveHistory);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the history on first use and refuses one that RealiveUtils.isErrorRealive flags.
        /// It then asks before starting the replay.
        /// </summary>
        private void historyMenuItemClick(object sender, EventArgs e)
        {
            RealiveHistory historyInfo = (RealiveHistory)((ToolStripMenuItem)sender).Tag;
			if(!historyInfo.isLoad)
			{
				historyInfo.loadFromFile();
			}

			if (RealiveUtils.isErrorRealive(historyInfo))
			{
				MessageDlgUtil.ShowErrorMessage(this, "この実況は正常に実況終了していないため再生できません。");
				return;
			}

			StringBuilder message = new StringBuilder();
			message.Append(historyInfo.realiveInfo.RealiveName).Append("の実況を再生しますか？");
			if (MessageDlgUtil.ShowConfirmMessage(this, message.ToString(), form_title) == DialogResult.Yes)
			{
				this.HistoryStart(historyInfo);
			}
        }

		/// <summary>
		/// Closing goes through MainForm_FormClosing, which may cancel it.
		/// </summary>
		private void mnuClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Exceptions from TenUtils.goToAmazon are discarded, so a failure has no effect on the
		/// form.
		/// </summary>
		private void mnuAmazon_Click(object sender, System.EventArgs e)
		{
			try
			{
				TenUtils.goToAmazon();
			}
			catch 
			{
			}
		}

		/// <summary>
		/// Each tick clears stale status text, ends silent sessions past their end time, and
		/// collects due sessions into startList. The first pass starts once sessions with
		/// autoStartMode and repeating sessions without asking. The second pass schedules a prompt
		/// for what is left. Invalid sessions get staggered status messages. Finally the interval
		/// is set to 60 s, or to 1 s while any silent session runs.
		/// </summary>
		private void countDownTimer_Tick(object sender, System.EventArgs e)
        {
            if (this.lblStatus.Text.Length > 0)
            {
                // Example: text set at 10:00:00 is cleared by the first tick after 10:01:00.
                if ((DateTime.Now - this.statusDate).TotalMinutes > 1)
                {
                    this.lblStatus.Text = "";
                }
            }
            bool bChange = false;
            bool bSilent = false;
            // After an end, i-- makes the loop read the same index again, which matters when
            // ending a process takes it out of processList.
            for (int i = 0; i < this.realiveProcessList.processList.Count; i++)
            {
                RealiveProcessInfo pinfo = this.realiveProcessList.processList[i];
                if (pinfo.procType == RealiveProcessTypeEnum.Realive)
                {
                    if (pinfo.realiveRunMode == RealiveRunMode.silent)
                    {
                        bSilent = true;
                        // Silent sessions end once once.endDate has passed, whether or not
                        // autoEndMode is set.
                        if (pinfo.realiveHistory.realiveInfo.scheduleInfo.once.endDate <= DateTime.Now)
                        {
                            this.endSilentRealiveProcess(pinfo.realiveHistory);
                            this.setStatusText("実況（" + pinfo.realiveHistory.realiveInfo.RealiveName + "）を終了しました。");
                            i--;
                        }
                    }
                }
            }
            // Rebuilt on every tick from the current schedules.
            List<RealiveInfo> startList = new List<RealiveInfo>();
            foreach (RealiveInfo config in realiveList.realiveList)
            {
                switch (config.dataType)
                {
                    case RealiveDataType.category:
                        this.timerCheckCategory2(config, startList);
                        break;
                    case RealiveDataType.realive:
                        this.timerCheckRealive2(config, startList);
                        break;
                }
            }
            // The n-th failing session's message appears after 1000 + n*5000 ms. Example: the
            // third appears after 11 s, so the messages follow one another in the single status
            // label.
            int messageDelay = 0;
            for (int i = 0; i < startList.Count; i++)
            {
                RealiveInfo startInfo = startList[i];
                bool bNext = false;
                switch (startInfo.scheduleInfo.scheduleMode)
                {
                    case RealiveScheduleMode.once:
                        // Without share level 4, a silent once session is dropped from this tick's
                        // list and not started. It is still due, so the message returns on the
                        // next tick.
                        if (startInfo.realiveRunMode == RealiveRunMode.silent)
                        {
							if(!ShareCodeUtils.isShareLevel4(optionInfo, DateTime.Now))
							{
								this.setStatusText("実況（" + startInfo.RealiveName + "）はサイレントモード実況なので、実行するにはシェアウェアライセンスを取得する必要があります。");
								// Remove followed by i-- keeps the index on the next entry.
								startList.Remove(startInfo);
								i--;
								break;
							}
                        }
                        // Once sessions without autoStartMode are left for the prompt pass below.
                        if (startInfo.scheduleInfo.once.autoStartMode)
                        {
                            bNext = true;
                        }
                        break;
                    case RealiveScheduleMode.daily:
                    case RealiveScheduleMode.weekly:
                        // A repeating session with a next date is started now. timerCheckRealive2
                        // already counts it as due up to CountDownInterval seconds early. Example:
                        // with 60 and a run at 20:00:00, the start comes at the first tick at or
                        // after 19:59:00.
                        if (startInfo.nextRealiveDate == null)
                        {
                            startList.Remove(startInfo);
                            i--;
                            break;
                        }
                        bNext = true;
                        break;
                }
                if (bNext)
                {
                    String message = this.liveValidate(startInfo, optionInfo);
                    if (message != null)
                    {
                        // A one-shot timer: its Tick stops it first, so the message is set once.
                        Timer messageTimer = new Timer();
                        messageTimer.Interval = 1000 + (messageDelay * 5000);
                        messageTimer.Tick += new EventHandler((object pSender, EventArgs args) =>
                         {
                             messageTimer.Stop();
                             this.setStatusText(message);
                         });
                        messageTimer.Start();

                        messageDelay++;
                    }
                    else
                    {
                        // A once session leaves realiveList and the list box when it starts, so
                        // the list keeps only pending once sessions. Repeating sessions stay.
                        if (startInfo.scheduleInfo.scheduleMode == RealiveScheduleMode.once)
                        {
							realiveList.remove(startInfo);
							removeItem(startInfo);
                            bChange = true;
                        }
                        //実況をすぐに開始する場合
                        if (startInfo.category != null)
                        {
                            // historyList.convertCategory gives the history category matching the
                            // session's category.
                            RealiveHistory category = historyList.convertCategory(startInfo.category);
                            this.LiveStart(category, startInfo);
                        }
                        else
                        {
                            this.LiveStart(startInfo);
                        }
                        // Started sessions are dropped so the second pass sees only what was not
                        // started.
                        startList.Remove(startInfo);
                        i--;
                    }
                }
            }

            // Each session left here gets a prompt timer, unless one is already pending for it.
            for (int i = 0; i < startList.Count; i++)
            {
                RealiveInfo startInfo = startList[i];
                if (!this.liveWaitList.Contains(startInfo))
                {
                    String message = this.liveValidate(startInfo, optionInfo);
                    if (message != null)
                    {
                        Timer messageTimer = new Timer();
                        messageTimer.Interval = 1000 + (messageDelay * 5000);
                        messageTimer.Tick += new EventHandler((object pSender, EventArgs args) =>
                        {
                            messageTimer.Stop();
                            this.setStatusText(message);
                        });
                        messageTimer.Start();

                        messageDelay++;
                    }
                    else
                    {
                        // Added before the timer starts, so later ticks skip the session while its
                        // prompt is outstanding.
                        this.liveWaitList.Add(startInfo);
                        Timer startTimer = new Timer();
                        startTimer.Interval = 1000;
                        // The prompt runs from its own one-shot timer a second later, not inside
                        // this tick. bChange and bSilent are captured from the tick that created
                        // it.
                        startTimer.Tick += new EventHandler((object pSender, EventArgs args) =>
                        {
                            bool bStart = false;
                            startTimer.Stop();
                            DateTime now = DateTime.Now;
                            StringBuilder sbMessage = new StringBuilder();
                            // The time left is worked out again when the prompt runs, since the
                            // tick's check is a second old by then.
                            TimeSpan diffspan = startInfo.scheduleInfo.once.liveDate - now;
                            if (diffspan.TotalSeconds < 0)
                            {
                                //時間過ぎてるのに判定をすり抜けた
                                if (startInfo.realiveRunMode == RealiveRunMode.silent)
                                {
                                    sbMessage.Append(startInfo.RealiveName).Append("の実況予定時間を既に過ぎています。実況を開始します。");
                                    MessageDlgUtil.ShowInfoMessage(this, sbMessage.ToString());
                                    if (startInfo.scheduleInfo.scheduleMode == RealiveScheduleMode.once)
                                    {
										realiveList.remove(startInfo);
										removeItem(startInfo);
                                        bChange = true;
                                    }
                                    bStart = true;
                                }
                                else if (startInfo.realiveRunMode == RealiveRunMode.normal)
                                {
                                    sbMessage.Append(startInfo.RealiveName).Append("の実況予定時間を既に過ぎています。実況を開始しますか？");
                                    if (MessageDlgUtil.ShowConfirmMessage(this, sbMessage.ToString(), form_title) == DialogResult.Yes)
                                    {
                                        if (startInfo.scheduleInfo.scheduleMode == RealiveScheduleMode.once)
                                        {
											realiveList.remove(startInfo);
											removeItem(startInfo);
                                            bChange = true;
                                        }
                                        bStart = true;
                                    }
                                    else
                                    {
                                        sbMessage.Remove(0, sbMessage.Length);
                                        sbMessage.Append("実況を削除するか、実況日時の変更を行う必要があります。実況（").Append(startInfo.RealiveName).Append("）を削除しますか？");
                                        if (MessageDlgUtil.ShowConfirmMessage(this, sbMessage.ToString(), form_title) == DialogResult.Yes)
                                        {
											realiveList.remove(startInfo);
											removeItem(startInfo);
                                            MessageDlgUtil.ShowInfoMessage("実況（" + startInfo.RealiveName + "）を削除しました。", alert_title);
                                            bChange = true;
                                            liveWaitList.Remove(startInfo);
                                        }
                                        else
                                        {
                                            ChangeLiveDateDlg changeDlg = new ChangeLiveDateDlg(this, startInfo);
                                            changeDlg.ShowDialog();
                                            // ResultDate is stored without checking how the dialog
                                            // was closed.
                                            startInfo.scheduleInfo.once.liveDate = changeDlg.ResultDate;
                                            bChange = true;
                                            liveWaitList.Remove(startInfo);
                                        }
                                    }
                                }
                            }
                            else if (diffspan.TotalSeconds <= optionInfo.realive.CountDownInterval)
                            {
                                sbMessage.Append("間もなく").Append(startInfo.RealiveName).Append("の実況予定開始時間です。実況を開始しますか？");
                                if (MessageDlgUtil.ShowConfirmMessage(this, sbMessage.ToString(), form_title) == DialogResult.Yes)
                                {
									realiveList.remove(startInfo);
									removeItem(startInfo);
                                    bChange = true;
                                    bStart = true;
                                }
                                else
                                {
                                    sbMessage.Remove(0, sbMessage.Length);
                                    sbMessage.Append("実況を削除するか、実況日時の変更を行う必要があります。実況（").Append(startInfo.RealiveName).Append("）を削除しますか？");
                                    if (MessageDlgUtil.ShowConfirmMessage(this, sbMessage.ToString(), form_title) == DialogResult.Yes)
                                    {
										realiveList.remove(startInfo);
										removeItem(startInfo);
                                        MessageDlgUtil.ShowInfoMessage("実況（" + startInfo.RealiveName + "）を削除しました。", alert_title);
                                        bChange = true;
                                        liveWaitList.Remove(startInfo);
                                    }
                                    else
                                    {
                                        ChangeLiveDateDlg changeDlg = new ChangeLiveDateDlg(this, startInfo);
                                        changeDlg.ShowDialog();
                                        startInfo.scheduleInfo.once.liveDate = changeDlg.ResultDate;
                                        bChange = true;
                                        liveWaitList.Remove(startInfo);
                                    }
                                }
                            }

                            // Leaves the wait list before the start, then starts under the
                            // session's history category if it has one.
                            if (bStart)
                            {
                                liveWaitList.Remove(startInfo);
                                //実況をすぐに開始する場合
                                if (startInfo.category != null)
                                {
                                    RealiveHistory category = historyList.convertCategory(startInfo.category);
                                    this.LiveStart(category, startInfo);
                                }
                                else
                                {
                                    this.LiveStart(startInfo);
                                }
                            }
                            // The same save and interval rules as the end of the tick, applied
                            // again because this runs after the tick has returned.
                            if (bChange)
                            {
                                realiveList.SaveToFile();
                            }
                            else
                            {
                                countDownTimer.Interval = 60000;
                            }
                            if (bSilent)
                            {
                                countDownTimer.Interval = 1000;
                            }
                        });
                        startTimer.Start();
                    }
                }
			}
			// With changes saved, the interval stays at its previous value. Without changes it
			// drops to 60 s, and it goes back to 1 s whenever a silent session is running, so
			// silent end times are checked every second.
			if (bChange)
			{
				realiveList.SaveToFile();
			}
			else
			{
				this.countDownTimer.Interval = 60000;
            }
            if (bSilent)
            {
                this.countDownTimer.Interval = 1000;
            }
		}

        /// <summary>
        /// Walks a category depth-first, checking every nested session into startList. It returns
        /// true when anything in the subtree was due.
        /// </summary>
        private bool timerCheckCategory2(RealiveInfo category, List<RealiveInfo> startList)
        {
            bool ret = false;
            for (int j = 0; j < category.childs.Count; j++)
            {
                RealiveInfo config = category.childs[j];
                switch (config.dataType)
                {
                    case RealiveDataType.category:
                        // A subcategory with nothing due skips straight to the next child.
                        if(!this.timerCheckCategory2(config, startList))
                            continue;
                        ret = true;
                        break;
                    case RealiveDataType.realive:
                        if (this.timerCheckRealive2(config, startList))
                        {
                            ret = true;
                        }
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Adds the session to startList when it is due and returns whether it did. Sessions being
        /// edited are skipped. A once session needs liveDateFlag and is due once its time is past
        /// or within CountDownInterval. A repeating session needs share level 4 and a valid
        /// schedule. Its next run is computed once and cached in nextRealiveDate; it is skipped on
        /// error or limitOver, and due within CountDownInterval.
        /// </summary>
        private bool timerCheckRealive2(RealiveInfo realiveInfo, List<RealiveInfo> startList)
        {
            bool ret = false;
            if (realiveInfo.isEdited)
            {
                return false;
			}
			DateTime now = DateTime.Now;
            switch (realiveInfo.scheduleInfo.scheduleMode)
            {
                case RealiveScheduleMode.once:
					if (realiveInfo.scheduleInfo.once.liveDateFlag)
					{
						// Example: liveDate 20:00, now 19:58, CountDownInterval 180: 120 s is at
						// most 180, so the session is due.
						TimeSpan diffspan = realiveInfo.scheduleInfo.once.liveDate - now;
						// The two branches add the same way; the tick tells the past and near
						// cases apart again when its prompt runs.
						if (diffspan.TotalSeconds < 0)
						{
							startList.Add(realiveInfo);
							ret = true;
						}
						else if (diffspan.TotalSeconds <= optionInfo.realive.CountDownInterval)
						{
							startList.Add(realiveInfo);
							ret = true;
						}
                    }
                    break;
                case RealiveScheduleMode.daily:
                case RealiveScheduleMode.weekly:
                    if (!ShareCodeUtils.isShareLevel4(optionInfo, DateTime.Now))
                    {
                        break;
                    }
                    if (!realiveInfo.scheduleInfo.valid)
                    {
                        break;
                    }
                    if(realiveInfo.nextRealiveDate == null)
                    {
                        // Computed only while null, so the cached value holds until LiveStart or
                        // an edit clears it.
                        realiveInfo.nextRealiveDate = DateTimeUtils.getNextDateTime(realiveInfo);
                    }
                    if (realiveInfo.nextRealiveDate.error || realiveInfo.nextRealiveDate.limitOver)
                    {
                        break;
                    }
                    // A past start gives a negative difference, which also counts as due.
                    if ((realiveInfo.nextRealiveDate.startDate - now).TotalSeconds <= optionInfo.realive.CountDownInterval)
                    {
                        startList.Add(realiveInfo);
                        ret = true;
                    }
                    break;
            }
            return ret;
        }

		/// <summary>
		/// index must be the session's position in lstRealive and viewList. The item is removed
		/// only when the selected tree node is the session's category; the root's null Tag matches
		/// sessions in no category. index is then decremented. A category left with no children
		/// loses its tree node.
		/// </summary>
		private void removeItem(RealiveInfo realiveInfo, ref int index)
		{
			RealiveInfo selectCategory = null;
			if (this.treeCategory.SelectedNode != null)
			{
				selectCategory = (RealiveInfo)this.treeCategory.SelectedNode.Tag;
			}
			if(selectCategory == realiveInfo.category)
			{
				lstRealive.Items.RemoveAt(index);
                viewList.RemoveAt(index);
                --index;
            }
			if (realiveInfo.category != null && realiveInfo.category.childs.Count == 0)
			{
				removeCategoryItem(realiveInfo.category);
			}
		}

        /// <summary>
        /// Same as the overload above, but the position comes from viewList.IndexOf. Nothing
        /// changes in the list when the session is not shown.
        /// </summary>
        private void removeItem(RealiveInfo realiveInfo)
        {
            RealiveInfo selectCategory = null;
            if (this.treeCategory.SelectedNode != null)
            {
                selectCategory = (RealiveInfo)this.treeCategory.SelectedNode.Tag;
            }
            if (selectCategory == realiveInfo.category)
            {
                int index = viewList.IndexOf(realiveInfo);
                if (index != -1)
                {
                    lstRealive.Items.RemoveAt(index);
                    viewList.Remove(realiveInfo);
                }
            }
            if (realiveInfo.category != null && realiveInfo.category.childs.Count == 0)
            {
                removeCategoryItem(realiveInfo.category);
            }
        }

		/// <summary>
		/// Removes the category's node from under its parent's node, or from under the root for a
		/// top-level category. It then climbs to the parent when the parent has no children left.
		/// The check reads parent.childs, so the parent goes only if the category was already taken
		/// out of it in the data.
		/// </summary>
		private void removeCategoryItem(RealiveInfo category)
		{
			RealiveInfo parent = category.category;
			TreeNode parentNode = null;
			if(parent != null)
			{
				parentNode = getCategoryTreeNode(parent, false);
			}
			else
			{
				parentNode = treeCategory.Nodes[0];
			}
			TreeNode removeNode = null;
			// Nodes are matched by reference against Tag; no match leaves the tree unchanged.
			foreach(TreeNode node in parentNode.Nodes)
			{
				if((RealiveInfo)node.Tag == category)
				{
					removeNode = node;
					break;
				}
			}
			if(removeNode != null)
				parentNode.Nodes.Remove(removeNode);

			if(parent != null && parent.childs.Count == 0)
			{
				removeCategoryItem(parent);
			}
		}

		#endregion

		/// <summary>
		/// Opens the modal history editor and passes it this form and the history list.
		/// </summary>
		private void mnuEditHistory_Click(object sender, System.EventArgs e)
		{
			EditHistoryList dlg = new EditHistoryList(this, this.historyList);
			dlg.ShowDialog();
		}

		/// <summary>
		/// Removes the history's item from the top level of the history menu; a history without an
		/// item is ignored.
		/// </summary>
		public void removeHistoryMenu(RealiveHistory realiveHistory)
		{
			if (realiveHistory.menuItem != null)
			{
				this.mnuRealiveHistory.DropDownItems.Remove(realiveHistory.menuItem);
			}
		}

        /// <summary>
        /// Removes the item from the given parent menu, for histories nested in a category.
        /// </summary>
        public void removeHistoryMenu(ToolStripMenuItem parentMenuItem, RealiveHistory realiveHistory)
        {
            if (realiveHistory.menuItem != null)
            {
                parentMenuItem.DropDownItems.Remove(realiveHistory.menuItem);
            }
        }

        /// <summary>
        /// Overloads that take the item itself ignore null.
        /// </summary>
        public void removeHistoryMenu(ToolStripMenuItem menuItem)
        {
            if (menuItem != null)
            {
                this.mnuRealiveHistory.DropDownItems.Remove(menuItem);
            }
        }

        public void removeHistoryMenu(ToolStripMenuItem parentMenuItem, ToolStripMenuItem menuItem)
        {
            if (menuItem != null)
            {
                parentMenuItem.DropDownItems.Remove(menuItem);
            }
        }
        
		#region DropDownの色を変える
		/// <summary>
		/// The top-level menu text turns black while its drop-down is open and white again once it
		/// closes.
		/// </summary>
		private void DropDownOpeningEvent(object sender, System.EventArgs e)
		{
			((ToolStripMenuItem)sender).ForeColor = System.Drawing.Color.Black;
		}

		private void DropDownClosedEvent(object sender, System.EventArgs e)
		{
			((ToolStripMenuItem)sender).ForeColor = System.Drawing.Color.White;
		}

        /// <summary>
        /// Shows the version dialog modally.
        /// </summary>
        private void mnuVersion_Click(object sender, System.EventArgs e)
        {
            VersionInfoDlg dlg = new VersionInfoDlg();
            dlg.ShowDialog();
        }
		#endregion

        #region ヘルプ処理

        /// <summary>
        /// Position is restored only when left or top is non-zero, so 0,0 leaves the CenterScreen
        /// start position. Width and height are applied only when larger than the 640×360 minimum;
        /// a stored width of 600 is ignored. The command line runs last, once the window is on
        /// screen.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            if (this.iniFileInfo.left != 0 || this.iniFileInfo.top != 0)
            {
                Point location = new Point();
                location.X = this.iniFileInfo.left;
                location.Y = this.iniFileInfo.top;
                this.Location = location;
            }
            if (iniFileInfo.width > this.MinimumSize.Width)
            {
                this.Width = this.iniFileInfo.width;
            }
            if (iniFileInfo.height > this.MinimumSize.Height)
            {
                this.Height = this.iniFileInfo.height;
            }
            this.runCommandLine(commandLineInfo);
        }

        /// <summary>
        /// A null command line does nothing, and a parse error is shown and stops. A session id
        /// starts that session. An id that matches no session but does match a history is accepted
        /// quietly, since a once session leaves realiveList when it starts. A history id starts its
        /// replay.
        /// </summary>
        private void runCommandLine(CommandLineInfo commandLine)
        {
            if (commandLine != null)
            {
                if (commandLine.analyzedErrorInfo != null)
                {
                    MessageDlgUtil.ShowErrorMessage(this, commandLine.analyzedErrorInfo, form_title);
                    return;
                }
                if (commandLine.startRealiveId != null)
                {
                    RealiveInfo realive = realiveList.findRealiveInfo(commandLine.startRealiveId);
                    // A repeating session's next run is otherwise first computed by the timer's
                    // first tick, which comes after this.
                    if (realive != null && realive.scheduleInfo.scheduleMode != RealiveScheduleMode.once && realive.nextRealiveDate == null)
                    {
                        realive.nextRealiveDate = DateTimeUtils.getNextDateTime(realive);
                    }
                    if (realive == null)
                    {
                        if (!this.IsStartRealive(commandLine.startRealiveId))
                        {
                            MessageDlgUtil.ShowErrorMessage(this, "コマンドラインで指定された実況IDは存在しません。(ID:" + commandLine.startRealiveId + ")", form_title);
                            return;
                        }
                    }
                    else if (realive.category != null)
                    {
                        RealiveHistory category = historyList.convertCategory(realive.category);
                        this.LiveStart(category, realive);
                    }
                    else
                    {
                        this.LiveStart(realive);
                    }
                    // A repeating session's record of this run is saved, as the timer saves it.
                    if (realive != null && realive.scheduleInfo.scheduleMode != RealiveScheduleMode.once)
                    {
                        realiveList.SaveToFile();
                    }
                }
                if (commandLine.startHistoryId != null)
                {
                    // An unknown history id shows an error and stops.
                    RealiveHistory h = historyList.getHistory(commandLine.startHistoryId);
                    if (h == null)
                    {
                        MessageDlgUtil.ShowErrorMessage(this, "コマンドラインで指定された実況履歴IDは存在しません。(ID:" + commandLine.startHistoryId + ")", form_title);
                        return;
                    }
                    this.HistoryStart(h);
                }
            }
        }

        /// <summary>
        /// True when any top-level history's session carries this Id, which marks a session that
        /// has already run.
        /// </summary>
        private bool IsStartRealive(String realiveId)
        {
            bool bRet = false;
            foreach (RealiveHistory rh in historyList.historyList)
            {
                if (rh.realiveInfo != null && realiveId.Equals(rh.realiveInfo.Id))
                {
                    bRet = true;
                    break;
                }
            }
            return bRet;
        }
		#endregion

		#region　COPY DATA処理

		/// <summary>
		/// WM_COPYDATA (0x004A) is handed to messageWorker. messageWorker is null until the
		/// constructor creates it, and messages can arrive earlier. Every message, this one
		/// included, still goes on to the base handler.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			const int WM_COPYDATA = 0x004A;
			switch (m.Msg)
			{
				case WM_COPYDATA:
					if (messageWorker != null)
					{
						messageWorker.wmCopyDataMessage(ref m);
					}
					break;
			}
			base.WndProc(ref m);
		}
		#endregion

        /// <summary>
        /// The root has no Tag and shows the top-level sessions; any other node shows its
        /// category's direct sessions.
        /// </summary>
        private void treeCategory_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode node = e.Node;
            if (node.Tag != null)
            {
                RealiveInfo category = (RealiveInfo)node.Tag;
                this.showRealiveList(category);
            }
            else
            {
                this.showRealiveList();
            }
        }

		/// <summary>
		/// Closes the linked application process unless a tracked process uses the same process Id.
		/// A process that has already exited is only released. Every entry in processList is
		/// compared, including any that holds this appInfo.
		/// </summary>
		public void applicationClose(ApplicationInfo appInfo)
		{
			if (appInfo == null || appInfo.lockOnInfo == null) return;
			if (appInfo.lockOnInfo.LockOnProcess == null) return;
			
			if (appInfo.lockOnInfo.LockOnProcess.HasExited)
			{
				appInfo.lockOnInfo.LockOnProcess.Close();
				appInfo.lockOnInfo.LockOnProcess.Dispose();
				appInfo.lockOnInfo.LockOnProcess = null;
				return ;
			}
			for (int i = 0; i < realiveProcessList.processList.Count; i++)
			{
				RealiveProcessInfo otherProc = realiveProcessList.processList[i];
				ApplicationInfo otApp = otherProc.realiveHistory.realiveInfo.appInfo;
				if (otApp.lockOnInfo != null && otApp.lockOnInfo.LockOnProcess != null
					&& appInfo.lockOnInfo.LockOnProcess.Id == otApp.lockOnInfo.LockOnProcess.Id)
				{
					return;
				}
			}
			appInfo.lockOnInfo.LockOnProcess.CloseMainWindow();
			appInfo.lockOnInfo.LockOnProcess.Close();
			appInfo.lockOnInfo.LockOnProcess.Dispose();
			appInfo.lockOnInfo.LockOnProcess = null;
		}

		/// <summary>
		/// The same, except that targetProcessInfo itself is skipped in the comparison.
		/// </summary>
		public void applicationClose(RealiveProcessInfo targetProcessInfo)
		{
			ApplicationInfo appInfo = targetProcessInfo.realiveHistory.realiveInfo.appInfo;
			if (appInfo == null || appInfo.lockOnInfo == null) return;
			if (appInfo.lockOnInfo.LockOnProcess == null) return;
			
			if (appInfo.lockOnInfo.LockOnProcess.HasExited)
			{
				appInfo.lockOnInfo.LockOnProcess.Close();
				appInfo.lockOnInfo.LockOnProcess.Dispose();
				appInfo.lockOnInfo.LockOnProcess = null;
				return ;
			}
			for (int i = 0; i < this.realiveProcessList.processList.Count; i++)
			{
				RealiveProcessInfo otherProc = this.realiveProcessList.processList[i];
				if (otherProc == targetProcessInfo) continue;
				ApplicationInfo otApp = otherProc.realiveHistory.realiveInfo.appInfo;
				if (otApp.lockOnInfo != null && otApp.lockOnInfo.LockOnProcess != null
					&& appInfo.lockOnInfo.LockOnProcess.Id == otApp.lockOnInfo.LockOnProcess.Id)
				{
					return;
				}
			}
			appInfo.lockOnInfo.LockOnProcess.CloseMainWindow();
			appInfo.lockOnInfo.LockOnProcess.Close();
			appInfo.lockOnInfo.LockOnProcess.Dispose();
			appInfo.lockOnInfo.LockOnProcess = null;
		}

		/// <summary>
		/// Arguments arrive in a message, are parsed with CommandLineUtils.analyze and run like a
		/// startup command line. A null parse result is ignored.
		/// </summary>
		public void onRealiveCommandLine(RealiveCommandLineMessage message)
		{
			CommandLineInfo cinfo = CommandLineUtils.analyze(message.arg);
			if (cinfo != null)
			{
                this.runCommandLine(cinfo);
			}
		}

        /// <summary>
        /// Handles a process reporting its end. For a live session, values from the message's
        /// history are copied into the entry found in historyList. The process is then closed, the
        /// menu item added, the flags cleared and the history saved; a repeating session's record
        /// is updated too. For a replay, the entry is saved only if offsets, graph options or the
        /// NG count changed. Either way, an end message goes back to the process.
        /// </summary>
        public void onRealiveEnd(RealiveEndMessage message)
        {
            RealiveHistory endHistory = message.realiveHistory;
            RealiveHistory realiveHistory = this.historyList.getHistory(endHistory.historyId);
            // A history that is not in the list ends the handler with no reply.
            if (realiveHistory == null) return;
            RealiveProcessInfo procInfo = this.realiveProcessList.getRealiveProcessInfo(realiveHistory);
			procInfo.runStatus = RealiveRunStatus.Ended;
            if (procInfo.procType == RealiveProcessTypeEnum.Realive)
            {
                if(realiveHistory.realiveInfo.liveMedia.media == LiveMediaEnum.twitter
                    && this.twitterSearchWorker != null)
                {
                    // The null check covers an end that arrives after closing has released the
                    // worker.
                    this.twitterSearchWorker.removeProcess(procInfo);
                }
                realiveHistory.startDate = endHistory.startDate;
                realiveHistory.endDate = endHistory.endDate;
                realiveHistory.realiveInfo.appInfo.diffLeft = endHistory.realiveInfo.appInfo.diffLeft;
                realiveHistory.realiveInfo.appInfo.diffTop = endHistory.realiveInfo.appInfo.diffTop;
                realiveHistory.realiveInfo.appInfo.diffRight = endHistory.realiveInfo.appInfo.diffRight;
                realiveHistory.realiveInfo.appInfo.diffBottom = endHistory.realiveInfo.appInfo.diffBottom;
                realiveHistory.realiveInfo.scheduleInfo.once.isEndDate = endHistory.realiveInfo.scheduleInfo.once.isEndDate;
                realiveHistory.realiveInfo.scheduleInfo.once.endDate = endHistory.realiveInfo.scheduleInfo.once.endDate;
                realiveHistory.realiveInfo.scheduleInfo.once.autoEndMode = endHistory.realiveInfo.scheduleInfo.once.autoEndMode;
                realiveHistory.ngList = endHistory.ngList;
                realiveHistory.isGraphOption = endHistory.isGraphOption;
                realiveHistory.optionInfo = endHistory.optionInfo;
                this.realiveProcessList.closeRealiveProcess(realiveHistory);
                this.createAllHistoryMenu(realiveHistory);
                realiveHistory.isPlaying = false;
                realiveHistory.isRealive = false;
                realiveHistory.saveToFile();
                RealiveInfo realive = null;
                if (realiveHistory.realiveInfo.Id != null)
                {
                    realive = realiveList.findRealiveInfo(realiveHistory.realiveInfo.Id);
                }
				if (realive != null)
				{
					switch (realive.scheduleInfo.scheduleMode)
					{
						case RealiveScheduleMode.daily:
						case RealiveScheduleMode.weekly:
							// The record is found by the start date that LiveStart stored in it.
							RecordHistory currentRecord = realive.getRecordHistory(realiveHistory.startDate);
							if (currentRecord != null)
							{
								currentRecord.startDate = realiveHistory.startDate;
								currentRecord.endDate = realiveHistory.endDate;
								this.realiveList.SaveToFile();
							}
							break;
					}
				}
            }
            else if(procInfo.procType == RealiveProcessTypeEnum.History)
            {
                this.realiveProcessList.closeRealiveProcess(realiveHistory);
                realiveHistory.isPlaying = false;

				//履歴で表示項目を変更したら、保存する
                bool isChange = false;
                if (realiveHistory.realiveInfo.appInfo.diffLeft != endHistory.realiveInfo.appInfo.diffLeft
					|| realiveHistory.realiveInfo.appInfo.diffTop != endHistory.realiveInfo.appInfo.diffTop
					|| realiveHistory.realiveInfo.appInfo.diffRight != endHistory.realiveInfo.appInfo.diffRight
					|| realiveHistory.realiveInfo.appInfo.diffBottom != endHistory.realiveInfo.appInfo.diffBottom)
				{
					realiveHistory.realiveInfo.appInfo.diffLeft = endHistory.realiveInfo.appInfo.diffLeft;
					realiveHistory.realiveInfo.appInfo.diffTop = endHistory.realiveInfo.appInfo.diffTop;
					realiveHistory.realiveInfo.appInfo.diffRight = endHistory.realiveInfo.appInfo.diffRight;
					realiveHistory.realiveInfo.appInfo.diffBottom = endHistory.realiveInfo.appInfo.diffBottom;
					isChange = true;
				}
                realiveHistory.isGraphOption = endHistory.isGraphOption;
				if (realiveHistory.optionInfo.graphViewOption.isModified(endHistory.optionInfo.graphViewOption))
				{
					realiveHistory.optionInfo.graphViewOption = endHistory.optionInfo.graphViewOption;
					realiveHistory.isGraphOption = true;
					isChange = true;
				}
                // Only a change in the number of NG entries counts as a change here.
                if (realiveHistory.ngList.Count != endHistory.ngList.Count)
                {
                    realiveHistory.ngList = endHistory.ngList;
                    isChange = true;
                }
                if (isChange)
                {
                    realiveHistory.saveToFile();
                }
            }

            // The reply goes out 100 ms later from a one-shot UI timer, after this handler has
            // returned.
            Timer closeTimer = new Timer();
            closeTimer.Interval = 100;
            closeTimer.Tick += new EventHandler((object sender, EventArgs args) =>
                {
                    closeTimer.Stop();
                    this.closeRealiveProcessMessage(procInfo);
                });
            closeTimer.Start();
        }

        /// <summary>
        /// Ends a silent session from this side. It is used by the timer when the end time passes,
        /// and by SilentModeListDlg.
        /// </summary>
        private void endSilentRealiveProcess(RealiveHistory realiveHistory)
        {
            RealiveProcessInfo procInfo = this.realiveProcessList.getRealiveProcessInfo(realiveHistory);
            this.endSilentRealiveProcess(procInfo);
        }

        /// <summary>
        /// Sets endDate to now, closes the process, adds the menu item, clears the flags, saves,
        /// and updates the repeating record. No end message is sent to the process here.
        /// </summary>
        private void endSilentRealiveProcess(RealiveProcessInfo procInfo)
        {
            RealiveHistory realiveHistory = procInfo.realiveHistory;
            if (realiveHistory.realiveInfo.liveMedia.media == LiveMediaEnum.twitter && this.twitterSearchWorker != null)
            {
                this.twitterSearchWorker.removeProcess(procInfo);
            }
            realiveHistory.endDate = DateTime.Now;
            this.realiveProcessList.closeRealiveProcess(realiveHistory);
            this.createAllHistoryMenu(realiveHistory);
            realiveHistory.isPlaying = false;
            realiveHistory.isRealive = false;
            realiveHistory.saveToFile();
            RealiveInfo realive = null;
            if (realiveHistory.realiveInfo.Id != null)
            {
                realive = realiveList.findRealiveInfo(realiveHistory.realiveInfo.Id);
            }
            if (realive != null)
            {
                switch (realive.scheduleInfo.scheduleMode)
                {
                    case RealiveScheduleMode.daily:
                    case RealiveScheduleMode.weekly:
                        RecordHistory currentRecord = realive.getRecordHistory(realiveHistory.startDate);
                        if (currentRecord != null)
                        {
                            currentRecord.startDate = realiveHistory.startDate;
                            currentRecord.endDate = realiveHistory.endDate;
                            this.realiveList.SaveToFile();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Sends a RealiveEndMessage with the process's history to the process's own TCP port.
        /// </summary>
        public void closeRealiveProcessMessage(RealiveProcessInfo procInfo)
        {
            RealiveEndMessage message = new RealiveEndMessage();
            message.realiveHistory = procInfo.realiveHistory;
            message.sendTcp(procInfo.tcpPort);
        }

		/// <summary>
		/// A process announces itself by TCP port. Its entry may not be registered yet, so the port
		/// is polled up to 20 times at 100 ms, about two seconds, while DoEvents keeps the window
		/// responding. After that the message is dropped. A live session starts its linked
		/// application and is answered with the start data. A replay is handled only from
		/// StartWait. A start failure marks Error and sends error -1 or -2.
		/// </summary>
		public void onStartProcess(RealiveStartMessage message)
		{
			RealiveProcessInfo procInfo = this.realiveProcessList.getRealiveProcessInfo(message.tcpPort);
            int count = 0;
            while (procInfo == null)
            {
                System.Threading.Thread.Sleep(100);
                Application.DoEvents();
                procInfo = this.realiveProcessList.getRealiveProcessInfo(message.tcpPort);
                count++;
                if (count >= 20)
                {
                    break;
                }
            }
            if (procInfo == null) return;
			switch(procInfo.procType)
			{
				case RealiveProcessTypeEnum.Realive:
					try
					{
						// GetApplicationProcess throwing sends the code to the catch below.
						TransUtils.GetApplicationProcess(procInfo.realiveHistory.realiveInfo);
						// The reply goes out 100 ms later from a UI timer, after this handler has
						// returned, rather than from inside the message handler. The session counts
						// as requested once it is sent, so the data worker's first message reaches the
						// process after it.
						Timer messageTimer = new Timer();
						messageTimer.Interval = 100;
						messageTimer.Tick += new EventHandler((object sender, EventArgs args) =>
							{
								messageTimer.Stop();
								RealiveStartMessage res = new RealiveStartMessage(procInfo);
								res.iniFileInfo = this.iniFileInfo;
								res.sendTcp(procInfo.tcpPort);
								procInfo.runStatus = RealiveRunStatus.Requested;
							});
						messageTimer.Start();
					}
					catch (Exception)
					{
						procInfo.runStatus = RealiveRunStatus.Error;
						Timer messageTimer = new Timer();
						messageTimer.Interval = 100;
						messageTimer.Tick += new EventHandler((object sender, EventArgs args) =>
							{
								messageTimer.Stop();
								MessageDlgUtil.ShowErrorMessage(this, "連携アプリケーションの起動に失敗しました。アプリケーションの設定を見直してください。", this.Text);
								RealiveErrorMessage errMessage = new RealiveErrorMessage();
								// Error code -1 answers a live session, -2 a replay.
								errMessage.errorCode = -1;
								errMessage.iniFileInfo = this.iniFileInfo;
								errMessage.sendTcp(procInfo.tcpPort);
							});
						messageTimer.Start();
					}
					break;
				case RealiveProcessTypeEnum.History:
					// A replay not waiting to start ignores the message.
					if(procInfo.runStatus != RealiveRunStatus.StartWait)
						return;

					RealiveHistory realiveHistory = procInfo.realiveHistory;

					try
					{
						TransUtils.GetApplicationProcess(realiveHistory.realiveInfo);
						// Unlike a live session, a replay is marked Requested before its reply is
						// sent.
						procInfo.runStatus = RealiveRunStatus.Requested;
						Timer messageTimer = new Timer();
						messageTimer.Interval = 100;
						messageTimer.Tick += new EventHandler((object sender, EventArgs args) =>
						{
							messageTimer.Stop();
                            RealiveStartMessage res = new RealiveStartMessage(procInfo);
                            res.iniFileInfo = this.iniFileInfo;
							res.sendTcp(procInfo.tcpPort);
						});
						messageTimer.Start();
					}
					catch (Exception)
					{
						procInfo.runStatus = RealiveRunStatus.Error;
						Timer messageTimer = new Timer();
						messageTimer.Interval = 100;
						messageTimer.Tick += new EventHandler((object sender, EventArgs args) =>
						{
							messageTimer.Stop();
							MessageDlgUtil.ShowErrorMessage(this, "連携アプリケーションの起動に失敗しました。アプリケーションの設定を見直してください。", this.Text);
                            RealiveErrorMessage errMessage = new RealiveErrorMessage();
                            errMessage.errorCode = -2;
                            errMessage.iniFileInfo = this.iniFileInfo;
                            errMessage.sendTcp(procInfo.tcpPort);					
						});
						messageTimer.Start();
					}
					break;
			}
		}

		/// <summary>
		/// Codes other than the two handled here are ignored. -20001 ends the process, clears
		/// isPlaying and replies with -2. -10001 ends a live session with endDate equal to
		/// startDate, sets isError, saves the history and any repeating record, and replies with
		/// -1. Both replies go out 100 ms later from a one-shot timer.
		/// </summary>
		public void onRealiveError(RealiveErrorMessage message)
		{
			switch (message.errorCode)
			{
				case -20001:
                    RealiveProcessInfo procInfo1 = this.realiveProcessList.getRealiveProcessInfo(message.tcpPort);
                    if (procInfo1 == null) return;
					procInfo1.runStatus = RealiveRunStatus.Ended;
					this.realiveProcessList.closeRealiveProcess(procInfo1.realiveHistory);
					procInfo1.realiveHistory.isPlaying = false;
					Timer closeTimer = new Timer();
					closeTimer.Interval = 100;
					closeTimer.Tick += new EventHandler((object sender, EventArgs args) =>
						{
							closeTimer.Stop();
							RealiveErrorMessage errMessage = new RealiveErrorMessage();
							errMessage.errorCode = -2;
							errMessage.iniFileInfo = this.iniFileInfo;
							errMessage.sendTcp(procInfo1.tcpPort);
						});
					closeTimer.Start();
					break;
				case -10001:
					RealiveProcessInfo procInfo2 = this.realiveProcessList.getRealiveProcessInfo(message.tcpPort);
					if (procInfo2 == null) return;
					procInfo2.runStatus = RealiveRunStatus.Ended;
					RealiveHistory errorHistory = procInfo2.realiveHistory;
					if (errorHistory.realiveInfo.liveMedia.media == LiveMediaEnum.twitter)
					{
						this.twitterSearchWorker.removeProcess(procInfo2);
					}
					// Example: a start at 20:00 records an end at 20:00, a run of zero length.
					errorHistory.endDate = errorHistory.startDate;
					this.realiveProcessList.closeRealiveProcess(errorHistory);
					errorHistory.isRealive = false;
					errorHistory.isPlaying = false;
					errorHistory.isError = true;
					errorHistory.saveToFile();
					RealiveInfo realive = null;
					if (errorHistory.realiveInfo.Id != null)
					{
						realive = realiveList.findRealiveInfo(errorHistory.realiveInfo.Id);
					}
					if (realive != null)
					{
						switch (realive.scheduleInfo.scheduleMode)
						{
							case RealiveScheduleMode.daily:
							case RealiveScheduleMode.weekly:
								RecordHistory currentRecord = realive.getRecordHistory(errorHistory.startDate);
								if (currentRecord != null)
								{
									currentRecord.startDate = errorHistory.startDate;
									currentRecord.endDate = errorHistory.endDate;
									this.realiveList.SaveToFile();
								}
								break;
						}
					}
					Timer closeTimer2 = new Timer();
					closeTimer2.Interval = 100;
					closeTimer2.Tick += new EventHandler((object sender, EventArgs args) =>
						{
							closeTimer2.Stop();
							RealiveErrorMessage errMessage = new RealiveErrorMessage();
							errMessage.errorCode = -1;
							errMessage.iniFileInfo = this.iniFileInfo;
							errMessage.sendTcp(procInfo2.tcpPort);
						});
					closeTimer2.Start();
					break;
			}
		}

		/// <summary>
		/// The application lookup and the reply run 100 ms later from a one-shot timer. On success
		/// the reply carries the lock-on process Id. Any exception, including a missing lock-on
		/// process, replies with error -3.
		/// </summary>
		public void onAppRequest(RealiveAppRequestMessage message)
		{
			RealiveProcessInfo procInfo = this.realiveProcessList.getRealiveProcessInfo(message.tcpPort);
			if (procInfo == null) return;
			RealiveHistory realiveHistory = procInfo.realiveHistory;
			Timer appTimer = new Timer();
			appTimer.Interval = 100;
			appTimer.Tick += new EventHandler((object sender, EventArgs args) =>
				{
					appTimer.Stop();
					try
					{
						TransUtils.GetApplicationProcess(realiveHistory.realiveInfo);
						RealiveAppResponseMessage appResMessage = new RealiveAppResponseMessage();
						appResMessage.appProcessId = realiveHistory.realiveInfo.appInfo.lockOnInfo.LockOnProcess.Id;
						appResMessage.sendTcp(procInfo.tcpPort);
					}
					catch
					{
						RealiveErrorMessage errMessage = new RealiveErrorMessage();
						errMessage.errorCode = -3;
						errMessage.iniFileInfo = this.iniFileInfo;
						errMessage.sendTcp(procInfo.tcpPort);
					}
				});
			appTimer.Start();
		}

		/// <summary>
		/// Copies options, NG list, window offsets and end-time settings from a running process
		/// into the stored history and saves it. Unknown histories are ignored.
		/// </summary>
		public void onRealiveModify(RealiveModifyMessage message)
		{
			RealiveHistory endHistory = message.realiveHistory;
			RealiveHistory realiveHistory = this.historyList.getHistory(endHistory.historyId);
			if (realiveHistory != null)
			{
				this.realiveProcessList.getRealiveProcessInfo(realiveHistory);
				realiveHistory.isGraphOption = endHistory.isGraphOption;
				// shareCodeAnalyze keeps this side's value; it is written into the incoming
				// options before they replace the stored ones.
				endHistory.optionInfo.shareCodeAnalyze = realiveHistory.optionInfo.shareCodeAnalyze;
				realiveHistory.optionInfo = endHistory.optionInfo;
                realiveHistory.ngList = endHistory.ngList;
                realiveHistory.realiveInfo.appInfo.diffLeft = endHistory.realiveInfo.appInfo.diffLeft;
                realiveHistory.realiveInfo.appInfo.diffTop = endHistory.realiveInfo.appInfo.diffTop;
                realiveHistory.realiveInfo.appInfo.diffRight = endHistory.realiveInfo.appInfo.diffRight;
                realiveHistory.realiveInfo.appInfo.diffBottom = endHistory.realiveInfo.appInfo.diffBottom;
                realiveHistory.realiveInfo.scheduleInfo.once.isEndDate = endHistory.realiveInfo.scheduleInfo.once.isEndDate;
                realiveHistory.realiveInfo.scheduleInfo.once.endDate = endHistory.realiveInfo.scheduleInfo.once.endDate;
                realiveHistory.realiveInfo.scheduleInfo.once.autoEndMode = endHistory.realiveInfo.scheduleInfo.once.autoEndMode;
                realiveHistory.saveToFile();
            }
        }

        /// <summary>
        /// The lookup, the post and the reply all run on a new thread, so the handler returns at
        /// once. The reply is whatever postComment returns, sent to the process's port.
        /// </summary>
        public void onPostRequest(PostCommentRequestMessage message)
        {
            System.Threading.Thread postThread = new System.Threading.Thread(new System.Threading.ThreadStart(() =>
            {
                RealiveProcessInfo procInfo = realiveProcessList.getRealiveProcessInfo(message.tcpPort);
                if (procInfo == null) return;
                procInfo.realiveDataWorker.postComment(message).sendTcp(procInfo.tcpPort);
            }));
            postThread.Start();
        }
        
        #region TwitterSearchThread用
        
		/// <summary>
		/// Creates and starts the worker with the current options.
		/// </summary>
		private void createTwitterSearchProcess()
		{
            twitterSearchWorker = new TwitterSearchWorker(optionInfo);
            twitterSearchWorker.doStart();
		}

		/// <summary>
		/// Safe to call when the worker is already gone; the field is null afterwards.
		/// </summary>
		private void endTwitterSearchProcess()
		{
			if (twitterSearchWorker != null)
			{
				twitterSearchWorker.doEnd();
				twitterSearchWorker = null;
			}
		}

		/// <summary>
		/// Gives the process's search the session's current hashtag, keyed by the process's TCP
		/// port.
		/// </summary>
		public void onTwitterSearchModifyProcess(TwitterSearchModifyMessage message)
		{
			twitterSearchWorker.changeKeyword(message.tcpPort, message.realiveHistory.realiveInfo.liveMedia.HashTag);
		}
		#endregion

		#region NichDataWorker Thread用
        
		/// <summary>
		/// Passes the new thread info only to a NichDataWorker; other workers or unknown ports are
		/// ignored.
		/// </summary>
		public void onCurrentThreadChange(NichThreadInfoMessage message)
		{
            RealiveProcessInfo procInfo = this.realiveProcessList.getRealiveProcessInfo(message.tcpPort);
            if (procInfo == null) return;
            if (procInfo.realiveDataWorker == null) return;
            if (procInfo.realiveDataWorker is NichDataWorker)
            {
                (procInfo.realiveDataWorker as NichDataWorker).setThreadInfo(message.threadInfo);
            }
		}

		/// <summary>
		/// Sets the next thread when one was sent, and turns selectMode off either way.
		/// </summary>
		public void onNextThreadResponse(NichThreadInfoMessage message)
		{
            RealiveProcessInfo procInfo = this.realiveProcessList.getRealiveProcessInfo(message.tcpPort);
            if (procInfo == null) return;
            if (procInfo.realiveDataWorker == null) return;
            if (procInfo.realiveDataWorker is NichDataWorker)
            {
                NichDataWorker worker = (procInfo.realiveDataWorker as NichDataWorker);
                if (message.threadInfo != null)
                {
                    worker.setNextThreadInfo(message.threadInfo);
                }
                worker.selectMode = false;
            }
		}
		#endregion

		/// <summary>
		/// Stores the window position and size that MainForm_Shown restores on the next start.
		/// </summary>
		private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			iniFileInfo.left = this.Left;
			iniFileInfo.top = this.Top;
			iniFileInfo.width = this.Width;
			iniFileInfo.height = this.Height;
			iniFileInfo.saveToFile();
		}

        /// <summary>
        /// Lets the user pick a .rpk package and loads it.
        /// </summary>
        private void mnuLoadPackage_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = "実況履歴パッケージファイルを開く";
            ofd.Filter = "DalvoDex Packageファイル|*.rpk";
            DialogResult result = ofd.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                this.loadPackageFile(ofd.FileName);
            }
        }

        /// <summary>
        /// Reads the package into a RealiveHistory that gets a copy of the current options,
        /// optionally applying a template's application settings. If LoadPackageDlg returns OK, the
        /// session gets a new id and the history is registered, given a menu item and saved. Any
        /// exception shows one error. The temporary directory is deleted in finally, on every path
        /// once the history object exists.
        /// </summary>
        public void loadPackageFile(String stPackageFile)
        {
            TemplateInfo selectTemplate = null;
            RealiveHistory readPackageRealiveHistory = null;
            try
            {
                readPackageRealiveHistory = new RealiveHistory();
                readPackageRealiveHistory.loadPackageFile(stPackageFile);
                readPackageRealiveHistory.optionInfo = optionInfo.Clone();
                if (templateList.Count > 0)
                {
                    DialogResult result = MessageDlgUtil.ShowConfirmMessage(this, "アプリケーションテンプレートを使用しますか？", alert_title);
                    if (result == DialogResult.Yes)
                    {
                        SelectTemplateDlg selectDlg = new SelectTemplateDlg(templateList);
                        DialogResult selectResult = selectDlg.ShowDialog();
                        if (selectResult == DialogResult.OK)
                        {
                            selectTemplate = selectDlg.selectTemplate;
                            // Only the application path, arguments, position mode and offsets come
                            // from the template.
                            readPackageRealiveHistory.realiveInfo.appInfo.AppPath = selectTemplate.appInfo.AppPath;
                            readPackageRealiveHistory.realiveInfo.appInfo.Args = selectTemplate.appInfo.Args;
                            readPackageRealiveHistory.realiveInfo.appInfo.positionMode = selectTemplate.appInfo.positionMode;
                            readPackageRealiveHistory.realiveInfo.appInfo.diffLeft = selectTemplate.appInfo.diffLeft;
                            readPackageRealiveHistory.realiveInfo.appInfo.diffTop = selectTemplate.appInfo.diffTop;
                            readPackageRealiveHistory.realiveInfo.appInfo.diffRight = selectTemplate.appInfo.diffRight;
                            readPackageRealiveHistory.realiveInfo.appInfo.diffBottom = selectTemplate.appInfo.diffBottom;
                        }
                    }
                }
                LoadPackageDlg dlg = new LoadPackageDlg(readPackageRealiveHistory, this);
                DialogResult resultDlg = dlg.ShowDialog(this);
                if (resultDlg == DialogResult.OK)
                {
                    this.realiveList.makeId(readPackageRealiveHistory.realiveInfo);
                    // Runs after makeId, with the history carrying its new session id.
                    this.historyList.recreate(readPackageRealiveHistory);
                    if (dlg.category != null)
                    {
                        dlg.category.childs.Add(readPackageRealiveHistory);
						this.setHistoryMenuItem(readPackageRealiveHistory, dlg.category.menuItem);
                    }
                    else
                    {
                        this.historyList.Add(readPackageRealiveHistory);
						this.setHistoryMenuItem(readPackageRealiveHistory);
					}
                    readPackageRealiveHistory.saveToFile();
                    this.historyList.saveToFile();
                    MessageDlgUtil.ShowInfoMessage(this, "実況履歴を登録しました。");

                }
            }
            catch
            {
                MessageDlgUtil.ShowErrorMessage(this, "実況履歴パッケージのロードに失敗しました。");
            }
            finally
            {
                if (readPackageRealiveHistory != null)
                {
                    readPackageRealiveHistory.deleteTmpDirectory();
                }
            }
		}

        /// <summary>
        /// Opens the main manual page through HelpUtils.show.
        /// </summary>
        private void mnuItemHelp_Click(object sender, EventArgs e)
        {
            HelpUtils.show("http://help.example/overlay_manual_main");
		}

		/// <summary>
		/// Opens the manual page for this window.
		/// </summary>
		private void mnuDispHelp_Click(object sender, EventArgs e)
		{
			HelpUtils.show("http://help.example/overlay_manual6");
		}

        /// <summary>
        /// The dialog can end silent sessions through its event, which lands in
        /// endSilentRealiveProcess.
        /// </summary>
        private void mnuSilentRealive_Click(object sender, EventArgs e)
        {
            SilentModeListDlg dlg = new SilentModeListDlg(this.realiveProcessList);
            dlg.onEndSilentProcess += new SilentModeListDlg.EndSilentProcessDelegate(this.endSilentRealiveProcess);
            dlg.ShowDialog(this);
        }

        #region リアライブ生成処理
        /// <summary>
        /// Creates a once session, optionally from a template. A session without a scheduled date
        /// gets an id and starts at once without being stored in realiveList. A dated one is stored
        /// under its category or at the top level and saved. It is then shown by selecting its
        /// node, or added to the list when that node is already selected.
        /// </summary>
        private void mnuNewOnceRealive_Click(object sender, System.EventArgs e)
        {
            TemplateInfo selectTemplate = null;
            //-------------------------
            // テンプレート確認
            //-------------------------
            if (templateList.Count > 0)
            {
                DialogResult result = MessageDlgUtil.ShowConfirmMessage(this, "アプリケーションテンプレートを使用しますか？", alert_title);
                if (result == DialogResult.Yes)
                {
                    SelectTemplateDlg selectDlg = new SelectTemplateDlg(templateList);
                    DialogResult selectResult = selectDlg.ShowDialog();
                    if (selectResult == DialogResult.OK)
                    {
                        selectTemplate = selectDlg.selectTemplate;
                    }
                }
            }
            NewRealive newRealive;
            if (selectTemplate == null)
            {
                newRealive = new NewRealive(this);
            }
            else
            {
                newRealive = new NewRealive(this, selectTemplate);
            }
            DialogResult resultDlg = newRealive.ShowDialog(this);
            if (resultDlg == DialogResult.OK)
            {
                RealiveInfo realiveInfo = newRealive.realiveInfo;
                if (!realiveInfo.scheduleInfo.once.liveDateFlag)
                {
                    this.realiveList.makeId(realiveInfo);
                    if (newRealive.category != null)
                    {
                        this.LiveStart(newRealive.category, realiveInfo);
                    }
                    else
                    {
                        this.LiveStart(realiveInfo);
                    }
                }
                else
                {
					realiveList.makeId(realiveInfo);

                    TreeNode parentNode = null;
                    if (newRealive.category != null)
                    {
                        RealiveInfo newCategory = realiveList.convertCategory(newRealive.category);
                        // The node is looked up, and created if needed, before the session joins
                        // the category.
                        parentNode = getCategoryTreeNode(newCategory, true);
                        newCategory.childs.Add(realiveInfo);
                        realiveInfo.category = newCategory;
                    }
                    else
                    {
                        //-------------------------------
                        // リストの再設定
                        //-------------------------------
                        parentNode = treeCategory.Nodes[0];
                        realiveList.Add(realiveInfo);
                    }
                    this.realiveList.SaveToFile();
                    if (this.treeCategory.SelectedNode != parentNode)
                    {
                        treeCategory.SelectedNode = parentNode;
                    }
                    else
                    {
                        lstRealive.Items.Add(realiveInfo.RealiveName);
                        viewList.Add(realiveInfo);
                    }
                    MessageDlgUtil.ShowInfoMessage(this, "実況を作成しました。");
                }
            }
        }

        /// <summary>
        /// Creates a repeating session; share level 4 is required. The new session is always stored
        /// and saved, and its start is left to the timer.
        /// </summary>
        private void mnuNewRepeatRealive_Click(object sender, EventArgs e)
        {
            TemplateInfo selectTemplate = null;
			if (!ShareCodeUtils.isShareLevel4(this.optionInfo, DateTime.Now))
			{
				MessageDlgUtil.ShowErrorMessage(this, "本機能を使用するには、シェアウェアLv4のライセンスの取得を行う必要があります。", this.Text);
				return;
			}
            //-------------------------
            // テンプレート確認
            //-------------------------
            if (templateList.Count > 0)
            {
                DialogResult result = MessageDlgUtil.ShowConfirmMessage(this, "アプリケーションテンプレートを使用しますか？", alert_title);
                if (result == DialogResult.Yes)
                {
                    SelectTemplateDlg selectDlg = new SelectTemplateDlg(templateList);
                    DialogResult selectResult = selectDlg.ShowDialog();
                    if (selectResult == DialogResult.OK)
                    {
                        selectTemplate = selectDlg.selectTemplate;
                    }
                }
            }
            ScheduleRealiveDlg newDlg;
            if (selectTemplate == null)
            {
                newDlg = new ScheduleRealiveDlg(this);
            }
            else
            {
                newDlg = new ScheduleRealiveDlg(this, selectTemplate);
            }
            DialogResult resultDlg = newDlg.ShowDialog(this);
            if (resultDlg == DialogResult.OK)
            {
                RealiveInfo realiveInfo = newDlg.realiveInfo;
				realiveList.makeId(realiveInfo);
                TreeNode parentNode = null;
                if(newDlg.category != null)
                {
                    RealiveInfo newCategory = realiveList.convertCategory(newDlg.category);
                    parentNode = getCategoryTreeNode(newCategory, true);
                    newCategory.childs.Add(realiveInfo);
                    realiveInfo.category = newCategory;
                }
                else
                {
                    //-------------------------------
                    // リストの再設定
                    //-------------------------------
                    parentNode = treeCategory.Nodes[0];
                    realiveList.Add(realiveInfo);
                }
                this.realiveList.SaveToFile();
                if (this.treeCategory.SelectedNode != parentNode)
                {
                    treeCategory.SelectedNode = parentNode;
                }
                else
                {
                    lstRealive.Items.Add(realiveInfo.RealiveName);
                    viewList.Add(realiveInfo);
                }
                MessageDlgUtil.ShowInfoMessage(this, "実況を作成しました。");
            }
        }

        /// <summary>
        /// TCNoteの実況から実況を作成する。opMode 0 は複製した新規実況、1 はTCNote実況とリンクした実況。
        /// 実況名、媒体、開始・終了日時をTCNote実況から取り、ルートカテゴリに追加する。
        /// アプリケーションは作成後に実況の編集で指定する。
        /// </summary>
        public void createNewRealive(MelneLin.data.RealiveApiInfo apiInfo, int opMode)
        {
            RealiveInfo realiveInfo = new RealiveInfo();
            realiveInfo.RealiveName = apiInfo.realiveName;
            MelneLin.data.RealiveMediaInfo media = apiInfo.media;
            switch (media.mediaType)
            {
                case MelneLin.data.MediaInfoEnum.media2ch:
                    // sc and open map to their own board types; any other board type becomes net,
                    // which liveValidate refuses to start.
                    Board2chType boardType = media.boardType == MelneLin.data.BoardType.sc ? Board2chType.sc
                        : media.boardType == MelneLin.data.BoardType.open ? Board2chType.open : Board2chType.net;
                    realiveInfo.liveMedia.media = LiveMediaEnum.live2ch;
                    realiveInfo.liveMedia.boardType = boardType;
                    realiveInfo.liveMedia.boardInfo = new Board2chInfo(media.boardInfo.boardName, media.boardInfo.boardUrl, boardType);
                    realiveInfo.liveMedia.thread = media.threadName;
                    realiveInfo.liveMedia.useRegExp = media.regExp;
                    break;
                case MelneLin.data.MediaInfoEnum.mediaTwitter:
                    realiveInfo.liveMedia.media = LiveMediaEnum.twitter;
                    realiveInfo.liveMedia.HashTag = media.hashTag;
                    break;
                case MelneLin.data.MediaInfoEnum.mediaNico:
                    NicoChannelListInfo channel;
                    // Radio channels carry their radikoId; channel types other than radio and bs
                    // use the base channel info.
                    switch ((NicoChannelType)media.channelInfo.channelType)
                    {
                        case NicoChannelType.radio:
                            channel = new NicoRadioChannelListInfo { radikoId = media.channelInfo.radikoId };
                            break;
                        case NicoChannelType.bs:
                            channel = new NicoBsChannelListInfo();
                            break;
                        default:
                            channel = new NicoChannelListInfo();
                            break;
                    }
                    channel.channelId = media.channelInfo.channelId;
                    channel.no = media.channelInfo.no;
                    channel.channelName = media.channelInfo.channelName;
                    channel.videoId = media.channelInfo.videoId;
                    realiveInfo.liveMedia.media = LiveMediaEnum.liveNico;
                    realiveInfo.liveMedia.channelListInfo = channel;
                    break;
            }
            OnceScheduleInfo once = new OnceScheduleInfo();
            once.liveDateFlag = true;
            once.liveDate = apiInfo.startDate;
            // An end date only counts when it is after the start. Example: equal start and end
            // give isEndDate false.
            once.isEndDate = apiInfo.endDate > apiInfo.startDate;
            once.endDate = apiInfo.endDate;
            realiveInfo.scheduleInfo.once = once;
            // Only opMode 1 links the session to the TCNote one; any other value makes a plain
            // copy.
            if (opMode == 1)
            {
                realiveInfo.realiveType = RealiveType.melnelin;
                realiveInfo.melneLinId = apiInfo.realiveId;
            }

            // The session goes to the top level, so the root node is the one shown afterwards.
            realiveList.makeId(realiveInfo);
            realiveList.Add(realiveInfo);
            realiveList.SaveToFile();
            TreeNode parentNode = treeCategory.Nodes[0];
            if (this.treeCategory.SelectedNode != parentNode)
            {
                treeCategory.SelectedNode = parentNode;
            }
            else
            {
                lstRealive.Items.Add(realiveInfo.RealiveName);
                viewList.Add(realiveInfo);
            }
            MessageDlgUtil.ShowInfoMessage(this, "実況を作成しました。");
        }
        #endregion

        /// <summary>
        /// Sets the status text and stamps the time the tick uses for its one-minute clearing.
        /// </summary>
        private void setStatusText(String message)
        {
            lblStatus.Text = message;
            statusDate = DateTime.Now;
        }

        /// <summary>
        /// Releases the designer component container before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. It also binds the new-session item to mnuNewOnceRealive_Click and
        /// makes the context menu reuse the edit and delete handlers. It wires the timer tick and
        /// the form's Shown, FormClosing and FormClosed events, and starts countDownTimer at 1000
        /// ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.FileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAmazon = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClose = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRealive = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNewRealive = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNewRepeatRealive = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEditRealive = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDeleteRealive = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSilentRealive = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRealiveHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLoadPackage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNewTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTool = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOption = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDispHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.countDownTimer = new System.Windows.Forms.Timer(this.components);
            this.menuImageList = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panelCenter = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.lstRealive = new System.Windows.Forms.ListBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemRealiveModify = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemRealiveDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.treeCategory = new System.Windows.Forms.TreeView();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelCenter.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.FromArgb(13, 13, 13);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenuItem,
            this.mnuRealive,
            this.mnuRealiveHistory,
            this.mnuTemplate,
            this.mnuTool,
            this.mnuHelp});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(624, 26);
            this.menuStrip1.TabIndex = 13;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // FileMenuItem
            // 
            this.FileMenuItem.BackColor = System.Drawing.Color.FromArgb(13, 13, 13);
            this.FileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAmazon,
            this.mnuClose});
            this.FileMenuItem.ForeColor = System.Drawing.Color.White;
            this.FileMenuItem.Name = "FileMenuItem";
            this.FileMenuItem.Size = new System.Drawing.Size(85, 22);
            this.FileMenuItem.Text = "ファイル(&F)";
            // 
            // mnuAmazon
            // 
            this.mnuAmazon.BackColor = System.Drawing.Color.FromArgb(13, 13, 13);
            this.mnuAmazon.ForeColor = System.Drawing.Color.White;
            this.mnuAmazon.Image = ((System.Drawing.Image)(resources.GetObject("mnuAmazon.Image")));
            this.mnuAmazon.Name = "mnuAmazon";
            this.mnuAmazon.Size = new System.Drawing.Size(273, 22);
            this.mnuAmazon.Text = "開発者支援（Amazonで買い物）(&A)";
            this.mnuAmazon.Click += new System.EventHandler(this.mnuAmazon_Click);
            // 
            // mnuClose
            // 
            this.mnuClose.BackColor = System.Drawing.Color.FromArgb(13, 13, 13);
            this.mnuClose.ForeColor = System.Drawing.Color.White;
            this.mnuClose.Name = "mnuClose";
            this.mnuClose.Size = new System.Drawing.Size(273, 22);
            this.mnuClose.Text = "終了(&X)";
            this.mnuClose.Click += new System.EventHandler(this.mnuClose_Click);
            // 
            // mnuRealive
            // 
            this.mnuRealive.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNewRealive,
            this.mnuNewRepeatRealive,
            this.toolStripSeparator1,
            this.mnuEditRealive,
            this.mnuDeleteRealive,
            this.toolStripMenuItem1,
            this.toolStripMenuItem7,
            this.mnuSilentRealive});
            this.mnuRealive.ForeColor = System.Drawing.Color.White;
            this.mnuRealive.Name = "mnuRealive";
            this.mnuRealive.Size = new System.Drawing.Size(62, 22);
            this.mnuRealive.Text = "実況(&R)";
            // 
            // mnuNewRealive
            // 
            this.mnuNewRealive.BackColor = System.Drawing.Color.FromArgb(13, 13, 13);
            this.mnuNewRealive.ForeColor = System.Drawing.Color.White;
            this.mnuNewRealive.Name = "mnuNewRealive";
            this.mnuNewRealive.Size = new System.Drawing.Size(214, 22);
            this.mnuNewRealive.Text = "新規実況(&N)";
            this.mnuNewRealive.Click += new System.EventHandler(this.mnuNewOnceRealive_Click);
            // 
            // mnuNewRepeatRealive
            // 
            this.mnuNewRepeatRealive.BackColor = System.Drawing.Color.FromArgb(13, 13, 13);
            this.mnuNewRepeatRealive.ForeColor = System.Drawing.Color.White;
            this.mnuNewRepeatRealive.Name = "mnuNewRepeatRealive";
            this.mnuNewRepeatRealive.Size = new System.Drawing.Size(214, 22);
            this.mnuNewRepeatRealive.Text = "新規繰返し実況(&S)";
            this.mnuNewRepeatRealive.Click += new System.EventHandler(this.mnuNewRepeatRealive_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.AutoSize = false;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(211, 3);
            // 
            // mnuEditRealive
            // 
            this.mnuEditRealive.BackColor = System.Drawing.Color.FromArgb(13, 13, 13);
            this.mnuEditRealive.ForeColor = System.Drawing.Color.White;
            this.mnuEditRealive.Name = "mnuEditRealive";
            this.mnuEditRealive.Size = new System.Drawing.Size(214, 22);
            this.mnuEditRealive.Text = "実況の編集(&E)";
            this.mnuEditRealive.Click += new System.EventHandler(this.mnuEditRealive_Click);
            // 
            // mnuDeleteRealive
            // 
            this.mnuDeleteRealive.BackColor = System.Drawing.Color.FromArgb(13, 13, 13);
            this.mnuDeleteRealive.ForeColor = System.Drawing.Color.White;
            this.mnuDeleteRealive.Name = "mnuDeleteRealive";
            this.mnuDeleteRealive.Size = new System.Drawing.Size(214, 22);
            this.mnuDeleteRealive.Text = "実況の削除(&D)";
            this.mnuDeleteRealive.Click += new System.EventHandler(this.mnuDeleteRealive_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.AutoSize = false;
            this.toolStripMenuItem1.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.toolStripMenuItem1.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(211, 1);
            this.toolStripMenuItem1.Visible = false;
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.AutoSize = false;
            this.toolStripMenuItem7.BackColor = System.Drawing.Color.FromArgb(13, 13, 13);
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(211, 1);
            // 
            // mnuSilentRealive
            // 
            this.mnuSilentRealive.BackColor = System.Drawing.Color.FromArgb(13, 13, 13);
            this.mnuSilentRealive.ForeColor = System.Drawing.Color.White;
            this.mnuSilentRealive.Name = "mnuSilentRealive";
            this.mnuSilentRealive.Size = new System.Drawing.Size(214, 22);
            this.mnuSilentRealive.Text = "サイレント実況リスト(&S)";
            this.mnuSilentRealive.Click += new System.EventHandler(this.mnuSilentRealive_Click);
            // 
            // mnuRealiveHistory
            // 
            this.mnuRealiveHistory.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLoadPackage,
            this.mnuEditHistory,
            this.toolStripMenuItem2});
            this.mnuRealiveHistory.ForeColor = System.Drawing.Color.White;
            this.mnuRealiveHistory.Name = "mnuRealiveHistory";
            this.mnuRealiveHistory.Size = new System.Drawing.Size(87, 22);
            this.mnuRealiveHistory.Text = "実況履歴(&H)";
            // 
            // mnuLoadPackage
            // 
            this.mnuLoadPackage.BackColor = System.Drawing.Color.FromArgb(13, 13, 13);
            this.mnuLoadPackage.ForeColor = System.Drawing.Color.White;
            this.mnuLoadPackage.Name = "mnuLoadPackage";
            this.mnuLoadPackage.Size = new System.Drawing.Size(232, 22);
            this.mnuLoadPackage.Text = "実況履歴パッケージのロード";
            this.mnuLoadPackage.Click += new System.EventHandler(this.mnuLoadPackage_Click);
            // 
            // mnuEditHistory
            // 
            this.mnuEditHistory.BackColor = System.Drawing.Color.FromArgb(13, 13, 13);
            this.mnuEditHistory.ForeColor = System.Drawing.Color.White;
            this.mnuEditHistory.Name = "mnuEditHistory";
            this.mnuEditHistory.Size = new System.Drawing.Size(232, 22);
            this.mnuEditHistory.Text = "編集(&E)";
            this.mnuEditHistory.Click += new System.EventHandler(this.mnuEditHistory_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.AutoSize = false;
            this.toolStripMenuItem2.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.toolStripMenuItem2.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(229, 1);
            // 
            // mnuTemplate
            // 
            this.mnuTemplate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNewTemplate,
            this.toolStripMenuItem3});
            this.mnuTemplate.ForeColor = System.Drawing.Color.White;
            this.mnuTemplate.Name = "mnuTemplate";
            this.mnuTemplate.Size = new System.Drawing.Size(112, 22);
            this.mnuTemplate.Text = "テンプレート(&M)";
            // 
            // mnuNewTemplate
            // 
            this.mnuNewTemplate.BackColor = System.Drawing.Color.FromArgb(13, 13, 13);
            this.mnuNewTemplate.ForeColor = System.Drawing.Color.White;
            this.mnuNewTemplate.Name = "mnuNewTemplate";
            this.mnuNewTemplate.Size = new System.Drawing.Size(152, 22);
            this.mnuNewTemplate.Text = "新規(&N)";
            this.mnuNewTemplate.Click += new System.EventHandler(this.mnuNewTemplate_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.AutoSize = false;
            this.toolStripMenuItem3.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.toolStripMenuItem3.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(149, 1);
            // 
            // mnuTool
            // 
            this.mnuTool.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOption});
            this.mnuTool.ForeColor = System.Drawing.Color.White;
            this.mnuTool.Name = "mnuTool";
            this.mnuTool.Size = new System.Drawing.Size(74, 22);
            this.mnuTool.Text = "ツール(&T)";
            // 
            // mnuOption
            // 
            this.mnuOption.BackColor = System.Drawing.Color.FromArgb(13, 13, 13);
            this.mnuOption.ForeColor = System.Drawing.Color.White;
            this.mnuOption.Name = "mnuOption";
            this.mnuOption.Size = new System.Drawing.Size(119, 22);
            this.mnuOption.Text = "設定(&O)";
            this.mnuOption.Click += new System.EventHandler(this.mnuOption_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuItemHelp,
            this.mnuDispHelp,
            this.toolStripMenuItem6,
            this.mnuVersion});
            this.mnuHelp.ForeColor = System.Drawing.Color.White;
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new System.Drawing.Size(75, 22);
            this.mnuHelp.Text = "ヘルプ(&H)";
            // 
            // mnuItemHelp
            // 
            this.mnuItemHelp.BackColor = System.Drawing.Color.FromArgb(13, 13, 13);
            this.mnuItemHelp.ForeColor = System.Drawing.Color.White;
            this.mnuItemHelp.Image = ((System.Drawing.Image)(resources.GetObject("mnuItemHelp.Image")));
            this.mnuItemHelp.Name = "mnuItemHelp";
            this.mnuItemHelp.Size = new System.Drawing.Size(179, 22);
            this.mnuItemHelp.Text = "ヘルプ(&H)";
            this.mnuItemHelp.Click += new System.EventHandler(this.mnuItemHelp_Click);
            // 
            // mnuDispHelp
            // 
            this.mnuDispHelp.BackColor = System.Drawing.Color.FromArgb(13, 13, 13);
            this.mnuDispHelp.ForeColor = System.Drawing.Color.White;
            this.mnuDispHelp.Image = ((System.Drawing.Image)(resources.GetObject("mnuDispHelp.Image")));
            this.mnuDispHelp.Name = "mnuDispHelp";
            this.mnuDispHelp.Size = new System.Drawing.Size(179, 22);
            this.mnuDispHelp.Text = "この画面の説明(&D)";
            this.mnuDispHelp.Click += new System.EventHandler(this.mnuDispHelp_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.AutoSize = false;
            this.toolStripMenuItem6.BackColor = System.Drawing.Color.FromArgb(13, 13, 13);
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(176, 1);
            // 
            // mnuVersion
            // 
            this.mnuVersion.BackColor = System.Drawing.Color.FromArgb(13, 13, 13);
            this.mnuVersion.ForeColor = System.Drawing.Color.White;
            this.mnuVersion.Name = "mnuVersion";
            this.mnuVersion.Size = new System.Drawing.Size(179, 22);
            this.mnuVersion.Text = "バージョン情報(&A)";
            this.mnuVersion.Click += new System.EventHandler(this.mnuVersion_Click);
            // 
            // countDownTimer
            // 
            this.countDownTimer.Interval = 1000;
            this.countDownTimer.Tick += new System.EventHandler(this.countDownTimer_Tick);
            // 
            // menuImageList
            // 
            this.menuImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("menuImageList.ImageStream")));
            this.menuImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.menuImageList.Images.SetKeyName(0, "standardYellow Folder Closed.ico");
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 26);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(624, 30);
            this.panel1.TabIndex = 19;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(14, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 14;
            this.label1.Text = "実況リスト";
            // 
            // panelCenter
            // 
            this.panelCenter.Controls.Add(this.panel4);
            this.panelCenter.Controls.Add(this.panel3);
            this.panelCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCenter.Location = new System.Drawing.Point(0, 56);
            this.panelCenter.Name = "panelCenter";
            this.panelCenter.Size = new System.Drawing.Size(624, 239);
            this.panelCenter.TabIndex = 20;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.panel5);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(200, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(424, 239);
            this.panel4.TabIndex = 18;
            // 
            // panel5
            // 
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel5.Controls.Add(this.lstRealive);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(424, 239);
            this.panel5.TabIndex = 18;
            // 
            // lstRealive
            // 
            this.lstRealive.BackColor = System.Drawing.Color.FromArgb(13, 13, 13);
            this.lstRealive.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstRealive.ContextMenuStrip = this.contextMenuStrip1;
            this.lstRealive.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstRealive.ForeColor = System.Drawing.Color.White;
            this.lstRealive.FormattingEnabled = true;
            this.lstRealive.ItemHeight = 12;
            this.lstRealive.Location = new System.Drawing.Point(0, 0);
            this.lstRealive.Name = "lstRealive";
            this.lstRealive.Size = new System.Drawing.Size(420, 235);
            this.lstRealive.TabIndex = 17;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.BackColor = System.Drawing.Color.FromArgb(13, 13, 13);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemRealiveModify,
            this.toolStripMenuItem4,
            this.menuItemRealiveDelete});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(156, 54);
            // 
            // menuItemRealiveModify
            // 
            this.menuItemRealiveModify.ForeColor = System.Drawing.Color.White;
            this.menuItemRealiveModify.Name = "menuItemRealiveModify";
            this.menuItemRealiveModify.Size = new System.Drawing.Size(155, 22);
            this.menuItemRealiveModify.Text = "実況の編集(&E)";
            this.menuItemRealiveModify.Click += new System.EventHandler(this.mnuEditRealive_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(152, 6);
            // 
            // menuItemRealiveDelete
            // 
            this.menuItemRealiveDelete.ForeColor = System.Drawing.Color.White;
            this.menuItemRealiveDelete.Name = "menuItemRealiveDelete";
            this.menuItemRealiveDelete.Size = new System.Drawing.Size(155, 22);
            this.menuItemRealiveDelete.Text = "実況の削除(&D)";
            this.menuItemRealiveDelete.Click += new System.EventHandler(this.mnuDeleteRealive_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel7);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(200, 239);
            this.panel3.TabIndex = 17;
            // 
            // panel7
            // 
            this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel7.Controls.Add(this.treeCategory);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(200, 239);
            this.panel7.TabIndex = 19;
            // 
            // treeCategory
            // 
            this.treeCategory.BackColor = System.Drawing.Color.FromArgb(13, 13, 13);
            this.treeCategory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeCategory.ForeColor = System.Drawing.Color.White;
            this.treeCategory.HideSelection = false;
            this.treeCategory.Location = new System.Drawing.Point(0, 0);
            this.treeCategory.Name = "treeCategory";
            this.treeCategory.Size = new System.Drawing.Size(196, 235);
            this.treeCategory.TabIndex = 18;
            this.treeCategory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeCategory_AfterSelect);
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.statusStrip1);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 295);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(624, 27);
            this.panelBottom.TabIndex = 24;
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.FromArgb(13, 13, 13);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 5);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(624, 22);
            this.statusStrip1.TabIndex = 24;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblStatus
            // 
            this.lblStatus.ForeColor = System.Drawing.Color.White;
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(13, 13, 13);
            this.ClientSize = new System.Drawing.Size(624, 322);
            this.Controls.Add(this.panelCenter);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(640, 360);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DalvoDex Overlay";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelCenter.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
}
