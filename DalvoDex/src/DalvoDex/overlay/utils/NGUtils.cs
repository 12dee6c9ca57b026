/*
 * Decides whether an incoming item from one of three sources (2ch posts, Twitter statuses and Nico
 * live comments) is hidden by NG rules. Each source has a pair of overloads. The list overload
 * walks the shared `optionInfo.ngList` first and then the history's own `ngList`, and stops at the
 * first hit. The entry overload tests one `NGInfo` against the field chosen by its `ngType`,
 * either as a regex or as plain text. Compiled regexes are stored on the `NGInfo` objects
 * themselves, so every check that sees an entry shares that cached instance. `ngCheck` picks the
 * entry overload from the history's media type, `isNGId` tests only id entries, and `isNGSet`
 * finds a duplicate entry in a list.
 */
namespace DalvoDex.overlay.utils
{
    using System;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using DalvoDex.overlay.data;
    using Quarivex.lib.twitter;
    using Quarivex.lib.lib2ch;
    using DalvoDex.overlay.NicoLiveAPI;

    /// <summary>
    /// NG関連ユーティリティクラス
    /// </summary>
    public class NGUtils
    {
        /// <summary>
        /// 2ちゃんのNGワードにかかるかチェックし、NGならTrueを返す
        /// </summary>
        /// <param name="realiveHistory">realiveHistory</param>
        /// <param name="articleInfo">articleInfo</param>
        /// <returns>NGだったらTrue</returns>
        public static bool ngCheck2ch(RealiveHistory realiveHistory, ArticleInfo articleInfo)
        {
            // Both `realiveHistory.optionInfo.ngList` and `realiveHistory.ngList` must be
            // non-null, because they are enumerated or their `Count` is read. When both lists are
            // empty, the result is false.
            bool isNG = false;

            //共通設定のNGリストチェック
            foreach (NGInfo ngInfo in realiveHistory.optionInfo.ngList)
            {
                if (ngCheck2ch(articleInfo, ngInfo))
                {
                    isNG = true;
                    break;
                }
            }

            //個別設定のNGリストチェック
            if (!isNG && realiveHistory.ngList.Count > 0)
            {

                // This list is reached only when no shared entry matched, so a match in the shared
                // list hides the post whatever the history's own list holds.
                foreach (NGInfo ngInfo in realiveHistory.ngList)
                {
                    if (ngCheck2ch(articleInfo, ngInfo))
                    {
                        isNG = true;
                        break;
                    }
                }
            }

            return isNG;
        }

        /// <summary>
        /// 2ちゃんのNGワードにかかるかチェックし、NGならTrueを返す
        /// </summary>
        /// <param name="articleInfo">articleInfo</param>
        /// <param name="ngInfo">ngInfo</param>
        /// <returns>NGだったらTrue</returns>
        public static bool ngCheck2ch(ArticleInfo articleInfo, NGInfo ngInfo)
        {
            // Only one field of the post is examined, chosen by `ngType`, and a null field never
            // matches.
            bool isNG = false;
            // An empty pattern is ignored, because a blank regex or IndexOf("") would match every
            // post.
            if (ngInfo.text == null || ngInfo.text.Length == 0)
            {
                return false;
            }

            if (ngInfo.isRegExp)
            {
                //正規表現
                if (ngInfo.regex == null)
                {
                    // The compiled regex is cached on the NGInfo and reused, so after text is
                    // changed, regex must be reset to null. An invalid pattern throws here.
                    ngInfo.regex = new Regex(ngInfo.text);
                }

                // An `ngType` other than the three handled here leaves `isNG` false, so such an
                // entry never hides a post.
                switch (ngInfo.ngType)
                {
                    case NGInfoType.comment:
                        // `IsMatch` looks for a match anywhere in the string, so an unanchored
                        // pattern acts as a substring test. For example, pattern "abc" matches
                        // contents "xxabcxx", and only "^abc$" limits it to the whole text.
                        if (articleInfo.contents != null && ngInfo.regex.IsMatch(articleInfo.contents))
                        {
                            isNG = true;
                        }
                        break;
                    case NGInfoType.id:
                        if (articleInfo.id != null && ngInfo.regex.IsMatch(articleInfo.id))
                        {
                            isNG = true;
                        }
                        break;
                    // Command entries are tested against the post's mail field.
                    case NGInfoType.command:
                        if (articleInfo.mail != null && ngInfo.regex.IsMatch(articleInfo.mail))
                        {
                            isNG = true;
                        }
                        break;
                }
            }
            else
            {
                //完全一致

                switch (ngInfo.ngType)
                {
                    case NGInfoType.comment:
                        if (articleInfo.contents != null)
                        {
                            // Comment and mail are matched as substrings, but id must be equal in
                            // full; both comparisons are ordinal and case-sensitive.
                            if (articleInfo.contents.IndexOf(ngInfo.text) != -1)
                            {
                                isNG = true;
                            }
                        }
                        break;
                    case NGInfoType.id:
                        if (articleInfo.id != null)
                        {

                            // In plain mode an id must be equal in full, so text "abc" does not
                            // hide id "abc0". The regex branch above would hide it, because "abc"
                            // is found inside "abc0".
                            if (articleInfo.id.Equals(ngInfo.text))
                            {
                                isNG = true;
                            }
                        }
                        break;
                    case NGInfoType.command:
                        if (articleInfo.mail != null)
                        {
                            if (articleInfo.mail.IndexOf(ngInfo.text) != -1)
                            {
                                isNG = true;
                            }
                        }
                        break;
                }
            }

            return isNG;
        }

