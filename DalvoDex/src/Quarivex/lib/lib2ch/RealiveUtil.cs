/*
 * Groups several helpers: a thread-list entry, command-line parsing and forwarding, schedule date
 * arithmetic, and a guarded file save. Command-line text becomes a CommandLineInfo either from the
 * startup argument array or from a full command-line string, which getArgs trims and a regex
 * splits. send joins the arguments and posts them to another running process with the same name.
 * getNextDateTime first checks the schedule period, then walks forward from today to the first
 * scheduled day that has no record history and whose end time is still ahead. saveToFile wraps a
 * caller-supplied writer with a .lock marker and a .old backup, so a failed write can bring back
 * the previous file.
 */
using Quarivex.lib.lib2ch;
using System;
using System.Linq;
using System.Text;

namespace Quarivex.lib.lib2ch
{
    /// <summary>
    /// スレッド一覧情報クラス
    /// </summary>
    public class ThreadListInfo
    {
        //UNIX起源
        private static DateTime UNIX_EPOCH = new DateTime(1970, 1, 1, 0, 0, 0, 0);

        /// <summary>
        /// createDate keeps its default value when datFile is null or is not numeric once ".dat" is
        /// removed, because the parse exception is swallowed. For example, "60.dat" gives a key of
        /// 60, which is 60 seconds after UNIX_EPOCH.
        /// </summary>
        public ThreadListInfo(Board2chInfo boardInfo, string datFile, string threadTitle, int count)
        {
            this.boardInfo = boardInfo;
            this.datFile = datFile;
            this.threadTitle = threadTitle;
            this.count = count;

            try
            {
                if (datFile != null)
                {
                    // Replace removes every ".dat" in the name, not just a suffix, and any other
                    // non-numeric text left over makes long.Parse throw.
                    string sKey = datFile.Replace(".dat", "");
                    long lKey = long.Parse(sKey);

                    //スレ立て日時
                    DateTime dtCreate = UNIX_EPOCH.AddSeconds(lKey);
                    // The epoch value has Unspecified kind, which ToLocalTime treats as UTC, so
                    // the key is read as UTC seconds and shown in local time.
                    createDate = dtCreate.ToLocalTime();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 板情報
        /// </summary>
        public Board2chInfo boardInfo { get; set; }

        /// <summary>
        /// datファイル
        /// </summary>
        public string datFile { get; set; }
        
        /// <summary>
        /// スレタイ
        /// </summary>
        public string threadTitle { get; set; }
        
        /// <summary>
        /// レス数
        /// </summary>
        public int count { get; set; }

        /// <summary>
        /// 作成日時
        /// </summary>
        public DateTime createDate { get; set; }

        /// <summary>
        /// 板タイプ
        /// </summary>
        public Board2chType boardType { get; set; }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(this.threadTitle);
            // For title "abc" and count 12, this produces "abc(12)".
            sb.Append("(").Append(this.count).Append(")");

            return sb.ToString();
        }
    }
}

namespace DalvoDex.overlay.utils
{
    using Quarivex.lib.twitter;
    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using DalvoDex.overlay.data;
    using DalvoDex.overlay.message;

    /// <summary>
    /// コマンドラインユーティリティクラス
    /// </summary>
    public class CommandLineUtils
    {
        private const string ARGS_START = "-s";

        private const string ARGS_RUN = "-r";

        /// <summary>
        /// Each match is a flag, then at least one space, then an alphanumeric ID that may be
        /// empty. "-s abc -r 7" yields two matches. Text that matches nothing, such as a leading
        /// "foo", is passed over without any error.
        /// </summary>
        private const string PATTERN_ARGS = "(?<commandType>\\-s|\\-r) +(?<commandArg>[a-zA-Z0-9]*) *";

