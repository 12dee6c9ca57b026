/*
 * Bundles an integer count with a list of AccountInfo objects as an account search result.
 */
using System.Collections.Generic;

namespace DalvoDex.MelneLin.data
{
    public class AccountSearchResult
    {
        /// <summary>
        /// 取得したレコードの件数（総件数）
        /// </summary>
        public int count { get; set; }

        public List<AccountInfo> resultList { get; set; }
    }
}
