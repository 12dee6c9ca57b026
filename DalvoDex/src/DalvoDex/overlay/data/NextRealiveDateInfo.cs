/*
 * Carries the next planned start and end of a live session together with two status flags. clone
 * returns an independent copy of all four values.
 */
using System;

namespace DalvoDex.overlay.data
{
    /// <summary>
    /// 次回の実況予定日時を格納するためのデータ構造
    /// </summary>
    public class NextRealiveDateInfo
    {

        /// <summary>
        /// エラー発生中かどうか
        /// </summary>
        public bool error { get; set; }

        /// <summary>
        /// 間隔情報の範囲外を超えて設定しようとしているか
        /// </summary>
        public bool limitOver { get; set; }

        /// <summary>
        /// 実況開始予定日時
        /// </summary>
        public DateTime startDate { get; set; }

        /// <summary>
        /// 実況終了予定日時
        /// </summary>
        public DateTime endDate { get; set; }


        public NextRealiveDateInfo()
        {
            // Both flags start false, while startDate and endDate keep DateTime's default value
            // until a caller sets them.
            error = false;
            limitOver = false;
        }


        /// <summary>
        /// このデータ構造のクローンを作成
        /// </summary>
        /// <returns></returns>
        public NextRealiveDateInfo clone()
        {
            // DateTime is a value type, so the copy shares no state with the source.
            NextRealiveDateInfo copy = new NextRealiveDateInfo();
            copy.startDate = startDate;
            copy.endDate = endDate;
            copy.error = error;
            copy.limitOver = limitOver;
            return copy;
        }

    }
}
