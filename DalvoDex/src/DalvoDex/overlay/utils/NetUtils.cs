/*
 * Reports whether a TCP port is taken by resolving "localhost", starting a TcpListener on the
 * first address it returns, and then stopping that listener again.
 */
namespace DalvoDex.overlay.utils
{
    using System.Net;
    using System.Net.Sockets;

    /// <summary>
    /// ネットワークユーティリティクラス
    /// </summary>
    public class NetUtils
    {
        /// <summary>
        /// ポートが使用されているか調べます
        /// </summary>
        /// <param name="tcpPort">ポート番号</param>
        /// <returns>使われている場合はTrue</returns>
        public static bool IsPortUse(int tcpPort)
        {
            bool connectFlag = true;

            TcpListener listener = null;
            try {
                string myHost = "localhost";
                IPAddress myIP = Dns.GetHostEntry(myHost).AddressList[0];
                try {
                    listener = new TcpListener(myIP, tcpPort);
                    listener.Start();
                    connectFlag = false;
                } catch {
                    // This is true only when the listener was built but Start failed, which is the
                    // port-in-use case. If the constructor itself threw, for example for a port
                    // outside 0 to 65535, listener is still null and the port is reported free.
                    connectFlag = listener != null;
                }
            } catch {
                // A failed name lookup, or an empty address list, also makes the port count as
                // free.
                connectFlag = false;
            }
            try {
                if (listener != null) {
                    listener.Stop();
                }
            } catch {
            }

            return connectFlag;
        }
    }
}
