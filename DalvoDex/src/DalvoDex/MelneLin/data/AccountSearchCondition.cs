using System;

namespace DalvoDex.MelneLin.data
{
    /// <summary>
    /// アカウント検索条件
    /// </summary>
    public class AccountSearchCondition
    {
        /// <summary>
        /// 開始位置
        /// </summary>
        public int offset { get; set; }

        /// <summary>
        /// 検索した時の取得件数
        /// </summary>
        public int count { get; set; }

        /// <summary>
        /// 検索のキーワード(アカウント名、メールアドレスなどを対象に)
        /// </summary>
        public string keyword { get; set; }

        /// <summary>
        /// ドメイン
        /// </summary>
        public string domain { get; set; }

        /// <summary>
        /// 作成日での絞込みの基準
        /// </summary>
        public DateTime createDate { get; set; }

        /// <summary>
        /// 作成日での絞込みのフラグ
        /// </summary>
        public bool isCreateDate { get; set; }

    }
}
