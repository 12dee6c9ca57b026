/*
 * Keeps a connection to a channel's message server open on a worker thread and forwards received
 * comments to the live process once a second. On the first pass the worker logs in, opens the
 * record with packet wrapping, and starts the channel; later passes reconnect when the TCP link
 * has dropped. New comments are those past sendCount in nicoLive.commentList, which holds
 * everything received so far.
 */
using System;
using System.Collections.Generic;

using DalvoDex.overlay.data;
using DalvoDex.overlay.message;
using DalvoDex.overlay.NicoLiveAPI;

namespace DalvoDex.overlay.core
{
    /// <summary>
    /// ニコニコ実況のデータ取得。ログインしてチャンネルのメッセージサーバへ接続し、受信した
    /// コメントを記録(&lt;packet&gt;の中に&lt;chat&gt;を1行ずつ)して実況プロセスへ送る。
    /// </summary>
    public class NicoDataWorker : RealiveDataWorker
    {
        /// <summary>
        /// 受信コメントを送る間隔(ミリ秒)
        /// </summary>
        private const int send_interval = 1000;

        private NicoLive nicoLive;

        /// <summary>
        /// 送信済みのコメント数
        /// </summary>
        private int sendCount;

        public NicoDataWorker(RealiveProcessInfo procInfo, OptionInfo optionInfo)
            : base(procInfo, optionInfo)
        {
            this.nicoLive = new NicoLive(optionInfo);
            this.sendCount = 0;
        }

        public override void doStart()
        {
            startThread(this.run);
        }

        public override void doEnd()
        {
            // The flag is set before disconnecting so the loop, on its next check, ends instead of
            // seeing the dropped link and calling restartConnect.
            this.TerminateFlg = true;
            this.nicoLive.disconnect();
            endThread();
        }

        private void run()
        {
            NicoChannelListInfo channelListInfo = this.procInfo.realiveHistory.realiveInfo.liveMedia.channelListInfo;
            while (!this.TerminateFlg)
            {
                try
                {
                    if (this.nicoLive.channelInfo == null)
                    {
                        // Returning here ends run, so after a failed login this worker makes no
                        // further attempts.
                        if (!this.nicoLive.isLogin && !this.nicoLive.login())
                        {
                            // アカウントが違う場合は取り直さない
                            return;
                        }
                        if (this.logger == null)
                        {
                            this.nicoLive.logger = openLogger(getHistoryFolder() + "\\" + channelListInfo.videoId + ".xml", "<packet>", "</packet>");
                        }
                        this.nicoLive.start(channelListInfo);
                    }
                    else if (!this.nicoLive.isTcpConnect)
                    {
                        this.nicoLive.restartConnect();
                    }
                    int count = this.nicoLive.commentList.Count;
                    // Comments are held back while a normal-mode process is still in StartWait and
                    // go out together once it starts. Example: with 10 received and sendCount 7,
                    // the 3 from index 7 are sent and sendCount becomes 10; commentList must only
                    // be appended to for this to hold.
                    if (count > this.sendCount
                        && !(this.procInfo.realiveRunMode == RealiveRunMode.normal && this.procInfo.runStatus == RealiveRunStatus.StartWait))
                    {
                        ReceiveCommentMessage message = new ReceiveCommentMessage();
                        message.nicoCommentList = this.nicoLive.commentList.GetRange(this.sendCount, count - this.sendCount);
                        message.channelInfo = this.nicoLive.channelInfo;
                        this.sendCount = count;
                        sendComment(message);
                    }
                }
                catch (Exception)
                {
                    // 接続の失敗は次の周期で取り直す
                }
                sleep(send_interval);
            }
        }

        public override PostCommentResponseMessage postComment(PostCommentRequestMessage message)
        {
            PostCommentResponseMessage response = new PostCommentResponseMessage();
            try
            {
                this.nicoLive.writeComment(message.command, message.comment, message.check184);
                // 0 means success and -1 failure, with the exception text as the message.
                response.responseCode = 0;
            }
            catch (Exception e)
            {
                response.responseCode = -1;
                response.message = e.Message;
            }
            return response;
        }
    }
}