        #region コマンドライン引数格納
        /// <summary>
        /// コマンドライン引数格納
        /// </summary>
        /// <param name="Args">起動時に渡されたコマンドライン文字列が入った配列</param>
        /// <returns>実況情報</returns>
        public static CommandLineInfo analyze(string[] Args)
        {
            // Args[0] is skipped as the program itself, so null is returned when no real argument
            // follows it.
            if (Args.Length <= 1)
            {
                return null;
            }

            CommandLineInfo info = new CommandLineInfo();

            // A flag takes the next element as its value, so {exe, "-s", "abc", "-r", "7"} sets
            // startRealiveId to "abc" and startHistoryId to "7". "-s -r" would take "-r" as the
            // ID, and a repeated flag keeps its last value.
            for (int i = 1; i < Args.Length; i++)
            {
                if (ARGS_START.Equals(Args[i]))
                {
                    if (i + 1 < Args.Length)
                    {
                        i++;
                        info.startRealiveId = Args[i];
                    }
                    else
                    {
                        // A trailing flag with no value records the error and stops parsing, but
                        // values already stored stay in info.
                        info.analyzedErrorInfo = "実況IDの指定がありません。（引数：" + Args[i] + "）";
                        break;
                    }
                }
                else if (ARGS_RUN.Equals(Args[i]))
                {
                    if (i + 1 < Args.Length)
                    {
                        i++;
                        info.startHistoryId = Args[i];
                    }
                    else
                    {
                        info.analyzedErrorInfo = "実況履歴IDの指定がありません。（引数：" + Args[i] + "）";
                        break;
                    }
                }
                else
                {
                    // An unknown token records the error and parsing goes on, so a later unknown
                    // token replaces this message.
                    info.analyzedErrorInfo = "不正なコマンドラインです。（引数：" + Args[i] + "）";
                }
            }

            return info;
        }
        #endregion

        #region コマンドライン引数格納
        /// <summary>
        /// コマンドライン引数格納
        /// </summary>
        /// <param name="stCommandLine">実行中のコマンドライン文字列</param>
        /// <returns>実況情報</returns>
        public static CommandLineInfo analyze(string stCommandLine)
        {
            // getArgs strips the executable path, so only the flags and their values reach the
            // regex.
            string stArgs = getArgs(stCommandLine);
            if (stArgs == null || stArgs.Trim().Length == 0)
            {
                return null;
            }

            CommandLineInfo info = new CommandLineInfo();

            Regex regex = new Regex(PATTERN_ARGS);
            MatchCollection matchs = regex.Matches(stArgs);
            // When nothing matches, the returned info carries only the error text and no IDs.
            if (matchs.Count == 0)
            {
                info.analyzedErrorInfo = "不正なコマンドラインです。（引数：" + stArgs + "）";
                return info;
            }

            // Matches are applied in order, so a later -s or -r overwrites an earlier one.
            for (int i = 0; i < matchs.Count; i++)
            {
                Match match = matchs[i];
                string stType = match.Groups["commandType"].ToString();
                string stArg = match.Groups["commandArg"].ToString();

                if (ARGS_START.Equals(stType))
                {
                    info.startRealiveId = stArg;
                }
                else if (ARGS_RUN.Equals(stType))
                {
                    info.startHistoryId = stArg;
                }
                else
                {
                    info.analyzedErrorInfo = "不正なコマンドラインです。（引数：" + stArgs + "）";
                }
            }

            return info;
        }
        #endregion

        #region 起動時ハンドラ
        /// <summary>
        /// コマンドライン引数があったらウィンドウに送る
        /// </summary>
        /// <param name="Args">起動時に渡されたコマンドライン文字列が入った配列</param>
        public static void send(string[] Args)
        {
            // Without arguments there is nothing to forward, and no message is sent.
            if (Args.Length <= 1)
            {
                return;
            }

            StringBuilder sbArg = new StringBuilder();
            // Elements are joined with single spaces and no quoting, so an element that contains
            // spaces reaches the receiver as separate words.
            for (int i = 1; i < Args.Length; i++)
            {
                if (sbArg.Length > 0)
                {
                    sbArg.Append(" ");
                }
                sbArg.Append(Args[i]);
            }

            //すでに起動してるかどうかチェック
            Process[] Processes = Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName);
            // Other instances are found by process name alone. The first one whose Id differs from
            // this process is chosen, so with three or more instances the target depends on the
            // order GetProcessesByName returns them.
            if (Processes.Length >= 2)
            {
                Process p = null;
                foreach (Process process in Processes)
                {
                    if (process.Id != Process.GetCurrentProcess().Id)
                    {
                        p = process;
                        break;
                    }
                }

                if (p != null)
                {
                    RealiveCommandLineMessage message = new RealiveCommandLineMessage();
                    message.arg = sbArg.ToString();
                    message.processId = Process.GetCurrentProcess().Id;
                    // If this process has no main window yet, MainWindowHandle is IntPtr.Zero.
                    message.windowHandle = Process.GetCurrentProcess().MainWindowHandle;
                    message.sendMessage(p.MainWindowHandle);
                }
            }
        }
        #endregion

