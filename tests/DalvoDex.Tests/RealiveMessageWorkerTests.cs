/*
 * Sends a RealiveStartMessage carrying a history from a background thread with sendTcp to a
 * RealiveMessageWorker listening on a free port. It checks that onRealiveStart fires on the thread
 * that owns the form. It also checks that tcpPort, the history id and the hash tag survive the
 * round trip.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using DalvoDex.overlay.core;
using DalvoDex.overlay.data;
using DalvoDex.overlay.message;
using Xunit;

namespace DalvoDex.Tests
{
    public class RealiveMessageWorkerTests
    {
        [Fact]
        public void start_message_with_a_history_sent_by_sendTcp_arrives_in_the_handler_on_the_ui_thread()
        {
            OptionInfo optionInfo = new OptionInfo();
            RealiveInfo realiveInfo = new RealiveInfo();
            realiveInfo.RealiveName = "テスト実況";
            realiveInfo.liveMedia.media = LiveMediaEnum.twitter;
            realiveInfo.liveMedia.HashTag = "#test";
            RealiveHistory history = new RealiveHistory(new RealiveHistoryList2(optionInfo), realiveInfo, optionInfo);

            int port = Startup.freePort();

            using (Form form = new Form())
            {
                // Reading Handle creates the window, which the worker needs in order to hand
                // messages to this thread.
                IntPtr handle = form.Handle;
                RealiveMessageWorker worker = new RealiveMessageWorker(form, port);
                RealiveStartMessage received = null;
                int handlerThread = -1;
                worker.onRealiveStart += (RealiveStartMessage m) =>
                {
                    received = m;
                    handlerThread = Thread.CurrentThread.ManagedThreadId;
                };
                worker.doStart();
                try
                {
                    RealiveStartMessage message = new RealiveStartMessage();
                    message.tcpPort = port;
                    message.realiveHistory = history;
                    // Sending from another thread keeps this thread free to pump messages, which
                    // the handler, run on this thread, depends on.
                    new Thread(() => message.sendTcp(port)).Start();
                    DateTime until = DateTime.Now.AddSeconds(10);
                    // DoEvents lets the marshalled handler run. The 10-second cap stops a lost
                    // message from hanging the test, and in that case the NotNull assert fails.
                    while (received == null && DateTime.Now < until)
                    {
                        Application.DoEvents();
                        Thread.Sleep(20);
                    }
                }
                finally
                {
                    // doEnd sits in the finally block so the listener stops and the port is
                    // released even when the wait throws.
                    worker.doEnd();
                }
                Assert.NotNull(received);
                Assert.Equal(Thread.CurrentThread.ManagedThreadId, handlerThread);
                Assert.Equal(port, received.tcpPort);
                Assert.Equal(history.historyId, received.realiveHistory.historyId);
                Assert.Equal("#test", received.realiveHistory.realiveInfo.liveMedia.HashTag);
            }
        }
    }
}