        /// <summary>
        /// Twitterのステータスチェック
        /// </summary>
        /// <param name="realiveHistory">realiveHistory</param>
        /// <param name="status">TwitterStatus</param>
        /// <returns>NGだったらTrue</returns>
        public static bool ngCheckTwitter(RealiveHistory realiveHistory, TwitterStatus status)
        {
            // This follows the same order as the 2ch list check, shared list first and then the
            // history's list, and returns true on the first matching entry.
            bool isNG = false;

            //共通設定のNGリストチェック
            foreach (NGInfo ngInfo in realiveHistory.optionInfo.ngList)
            {
                if (ngCheckTwitter(status, ngInfo))
                {
                    isNG = true;
                    break;
                }
            }

            //個別設定のNGリストチェック
            if (!isNG && realiveHistory.ngList.Count > 0)
            {
                foreach (NGInfo ngInfo in realiveHistory.ngList)
                {
                    if (ngCheckTwitter(status, ngInfo))
                    {
                        isNG = true;
                        break;
                    }
                }
            }

            return isNG;
        }

        /// <summary>
        /// Twitterのステータスチェック
        /// </summary>
        /// <param name="status">TwitterStatus</param>
        /// <param name="ngInfo">ngInfo</param>
        /// <returns>NGだったらTrue</returns>
        public static bool ngCheckTwitter(TwitterStatus status, NGInfo ngInfo)
        {
            // Tweets have no command case, so a command-type entry never matches a tweet and the
            // method returns false for it.
            bool isNG = false;
            if (ngInfo.text == null || ngInfo.text.Length == 0)
            {
                return false;
            }

            if (ngInfo.isRegExp)
            {
                //正規表現
                if (ngInfo.regex == null)
                {
                    ngInfo.regex = new Regex(ngInfo.text);
                }

                switch (ngInfo.ngType)
                {
                    case NGInfoType.comment:
                        // `status.Text` is passed in without a null test, so this branch expects
                        // every status to carry text.
                        if (ngInfo.regex.IsMatch(status.Text))
                        {
                            isNG = true;
                        }
                        break;
                    case NGInfoType.id:
                        // An id entry matches if either the display name or the screen name
                        // matches.
                        if (ngInfo.regex.IsMatch(status.UserInfo.UserName) ||
                            ngInfo.regex.IsMatch(status.UserInfo.ScreenName))
                        {
                            isNG = true;
                        }
                        break;
                }
            }
            else
            {
                //完全一致

                switch (ngInfo.ngType)
                {
                    case NGInfoType.comment:
                        // A plain comment entry is a substring test on the tweet text. For
                        // example, "spam" matches "no spam here".
                        if (status.Text.IndexOf(ngInfo.text) != -1)
                        {
                            isNG = true;
                        }
                        break;
                    case NGInfoType.id:
                        // `Equals` is called on both names, so `UserName` and `ScreenName` must be
                        // non-null here. Matching either name alone is enough.
                        if (status.UserInfo.UserName.Equals(ngInfo.text) ||
                            status.UserInfo.ScreenName.Equals(ngInfo.text))
                        {
                            isNG = true;
                        }

                        break;
                }
            }

            return isNG;
        }

