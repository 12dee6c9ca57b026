namespace DalvoDex.overlay.data
{
    /// <summary>
    /// Area of the screen where a comment is shown.
    /// </summary>
    public enum CommentViewMode
    {
        /// <summary>
        /// 通常
        /// </summary>
        normal,
        /// <summary>
        /// 上
        /// </summary>
        ue,
        /// <summary>
        /// 下
        /// </summary>
        shita
    }
}
