/*
 * Exchanges null-terminated XML strings with a limited number of TCP clients from one background
 * thread. Listen starts the listener and that thread. Each loop pass either accepts one pending
 * client below MaxClients or, when clients exist, first probes them now and then with an empty
 * message to drop dead ones. It then reads what each client has sent, cuts it into messages at
 * boundary and raises onReceiveData. Partial text and decoders are kept per client. Close stops
 * the loop, waits for it to exit, then closes the listener and all clients.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.Threading;

namespace DalvoDex.overlay.NicoLiveAPI.XMLSocket
{

    public class XMLSocketServer
    {

        public Encoding encode;
        public char boundary;
        public UInt16 threadSleepTimeSpan;
        /// <summary>
        /// Counts loop passes with clients connected; once it exceeds poolingInterval, the liveness
        /// probe runs and the count returns to zero.
        /// </summary>
        private UInt16 poolingCount;
        public UInt16 PoolintInterval
        {
            get { return poolingInterval; }
            set { poolingInterval = value; }
        }
        /// <summary>
        /// With the default of 20 and a 100 ms sleep, the probe runs on every 21st such pass,
        /// roughly every 2.1 seconds plus reading time.
        /// </summary>
        private UInt16 poolingInterval = 20;

        private String recvMsgBuf;
        /// <summary>
        /// Leftover text after the last terminator, kept per client so fragments from different
        /// connections never mix.
        /// </summary>
        private Dictionary<TcpClient, String> recvMsgBufs = new Dictionary<TcpClient, String>();
        private Dictionary<TcpClient, Decoder> decoders = new Dictionary<TcpClient, Decoder>();
        private Thread thread;
        /// <summary>
        /// Set by Close and polled by the receive loop, which clears it when the thread starts.
        /// </summary>
        private Boolean threadStopper;
        private AutoResetEvent threadResetEvent;

        private TcpListener listener;
        private List<TcpClient> clients;
        public List<TcpClient> Clients
        {
            get { return clients; }
        }
        protected Int32 maxClients;
        public Int32 MaxClients
        {
            get { return maxClients; }
            // Zero or negative values are ignored, keeping the previous limit.
            set { if (value > 0) maxClients = value; }
        }
        private ServerState state;
        public ServerState State { get { return state; } }

        public XMLSocketMessageDelegate onReceiveData = null;
        public TcpClientDelegate onAcceptClient = null;
        public TcpClientDelegate onDisconnectClient = null;

        public XMLSocketServer()
        {

            encode = System.Text.Encoding.UTF8;
            boundary = '\0';
            recvMsgBuf = "";
            threadSleepTimeSpan = 100;

            state = ServerState.DisConnect;

            MaxClients = 3;
            clients = new List<TcpClient>();

        }

        public void Listen(IPAddress addr, Int32 port)
        {
            if (thread == null && State == ServerState.DisConnect)
            {
                recvMsgBuf = "";
                threadResetEvent = new AutoResetEvent(false);
                listener = new TcpListener(addr, port);
                listener.Start();

                thread = new Thread(new ThreadStart(recvThreadStart));
                state = ServerState.Listening;
                thread.Start();
            }
        }

        public void Close()
        {
            if (thread == null)
                return;

            try
            {

                threadStopper = true;
                // Waits until the receive loop exits and sets threadResetEvent, so the lists are
                // not cleared while the thread still walks them. Close must therefore not be
                // called from a handler running on the receive thread, where the event could never
                // be set.
                threadResetEvent.WaitOne();
                thread = null;
                listener.Stop();

                foreach (TcpClient client in clients)
                {
                    client.Close();
                }
                clients.Clear();
                recvMsgBufs.Clear();
                decoders.Clear();

            }
            catch (Exception e)
            {
                throw e;
            }

            state = ServerState.DisConnect;

        }

        public void Send(String xmlString, TcpClient client)
        {
            try
            {
                // An empty string becomes a single zero byte, which receivers splitting on the
                // terminator drop as an empty piece; the liveness probe relies on this.
                Byte[] sendBytes = encode.GetBytes(xmlString + "\0");
                NetworkStream writeStream = client.GetStream();
                writeStream.Write(sendBytes, 0, sendBytes.Length);
            }
            catch (Exception e)
            {
                throw e;

            }
        }

        public void Send(String xmlString, Int32 clientNumber)
        {
            // An index past the end is ignored; a negative one makes the list indexer throw
            // ArgumentOutOfRangeException.
            if (clientNumber >= clients.Count)
                return;
            Send(xmlString, clients[clientNumber]);
        }

        public void Broadcast(String xmlString)
        {
            // An exception from one client's Send is not caught here, so the clients after it are
            // skipped.
            for (Int32 i = 0; i < clients.Count; i++)
            {
                Send(xmlString, i);
            }
        }

        public void SendXMLMessage(XMLMessage message)
        {
            Send(message.data, message.client);
        }

        private void recvThreadStart()
        {
            Byte[] recvBytes = null;
            Int32 recvByteSize = 0;

            threadStopper = false;
            while (!threadStopper)
            {

                // At most one connection is accepted per pass; while the limit is reached, further
                // connections wait in the listener's backlog.
                if (listener.Pending() && clients.Count < maxClients)
                {
                    if (clients.Count < maxClients)
                    {
                        TcpClient client = listener.AcceptTcpClient();
                        clients.Add(client);
                        // state stays Connected after the first accept, even if every client later
                        // drops, until Close resets it.
                        state = ServerState.Connected;

                        if (onAcceptClient != null)
                            onAcceptClient(client);
                    }
                }
                else if (clients.Count > 0)
                {

                    if (clients.Count > 0)
                        poolingCount++;
                    if (poolingCount > poolingInterval)
                    {
                        for (Int32 i = 0; i < clients.Count; i++)
                        {
                            TcpClient client = clients[i];

                            try
                            {
                                // TcpClient.Connected reflects the last I/O operation, so this
                                // empty write is what refreshes it before the check below; a
                                // failed write is only logged.
                                Send("", client);
                            }
                            catch (Exception e)
                            {
                                Console.Error.WriteLine(e.Message);
                            }

                            if (!client.Connected)
                            {
                                clients.Remove(client);
                                recvMsgBufs.Remove(client);
                                decoders.Remove(client);

                                if (onDisconnectClient != null)
                                    onDisconnectClient(client);
                            }
                        }
                        poolingCount = 0;
                    }

                    int cl = 0;
                    while (cl < clients.Count)
                    {
                        try
                        {

                            TcpClient client = clients[cl];

                            NetworkStream writeStream = client.GetStream();

                            // DataAvailable lets one thread poll every client without blocking;
                            // Read takes at most 1024 bytes and leaves the rest for the next pass.
                            if (writeStream.DataAvailable)
                            {
                                recvBytes = new Byte[1024];
                                recvByteSize = writeStream.Read(recvBytes, 0, recvBytes.Length);
                                Decoder decoder;
                                if (!decoders.TryGetValue(client, out decoder))
                                {
                                    decoder = encode.GetDecoder();
                                    decoders[client] = decoder;
                                }
                                Char[] recvChars = new Char[encode.GetMaxCharCount(recvByteSize)];
                                Int32 recvCharSize = decoder.GetChars(recvBytes, 0, recvByteSize, recvChars, 0);
                                String recvString = new String(recvChars, 0, recvCharSize);
                                String clientMsgBuf;
                                // For a client with no stored buffer, clientMsgBuf stays null, and
                                // concatenating null with a string yields just the string.
                                recvMsgBufs.TryGetValue(client, out clientMsgBuf);
                                recvMsgBuf = clientMsgBuf + recvString;

                                // Example: stored "<a" plus received "/>\0<b" gives "<a/>\0<b",
                                // which delivers "<a/>" and stores "<b".
                                String[] msgbuffs = recvMsgBuf.Split(boundary);

                                if (msgbuffs.Length > 1)
                                {

                                    for (int i = 0; i < msgbuffs.Length - 1; i++)
                                    {
                                        String msgbuf = msgbuffs[i];

                                        if (msgbuf.Length > 0 && onReceiveData != null)
                                            onReceiveData(new XMLMessage(msgbuf, client));
                                    }

                                    recvMsgBuf = msgbuffs[msgbuffs.Length - 1];
                                }
                                recvMsgBufs[client] = recvMsgBuf;
                            }
                        }
                        catch (Exception e)
                        {
                            // An error on one client is logged and the loop moves on; that
                            // client's stored buffer is then left as it was.
                            Console.Error.WriteLine(e.Message);
                        }
                        cl++;
                    }
                }

                Thread.Sleep(threadSleepTimeSpan);

            }

            // Tells Close, which waits on this event, that the loop has ended.
            threadResetEvent.Set();


        }



    }

}