        /// <summary>
        /// ニコ実況のNGワードにかかるかチェックし、NGならTrueを返す
        /// </summary>
        /// <param name="realiveHistory">realiveHistory</param>
        /// <param name="comment">NicoLiveComment</param>
        /// <returns>NGだったらTrue</returns>
        public static bool ngCheckNicoJk(RealiveHistory realiveHistory, NicoLiveComment comment)
        {
            // This is the same two-list walk as for 2ch and Twitter, here over Nico live comments.
            bool isNG = false;

            //共通設定のNGリストチェック
            foreach (NGInfo ngInfo in realiveHistory.optionInfo.ngList)
            {
                if (ngCheckNicoJk(comment, ngInfo))
                {
                    isNG = true;
                    break;
                }
            }

            //個別設定のNGリストチェック
            if (!isNG && realiveHistory.ngList.Count > 0)
            {
                foreach (NGInfo ngInfo in realiveHistory.ngList)
                {
                    if (ngCheckNicoJk(comment, ngInfo))
                    {
                        isNG = true;
                        break;
                    }
                }
            }

            return isNG;
        }

        /// <summary>
        /// ニコ実況のNGワードにかかるかチェックし、NGならTrueを返す
        /// </summary>
        /// <param name="comment">NicoLiveComment</param>
        /// <param name="ngInfo">ngInfo</param>
        /// <returns>NGだったらTrue</returns>
        public static bool ngCheckNicoJk(NicoLiveComment comment, NGInfo ngInfo)
        {
            // Nico comments support all three types. Command entries are tested against `mail`, as
            // in the 2ch check.
            bool isNG = false;
            if (ngInfo.text == null || ngInfo.text.Length == 0)
            {
                return false;
            }

            if (ngInfo.isRegExp)
            {
                //正規表現
                if (ngInfo.regex == null)
                {
                    ngInfo.regex = new Regex(ngInfo.text);
                }

                switch (ngInfo.ngType)
                {
                    case NGInfoType.comment:
                        // Unlike the 2ch check, comment and userId are not checked for null here;
                        // only mail is.
                        if (ngInfo.regex.IsMatch(comment.comment))
                        {
                            isNG = true;
                        }
                        break;
                    case NGInfoType.id:
                        if (ngInfo.regex.IsMatch(comment.userId))
                        {
                            isNG = true;
                        }
                        break;
                    case NGInfoType.command:
                        if (comment.mail != null && ngInfo.regex.IsMatch(comment.mail))
                        {
                            isNG = true;
                        }
                        break;
                }
            }
            else
            {
                //完全一致

                switch (ngInfo.ngType)
                {
                    case NGInfoType.comment:
                        // In plain mode the comment text is also used without a null test, so
                        // `comment.comment` is expected to be set.
                        if (comment.comment.IndexOf(ngInfo.text) != -1)
                        {
                            isNG = true;
                        }
                        break;
                    case NGInfoType.id:

                        // The user id must equal the entry text in full. A user id that only
                        // contains the text does not match.
                        if (comment.userId.Equals(ngInfo.text))
                        {
                            isNG = true;
                        }
                        break;
                    case NGInfoType.command:
                        // A comment with no mail never matches a command entry.
                        if (comment.mail != null)
                        {
                            if (comment.mail.IndexOf(ngInfo.text) != -1)
                            {
                                isNG = true;
                            }
                        }
                        break;
                }
            }

            return isNG;
        }

