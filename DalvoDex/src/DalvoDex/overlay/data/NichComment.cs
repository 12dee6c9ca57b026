/*
 * Wraps one parsed bulletin-board post (an ArticleInfo) as a live comment. Every overridden
 * property reads through to the article, so the internal setters have no effect. The constructor
 * needs the article stored before anything else runs, then applies mail commands and the AA
 * (text-art) filter. Text gives a plain one-line form for reading and filtering, toRichEdit gives
 * a multi-line form with links resolved, and addCommentHtml puts the post at the top of an HTML
 * view.
 */
using System;

namespace DalvoDex.overlay.data
{
    using Quarivex.lib.lib2ch;
    using System.Windows.Forms;

    /// <summary>
    /// リアライブコメントクラス
    /// </summary>
    public class NichComment : RealiveCommentBase
    {
        /// <summary>
        /// 記事データ
        /// </summary>
        private ArticleInfo article = null;

        /// <summary>
        /// 記事情報を返す
        /// </summary>
        public ArticleInfo articleInfo { get { return article; } }

        public NichComment(ArticleInfo article, OptionInfo optionInfo, Control parent)
            :base(optionInfo, parent)
        {
            // Must be assigned first: commandAnalyze reads mail and checkAA reads Text, and both
            // read this field.
            this.article = article;

            // The mail field from the post is parsed for commands by the base class.
            commandAnalyze(mail);
            // May clear viewFlag, so it has to run after the base constructor has set its
            // defaults.
            checkAA();
            viewRevisionTime = 0;
        }

        public override string comment 
        { 
            get 
            {
                return article.contents;
            } 

            // Ignored on purpose: the text always comes from the article, and the same holds for
            // the other empty setters below.
            internal set { } 
        }
        /// <summary>
        /// コメント内容を返す
        /// </summary>
        public override string content { get { return article.contents; } }
        /// <summary>
        /// 記事のTITLEを返す
        /// </summary>
        public string subject { get { return article.articleName;  } }

        public string Mail { get { return article.mail; } }

        /// <summary>
        /// コメント日時
        /// </summary>
        public override DateTime commentDate
        {
            get
            {
                return article.date;
            }

            internal set
            {
            }
        }

        /// <summary>
        /// コメント日時の文字列
        /// </summary>
        public override string commentDateStr
        {
            get
            {
                return article.date.ToString("yyyy/MM/dd HH:mm:ss");
            }

            internal set
            {
            }
        }

        public override string mail 
        {
            get
            {
                return article.mail;
            }

            internal set
            {
            }
        }

        public override int commentNo
        {
            get
            {
                return article.no;
            }

            internal set
            {
            }
        }

        public override string userId
        {
            get
            {
                return article.id;
            }

            internal set
            {
            }
        }

        /// <summary>
        /// 閲覧時刻のタイマ数
        /// </summary>
        public long viewRevisionTime { get; set; }

        /// <summary>
        /// Matches only the opening anchor tag, so the link label text is kept. The pattern is
        /// greedy, and in Singleline mode it can run across line breaks.
        /// </summary>
        private const string regexAnchor = @"\<a\s+href="".*""\s+target=""_blank"">";
        /// <summary>
        /// プレーンなテキストのコメント情報を返す
        /// </summary>
        public override string Text
        {
            get
            {
                //改行をスペースへ変更する
                string text = article.contents.Replace("\n", " ");
                // Line breaks become spaces so that the result stays on one line.
                text = text.Replace("<br>", " ");
                //リンクとなっている部分を構成している文字列を削除
                text = System.Text.RegularExpressions.Regex.Replace(text, regexAnchor, 
                    "", System.Text.RegularExpressions.RegexOptions.Singleline);
                //リンクタグの終端タグ削除
                text = text.Replace("</a>", "");
                text = text.Replace("&gt;", ">");
                text = text.Replace("&lt;", "<");
                text = text.Replace("&quot;", "\"");
                text = text.Replace("&#039;", "'");
                text = text.Replace("&nbsp;", " ");
                // Decoded last so that an escaped entity stays literal: "&amp;gt;" does not match
                // "&gt;" above, and it becomes "&gt;" here instead of ">".
                text = text.Replace("&amp;", "&");
                return text;
            }
        }

        public override string viewPosText
        {
            get
            {
                return article.date.ToString("yyyy/MM/dd HH:mm:ss");
            }
        }

        /// <summary>
        /// リッチエディット用の文字列を返す
        /// </summary>
        /// <returns></returns>
        public string toRichEdit()
        {
            string text = article.contents;
            const string regexAnchor2 = @"\<a\s+href=""(?<url>.*)""\s+target=""_blank"">(?<linkLabel>.*)</a>";
            // Here line breaks are kept as newlines. Because "." does not match "\n", each anchor
            // match in the loop stays within one line.
            text = text.Replace("<br>", "\n");
            // Repeats until no anchor is left. Each pass rewrites every copy of the matched tag,
            // and the replacement contains no "<a", so the loop ends.
            while (System.Text.RegularExpressions.Regex.IsMatch(text, regexAnchor2))
            {
                var m = System.Text.RegularExpressions.Regex.Match(text, regexAnchor2);
                string href = m.Groups["url"].Value;
                Uri baseUri;
                // Relative links are resolved against the board URL when there is one, and
                // otherwise against the thread URL.
                if (article.threadInfo.boardInfo != null)
                {
                    baseUri = new Uri(article.threadInfo.boardInfo.boardUrl);
                }
                else
                {
                    baseUri = new Uri(article.threadInfo.threadUrl);
                }
                var u = new Uri(baseUri, href);
                string n = ">> " + u.AbsoluteUri + " ";
                text = text.Replace(m.Value, n);
            }
            text = text.Replace("&gt;", ">");
            text = text.Replace("&lt;", "<");
            text = text.Replace("&quot;", "\"");
            text = text.Replace("&#039;", "'");
            text = text.Replace("&nbsp;", " ");
            text = text.Replace("&amp;", "&");
            // Removes any opening anchor tag still left after the loop.
            text = System.Text.RegularExpressions.Regex.Replace(text, regexAnchor,
                "", System.Text.RegularExpressions.RegexOptions.Singleline);
            return text;
        }