        #region コマンドライン引数部切り出し
        /// <summary>
        /// コマンドライン引数文字列切り出し
        /// </summary>
        /// <param name="stCommandLine">コマンドライン文字列</param>
        /// <returns>引数文字列</returns>
        public static string getArgs(string stCommandLine)
        {
            // A null or blank command line returns null, which analyze(string) treats as having no
            // arguments.
            if (stCommandLine == null || stCommandLine.Trim().Length == 0)
            {
                return null;
            }

            if (stCommandLine[0] == '\\')
            {
                stCommandLine = stCommandLine.Substring(1);
            }

            string stExePath = Application.ExecutablePath;

            // The comparison ignores case. With an ExecutablePath of C:\app\x.exe, "c:\APP\x.exe
            // -s abc" becomes "-s abc". A command line starting with a quoted path does not match,
            // so it is returned whole.
            if (stCommandLine.ToLower().StartsWith(stExePath.ToLower()))
            {
                stCommandLine = stCommandLine.Substring(stExePath.Length).Trim();
            }

            return stCommandLine;
        }
        #endregion
    }
}

namespace DalvoDex.overlay.utils
{
    using System;
    using System.Linq;
    using System.Text;
    using DalvoDex.overlay.data;

    /// <summary>
    /// DateTimeユーティリティクラス
    /// </summary>
    public class DateTimeUtils
    {
        //UNIX起源
        private static DateTime UNIX_EPOCH = new DateTime(1970, 1, 1, 0, 0, 0, 0);

        /// <summary>
        /// Unix Timeに変換
        /// </summary>
        /// <param name="dateTime">dateTime</param>
        /// <returns>Unix時間</returns>
        public static long getUnixTime(DateTime dateTime)
        {
            // ToUniversalTime treats Local and Unspecified values as local time. The cast then
            // drops any fractional seconds toward zero, so 90.7 seconds after the epoch gives 90.
            dateTime = dateTime.ToUniversalTime();
            return (long)(dateTime - UNIX_EPOCH).TotalSeconds;
        }

        /// <summary>
        /// 次回実況開始時間取得
        /// </summary>
        /// <param name="realiveInfo">realiveInfo</param>
        /// <returns>次回実況開始時間取得</returns>
        public static NextRealiveDateInfo getNextDateTime(RealiveInfo realiveInfo)
        {
            // The returned object is never null. limitOver tells the caller that no upcoming slot
            // exists.
            NextRealiveDateInfo nextTime = new NextRealiveDateInfo();

            RecordHistory recordHistory = null;
            if (realiveInfo.recordHistoryList != null && realiveInfo.recordHistoryList.Count > 0)
            {
                recordHistory = realiveInfo.recordHistoryList[realiveInfo.recordHistoryList.Count - 1];
            }

            // Schedule modes other than daily and weekly leave nextTime as it was created.
            switch (realiveInfo.scheduleInfo.scheduleMode)
            {
                case RealiveScheduleMode.daily:
                    DailyScheduleInfo daily = realiveInfo.scheduleInfo.daily;
                    DateTime dtDailyStartDate = daily.startDate;
                    DateTime dtDailyEndDate = daily.endDate;

                    //期間チェック
                    DateTime dtCurrentDate = DateTime.Now;
                    // The full date and time are compared here, so an endDate whose time of day
                    // has already passed counts as over even on its own day.
                    if (dtCurrentDate < dtDailyStartDate ||
                        dtCurrentDate > dtDailyEndDate)
                    {
                        nextTime.limitOver = true;
                        return nextTime;
                    }

                    setDailyNextLiveDate(realiveInfo, nextTime);

                    break;
                case RealiveScheduleMode.weekly:
                    WeeklyScheduleInfo weekly = realiveInfo.scheduleInfo.weekly;
                    DateTime dtWeeklyStartDate = weekly.startDate;
                    DateTime dtWeeklyEndDate = weekly.endDate;

                    //期間チェック
                    dtCurrentDate = DateTime.Now;
                    if (dtCurrentDate < dtWeeklyStartDate ||
                        dtCurrentDate > dtWeeklyEndDate)
                    {
                        nextTime.limitOver = true;
                        return nextTime;
                    }

                    setWeeklyNextLiveDate(realiveInfo, nextTime);

                    break;
            }

            return nextTime;
        }

