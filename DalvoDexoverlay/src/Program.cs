/*
 * Starts the single-instance overlay application: a named mutex turns away a second copy, which
 * passes its command-line arguments to CommandLineUtils.send and exits. The first instance loads
 * options, INI settings, the RealiveList, history, templates and cookie lists in a fixed order
 * through StartUp, which stops at the first failed stage after showing an error. MainForm is run
 * with the loaded objects and the parsed command line only when every stage succeeds. Term and the
 * mutex release sit in a finally block, so they run however Main leaves the try.
 */
using System;
using System.Windows.Forms;
using System.Threading;

using Quarivex.lib.lib2ch;

using DalvoDex.overlay.utils;
using DalvoDex.overlay.data;
using DalvoDex.overlay.exception;
using evrolin.shareware;


namespace DalvoDex.overlay
{
    static class Program
    {

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // WaitOne with a zero timeout tests the mutex without blocking; false means another
            // process holds it.
            Mutex mutex = new Mutex(false, "EVROLIN_DALVODEX_OVERLAY");
            if(!mutex.WaitOne(0, false))
            {
                MessageDlgUtil.ShowErrorMessage(null, "DalvoDex Overlayは複数起動できません。"
                                           , "DalvoDex Overlay");
                // The second instance hands on its arguments before returning; it never acquired
                // the mutex, so it releases nothing.
                CommandLineUtils.send(Environment.GetCommandLineArgs());
                return;
            }


            try
            {
                //起動パスの取得
                TenUtils.initialize();

                ProcessUtils.killRealiveProcess();

                // These objects are created empty and filled by StartUp; RealiveHistoryList2 takes
                // optionInfo in its constructor, so optionInfo is created first.
                RealiveList realiveList = new RealiveList();
                OptionInfo optionInfo = new OptionInfo();
                RealiveHistoryList2 historyList = new RealiveHistoryList2(optionInfo);
                IniFileInfo iniFileInfo = new IniFileInfo();

                // These are set before StartUp because StartUp can show dialogs, and
                // SetCompatibleTextRenderingDefault must be called before the first window is
                // created.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // A false result means an error message was already shown; returning here still
                // runs the finally block.
                if(!StartUp(optionInfo, iniFileInfo, realiveList,historyList))
                {
                    return;
                }
                // The command line is parsed only after startup has succeeded and is passed to
                // MainForm together with the loaded objects.
                CommandLineInfo cmdInfo = CommandLineUtils.analyze(Environment.GetCommandLineArgs());
                Application.Run(new MainForm(optionInfo, iniFileInfo
                                            , realiveList, historyList, cmdInfo));
            }
            finally
            {
                // Runs on normal exit, on the early return and on exceptions; Term is called
                // before the mutex is released.
                Term();
                mutex.ReleaseMutex();
            }

        }


