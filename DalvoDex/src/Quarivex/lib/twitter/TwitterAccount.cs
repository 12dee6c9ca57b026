using System.Collections.Generic;

namespace Quarivex.lib.twitter
{
    /// <summary>
    /// ログインしているアカウント(verify_credentialsが返すユーザー)
    /// </summary>
    public class TwitterAccount : TwitterUserInfo
    {
        /// <summary>
        /// The parsed user object is passed to the base constructor unchanged.
        /// </summary>
        public TwitterAccount(Dictionary<string, object> userJson) : base(userJson)
        {
        }
    }
}