        /// <summary>
        /// 日次スケジュール実況開始時間取得
        /// </summary>
        /// <param name="realiveInfo"></param>
        /// <param name="nextTime"></param>
        private static void setDailyNextLiveDate(RealiveInfo realiveInfo, NextRealiveDateInfo nextTime)
        {
            //日次を回す
            DateTime currentDate = DateTime.Now.Date;
            // Only calendar days are compared from here on. Times of day come back in through
            // getLiveDateTime.
            DateTime startDate = realiveInfo.scheduleInfo.daily.startDate.Date;
            DateTime endDate = realiveInfo.scheduleInfo.daily.endDate.Date;

            bool isNext = false;
            while (currentDate <= endDate)
            {
                // A day is scheduled when its distance from startDate is a multiple of interval.
                // With interval 3, days 0, 3, 6 and so on qualify. interval must be positive,
                // because the modulo throws DivideByZeroException for zero.
                TimeSpan ts = currentDate - startDate;
                int diffDays = (int)ts.TotalDays;
                if (diffDays % realiveInfo.scheduleInfo.daily.interval == 0)
                {
                    // A day that already has a record history counts as done and is skipped.
                    RecordHistory rhTmp = realiveInfo.getRecordHistory(currentDate);
                    if (rhTmp == null)
                    {
                        DateTime dtEndDTTmp = getLiveDateTime(currentDate, realiveInfo.scheduleInfo.daily.endTime);
                        // An end time not later than the start time means the session crosses
                        // midnight. Starting at 23:00 and ending at 01:00 on day D gives an end of
                        // 01:00 on D+1.
                        if (realiveInfo.scheduleInfo.daily.endTime <= realiveInfo.scheduleInfo.daily.startTime)
                        {
                            dtEndDTTmp = dtEndDTTmp.AddDays(1);
                        }

                        //実況終了時間を経過していないなら、
                        if (dtEndDTTmp > DateTime.Now)
                        {
                            isNext = true;
                            nextTime.endDate = dtEndDTTmp;
                            nextTime.startDate = getLiveDateTime(currentDate, realiveInfo.scheduleInfo.daily.startTime);

                            break;
                        }
                        else
                        {
                            currentDate = currentDate.AddDays(realiveInfo.scheduleInfo.daily.interval);
                        }
                    }
                    else
                    {
                        currentDate = currentDate.AddDays(realiveInfo.scheduleInfo.daily.interval);
                    }
                }
                else
                {
                    // Jumps to the next multiple of interval. With interval 3 and diffDays 4,
                    // intCnt is 1 and addDays is 6, so the date moves ahead 2 days.
                    int intCnt = diffDays / realiveInfo.scheduleInfo.daily.interval;
                    int addDays = (intCnt + 1) * realiveInfo.scheduleInfo.daily.interval;
                    int tsAddDays = addDays - diffDays;
                    currentDate = currentDate.AddDays(tsAddDays);
                }
            }

            // The walk passed endDate without finding a free future slot.
            if (!isNext)
            {
                nextTime.limitOver = true;
            }
        }

