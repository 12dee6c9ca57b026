using System;
using System.Xml.Serialization;

namespace DalvoDex.overlay.data
{
    /// <summary>
    /// 繰返し実況の履歴情報
    /// </summary>
    [Serializable]
    public class RecordHistory
    {
        /// <summary>
        /// 履歴ID
        /// </summary>
        public string historyId { get; set; }

        /// <summary>
        /// 開始日時
        /// </summary>
        public DateTime startDate { get; set; }

        /// <summary>
        /// 終了日時
        /// </summary>
        public DateTime endDate { get; set; }

        /// <summary>
        /// Parameterless constructor used for serialization. startDate is the key that
        /// getRecordHistory matches by date.
        /// </summary>
        public RecordHistory() { }
    }
}
