/*
 * A MarshalByRefObject, so remoting clients act through a proxy on one shared instance; it carries
 * a received message, a target string and a counter, and its null lease keeps it alive
 * indefinitely.
 */
using System;
using DalvoDex.overlay.message;

namespace DalvoDex.overlay.core
{
    /// <summary>
    /// 遠隔アプリケーション通信制御
    /// </summary>
    public class IpcRemoteObject : MarshalByRefObject
    {
        #region ライフタイム
        public override object InitializeLifetimeService()
        {
            return null; // リモート側インスタンスを無期限に保存
        }
        #endregion

        /// <summary>
        /// 受信電文
        /// </summary>
        public RealiveMessage realiveMessage { get; set; }

        /// <summary>
        /// 送信先
        /// </summary>
        public string target { get; set; }

        public int Counter { get; set; }

    }
}
