/*
 * Models the categories, boards and posts of a bulletin board and lists a board's threads from its
 * subject.txt. Board2chInfo is either a category holding child boards or a board with a URL. For a
 * board, getThreadList downloads the list through an HttpUtils instance created on first use. It
 * turns each line matching a fixed pattern into a ThreadListInfo, and can filter the titles with a
 * plain or regex search. ArticleInfo holds one post and derives its date from the stored date
 * text.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using Quarivex.lib;

namespace Quarivex.lib.lib2ch
{
    [Serializable]
    public class ArticleInfo
    {
        public string articleName { get; set; }
        public ThreadInfo threadInfo { get; private set; }
        public string mail { get; set; }
        public String dateStr { get; set; }
        public Board2chType boardType { get; set; }

        /// <summary>
        /// Recomputed on every read. The text before the first "(" and the text after the first ")"
        /// are joined with a space and parsed in the current culture, so "D(W) T" becomes "D  T".
        /// dateStr must contain "(", otherwise Substring(0, -1) throws ArgumentOutOfRangeException.
        /// </summary>
        public DateTime date
        {
            get 
            {
				StringBuilder sb = new StringBuilder();
				int iPos = dateStr.IndexOf("(");
				sb.Append(dateStr.Substring(0,iPos)).Append(" ");
				iPos = dateStr.IndexOf(")");
				sb.Append(dateStr.Substring(iPos+1));
                return DateTime.Parse(sb.ToString());
            }
        }
        public string id { get; set; }
        public string beId { get; set; }
        public string contents { get; set; }
        public int no { get; set; }

        /// <summary>
        /// threadInfo must not be null, since its boardType is read here.
        /// </summary>
        public ArticleInfo(ThreadInfo threadInfo)
        {
            this.threadInfo = threadInfo;
            boardType = threadInfo.boardType;

        }
        /// <summary>
        /// Shows the post number and at most the first 50 characters of contents. contents must not
        /// be null.
        /// </summary>
        public override String ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(no).Append(":");
            if (contents.Length > 50)
            {
                sb.Append(contents.Substring(0, 50));
            }
            else
            {
                sb.Append(contents);
            }
            return sb.ToString();
        }
    }

    [Serializable]
    public class Board2chInfo
    {
        private const string URL_SUBJECT = "subject.txt";


        /// <summary>
        /// The type values. The parameterless constructor leaves type at 0, which is neither of
        /// them.
        /// </summary>
        public const int TYPE_CATEGORY = 1;
        public const int TYPE_BOARD = 2;

        public int type { get; private set; }
        public string categoryName { get; set; }
        /// <summary>
        /// Only category instances get a list, and for boards it stays null.
        /// </summary>
        public List<Board2chInfo> boardList { get; private set; }
        public string boardName { get; set; }
        public string boardUrl { get; set; }
        public Board2chType boardType { get; set; }
        [NonSerialized]
        private HttpUtils httpUtils = null;

        /// <summary>
        /// Each subject.txt line is expected as "digits.dat&lt;&gt;title(count)". The greedy title
        /// group runs up to the last parenthesised number, so "123.dat&lt;&gt;Foo (4)" gives
        /// datFile "123.dat", title "Foo " with its trailing space, and count 4. The pattern is
        /// unanchored and allows an empty count, which int.Parse then rejects with FormatException.
        /// </summary>
        private const string THREAD_PATTERN_LIST = "(?<datFile>[0-9]*\\.dat)<>(?<threadTitle>.*)\\((?<threadCount>[0-9]*)\\)";

        private static Regex regex_thread = new Regex(THREAD_PATTERN_LIST);

        /// <summary>
        /// Leaves type at 0 and boardList null, so ToString takes the board branch and clone
        /// returns null.
        /// </summary>
        public Board2chInfo()
        {
        }

        public Board2chInfo(string categoryName)
        {
            this.categoryName = categoryName;
            boardList = new List<Board2chInfo>();
            type = TYPE_CATEGORY;
        }

        public Board2chInfo(string boardName, string url ,Board2chType boardType)
        {
            this.boardName = boardName;
            boardUrl = url;
            this.boardType = boardType;
            type = TYPE_BOARD;
        }

        public override string ToString()
        {
            if (type == TYPE_CATEGORY)
            {
                return categoryName;
            }
            else
            {
                return boardName + "(" + boardUrl + ")";
            }
        }

        /// <summary>
        /// boardUrl is joined to subject.txt with no separator, so it must already end with one.
        /// The body is split on '\n' only, which leaves any trailing '\r' in the line but outside
        /// the matched groups. Lines that do not match are skipped.
        /// </summary>
        public List<ThreadListInfo> getThreadList()
        {

            List<ThreadListInfo> threadList = new List<ThreadListInfo>();
            String url = boardUrl + URL_SUBJECT;
            createHttpUtils();
            String sDat = httpUtils.HttpGetThreadList(url);
            String[] lines = sDat.Split('\n');

            foreach (String line in lines)
            {
                Match match = regex_thread.Match(line);
                if (match.Success)
                {
					string title = HttpUtils.htmlUnsanitise(match.Groups["threadTitle"].ToString());
                    String sFile = match.Groups["datFile"].ToString();
                    int nCount = int.Parse(match.Groups["threadCount"].ToString());
                    ThreadListInfo threadInfo = new ThreadListInfo(this, sFile, title, nCount);
                    threadInfo.boardType = boardType;
                    threadList.Add(threadInfo);
                }
            }
            return threadList;
        }

        /// <summary>
        /// Parses lines the same way but keeps only threads whose unescaped title matches
        /// searchStr. In regex mode searchStr is compiled after the download, and an invalid
        /// pattern throws ArgumentException. In plain mode the test is a culture-sensitive
        /// substring search, so an empty searchStr matches every title.
        /// </summary>
        public List<ThreadListInfo> getThreadList(string searchStr, bool bRegExp)
        {
            Regex regexpSearch = null;
            List<ThreadListInfo> threadList = new List<ThreadListInfo>();
            String url = boardUrl + URL_SUBJECT;
            createHttpUtils();
            String sDat = httpUtils.HttpGetThreadList(url);
            String[] lines = sDat.Split('\n');

            if (bRegExp)
            {
                regexpSearch = new Regex(searchStr);
            }
            foreach (String line in lines)
            {
                Match match = regex_thread.Match(line);
                if (match.Success)
                {
					String title = HttpUtils.htmlUnsanitise(match.Groups["threadTitle"].ToString());
                    String sFile = match.Groups["datFile"].ToString();
                    int nCount = int.Parse(match.Groups["threadCount"].ToString());
                    bool bHit = false;
                    if (bRegExp)
                    {
                        Match ma = regexpSearch.Match(title);
                        if (ma.Success)
                        {
                            bHit = true;
                        }
                    }
                    else
                    {
                        if (title.IndexOf(searchStr)!=-1)
                        {
                            bHit = true;
                        }
                    }

                    if (bHit)
                    {
                        ThreadListInfo threadInfo = new ThreadListInfo(this, sFile, title, nCount);
                        threadInfo.boardType = boardType;
                        threadList.Add(threadInfo);
                    }
                }
            }
            return threadList;
        }
        /// <summary>
        /// Created once per instance and then reused, with docEncode set to the Shift_JIS encoding.
        /// The field is not serialized, so a deserialized instance builds a new one on first use.
        /// </summary>
        private void createHttpUtils()
        {
            if (httpUtils == null)
            {
                httpUtils = new HttpUtils(boardType);
                httpUtils.docEncode = Encoding.GetEncoding("shift_jis");
            }
        }
        /// <summary>
        /// Makes a deep copy: a category copies its name and clones each child board recursively,
        /// and a board copies its name, URL and board type. The HttpUtils instance is not carried
        /// over, nor is a board's categoryName or a category's boardType.
        /// </summary>
        public Board2chInfo clone()
        {
            Board2chInfo retInfo = null;
            switch (type)
            {
                case (TYPE_CATEGORY):
                    retInfo = new Board2chInfo(categoryName);
                    foreach (Board2chInfo boardInfo in boardList)
                    {
                        Board2chInfo childInfo = boardInfo.clone();
                        retInfo.boardList.Add(childInfo);
                    }
                    break;
                case (TYPE_BOARD):
                    retInfo = new Board2chInfo(boardName,boardUrl,boardType);
                    break;
            }
            return retInfo;
        }
    }
}