        /// <summary>
        /// コメントを返す
        /// </summary>
        /// <param name="doc"></param>
        public override void addCommentHtml(HtmlDocument doc)
        {
            if (doc == null)
            {
                // Without a document there is nothing to render into.
                return;
            }

            // Assumes the page has an element with this id. If it is missing, elCon is null and
            // the next member access throws.
            HtmlElement elCon = doc.GetElementById("dalvodex-contents"); // コメント格納領域
            HtmlElement elDiv = doc.CreateElement("div");
            elDiv.SetAttribute("className", "nich-container");

            // コメントの最上位の要素を追加する
            if (elCon.Children.Count == 0)
            {
                // Appended as the first child when the container is empty.
                elCon.AppendChild(elDiv);
            }
            else
            {
                // Otherwise the new div is inserted through the underlying MSHTML node before the
                // current first child, so the newest post shows at the top.
                var firstChild = elCon.Children[0];
                var domCon = elCon.DomElement as mshtml.IHTMLDOMNode;
                var domChild = firstChild.DomElement as mshtml.IHTMLDOMNode;
                var domDiv = elDiv.DomElement as mshtml.IHTMLDOMNode;
                domCon.insertBefore(domDiv, domChild);
            }

            HtmlElement header = doc.CreateElement("div");
            header.SetAttribute("className", "nich-header");
            var sp = doc.CreateElement("span");
            // The header reads: post number, name, then the date in commentDateStr format.
            sp.InnerHtml = article.no + "&nbsp;" + article.articleName + "&nbsp;投稿日：" + commentDateStr;
            if (article.id != null && article.id.Length > 0)
            {
                // The ID part is added only when the post has a non-empty id.
                sp.InnerHtml += "&nbsp;ID:" + article.id;
            }
            header.AppendChild(sp);

            HtmlElement elC = doc.CreateElement("div");
            elC.SetAttribute("className", "nich-content");
            // Uses lazy quantifiers so that each anchor on a line is matched on its own.
            const string regexAnchor2 = @"\<a\s+href=""(?<url>.*?)""\s+target=""_blank"">(?<linkLabel>.*?)</a>";
            string html = article.contents;
            if (System.Text.RegularExpressions.Regex.IsMatch(html, regexAnchor2))
            {
                var mc = System.Text.RegularExpressions.Regex.Matches(html, regexAnchor2);
                for (int i = 0; i < mc.Count; ++i)
                {
                    var m = mc[i];
                    string href = m.Groups["url"].Value;
                    const string readCgiPath = @"../test/read.cgi/";
                    // Only links to other thread pages are made absolute. Every other href is left
                    // as it is.
                    if (href.IndexOf(readCgiPath) != -1)
                    {
                        Uri baseUri;
                        if (article.threadInfo.boardInfo != null)
                        {
                            baseUri = new Uri(article.threadInfo.boardInfo.boardUrl);
                        }
                        else
                        {
                            baseUri = new Uri(article.threadInfo.threadUrl);
                        }
                        var u = new Uri(baseUri, href);
                        // String Replace rewrites every copy of this href text in the HTML, not
                        // only the one in the current match.
                        html = html.Replace(href, u.AbsoluteUri);
                    }
                }
            }
            elC.InnerHtml = html;

            // The children are added after elDiv is already in the document, so they render inside
            // it.
            elDiv.AppendChild(header);
            elDiv.AppendChild(elC);
        }

        /// <summary>
        /// Hides the post when enough text-art characters appear in it.
        /// </summary>
        private void checkAA()
        {
            int count = 0;
            int pos = 0;
            //AAは読み上げ対象としない場合はAA判定を行う
            if (optionInfo.realive.NotVisibleAAFlag)
            {
                // The count adds up across all configured characters and is not reset for each
                // one. For example, with AAChars "|/" and LeastAACharCount 3, the text "|/|" finds
                // two '|' and then one '/', which reaches 3 and hides the post.
                for (int i = 0; optionInfo.realive.AAChars != null
                    && i < optionInfo.realive.AAChars.Length; ++i)
                {
                    char aa = optionInfo.realive.AAChars[i];
                    pos = 0;
                    while (pos != -1)
                    {
                        string text = Text;
                        pos = text.IndexOf(aa, pos);
                        //AA文字が存在した場合
                        if (pos != -1)
                        {
                            ++count;
                            // Moves past the match so that IndexOf cannot find the same character
                            // again.
                            ++pos;
                            if (count >= optionInfo.realive.LeastAACharCount)
                            {
                                //ビュー上表示はしない
                                viewFlag = false;
                                // Only leaves the while loop. The for loop goes on, but viewFlag
                                // stays false.
                                break;
                            }
                        }
                    }
                }
            }
        }
    }
}
