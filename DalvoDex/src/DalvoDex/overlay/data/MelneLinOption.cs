/*
 * Serializable settings for whether the feature is used and which account name and password to log
 * in with; clone makes a field-by-field copy.
 */
using System;

namespace DalvoDex.overlay.data
{
    [System.SerializableAttribute()]
    public class MelneLinOption
    {
        /// <summary>
        /// 使用の有無
        /// </summary>
        public bool isUsed { get; set; }

        /// <summary>
        /// アカウント名
        /// </summary>
        public String accountName { get; set; }

        /// <summary>
        /// パスワード
        /// </summary>
        public String password { get; set; }

        /// <summary>
        /// Strings are immutable, so the copy can be edited without changing the original.
        /// </summary>
        public MelneLinOption clone()
        {
            MelneLinOption work = new MelneLinOption();
            work.accountName = this.accountName;
            work.password = this.password;
            work.isUsed = this.isUsed;
            return work;

        }

    }
}
