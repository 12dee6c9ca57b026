/*
 * Base for a comment-fetching worker that runs its loop on a background thread and writes to a
 * history log file. The subclass supplies doStart, doEnd and postComment. startThread clears
 * TerminateFlg and runs the given loop; endThread sets the flag, waits for the thread and closes
 * the logger. sleep returns within about 100 ms of the flag being set, so a loop that waits
 * through it ends promptly. Only one logger is held at a time, since openLogger closes the
 * previous one first.
 */
using System;
using System.Threading;

using Quarivex.lib.log;
using DalvoDex.overlay.data;
using DalvoDex.overlay.message;

namespace DalvoDex.overlay.core
{
    /// <summary>
    /// 実況1件分のデータ取得処理。本体プロセスでコメントを取得して実況履歴のファイルへ記録し、
    /// 表示モードでは実況プロセスへReceiveCommentMessageで送る。サイレントモードでは記録だけを行う。
    /// </summary>
    public abstract class RealiveDataWorker
    {
        /// <summary>
        /// 終了要求
        /// </summary>
        protected volatile bool TerminateFlg;

        protected Thread workerThread;

        /// <summary>
        /// この処理を持つ実況プロセス情報(ポート、実況履歴)
        /// </summary>
        protected RealiveProcessInfo procInfo;

        protected OptionInfo optionInfo;

        /// <summary>
        /// 記録用のロガー
        /// </summary>
        protected Logger logger;

        public RealiveDataWorker(RealiveProcessInfo procInfo, OptionInfo optionInfo)
        {
            this.procInfo = procInfo;
            this.optionInfo = optionInfo;
            // Starts true, so sleep returns at once and the worker reads as stopped until
            // startThread runs.
            this.TerminateFlg = true;
        }

        public abstract void doStart();

        public abstract void doEnd();

        public abstract PostCommentResponseMessage postComment(PostCommentRequestMessage message);

        /// <summary>
        /// 取得スレッドを開始する
        /// </summary>
        protected void startThread(ThreadStart run)
        {
            this.TerminateFlg = false;
            this.workerThread = new Thread(run);
            // A background thread, so it does not keep the process alive at exit.
            this.workerThread.IsBackground = true;
            this.workerThread.Start();
        }

        /// <summary>
        /// 取得スレッドを止め、記録を閉じる
        /// </summary>
        protected void endThread()
        {
            // Set first so that the loop and sleep see the stop request while Join waits up to 5
            // seconds.
            this.TerminateFlg = true;
            if (this.workerThread != null)
            {
                // 通信中なら応答を待たずに切り上げる
                if (!this.workerThread.Join(5000))
                {
                    this.workerThread.Abort();
                }
                this.workerThread = null;
            }
            closeLogger();
        }

        /// <summary>
        /// 記録ファイルを開き、実況履歴のファイルリストに加える
        /// </summary>
        protected Logger openLogger(string fileName, string header, string footer)
        {
            closeLogger();
            // The log file's folder is created first; CreateDirectory does nothing if it already
            // exists.
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(fileName));
            RealiveHistory realiveHistory = this.procInfo.realiveHistory;
            // Reopening the same file does not add a duplicate entry to the history's file list.
            if (!realiveHistory.fileList.Contains(fileName))
            {
                realiveHistory.fileList.Add(fileName);
            }
            this.logger = new FileLogger(fileName, header, footer);
            this.logger.start();
            return this.logger;
        }

        protected void closeLogger()
        {
            if (this.logger != null)
            {
                this.logger.end();
                this.logger = null;
            }
        }

        /// <summary>
        /// 実況履歴のフォルダ(LiveCommentPath\historyId)
        /// </summary>
        protected string getHistoryFolder()
        {
            RealiveHistory realiveHistory = this.procInfo.realiveHistory;
            // The history folder is LiveCommentPath with the historyId appended after a backslash.
            return realiveHistory.optionInfo.realive.LiveCommentPath + "\\" + realiveHistory.historyId;
        }

        /// <summary>
        /// 表示モードの時だけ実況プロセスへコメントを送る
        /// </summary>
        protected void sendComment(ReceiveCommentMessage message)
        {
            // In any other run mode nothing is sent, and the comment is only what the subclass
            // logs.
            if (this.procInfo.realiveRunMode == RealiveRunMode.normal)
            {
                message.sendTcp(this.procInfo.tcpPort);
            }
        }

        /// <summary>
        /// 終了要求を見ながら指定ミリ秒待つ
        /// </summary>
        protected void sleep(int interval)
        {
            // Polls every 100 ms, so the wait is only approximate: sleep(250) lasts about 300 ms.
            // It returns immediately while TerminateFlg is true.
            DateTime until = DateTime.Now.AddMilliseconds(interval);
            while (!this.TerminateFlg && DateTime.Now < until)
            {
                Thread.Sleep(100);
            }
        }
    }
}
