using System;

namespace DalvoDex.overlay.data
{
    /// <summary>
    /// デスクトップ情報
    /// </summary>
    public class DesktopInfo
    {
        /// <summary>
        /// 左
        /// </summary>
        public int left { get; set; }

        /// <summary>
        /// 上
        /// </summary>
        public int top { get; set; }

        /// <summary>
        /// 右
        /// </summary>
        public int right { get; set; }

        /// <summary>
        /// 下
        /// </summary>
        public int bottom { get; set; }

        /// <summary>
        /// 対象日　フラグ
        /// </summary>
        public bool liveDateFlag { get; set; }

        /// <summary>
        /// The date used together with liveDateFlag.
        /// </summary>
        public DateTime liveDate { get; set; }


        public DesktopInfo() { }
    }
}
