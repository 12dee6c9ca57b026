/*
 * Holds one account's identity, credentials, status, dates, premium flag and cookie data as a
 * serializable record. clone gives callers a separate AccountInfo whose properties can be
 * reassigned without touching the original.
 */
using System;
using System.Runtime.Serialization;

namespace DalvoDex.MelneLin.data
{
    /// <summary>
    /// DataContractSerializer writes only members tagged DataMember. Every property here carries
    /// the tag, so a new property needs one too if it is to be serialized.
    /// </summary>
    [DataContract]
    public class AccountInfo
    {
        /// <summary>
        /// アカウントid
        /// </summary>
        [DataMember]
        public string accountId { get; set; }
        /// <summary>
        /// アカウント名（サブドメインで使用）
        /// </summary>
        [DataMember]
        public string accountName { get; set; }
        /// <summary>
        /// パスワード
        /// </summary>
        [DataMember]
        public string password { get; set; }
        /// <summary>
        /// メールアドレス
        /// </summary>
        [DataMember]
        public string mailAddress { get; set; }
        /// <summary>
        /// ユーザ名
        /// </summary>
        [DataMember]
        public string userName { get; set; }
        /// <summary>
        /// アカウント種別(admin:管理者 general:一般ユーザ)
        /// </summary>
        [DataMember]
        public string accountType { get; set; }
        /// <summary>
        /// パスワード変更日
        /// </summary>
        [DataMember]
        public DateTime changePasswordDate { get; set; }
        /// <summary>
        /// アカウント状態(active：使用可能 invalid:利用不可 authenticationuncompleted : 認証完了前)
        /// </summary>
        [DataMember]
        public string accountStatus { get; set; }
        /// <summary>
        /// アカウントの有効期限
        /// </summary>
        [DataMember]
        public DateTime invalidDate { get; set; }
        /// <summary>
        /// 作成日時
        /// </summary>
        [DataMember]
        public DateTime createDate { get; set; }
        /// <summary>
        /// 更新日時
        /// </summary>
        [DataMember]
        public DateTime modifyDate { get; set; }
        /// <summary>
        /// プレミアム会員
        /// </summary>
        [DataMember]
        public int premium { get; set; }
        /// <summary>
        /// Cookie情報
        /// </summary>
        [DataMember]
        public CookieInfo cookieInfo { get; set; }

        /// <summary>
        /// Builds a new AccountInfo by assigning each of the 13 properties in turn; cookieInfo is
        /// copied by plain assignment, with no clone call of its own.
        /// </summary>
        public AccountInfo clone()
        {
            // Any property added to the class must also be listed here, or the copy leaves it at
            // its default value.
            return new AccountInfo()
            {
                accountId = this.accountId,
                accountName = this.accountName,
                accountStatus = this.accountStatus,
                accountType = this.accountType,
                changePasswordDate = this.changePasswordDate,
                createDate = this.createDate,
                invalidDate = this.invalidDate,
                mailAddress = this.mailAddress,
                modifyDate = this.modifyDate,
                password = this.password,
                premium = this.premium,
                userName = this.userName,
                cookieInfo = this.cookieInfo
            };
        }
    }
}
