/*
 * Connections are handled one at a time on a single listener thread. Each connection is read until
 * the sender closes it, then decoded and dispatched before the next one is accepted, so messages
 * keep their arrival order. A message whose orderType has no subscriber, or whose payload is not a
 * RealiveMessage, is dropped without notice. Each event is read at dispatch time, so only handlers
 * subscribed by then receive the message. Handlers always run on the owner form's UI thread and
 * never on the listener thread.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;

using DalvoDex.overlay.message;
using DalvoDex.overlay.utils;

namespace DalvoDex.overlay.core
{
    /// <summary>
    /// プロセス間電文の受信処理。ループバックの指定ポートで待ち受け、1接続につき1電文
    /// (RealiveMessage.sendTcpが書くBinaryFormatterの内容)を読み、電文種別ごとのイベントを
    /// オーナーのUIスレッドでBeginInvokeする。WM_COPYDATAで届いた電文も同じように振り分ける。
    /// </summary>
    public class RealiveMessageWorker
    {
        /// <summary>
        /// dispatch passes the deserialized message as the only argument. The message's runtime
        /// type therefore has to match the delegate of the event selected by orderType.
        /// </summary>
        public delegate void RealiveStartDelegate(RealiveStartMessage message);
        public delegate void RealiveEndDelegate(RealiveEndMessage message);
        public delegate void RealiveCommandLineDelegate(RealiveCommandLineMessage message);
        public delegate void RealiveErrorDelegate(RealiveErrorMessage message);
        public delegate void AppRequestDelegate(RealiveAppRequestMessage message);
        public delegate void AppResponseDelegate(RealiveAppResponseMessage message);
        public delegate void RealiveModifyDelegate(RealiveModifyMessage message);
        public delegate void OptionModifyDelegate(OptionModifyMessage message);
        public delegate void ReceiveCommentDelegate(ReceiveCommentMessage message);
        public delegate void TwitterSearchModifyProcessDelegate(TwitterSearchModifyMessage message);
        public delegate void NichThreadInfoDelegate(NichThreadInfoMessage message);
        public delegate void NextThreadRequestDelegate(NichNextThreadRequestMessage message);
        public delegate void PostRequestDelegate(PostCommentRequestMessage message);
        public delegate void PostResponseDelegate(PostCommentResponseMessage message);

        public event RealiveStartDelegate onRealiveStart;
        public event RealiveEndDelegate onRealiveEnd;
        public event RealiveCommandLineDelegate onCommandLine;
        public event RealiveErrorDelegate onRealiveError;
        public event AppRequestDelegate onAppRequest;
        public event AppResponseDelegate onAppResponse;
        public event RealiveModifyDelegate onRealiveModify;
        public event OptionModifyDelegate onOptionModify;
        public event ReceiveCommentDelegate onReceiveComment;
        public event TwitterSearchModifyProcessDelegate onTwitterSearchModifyProcess;
        /// <summary>
        /// onCurrentThreadChange and onNextThreadResponse share this delegate type and are told
        /// apart only by orderType.
        /// </summary>
        public event NichThreadInfoDelegate onCurrentThreadChange;
        public event NextThreadRequestDelegate onNextThreadRequest;
        public event NichThreadInfoDelegate onNextThreadResponse;
        public event PostRequestDelegate onPostCommentRequest;
        public event PostResponseDelegate onPostCommentResponse;

        private Form owner;
        private int port;
        private TcpListener listener;
        private Thread listenThread;
        private volatile bool TerminateFlg;

        public RealiveMessageWorker(Form owner, int port)
        {
            this.owner = owner;
            this.port = port;
        }

        /// <summary>
        /// 待ち受けを開始する
        /// </summary>
        public void doStart()
        {
            // Cleared before the thread starts, so run's loop is entered.
            this.TerminateFlg = false;
            // Bound to the loopback address, so only connections from the same machine are
            // accepted. Start throws if the port is already in use.
            this.listener = new TcpListener(IPAddress.Loopback, this.port);
            this.listener.Start();
            this.listenThread = new Thread(this.run);
            this.listenThread.IsBackground = true;
            this.listenThread.Start();
        }

        /// <summary>
        /// 待ち受けを終了する
        /// </summary>
        public void doEnd()
        {
            // The flag is set before Stop. Stop makes the blocked AcceptTcpClient throw, run's
            // catch continues the loop, and the loop then sees the flag and exits.
            this.TerminateFlg = true;
            if (this.listener != null)
            {
                try
                {
                    this.listener.Stop();
                }
                catch { }
            }
            if (this.listenThread != null)
            {
                // Waits up to 2 seconds. A thread still busy with a connection can outlive this,
                // since it is a background thread.
                this.listenThread.Join(2000);
                this.listenThread = null;
            }
        }

        private void run()
        {
            while (!this.TerminateFlg)
            {
                TcpClient client = null;
                try
                {
                    // Blocks until a sender connects or the listener is stopped.
                    client = this.listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    // Stopで待ち受けが閉じられた
                    continue;
                }
                try
                {
                    // If a sender keeps the connection open without writing, reads fail after 10
                    // seconds and the partial message is discarded.
                    client.ReceiveTimeout = 10000;
                    MemoryStream ms = new MemoryStream();
                    using (NetworkStream ns = client.GetStream())
                    {
                        // CopyTo reads until the sender closes its side, so the sender must close
                        // after writing. The whole stream is treated as one message.
                        ns.CopyTo(ms);
                    }
                    // Runs on the listener thread, including dispatch's wait for the owner's
                    // handle, so the next connection waits until it finishes.
                    dispatch(ms.ToArray());
                }
                catch (Exception)
                {
                    // 読めない電文は捨てる
                }
                finally
                {
                    // Closed whether the message was dispatched, dropped or failed.
                    client.Close();
                }
            }
        }

        /// <summary>
        /// WM_COPYDATAで届いた電文を受け取る
        /// </summary>
        public void wmCopyDataMessage(ref Message m)
        {
            try
            {
                // LParam points to a COPYDATASTRUCT. The cbData bytes at lpData are copied right
                // away, because the sender's data stays valid only while the message is being
                // handled.
                WinApiUtil.COPYDATASTRUCT cds = (WinApiUtil.COPYDATASTRUCT)Marshal.PtrToStructure(m.LParam, typeof(WinApiUtil.COPYDATASTRUCT));
                byte[] bytes = new byte[cds.cbData];
                Marshal.Copy(cds.lpData, bytes, 0, bytes.Length);
                dispatch(bytes);
            }
            catch (Exception)
            {
            }
        }

        private void dispatch(byte[] bytes)
        {
            // An empty payload, such as a connection closed without writing, is ignored.
            if (bytes.Length == 0) return;
            RealiveMessage message;
            using (MemoryStream ms = new MemoryStream(bytes))
            {
                // Objects of any other type become null here and are ignored.
                message = new BinaryFormatter().Deserialize(ms) as RealiveMessage;
            }
            if (message == null) return;
            // Reading the event field takes the subscriber list as it is now. Handlers added later
            // do not get this message.
            Delegate handler = null;
            switch (message.orderType)
            {
                case RealiveMessageEnum.commandLine: handler = onCommandLine; break;
                case RealiveMessageEnum.realiveStart: handler = onRealiveStart; break;
                case RealiveMessageEnum.realiveEnd: handler = onRealiveEnd; break;
                case RealiveMessageEnum.appRequest: handler = onAppRequest; break;
                case RealiveMessageEnum.appResponse: handler = onAppResponse; break;
                case RealiveMessageEnum.realiveModify: handler = onRealiveModify; break;
                case RealiveMessageEnum.optionModify: handler = onOptionModify; break;
                case RealiveMessageEnum.receiveComment: handler = onReceiveComment; break;
                case RealiveMessageEnum.twitterProcessModify: handler = onTwitterSearchModifyProcess; break;
                case RealiveMessageEnum.currentThreadChange: handler = onCurrentThreadChange; break;
                case RealiveMessageEnum.nextThreadRequest: handler = onNextThreadRequest; break;
                case RealiveMessageEnum.nextThreadResponse: handler = onNextThreadResponse; break;
                case RealiveMessageEnum.postCommentRequest: handler = onPostCommentRequest; break;
                case RealiveMessageEnum.postCommentResponse: handler = onPostCommentResponse; break;
                case RealiveMessageEnum.realiveError: handler = onRealiveError; break;
            }
            // Unknown orderType values and events with no subscriber end here.
            if (handler == null) return;
            // 画面の作成前に届いた電文は作成を待って渡す
            for (int i = 0; i < 50 && !this.owner.IsHandleCreated && !this.owner.IsDisposed; i++)
            {
                // Waits at most 50 × 100 ms, about 5 seconds. If the handle is still missing after
                // that, the message is dropped.
                Thread.Sleep(100);
            }
            // 受信スレッドを止めないよう、UIスレッドへは非同期で渡す
            if (this.owner.IsHandleCreated && !this.owner.IsDisposed)
            {
                // The message goes into BeginInvoke's argument array. Calls are queued in order
                // and run later on the UI thread.
                this.owner.BeginInvoke(handler, message);
            }
        }
    }
}
