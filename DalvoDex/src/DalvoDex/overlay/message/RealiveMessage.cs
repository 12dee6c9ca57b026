/*
 * Base class for the message types, where orderType tells which kind a message is and the sender's
 * process id and window handle can travel with it. A message can be sent in three ways. sendIpc
 * publishes it through a .NET Remoting IPC channel and waits for a client to call in. sendTcp
 * serializes it with BinaryFormatter onto a local TCP connection. sendMessage serializes it into a
 * WM_COPYDATA message for a window handle. Receivers need the same type definitions to
 * deserialize.
 */
using System;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;

using System.Runtime.InteropServices;
using System.Diagnostics;

using System.Net.Sockets;

using System.IO;
using System.Windows.Forms;

using System.Runtime.Serialization.Formatters.Binary;

using DalvoDex.overlay.data;
using DalvoDex.overlay.core;
using DalvoDex.overlay.utils;

namespace DalvoDex.overlay.message
{
    [Serializable]
    public class RealiveMessage
    {

        public RealiveMessageEnum orderType { get; set; }
        public Int32 processId { get; set; }
        public IntPtr windowHandle { get; set; }


        public RealiveMessage()
        {
        }

        /// <summary>
        /// IPC通信でメッセージの送信を行う。
        /// 
        /// 今回は送信先を常にサーバー(realive本体側)に設定してコールバック関数を呼ぶ。
        /// </summary>
        /// <param name="ipcServer"></param>
        /// <param name="ipcService"></param>
        public void sendIpc(String ipcServer, String ipcService)
        {

            IpcServerChannel channel = null;
            // Every exception, including a failed channel registration, is swallowed, so the
            // caller cannot tell whether the message was picked up.
            try
            {
                // IPC通信のサーバー側を起動
                channel = new IpcServerChannel(ipcServer);
                ChannelServices.RegisterChannel(channel, false);
                RemotingConfiguration.RegisterWellKnownServiceType(
                    typeof(IpcRemoteObject), ipcService, WellKnownObjectMode.SingleCall);
                //クライアントに渡すオブジェクト作成
                IpcRemoteObject remoteObject = new IpcRemoteObject();
                // The message rides on the instance that Marshal publishes below under the
                // ipcService name.
                remoteObject.realiveMessage = this;
                //クライアントからリモートコールされるメソッドを作成する
                RemotingServices.Marshal(remoteObject, ipcService, typeof(IpcRemoteObject));

                DateTime start = DateTime.Now;
                // Waits until Counter on the published object becomes non-zero, polling every 100
                // ms and running DoEvents so the UI thread's message loop keeps working; after 15
                // seconds it gives up without an error.
                while (remoteObject.Counter == 0)
                {
                    System.Threading.Thread.Sleep(100);
                    Application.DoEvents();

                    if ((DateTime.Now - start).TotalSeconds >= 15)
                    {
                        break;
                    }
                }

            }
            catch
            {
            }
            finally
            {
                if (channel != null)
                {
                    try
                    {
                        ChannelServices.UnregisterChannel(channel);
                    }
                    catch { }
                }
            }

        }


        /// <summary>
        /// TCP通信を行う。
        /// </summary>
        /// <param name="tcpPort"></param>
        public void sendTcp(Int32 tcpPort)
        {

            String ipAddr = "localhost";

            MemoryStream ms = null;
            NetworkStream ns = null;

            // Any failure after the retries, such as a serialization error, is swallowed.
            try
            {

                TcpClient client = null;

                int count = 0;
                // Makes up to five attempts 500 ms apart; if nothing listens on the port, sendTcp
                // returns silently after about 2.5 seconds.
                while (client == null && count < 5)
                {
                    try
                    {
                        client = new TcpClient(ipAddr, tcpPort);
                    }
                    catch (Exception)
                    {
                        count++;
                        client = null;
                        System.Threading.Thread.Sleep(500);
                    }
                }

                if (client == null)
                {
                    return;
                }

                ns = client.GetStream();

                ms = new System.IO.MemoryStream();
                BinaryFormatter br = new BinaryFormatter();
                // The whole object graph is written, subclass fields included, with no length
                // prefix; only the closing of the stream marks the end of the message.
                br.Serialize(ms, this);

                Byte[] bytes = ms.ToArray();
                ns.Write(bytes, 0, bytes.Length);

            }
            catch (Exception e)
            {

            }
            finally
            {
                if (ms != null)
                {
                    try
                    {
                        ms.Close();
                    }
                    catch { }
                }
                if (ns != null)
                {
                    try
                    {
                        // The stream from GetStream owns the socket, so closing it also closes the
                        // connection.
                        ns.Close();
                    }
                    catch { }
                }

            }
        }


        public void sendMessage(IntPtr handle)
        {

            // Stamps the current process id and main window handle so the message names its
            // sender; the handle is zero when the process has no main window.
            Process ps = Process.GetCurrentProcess();
            this.processId = ps.Id;
            this.windowHandle = ps.MainWindowHandle;

            sendMessage(handle, this);
        }

        /// <summary>
        /// Windowsメッセージ通信
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="message"></param>
        internal void sendMessage(IntPtr handle, RealiveMessage message)
        {

            MemoryStream ms = null;
            WinApiUtil.COPYDATASTRUCT cds = new WinApiUtil.COPYDATASTRUCT();
            IntPtr pData = IntPtr.Zero;
            IntPtr ptrCds = IntPtr.Zero;

            try
            {

                ms = new System.IO.MemoryStream();
                BinaryFormatter br = new BinaryFormatter();
                br.Serialize(ms, message);

                Byte[] bytes = ms.ToArray();

                // The bytes are copied to unmanaged memory because WM_COPYDATA passes lpData as a
                // raw pointer, which Windows copies into the receiving process.
                pData = Marshal.AllocHGlobal(bytes.Length);
                Marshal.Copy(bytes, 0, pData, bytes.Length);

                cds.dwData = new IntPtr(0);
                cds.cbData = (uint)bytes.Length;
                cds.lpData = pData;

                ptrCds = Marshal.AllocHGlobal(Marshal.SizeOf(cds));

                // SendMessage blocks until the target window procedure returns, so the memory
                // freed in finally afterwards is no longer needed by the receiver.
                WinApiUtil.SendMessage(handle, WinApiUtil.WM_COPYDATA, IntPtr.Zero, ref cds);

            }
            finally
            {
                if (ms != null)
                {
                    ms.Close();
                }

                if (ptrCds != IntPtr.Zero) { Marshal.FreeHGlobal(ptrCds); }
                if (pData != IntPtr.Zero) { Marshal.FreeHGlobal(pData); }
            }


        }
    }
}