        /// <summary>
        /// 週次スケジュール実況開始時間取得
        /// </summary>
        /// <param name="realiveInfo"></param>
        /// <param name="nextTime"></param>
        private static void setWeeklyNextLiveDate(RealiveInfo realiveInfo, NextRealiveDateInfo nextTime)
        {
            //週次を回す
            DateTime currentDate = DateTime.Now.Date;
            DateTime startDate = realiveInfo.scheduleInfo.weekly.startDate.Date;
            DateTime endDate = realiveInfo.scheduleInfo.weekly.endDate.Date;
            int interval = realiveInfo.scheduleInfo.weekly.interval;

            bool isNext = false;
            while (currentDate <= endDate)
            {
                //週次のある曜日かどうか
                bool isTarget = false;
                // Weeks are counted as 7-day blocks from startDate, not calendar weeks. If
                // startDate is a Wednesday, block 0 runs from Wednesday to Tuesday.
                TimeSpan ts = (currentDate - startDate);
                switch (currentDate.DayOfWeek)
                {
                    case DayOfWeek.Sunday:
                        if (realiveInfo.scheduleInfo.weekly.sunday)
                        {
                            isTarget = true;
                        }
                        break;
                    case DayOfWeek.Monday:
                        if (realiveInfo.scheduleInfo.weekly.monday)
                        {
                            isTarget = true;
                        }
                        break;
                    case DayOfWeek.Tuesday:
                        if (realiveInfo.scheduleInfo.weekly.tuesday)
                        {
                            isTarget = true;
                        }
                        break;
                    case DayOfWeek.Wednesday:
                        if (realiveInfo.scheduleInfo.weekly.wednesday)
                        {
                            isTarget = true;
                        }
                        break;
                    case DayOfWeek.Thursday:
                        if (realiveInfo.scheduleInfo.weekly.thursday)
                        {
                            isTarget = true;
                        }
                        break;
                    case DayOfWeek.Friday:
                        if (realiveInfo.scheduleInfo.weekly.friday)
                        {
                            isTarget = true;
                        }
                        break;
                    case DayOfWeek.Saturday:
                        if (realiveInfo.scheduleInfo.weekly.saturday)
                        {
                            isTarget = true;
                        }
                        break;
                }

                // If no weekday flag is set, no day is ever a target and the loop steps one day at
                // a time up to endDate, ending with limitOver.
                if (isTarget)
                {
                    int diffDays = (int)ts.TotalDays;

                    int diffWeek = diffDays / 7;

                    // Only blocks whose index is a multiple of interval are active. With interval
                    // 2, blocks 0, 2, 4 and so on qualify.
                    if (diffWeek % interval == 0)
                    {
                        RecordHistory rhTmp = realiveInfo.getRecordHistory(currentDate);
                        if (rhTmp == null)
                        {
                            DateTime dtEndDTTmp = getLiveDateTime(currentDate, realiveInfo.scheduleInfo.weekly.endTime);
                            if (realiveInfo.scheduleInfo.weekly.endTime <= realiveInfo.scheduleInfo.weekly.startTime)
                            {
                                dtEndDTTmp = dtEndDTTmp.AddDays(1);
                            }

                            if (dtEndDTTmp > DateTime.Now)
                            {
                                isNext = true;
                                nextTime.endDate = dtEndDTTmp;
                                nextTime.startDate = getLiveDateTime(currentDate, realiveInfo.scheduleInfo.weekly.startTime);

                                break;
                            }
                            else
                            {
                                // Inside an active block, the walk moves to the next day so the
                                // block's other selected weekdays are still checked.
                                currentDate = currentDate.AddDays(1);
                            }
                        }
                        else
                        {
                            currentDate = currentDate.AddDays(1);
                        }
                    }
                    else
                    {
                        // Skips to the first day of the next active block. With interval 2 and
                        // diffDays 9, diffWeek is 1, intCnt is 0 and addDays is 14, so the date
                        // moves ahead 5 days to day 14. That day is then checked against the
                        // weekday flags.
                        int intCnt = diffWeek / interval;
                        int addDays = (intCnt + 1) * interval * 7;
                        int tsAddDays = addDays - diffDays;
                        currentDate = currentDate.AddDays(tsAddDays);
                    }
                }
                else
                {
                    currentDate = currentDate.AddDays(1);
                }
            }

            if (!isNext)
            {
                nextTime.limitOver = true;
            }
        }

        /// <summary>
        /// Dateに指定したTimeを足した時間文字列を返します
        /// </summary>
        /// <param name="date"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public static DateTime getLiveDateTime(DateTime date, DateTime time)
        {
            // Combines the calendar day of date with the hour and minute of time. Seconds are set
            // to zero and the result has Unspecified kind, so 21:30:45 becomes 21:30:00.
            DateTime dtTmp = new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, 0);