        /// <summary>
        /// スタートアップ処理
        /// </summary>
        /// <param name="optionInfo">オプション情報</param>
        /// <param name="iniFileInfo">INIファイル情報</param>
        /// <param name="realiveList">DalvoDex情報</param>
        /// <param name="historyList">履歴リスト</param>
        /// <returns>true:正常起動、false:異常</returns>
        private static bool StartUp(OptionInfo optionInfo, IniFileInfo iniFileInfo, RealiveList realiveList, RealiveHistoryList2 historyList)
        {
            // isContinue gates every later stage: once one stage fails, the rest are skipped and
            // false is returned.
            bool isContinue = true;
            //オプションファイルの読み込み
            try
            {
                if (optionInfo.IsOptionFileExist())
                {
                    optionInfo.loadFromFile();
                    // A trial is created only when shareCodeAnalyze and trialCode are both null
                    // and trialParam is -1; its date is 14 days from now and its code is derived
                    // from that date and a new param.
                    if(optionInfo.shareCodeAnalyze == null && optionInfo.trialCode == null && optionInfo.trialParam == -1)
                    {
                        CodeLogic codelogic = new CodeLogic();
                        optionInfo.trialDate = DateTime.Now.AddDays(14);
                        optionInfo.trialParam = codelogic.createTrialParam();
                        optionInfo.trialCode = codelogic.trialCodePublish(
                                                                    optionInfo.trialDate
                                                                    , optionInfo.trialParam);

                        MessageDlgUtil.ShowInfoMessage("試用期間を設定しました。今から" 
                                                + 14
                                                + "日間はシェアウェア機能を使用することが可能です。"
                                                + "\n試用期間後も使用したい場合はシェアウェアライセンスを取得してください。"
                                                , "DalvoDex Overlay");
                        // Saving happens only inside this branch, so an existing option file is
                        // rewritten only when a trial was just created.
                        optionInfo.saveToFile();
                    }
                }
                else
                {
                    // With no option file the option dialog is shown; if it is not closed with OK
                    // nothing is saved, yet isContinue stays true and startup goes on.
                    OptionDlg optionDlg = new OptionDlg(optionInfo);
                    if (optionDlg.ShowDialog() == DialogResult.OK)
                    {

                        if (optionInfo.shareCodeAnalyze == null && optionInfo.trialCode == null && optionInfo.trialParam == -1)
                        {
                            CodeLogic codelogic = new CodeLogic();
                            optionInfo.trialDate = DateTime.Now.AddDays(14);
                            optionInfo.trialParam = codelogic.createTrialParam();
                            optionInfo.trialCode = codelogic.trialCodePublish(
                                                                        optionInfo.trialDate
                                                                        , optionInfo.trialParam);

                            MessageDlgUtil.ShowInfoMessage("本ソフトウェアはシェアウェアですが、使用開始から"
                                                    + 14
                                                    + "日間は試用期間としてシェアウェア機能を使用することが可能です。"
                                                    + "\n試用期間後も使用したい場合はシェアウェアライセンスを取得してください。"
                                                    , "DalvoDex Overlay");

                        }

                        // Saved after the trial check so that any new trial fields are written
                        // together with the dialog's settings.
                        optionInfo.saveToFile();
                    }
                }
            }
            catch (TCException ex)
            {
                // A TCException's message is shown to the user; any other exception gets a fixed
                // message.
                MessageDlgUtil.ShowErrorMessage(null, "オプションファイルの読み込みに失敗しました。(要因："
                                                      + ex.Message + ")", "DalvoDex Overlay");
                isContinue = false;
            }
            catch (Exception)
            {
                MessageDlgUtil.ShowErrorMessage(null, "オプションファイルの読み込みに失敗しました。(要因：" 
                                                      + "オプションファイルロードエラー(Code999))", "DalvoDex Overlay");
                isContinue = false;
            }
			
			//constant.iniファイルの読み込み
            if(isContinue)
            {
                try
                {
                    iniFileInfo.loadFromFile();

                    int newMainTcpPort = iniFileInfo.mainTcpPort;
                    int newStartTcpPort = iniFileInfo.startRealivePort;

                    // checkTcpPort may change both ports through ref; only when it returns true
                    // are the new values stored and the INI file saved.
                    if(TcpUtils.checkTcpPort(ref newMainTcpPort,ref newStartTcpPort))
                    {

                        iniFileInfo.mainTcpPort = newMainTcpPort;
                        iniFileInfo.startRealivePort = newStartTcpPort;
                        iniFileInfo.saveToFile();
                    }
                }
                catch(Exception)
                {
                    MessageDlgUtil.ShowErrorMessage(null, "INIファイルの読み込みに失敗しました。"
                                                       , "DalvoDex Overlay");
                    isContinue = false;
                }
            }
			
            //実況ファイルの読み込み
            if(isContinue) {
                try {
                    realiveList.LoadFromFile();
                } catch(Exception) {
                    MessageDlgUtil.ShowErrorMessage(null, "実況ファイルの読み込みに失敗しました。"
                                                        , "DalvoDex Overlay");
                    isContinue = false;
                }
            }

            //実況履歴ファイルの読み込み
            if(isContinue) {
                try {
                    // loadFromFile4 runs first; when the FileVersion it leaves is below
                    // newformat_version, loadFromFile runs as well, and the import stage further
                    // down tests the same condition.
                    historyList.loadFromFile4();
                    if (historyList.FileVersion < RealiveHistoryList2.newformat_version)
                    {
                        historyList.loadFromFile();
                    }
                    //参照渡しをする。
                    historyList.realiveList = realiveList;
                    realiveList.historyList = historyList;
                } catch (TCException ex) {
                    MessageDlgUtil.ShowErrorMessage(null, "実況履歴ファイルの読み込みに失敗しました。(要因："
                                                        + ex.Message + ")", "DalvoDex Overlay");
                    isContinue = false;
                } catch (Exception) {
                    MessageDlgUtil.ShowErrorMessage(null, "実況履歴ファイルの読み込みに失敗しました。(要因："
                                                        + "実況履歴ファイルロードエラー(Code999))", "DalvoDex Overlay");
                    isContinue = false;
                }
            }

            //テンプレートファイルのロード
            if(isContinue) {
                try {
                    TemplateList.getInstance().loadFromFile();
                } catch (Exception) {
                    MessageDlgUtil.ShowErrorMessage(null, "テンプレートファイルの読み込みに失敗しました。"
                                                        , "DalvoDex Overlay");
                    isContinue = false;
                }
            }

            //2chのCookieファイルの読み込み
            if (isContinue) {
                try {
                    // The net cookie list is loaded only when the RealiveList reports that board
                    // type; otherwise optionInfo.option2chnet is cleared. The sc and open lists
                    // are always loaded, each from its own file under the startup path.
                    if (realiveList.is2chNetExist()) {
                        Cookie2chList list = Cookie2chList.getInstance(Board2chType.net);
                        list.fileName = TenUtils.getStartupPath() + "\\cookie2ch.xml";
                        list.LoadFile();
                    } else {
                        optionInfo.option2chnet = null;
                    }
                    Cookie2chList list_sc = Cookie2chList.getInstance(Board2chType.sc);
                    list_sc.fileName = TenUtils.getStartupPath() + "\\cookie2chsc.xml";
                    list_sc.LoadFile();

                    Cookie2chList list_open = Cookie2chList.getInstance(Board2chType.open);
                    list_open.fileName = TenUtils.getStartupPath() + "\\cookieopen2ch.xml";
                    list_open.LoadFile();
                } catch (Exception) {
                    MessageDlgUtil.ShowErrorMessage(null, "2chのCookieファイルの読み込みに失敗しました。"
                                                        , "DalvoDex Overlay");
                    isContinue = false;
                }
            }

            //旧実況履歴ファイルのインポート
            if(isContinue) {
                OldImportDlg oldImport = null;
                try {
                    if(historyList.FileVersion < RealiveHistoryList2.newformat_version)
                    {
                        // OldImportDlg is shown modelessly while the import runs and closed in the
                        // finally block whether or not the import throws.
                        oldImport = new OldImportDlg();
                        oldImport.Show();

                        historyList.oldImport();
                        // The imported history is saved at once, within the same try, so a failed
                        // save also stops startup.
                        historyList.saveToFile();
                    }
                } catch (TCException ex) {
                    MessageDlgUtil.ShowErrorMessage(null, "実況履歴ファイルの読み込みに失敗しました。(要因："
                                                        + ex.Message + ")", "DalvoDex Overlay");
                    isContinue = false;
                } catch (Exception) {
                    MessageDlgUtil.ShowErrorMessage(null, "実況履歴ファイルの読み込みに失敗しました。(要因："
                                                        + "実況履歴ファイルロードエラー(Code999))", "DalvoDex Overlay");
                    isContinue = false;
                } finally {
                    if(oldImport != null) {
                        oldImport.Close();
                    }
                }
            }

            return isContinue;

        }

        /// <summary>
        /// 終了時に呼び出されるメソッド
        /// </summary>
        private static void Term()
        {
        }

    }
}
