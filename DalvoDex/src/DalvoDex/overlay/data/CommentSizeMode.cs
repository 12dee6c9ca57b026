namespace DalvoDex.overlay.data
{
    /// <summary>
    /// 各コメントサイズを表す値
    /// </summary>
    public enum CommentSizeMode
    {
        /// <summary>
        /// 普通
        /// </summary>
        normal,
        /// <summary>
        /// 大
        /// </summary>
        big,
        /// <summary>
        /// 小
        /// </summary>
        small
    }
}
