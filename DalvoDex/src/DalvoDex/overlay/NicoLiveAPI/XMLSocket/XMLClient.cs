/*
 * Exchanges null-terminated XML strings with a server over one TCP connection. Connect begins an
 * asynchronous connect and waits up to timeOutInterval for it; on success, Start issues the first
 * read. Each doRead callback decodes the bytes, cuts complete messages off at boundary, raises
 * onReceiveData for each and issues the next read. Send writes one message and waits for its
 * callback. Close sets bTerminate and drops the TcpClient, which ends the read chain; a zero-byte
 * read or a read error closes the client and raises onDisconnect.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.Threading;

namespace DalvoDex.overlay.NicoLiveAPI.XMLSocket
{


    public class XMLClient
    {
        public Encoding encode;
        /// <summary>
        /// Separator used when splitting received text; Send terminates outgoing messages with \0
        /// whatever this holds.
        /// </summary>
        public char boundary;
        public UInt16 threadSleepTimeSpan;

        /// <summary>
        /// Text after the last boundary seen, kept across doRead calls until its terminator
        /// arrives.
        /// </summary>
        private String recvMsgBuf;
        /// <summary>
        /// A stateful decoder keeps the leading bytes of a UTF-8 character split across two reads
        /// until the rest arrive.
        /// </summary>
        private Decoder decoder;
        private TcpClient client;

        public Boolean Connected
        {
            get {

                if (client == null)
                    return false;
                else
                    return client.Connected; 
            }
        }

        /// <summary>
        /// Set by connectCallback and asyncCallbackMethod; the calling thread waits on them with a
        /// timeout, turning the asynchronous calls into bounded blocking ones.
        /// </summary>
        protected ManualResetEvent connectDone;
        protected ManualResetEvent sendDone;

        private NetworkStream writeStream;
        private Byte[] recvBytes;
        private const Int32 recvBufferSize = 1024;
        protected const int timeOutInterval = 5000;


        public XMLSocketMessageDelegate onReceiveData = null;
        public VoidDelegate onDisconnect = null;
        
        public XMLClient()
        {

            encode = System.Text.Encoding.UTF8;
            boundary = '\0';
            recvMsgBuf = "";
            threadSleepTimeSpan = 100;

            writeStream = null;

            connectDone = new ManualResetEvent(false);
            sendDone = new ManualResetEvent(false);
            recvBytes = new Byte[recvBufferSize];
            receiveDataList = new List<String>();
            bTerminate = false;

        }

        public void Connect(IPAddress addr, Int32 port)
        {
            Connect(addr.ToString(), port);
        }

        private List<String> receiveDataList;
        private Boolean bTerminate;
        

        public void Connect(String hostname, Int32 port)
        {
            if (Connected)
                return;

            try
            {
                client = new TcpClient(AddressFamily.InterNetwork);

                connectDone.Reset();
                // connectCallback signals whenever the state is non-null, which includes a failed
                // attempt, so EndConnect below is what reveals a failure.
                IAsyncResult ar = client.BeginConnect(hostname, port, new AsyncCallback(connectCallback), client);

                if (connectDone.WaitOne(timeOutInterval, false))
                {
                    try
                    {
                        // A failed connect, for example a refused port, is closed and swallowed
                        // here; callers learn of it only from Connected staying false.
                        client.EndConnect(ar);
                        Start();
                        return;
                    }
                    catch (Exception e)
                    {
                        Close();
                        return;
                    }

                }
                else
                {
                    // After a timeout the client is closed first, and EndConnect still completes
                    // the pending operation with its exception ignored.
                    Close();
                    try
                    {
                        client.EndConnect(ar);
                    }
                    catch (Exception e)
                    {

                    }
                }

            }
            catch (Exception e)
            {
                throw e;
            }

        }

        public void Close()
        {
            // Setting bTerminate first makes a doRead callback already under way return instead of
            // issuing another read.
            bTerminate = true;
            if (client == null)
                return;
            try
            {
                client.Close();

            }
            catch { }
            client = null;
        }

        public void Send(String xmlString)
        {            
            if (!Connected)
                return;

            try
            {
                // Encoding "<a/>" gives four bytes plus the zero terminator, five bytes in all.
                Byte[] sendBytes = encode.GetBytes(xmlString + "\0");
                writeStream = client.GetStream();
                sendDone.Reset();
                writeStream.BeginWrite(sendBytes, 0, sendBytes.Length, new AsyncCallback(asyncCallbackMethod), writeStream);

                sendDone.WaitOne(timeOutInterval, false);
            }
            catch (Exception e)
            {
                throw e;

            }
        }

        private void connectCallback(IAsyncResult asyncResult)
        {
            TcpClient client = (TcpClient)asyncResult.AsyncState;

            if (client != null)
            {
                connectDone.Set();
            }

        }

        public void asyncCallbackMethod(IAsyncResult asyncResult)
        {
            if (writeStream != null)
            {
                writeStream.EndWrite(asyncResult);
                sendDone.Set();
            }
        }

        private void Start()
        {
            if (client == null)
                return;

            if (Connected)
            {
                bTerminate = false;
                recvMsgBuf = "";
                decoder = encode.GetDecoder();
                recvBytes = new byte[recvBufferSize];
                NetworkStream readStream = client.GetStream();

                readStream.BeginRead(recvBytes, 0, recvBytes.Length, new AsyncCallback(doRead), readStream);
            }
        }

        public void doRead(IAsyncResult asyncResult)
        {

            try
            {
                if (!Connected)
                    return;

                if (bTerminate)
                    return;

                NetworkStream readStream = (NetworkStream)asyncResult.AsyncState;
                int i = readStream.EndRead(asyncResult);

                if (i > 0)
                {

                    Char[] recvChars = new Char[encode.GetMaxCharCount(i)];
                    String recvedStr = new String(recvChars, 0, decoder.GetChars(recvBytes, 0, i, recvChars, 0));

                    recvMsgBuf += recvedStr;
                    // Example: "<a/>\0<b" splits into "<a/>" and "<b"; the first is delivered and
                    // "<b" stays buffered. Text ending in the terminator leaves an empty last
                    // piece, so nothing is carried over, and empty pieces between adjacent
                    // terminators are skipped.
                    String[] msgbuffs = recvMsgBuf.Split(boundary);

                    if (msgbuffs.Length > 1)
                    {

                        for (int j = 0; j < msgbuffs.Length - 1; j++)
                        {
                            String msgbuf = msgbuffs[j];

                            if (msgbuf.Length > 0 && onReceiveData != null)
                                onReceiveData(new XMLMessage(msgbuf, client));
                        }

                        recvMsgBuf = msgbuffs[msgbuffs.Length - 1];
                    }

                    // The next read reuses recvBytes; its contents were already decoded above, so
                    // overwriting them loses nothing.
                    if (Connected && !bTerminate)
                    {
                        readStream.BeginRead(recvBytes, 0, recvBytes.Length, new AsyncCallback(doRead), readStream);
                    }
                }
                else
                {
                    // Close runs before onDisconnect, so handlers already see Connected as false.
                    Close();
                    if (onDisconnect != null)
                        onDisconnect();
                }

            }
            catch (Exception e)
            {
                Close();
                if (onDisconnect != null)
                    onDisconnect();
            }
            
        }

    }

}
