namespace DalvoDex.overlay.data
{
    /// <summary>
    /// NG情報を表す値
    /// </summary>
    public enum NGInfoType
    {
        /// <summary>
        /// 指定したIDの場合はNGにする
        /// </summary>
        id,
        /// <summary>
        /// 指定したコメントの場合はNGにする
        /// </summary>
        comment,
        /// <summary>
        /// 指定したコマンドの場合はNGにする
        /// </summary>
        command
    }
}
