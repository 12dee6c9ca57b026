using System;

namespace DalvoDex.overlay.data
{
    /// <summary>
    /// 実況保存ファイルから読み込まれたデータ種別
    /// </summary>
    [Serializable]
    public enum RealiveDataType
    {
        /// <summary>
        /// カテゴリ
        /// </summary>
        category,
        /// <summary>
        /// 実況
        /// </summary>
        realive
    }
}
