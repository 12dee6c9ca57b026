/*
 * Adapts a TwitterStatus to RealiveCommentBase. Each property reads straight from the wrapped
 * status, and the internal setters are empty, so values written through them are discarded. Text
 * gives a single-line form of the tweet, while addCommentHtml builds a tweet block in an
 * HtmlDocument and places it before the existing first entry. toRichContents turns URLs, hashtags
 * and accounts into anchors and HTML-encodes all other text, using three regexes that every
 * instance shares.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Web;
using mshtml;
using Quarivex.lib.twitter;
using DalvoDex.overlay.utils;

namespace DalvoDex.overlay.data
{
    /// <summary>
    /// Twitterのコメント
    /// </summary>
    public class TwitterComment : RealiveCommentBase
    {
        /// <summary>
        /// {0} receives the URL-encoded "#tag" query and {1} the raw tag text; the tag holds only
        /// \w characters, so it has no HTML markup characters.
        /// </summary>
        private static String HASH_ANCHOR_FORMAT = "<a href=\"https://twitter.com/search?q={0}\" target=\"_blank\">#{1}</a>";
        /// <summary>
        /// {0} is used twice; accounts match only [_a-zA-Z0-9]+, so the name goes into both the
        /// link and the text unencoded.
        /// </summary>
        private static String ACCOUNT_ANCHOR_FORMAT = "<a href=\"https://twitter.com/{0}\" target=\"_blank\">@{0}</a>";

        /// <summary>
        /// 過去ログ取得をさせるための許容時間（秒）
        /// </summary>
        private const int allowInterval = 30;

        private const string TWITTER_URL = "https://twitter.com/";

#pragma warning disable 0169

        /// <summary>
        /// The character class includes #, @ and &amp;, so hashtag-like or account-like text inside
        /// a URL is consumed with the URL when the URL starts first.
        /// </summary>
        private const string URLPATTERN = @"s?http(s)?://[-_.!~*'()a-zA-Z0-9;/?:@&=+$,%#]+";

        /// <summary>
        /// #付で始まるハッシュタグ
        /// </summary>
        private const string HASHPATTERN = @"(?<![0-9a-zA-Z'""#@=:;])#(?<hashtag>\w*)";

        /// <summary>
        /// @付で始まり、@以外の文字が現れるまで
        /// </summary>
        private const string ACCOUNTPATTERN = @"s?@(?<account>[_a-zA-Z0-9]+)";
        /// <summary>
        /// The same encoded URL fills both href and the link text.
        /// </summary>
        private const string ANCHOR_FORMAT = "<a href=\"{0}\" target=\"_blank\">{0}</a>";

#pragma warning restore 0169

        /// <summary>
        /// Built once and shared by all instances; toRichContents matches against them on every
        /// pass.
        /// </summary>
        private static Regex reg = new Regex(URLPATTERN);

        /// <summary>
        /// The lookbehind rejects a # right after an ASCII letter or digit or after ', ", #, @, =,
        /// : or ;. Example: "a#b" has no match, while in "a #b" the match is "#b". \w* may be
        /// empty, so a lone "#" still matches.
        /// </summary>
        private static Regex regTag = new Regex(HASHPATTERN);

        private static Regex regAccount = new Regex(ACCOUNTPATTERN);

        public TwitterStatus status
        {
            get;
            private set;
        }

        public TwitterComment(TwitterStatus status, OptionInfo optionInfo, Control parent)
            : base(optionInfo, parent)
        {
            this.status = status;
            // status is assigned after the base constructor has run. mail always returns an empty
            // string, so commandAnalyze always receives "".
            commandAnalyze(mail);
        }

        public override string comment
        {
            get
            {
                return status.Text;
            }
            // Empty setter: values written by the base class are ignored, and reads keep coming
            // from status.
            internal set
            {
            }
        }

        public override string content
        {
            get
            {
                return status.Text;
            }
        }

        /// <summary>
        /// コメント投稿日時
        /// </summary>
        public override DateTime commentDate
        {
            get
            {
                return status.CreateDate;
            }
            internal set
            {
            }
        }

        public override string commentDateStr
        {
            get
            {
                // In a .NET custom format "/" is the culture's date separator and HH is the
                // 24-hour hour, so the text can vary by locale.
                return status.CreateDate.ToString("yyyy/MM/dd HH:mm:ss");
            }
            internal set
            {
            }
        }

        /// <summary>
        /// Twitterはメール要素はないため固定で空文字を返す
        /// </summary>
        public override string mail
        {
            get
            {
                return "";
            }
            internal set
            {
            }
        }

        public override int commentNo
        {
            get
            {
                return (int)status.Id;
            }
            internal set
            {
            }
        }

        public override string userId
        {
            get
            {
                return status.UserInfo.Id;
            }
            internal set
            {
            }
        }

        /// <summary>
        /// 改行を半角スペースに変換したテキストのプロパティ
        /// </summary>
        public override string Text
        {
            get
            {
                // CRLF is replaced before lone LF; the other order would leave a CR behind each
                // pair. Example: "a\r\nb\nc" becomes "a b c". A lone CR is kept.
                string stRet = this.status.Text.Replace("\r\n", " ");
                stRet = stRet.Replace('\n', ' ');
                stRet = UrlUtils.htmlUnsanitise(stRet);
                return stRet;
            }
        }

        /// <summary>
        /// Shows the same timestamp text as commentDateStr.
        /// </summary>
        public override string viewPosText
        {
            get
            {
                return status.CreateDate.ToString("yyyy/MM/dd HH:mm:ss");
            }
        }

        public override void addCommentHtml(HtmlDocument doc)
        {
            // A null document is skipped. A page without the dalvodex-contents element makes
            // elemBody null and throws.
            if (doc == null)
            {
                return;
            }
            HtmlElement elemBody = doc.GetElementById("dalvodex-contents");

            HtmlElement elemDiv = doc.CreateElement("div");
            // className is the DOM property name that sets the CSS class through this IE-based
            // HtmlDocument.
            elemDiv.SetAttribute("className", "tweet-container");
            // An empty container just takes the block; otherwise the block goes before the first
            // child, so the block from the latest call is on top.
            if (elemBody.Children.Count == 0)
            {
                elemBody.AppendChild(elemDiv);
            }
            else
            {
                // 追加順に表示する為、先頭行のタグを取得し、その行に上に追加する。
                HtmlElement topResElement = elemBody.Children[0];

                // The insertion works on the underlying DOM objects through the mshtml
                // IHTMLDOMNode interface; each as-cast yields null if a DomElement does not
                // implement it.
                IHTMLDOMNode body = elemBody.DomElement as IHTMLDOMNode;
                IHTMLDOMNode topNode = topResElement.DomElement as IHTMLDOMNode;
                IHTMLDOMNode newNode = elemDiv.DomElement as IHTMLDOMNode;
                body.insertBefore(newNode, topNode);
            }
            HtmlElement elemHeader = doc.CreateElement("div");
            elemHeader.SetAttribute("className", "tweet-header");
            elemDiv.AppendChild(elemHeader);

            HtmlElement elemSpan = doc.CreateElement("span");
            elemHeader.AppendChild(elemSpan);

            HtmlElement elemA = doc.CreateElement("a");
            // The screen name is URL-encoded for the profile link, and the visible name@screen
            // text is HTML-encoded, so markup in a user name shows as text.
            elemA.SetAttribute("href", TWITTER_URL + HttpUtility.UrlEncode(status.UserInfo.ScreenName));
            elemA.SetAttribute("target", "_blank");
            elemA.InnerHtml =HttpUtility.HtmlEncode( status.UserInfo.UserName + "@" + status.UserInfo.ScreenName);
            elemSpan.AppendChild(elemA);

            HtmlElement elemTime = doc.CreateElement("span");
            elemTime.SetAttribute("className", "tweet-header-time");
            elemTime.InnerHtml = commentDateStr;
            elemHeader.AppendChild(elemTime);

            HtmlElement elemDivLeft = doc.CreateElement("div");
            elemDivLeft.SetAttribute("className", "tweet-left");
            elemDiv.AppendChild(elemDivLeft);

            elemA = doc.CreateElement("a");
            elemA.SetAttribute("href", TWITTER_URL + HttpUtility.UrlEncode(status.UserInfo.ScreenName));
            elemA.SetAttribute("target", "_blank");
            elemDivLeft.AppendChild(elemA);

            HtmlElement elemImg = doc.CreateElement("img");
            elemImg.SetAttribute("src", status.UserInfo.ProfileImageUrl);
            elemImg.SetAttribute("width", "48px");
            elemImg.SetAttribute("height", "48px");
            elemA.AppendChild(elemImg);

            HtmlElement elemDivRight = doc.CreateElement("div");
            elemDivRight.SetAttribute("className", "tweet-right");
            elemDiv.AppendChild(elemDivRight);

            HtmlElement elemDivContent = doc.CreateElement("div");
            elemDivContent.SetAttribute("className", "tweet-content");

            string stTweet = status.Text;
            // Uses the raw status.Text rather than Text, so newlines are not flattened and
            // toRichContents does the entity decoding and encoding.
            elemDivContent.InnerHtml = toRichContents(stTweet);
            elemDivRight.AppendChild(elemDivContent);
        }

        /// <summary>
        /// TweetのメッセージのURL・ハッシュタグ・アカウントをハイパーリンクに変換した文字列を返します。
        /// </summary>
        /// <param name="stTweet">Tweetのテキスト</param>
        /// <returns></returns>
        public string toRichContents(string stTweet)
        {
            // Reads the tweet from the front. Each pass finds the earliest URL, hashtag or
            // account, appends the encoded text before it and an anchor, and drops both from
            // stRest. A null stTweet throws at the Length check. Example: "Hi #tv @bob" yields "Hi
            // ", a #tv anchor, " ", a @bob anchor, and then an empty remainder.
            StringBuilder sb = new StringBuilder();
            String stRest = stTweet;
            bool blnFind = true;
            Match matUrl = null;
            // Every match is at least one character long, so stRest shrinks on each pass; the loop
            // stops when nothing matches or no text is left.
            while (blnFind && stRest.Length > 0)
            {
                // nType records the earliest kind: 0 URL, 1 hashtag, 2 account, -1 none. A later
                // kind wins only with a strictly smaller index, so on equal indexes URL beats
                // hashtag and hashtag beats account.
                int nType = -1;
                blnFind = false;

                int nUrlFromLength = -1;
                int nTagFromLength = -1;
                int nAccountFromLength = -1;

                // URLの検出
                if (reg.IsMatch(stRest))
                {
                    matUrl = reg.Match(stRest);
                    nUrlFromLength = matUrl.Index;
                    nType = 0;
                    blnFind = true;
                }

                // HashTagの検出
                if (regTag.IsMatch(stRest))
                {
                    matUrl = regTag.Match(stRest);
                    nTagFromLength = matUrl.Index;

                    if (nType == 0 && nTagFromLength < nUrlFromLength)
                    {
                        nType = 1;
                    }
                    else if (nType == -1)
                    {
                        nType = 1;
                    }
                    blnFind = true;
                }

                // @ユーザの検出
                if (regAccount.IsMatch(stRest))
                {
                    matUrl = regAccount.Match(stRest);
                    nAccountFromLength = matUrl.Index;

                    // The account is compared only with the kind already chosen, which is the
                    // earlier of the URL and the hashtag.
                    if (nType == -1)
                    {
                        nType = 2;
                    }
                    else if (nType == 0 && nAccountFromLength < nUrlFromLength)
                    {
                        nType = 2;
                    }
                    else if (nType == 1 && nAccountFromLength < nTagFromLength)
                    {
                        nType = 2;
                    }
                    blnFind = true;
                }

                // 最初に検出した文字列をリンクに置き換える
                switch (nType)
                {
                    // URLの検出
                    case 0:
                        // matUrl holds whichever pattern was tested last, so the chosen pattern is
                        // matched again here.
                        matUrl = reg.Match(stRest);
                        if (matUrl.Index > 0)
                        {
                            // 一致箇所が先頭にない場合は、先頭から一致した位置までの文字列を追加する
                            sb.Append(toHtmlText(stRest.Substring(0, matUrl.Index)));
                        }

                        sb.Append(string.Format(ANCHOR_FORMAT, toHtmlText(matUrl.Groups[0].Value)));

                        // Drops the prefix and the match; the next pass searches only what
                        // follows.
                        stRest = stRest.Substring(matUrl.Index + matUrl.Length);
                        break;
                    // HashTagの検出
                    case 1:
                        matUrl = regTag.Match(stRest);
                        if (matUrl.Index > 0)
                        {
                            // 一致箇所が先頭にない場合は、先頭から一致した位置までの文字列を追加する
                            sb.Append(toHtmlText(stRest.Substring(0, matUrl.Index)));
                        }

                        string hash = matUrl.Groups["hashtag"].Value;
                        // Example: for "#tv", hash is "tv", the query is UrlEncode("#tv") and the
                        // link text is "#tv".
                        sb.Append(string.Format(HASH_ANCHOR_FORMAT, UrlUtils.UrlEncode("#" + hash), hash));

                        stRest = stRest.Substring(matUrl.Index + matUrl.Length);
                        break;
                    // @ユーザの検出
                    case 2:
                        matUrl = regAccount.Match(stRest);
                        if (matUrl.Index > 0)
                        {
                            // 一致箇所が先頭にない場合は、先頭から一致した位置までの文字列を追加する
                            sb.Append(toHtmlText(stRest.Substring(0, matUrl.Index)));
                        }

                        sb.Append(string.Format(ACCOUNT_ANCHOR_FORMAT, matUrl.Groups["account"].Value));

                        stRest = stRest.Substring(matUrl.Index + matUrl.Length);
                        break;
                }
            }

            // 一致しない文字列が残っている場合はここで追加する
            sb.Append(toHtmlText(stRest));
            
            return sb.ToString();
        }

        /// <summary>
        /// 文字参照を含むテキストを、HTML上でそのまま表示される文字列に変換します。
        /// </summary>
        private static string toHtmlText(string text)
        {
            // Decoding first keeps existing entities from being escaped twice. Example: "&amp;"
            // becomes "&", and that is output once as "&amp;".
            return HttpUtility.HtmlEncode(HttpUtility.HtmlDecode(text));
        }
    }
}