            return dtTmp;
        }

        /// <summary>
        /// 実況回数リセット用日時を取得
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static DateTime getResetTimeDate(DateTime dateTime)
        {
            // Gives midnight of the same day. Unlike .Date, this always has Unspecified kind.
            DateTime dtTmp = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, 0, 0, 0);

            return dtTmp;
        }
    }
}

namespace DalvoDex.overlay.utils
{
    using System;
    using System.Linq;
    using System.Text;
    using System.IO;

    /// <summary>
    /// ファイルユーティリティクラス
    /// </summary>
    public class FileUtils
    {
        #region 宣言

        //パッケージファイルフィルタ
        public const string filter_package = "DalvoDex Packageファイル|*.rpk";

        #endregion

        #region delegate
        /// <summary>
        /// The delegate gets the final path and must write the whole file there. Any exception it
        /// throws makes the save fail and triggers a restore.
        /// </summary>
        public delegate void FileSaveDelegate(string stFileName);
        #endregion

        #region ファイル保存
        /// <summary>
        /// ファイル保存
        /// </summary>
        /// <param name="stTitle">保存するタイトル</param>
        /// <param name="stFileName">保存するファイル名</param>
        /// <param name="saveDelegate">保存メソッドデリゲート</param>
        public static void saveToFile(string stTitle, string stFileName, FileSaveDelegate saveDelegate)
        {
            // The lock and backup files sit next to the target, named by appending a suffix to its
            // path.
            string stLockFile = stFileName + ".lock";
            string stOldFile = stFileName + ".old";

            FileStream fsTmp = null;
            bool isTmpFileCreate = false;

            //保存中？
            if (File.Exists(stLockFile))
            {
                // A .lock file that is still on disk blocks every later save to this path until it
                // is removed.
                throw new Exception("ファイル保存中なので、保存できません。（ファイル：" + stTitle + "）");
            }

            bool isError = false;
            bool isOldFile = false; ;
            try
            {
                FileInfo fi = new FileInfo(stFileName);
                if (!fi.Directory.Exists)
                {
                    fi.Directory.Create();
                }

                //ロックファイルを作成
                fsTmp = File.Create(stLockFile);
                // This flag is set only after File.Create succeeds, so the finally block never
                // deletes a lock file that belongs to another save.
                isTmpFileCreate = true;

                //上書き前ファイルを退避
                if (File.Exists(stFileName))
                {
                    // File.Move throws if a ".old" file is still there from an earlier run, and
                    // that ends up as the save-failed exception with the current file untouched.
                    File.Move(stFileName, stOldFile);
                    // This flag tells finally that a backup exists, both for restoring it and for
                    // deleting it.
                    isOldFile = true;
                }

                //保存
                saveDelegate(stFileName);
            }
            catch (Exception)
            {
                // The flag must be set before the throw so that finally restores the backup. The
                // original exception is dropped and replaced with a generic one.
                isError = true;

                //エラーメッセージ
                throw new Exception("ファイル保存に失敗しました。（ファイル：" + stTitle + "）");
            }
            finally
            {
                // This runs on both success and failure, after the catch has rethrown.
                if (isError)
                {
                    //エラーなら、ファイル復元
                    if (isOldFile)
                    {
                        //作りかけファイルがあれば削除
                        if (File.Exists(stFileName))
                        {
                            // Partial output is deleted first because File.Move fails when the
                            // destination already exists. When there was no earlier file, no
                            // restore happens and any partial file stays in place.
                            File.Delete(stFileName);
                        }
                        File.Move(stOldFile, stFileName);
                    }
                }
                else
                {
                    //正常終了なら、退避した古いファイル削除
                    if (isOldFile)
                    {
                        // On success the backup is no longer needed.
                        File.Delete(stOldFile);
                    }
                }

                //ロックファイルを削除
                if (isTmpFileCreate)
                {
                    //ハンドル開放
                    if (fsTmp != null)
                    {
                        // The handle from File.Create is closed first, because a lock file that is
                        // still open cannot be deleted.
                        fsTmp.Close();
                    }

                    // The lock file is removed even when the save fails, so later saves are not
                    // blocked.
                    File.Delete(stLockFile);
                }
            }
        }
        #endregion
    }
}