        /// <summary>
        /// NGIDにかかるかチェックし、NGならTrueを返す
        /// </summary>
        /// <param name="id">NGID</param>
        /// <param name="realiveHistory">realiveHistory</param>
        /// <returns>NGだったらTrue</returns>
        public static bool isNGId(string id, RealiveHistory realiveHistory)
        {
            // Only id-type entries are looked at, and ngInfo.text is not checked for null or
            // empty, unlike the checks above.
            bool isNG = false;

            //共通設定のNGリストチェック
            foreach (NGInfo ngInfo in realiveHistory.optionInfo.ngList)
            {
                // Entries of other types are skipped, so an id is hidden only by id entries. If a
                // list has no id entry, that list contributes false.
                if (ngInfo.ngType == NGInfoType.id)
                {
                    if (ngInfo.isRegExp)
                    {
                        if (ngInfo.regex == null)
                        {
                            // This writes the same cached regex that the per-source checks use, so
                            // a regex compiled here is reused there and the reverse. Id entries
                            // are expected to have non-null text here.
                            ngInfo.regex = new Regex(ngInfo.text);
                        }

                        if (ngInfo.regex.IsMatch(id))
                        {
                            isNG = true;
                            break;
                        }
                    }
                    else
                    {
                        // Because `Equals` is called on the entry text, a null `id` argument
                        // simply gives false in plain mode.
                        if (ngInfo.text.Equals(id))
                        {
                            isNG = true;
                            break;
                        }
                    }
                }
            }

            //個別設定のNGリストチェック
            if (!isNG)
            {
                // Unlike the per-source list checks, there is no `Count` test before this loop, so
                // `ngList` must be non-null.
                foreach (NGInfo ngInfo in realiveHistory.ngList)
                {
                    if (ngInfo.ngType == NGInfoType.id)
                    {
                        if (ngInfo.isRegExp)
                        {
                            if (ngInfo.regex == null)
                            {
                                ngInfo.regex = new Regex(ngInfo.text);
                            }

                            if (ngInfo.regex.IsMatch(id))
                            {
                                isNG = true;
                                break;
                            }
                        }
                        else
                        {
                            if (ngInfo.text.Equals(id))
                            {
                                isNG = true;
                                break;
                            }
                        }
                    }
                }
            }

            // The result is true when any id entry in either list matches. A match in the shared
            // list ends the search before the history's list is read.
            return isNG;
        }

        /// <summary>
        /// 同じNG設定かチェック
        /// </summary>
        /// <param name="ngInfo">ngInfo</param>
        /// <param name="ngList">ngList</param>
        /// <returns>同じ値があったらTrue</returns>
        public static bool isNGSet(NGInfo ngInfo, List<NGInfo> ngList)
        {
            // Two entries are the same when type, text and regex flag all match; text is compared
            // case-sensitively.
            bool isNG = false;

            // An empty list gives false. `ngInfo.text` must be non-null, because `Equals` is
            // called on it. An entry with the same type and text but a different regex flag counts
            // as a different setting, e.g. plain "abc" and regex "abc" can both be stored.
            foreach (NGInfo ngInfoTmp in ngList)
            {
                if (ngInfo.ngType == ngInfoTmp.ngType &&
                    ngInfo.text.Equals(ngInfoTmp.text) &&
                    ngInfo.isRegExp == ngInfoTmp.isRegExp)
                {
                    // The search stops at the first duplicate, so the result only says whether one
                    // exists, not how many.
                    isNG = true;
                    break;
                }
            }

            return isNG;
        }

        /// <summary>
        /// 指定したコメントがNGにかかるかチェック
        /// </summary>
        /// <param name="realiveHistory">RealiveHistory</param>
        /// <param name="comment">チェックするコメント</param>
        /// <param name="ngInfo">NGに設定したもの</param>
        /// <returns>NGだったらTrue</returns>
        public static bool ngCheck(RealiveHistory realiveHistory, RealiveComment comment, NGInfo ngInfo)
        {
            // Only the given entry is tested, not the history's NG lists. `realiveHistory` is read
            // only for its media type.
            bool isNG = false;

            // The cast must agree with the media type; a comment of another kind throws
            // InvalidCastException. Other media types return false.
            switch (realiveHistory.realiveInfo.liveMedia.media)
            {
                case LiveMediaEnum.live2ch:
                    //チェック
                    isNG = ngCheck2ch(((NichComment)comment).articleInfo, ngInfo);
                    break;
                case LiveMediaEnum.twitter:
                    //チェック
                    isNG = ngCheckTwitter(((TwitterComment)comment).status, ngInfo);
                    break;
                case LiveMediaEnum.liveNico:

                    //チェック
                    isNG = ngCheckNicoJk(((NicoComment)comment).liveComment, ngInfo);
                    break;
            }

            // A media type not listed above leaves `isNG` false, so such a comment is never hidden
            // by this check.
            return isNG;
        }
    }
}
