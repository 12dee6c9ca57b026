namespace DalvoDex.overlay.NicoLiveAPI.XMLSocket
{
    /// <summary>
    /// サーバーの接続を表す
    /// </summary>
    public enum ServerState
    {
        /// <summary>
        /// サーバ停止状態
        /// </summary>
        DisConnect = 0,
        /// <summary>
        /// 接続待機中
        /// </summary>
        Listening = 1,
        /// <summary>
        /// 接続中
        /// </summary>
        Connected = 2
    }
}
