using System;

namespace DalvoDex.overlay.data
{
    /// <summary>
    /// 除外コメント
    /// </summary>
    [Serializable]
    public enum PenaltyOutType
    {
        /// <summary>
        /// Kind of filter that caused a comment to be excluded.
        /// </summary>
        countfilter,

        /// <summary>
        /// コマンド一致
        /// </summary>
        commandfilter,

        /// <summary>
        /// コメント一致
        /// </summary>
        commentfilter
    }
}
