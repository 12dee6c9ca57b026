/*
 * Polls one board thread on a worker thread, records it in a file per thread and sends new
 * articles to the live process. Thread changes asked for by the process are stored in
 * requestThreadInfo and applied at the top of the next loop pass, so only the worker thread
 * assigns threadInfo. When there is no thread or the current one is out, the worker picks the next
 * one itself. In normal mode with automatic selection off, it instead sends a request and sets
 * selectMode, and the answer arrives through setNextThreadInfo. postComment writes to whichever
 * thread is current.
 */
using System;
using System.Collections.Generic;

using Quarivex.lib.lib2ch;
using DalvoDex.overlay.data;
using DalvoDex.overlay.message;
using DalvoDex.overlay.utils;

namespace DalvoDex.overlay.core
{
    /// <summary>
    /// 2chの実況データ取得。スレッドを一定間隔で読み、記録して実況プロセスへ送る。
    /// スレッドが埋まるか落ちたら次のスレッドを自動で選ぶか、手動選択なら実況プロセスに選ばせる。
    /// </summary>
    public class NichDataWorker : RealiveDataWorker
    {
        private ThreadInfo threadInfo;

        /// <summary>
        /// 実況プロセスが選んだスレッド(取得スレッドで切り替える)
        /// </summary>
        private volatile ThreadInfo requestThreadInfo;

        /// <summary>
        /// 次スレッドの選択を実況プロセスへ依頼中
        /// </summary>
        public bool selectMode { get; set; }

        public NichDataWorker(RealiveProcessInfo procInfo, OptionInfo optionInfo)
            : base(procInfo, optionInfo)
        {
            this.selectMode = false;
        }

        public override void doStart()
        {
            startThread(this.run);
        }

        public override void doEnd()
        {
            endThread();
        }

        /// <summary>
        /// 実況プロセスでスレッドが切り替えられた
        /// </summary>
        public void setThreadInfo(ThreadInfo threadInfo)
        {
            // A request for the thread already being read, matched by datFile, is dropped so its
            // record file is not opened again; with no current thread every request is kept.
            if (this.threadInfo != null && this.threadInfo.datFile.Equals(threadInfo.datFile)) return;
            this.requestThreadInfo = threadInfo;
        }

        /// <summary>
        /// 次スレッドの選択結果
        /// </summary>
        public void setNextThreadInfo(ThreadInfo threadInfo)
        {
            this.requestThreadInfo = threadInfo;
        }

        private void run()
        {
            RealiveHistory realiveHistory = this.procInfo.realiveHistory;
            LiveMediaInfo liveMedia = realiveHistory.realiveInfo.liveMedia;
            Option2ch option2ch = realiveHistory.optionInfo.option2ch(liveMedia.boardType);
            while (!this.TerminateFlg)
            {
                // 表示モードでは実況プロセスの起動を待つ
                if (this.procInfo.realiveRunMode == RealiveRunMode.normal
                    && this.procInfo.runStatus == RealiveRunStatus.StartWait)
                {
                    sleep(500);
                    continue;
                }
                try
                {
                    if (this.requestThreadInfo != null)
                    {
                        // Applied before the dead-thread check below, so a thread chosen by the
                        // process is used instead of triggering another selection.
                        changeThread(this.requestThreadInfo);
                        this.requestThreadInfo = null;
                    }
                    if ((this.threadInfo == null || this.threadInfo.datOut) && !this.selectMode)
                    {
                        List<ThreadListInfo> list = liveMedia.boardInfo.getThreadList(liveMedia.thread, liveMedia.useRegExp);
                        if (this.procInfo.realiveRunMode == RealiveRunMode.normal
                            && option2ch.autoThreadSelectMode == AutoThreadSelectMode.none)
                        {
                            // Set before the message is sent so later passes do not send the
                            // request again while the process is still choosing.
                            this.selectMode = true;
                            new NichNextThreadRequestMessage().sendTcp(this.procInfo.tcpPort);
                        }
                        else
                        {
                            // A null result keeps the old thread, so the same check runs again on
                            // the next pass.
                            ThreadInfo next = RealiveUtils.threadAutoSelect(realiveHistory, this.threadInfo, list);
                            if (next != null)
                            {
                                changeThread(next);
                            }
                        }
                    }
                    if (this.threadInfo != null)
                    {
                        // Captured before the read so a change of the out flag during
                        // getArticleInfoList is noticed. A message is sent when articles arrived
                        // or the thread just went out, so the process learns of the end even with
                        // no new articles.
                        bool datOut = this.threadInfo.datOut;
                        List<ArticleInfo> articleList = this.threadInfo.getArticleInfoList();
                        if (articleList.Count > 0 || this.threadInfo.datOut != datOut)
                        {
                            ReceiveCommentMessage message = new ReceiveCommentMessage();
                            message.articleList = articleList;
                            message.datOut = this.threadInfo.datOut;
                            sendComment(message);
                        }
                    }
                }
                catch (Exception)
                {
                    // 通信の失敗は次の周期で取り直す
                }
                sleep(option2ch.TimeLineInterval);
            }
        }

        /// <summary>
        /// 読むスレッドを切り替え、スレッドごとの記録ファイル(datファイル名)を開く
        /// </summary>
        private void changeThread(ThreadInfo next)
        {
            this.threadInfo = next;
            // The record file is named after the thread's datFile inside the history folder, so
            // each thread gets its own file.
            this.threadInfo.logger = openLogger(getHistoryFolder() + "\\" + next.datFile, null, null);
        }

        /// <summary>
        /// 現在のスレッドへ書き込む。Cookieは板種別ごとのCookie2chListが使われる。
        /// </summary>
        public override PostCommentResponseMessage postComment(PostCommentRequestMessage message)
        {
            PostCommentResponseMessage response = new PostCommentResponseMessage();
            // Read once so a switch made by the worker thread during the call does not change
            // which thread is written to.
            ThreadInfo current = this.threadInfo;
            if (current == null)
            {
                response.responseCode = HttpUtils.WRITE_ERROR;
                response.message = "書き込むスレッドが選択されていません。";
                return response;
            }
            try
            {
                response.responseCode = current.write(message.title, message.command, message.comment, message.time);
                response.message = current.ErrorMessage;
            }
            catch (Exception e)
            {
                response.responseCode = HttpUtils.WRITE_ERROR;
                response.message = e.Message;
            }
            return response;
        }
    }
}
