/*
 * Represents one thread and handles reading and posting for it. getArticleInfoList builds the DAT
 * URL from boardInfo or threadUrl and fetches it through a lazily created HttpUtils kept for the
 * object's life, so later calls request only newly added bytes. createArticleInfoList turns each
 * "<>"-separated line into an ArticleInfo numbered on from currentNo. write posts through a second
 * HttpUtils and repeats the post with the acceptance label when a confirmation is requested,
 * leaving readable error text in ErrorMessage. Both HttpUtils fields are NonSerialized, so after
 * deserialization the next call starts with no ETag or offset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Quarivex.lib.lib2ch
{
	[Serializable]
	public class ThreadInfo
	{
		//フィールド取得用正規表現
		private static Regex regex_contents = new Regex(CONTENTS_PATTERN_LIST);
		/// <summary>
		/// 記事のフィールド解析用のパターン（非公開）
		/// </summary>
		private const string CONTENTS_PATTERN_LIST 
			= "(?<articleName>.*)<>(?<mail>.*)<>(?<dateStr>.*\\s*\\d\\d:\\d\\d:\\d\\d(\\.\\d\\d)*)\\s?(ID:)?(?<id>.*)(\\sBE:(?<beId>.*))?<>(?<contents>.*)<>(?<threadTitle>.*)";
		
		//私的定数フィールド
		private const string NINPOU_MESSAGE = "忍法帖を作成しています。２分後に再度書き込んでください。";
		private const string ERROR_HEADER = "ＥＲＲＯＲ -";
		private const string ERROR_HEADER2 = "ＥＲＲＯＲ：";
		private const string THREAD_END = "このスレッドは１０００を超えました。";

		[NonSerialized]
		private HttpUtils httpUtils;
		[NonSerialized]
		private HttpUtils writeHttp;
		private string bbsName;
		private string refererUrl;

		/// <summary>
		/// Running article number across calls. Each fetch returns only new lines, so numbering
		/// continues: a first fetch of 10 lines gives 1 to 10, and a next fetch of 3 gives 11 to
		/// 13.
		/// </summary>
		private int currentNo = 0;
		private int zeroCount = 0;
		private int hitCount = 0;
		/// <summary>
		/// Running mean of the seconds between fetches that returned text. beforeHitTime starts at
		/// construction, so the first interval is measured from then.
		/// </summary>
		private double hitIntervalAverage = 0;
		private DateTime beforeHitTime = DateTime.Now;

		/// <summary>
		/// 板の種類（net,sc,open)
		/// </summary>
		public Board2chType boardType { get; set; }

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="listInfo"></param>
		public ThreadInfo(ThreadListInfo listInfo)
		{
			// threadUrl is not set here, so reading a thread built this way relies on boardInfo
			// from the list entry.
			datFile = listInfo.datFile;
			threadTitle = listInfo.threadTitle;
			count = listInfo.count;
			boardInfo = listInfo.boardInfo;
			boardType = listInfo.boardType;
			logger = null;
		}

		/// <summary>
		/// ２ちゃんねるの板情報
		/// </summary>
		public Board2chInfo boardInfo { get; set; }

		/// <summary>
		/// 問い合わせるインデックスファイル名
		/// </summary>
		public string datFile { get; set; }

		/// <summary>
		/// スレッド名
		/// </summary>
		public string threadTitle { get; set; }

		/// <summary>
		/// レス数
		/// </summary>
		public int count { get; set; }

		/// <summary>
		/// スレッドのURL（htmlで読み込むもの）
		/// </summary>
		public string threadUrl { get; set; }

		/// <summary>
		/// ロガーのインスタンス
		/// </summary>
		[NonSerialized]
		public Quarivex.lib.log.Logger logger;

		/// <summary>
		/// レスが１０００を超えたら
		/// </summary>
		public bool datOut { get; set; }

		/// <summary>
		/// エラーが発生したときにそのメッセージをもつ
		/// </summary>
		public string ErrorMessage { get; private set; }
		#region メソッド群
		/// <summary>
		/// スレッドの記事一覧の情報を取得する
		/// </summary>
		/// <returns></returns>
		public List<ArticleInfo> getArticleInfoList()
		{
			string res = null;
			if (boardInfo != null)
			{
				// boardUrl must end with '/' for the dat/ segment to join correctly.
				res = boardInfo.boardUrl + "dat/" + datFile;
			}
			else
			{
				// Besides returning the URL, this sets bbsName and datFile from threadUrl.
				res = getThreadDatUrl(threadUrl);
			}
			createHttpUtils();
			string response = httpUtils.HttpGetResList(res);
			// datOut is taken fresh from this fetch; createArticleInfoList can afterwards only set
			// it to true.
			datOut = httpUtils.datOut;

			if (response != null)
			{
				response = response.Trim();
				if(logger != null && response.Length > 0)
				{
					logger.info(response);
				}
			}
			
			List<ArticleInfo> retArray = createArticleInfoList(response);
			return retArray;
		}

		private List<ArticleInfo> createArticleInfoList(string responseText)
		{
			string messageText = "";
			bool isFirst = true;
			List<ArticleInfo> retArray = new List<ArticleInfo>();
			// A null or empty response, such as after a 304, yields an empty list and no timing
			// update, but the 1000 check below still runs.
			if (responseText != null && responseText.Length > 0)
			{
				foreach (string line in responseText.Split('\n'))
				{
					// A line splits on '<>' into name, mail, a date part ending in hh:mm:ss with
					// optional ID: and BE: parts, the body and the title. Only the first matched
					// line's title is used, and only when threadTitle is empty.
					Match match = regex_contents.Match(line);
					if (match.Success)
					{
						ArticleInfo article = new ArticleInfo(this);
						article.no = ++currentNo;
						article.articleName = match.Groups["articleName"].ToString();
						article.mail = match.Groups["mail"].ToString();
						article.dateStr = match.Groups["dateStr"].ToString();
						article.id = match.Groups["id"].ToString();
						article.beId = match.Groups["beId"].ToString();
						article.contents = match.Groups["contents"].ToString();
						article.boardType = boardType;
						if (isFirst)
						{
							string tmpTitle = match.Groups["threadTitle"].ToString();
							if (threadTitle == null || threadTitle.Length == 0)
							{
								threadTitle = tmpTitle;
							}
							isFirst = false;
						}
						retArray.Add(article);
					}
					else
					{
						// The end-of-thread line sets datOut instead of becoming an article.
						if (line.IndexOf(THREAD_END) != -1)
						{
							datOut = true;
						}
						else
						{
							if (messageText.Length > 0)
							{
								messageText += "\n";
							}
							messageText += line;
						}
					}
				}

				//時刻によるdatOUTチェック
				DateTime pass = DateTime.Now;
				TimeSpan ts = pass - this.beforeHitTime;
				// For example, intervals of 10 s then 20 s give an average of 10, then (10×1+20)/2
				// = 15.
				hitIntervalAverage = (hitIntervalAverage * hitCount + ts.TotalSeconds) / (hitCount + 1);
				hitCount++;
				this.beforeHitTime = pass;
			}
			// At 1000 or more articles, types other than sc are flagged at once. For sc the flag
			// is set only when the time since the last fetch that returned text reaches the
			// average interval. With an average of 30 s, 10 s of quiet leaves the thread open and
			// 40 s sets datOut.
			if (currentNo >= 1000)
			{
				zeroCount++;
				if (boardType == Board2chType.sc)
				{
					DateTime pass = DateTime.Now;
					if ((pass - beforeHitTime).TotalSeconds >= hitIntervalAverage)
					{
						datOut = true;
					}
				}
				else
				{
					datOut = true;
				}
			}
			return retArray;
		}

		/// <summary>
		/// Parses a UTF-8 file with the same parser, so numbering continues from the current
		/// currentNo and the timing state is updated.
		/// </summary>
		public List<ArticleInfo> loadFile(string fileName)
		{
			StreamReader sr = new StreamReader(fileName,Encoding.UTF8);
			string strdat = sr.ReadToEnd();
			return createArticleInfoList(strdat);
		}

		public override string ToString()
		{
			StringBuilder btext = new StringBuilder();
			btext.Append(this.threadTitle);
			btext.Append("(").Append(count).Append(")");
			return btext.ToString();
		}
		#endregion

		#region インスタンス・メソッド群

		/// <summary>
		/// Created once and reused so the ETag, Last-Modified and byte offset carry over between
		/// reads.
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
		/// Kept apart from the reading instance so the hidden field stored by a confirmation reply
		/// is still there for the second post in write.
		/// </summary>
		private void createWriteHttpUtils()
		{
			if (writeHttp == null)
			{
				writeHttp = new HttpUtils(boardType);
				writeHttp.docEncode = Encoding.GetEncoding("shift_jis");
			}
		}

		private string createRefererUrl()
		{
			StringBuilder builder = new StringBuilder();
			builder.Append(this.boardInfo.boardUrl);
			return builder.ToString();
		}

		/// <summary>
		/// スレッドのdatURLを作成
		/// </summary>
		/// <param name="threadUrl"></param>
		/// <returns></returns>
		private string getThreadDatUrl(string threadUrl)
		{
			// For example, a path ending in read.cgi/news/123/l50 gives bbsName news, datFile
			// 123.dat and host/news/dat/123.dat. The scheme is always http. Returns null when
			// read.cgi/ or the slash after the board name is missing.
			StringBuilder builder = new StringBuilder();
			Uri uri = new Uri(threadUrl);
			builder.Append("http://").Append(uri.Host).Append("/");
			string absPath = uri.AbsolutePath;
			int index = absPath.IndexOf("read.cgi/");
			if (index == -1)
			{
				return null;
			}
			absPath = absPath.Substring(index + 9);
			index = absPath.IndexOf("/");
			if (index == -1)
			{
				return null;
			}
			string strFile = absPath.Substring(0, index);
			bbsName = strFile;
			builder.Append(strFile).Append("/dat/");
			absPath = absPath.Substring(index + 1);
			index = absPath.IndexOf("/");
			if (index == -1)
			{
				builder.Append(absPath).Append(".dat");
				datFile = absPath + ".dat";
			}
			else
			{
				string datfileName = absPath.Substring(0, index);
				datFile = datfileName + ".dat";
				builder.Append(datfileName).Append(".dat");
			}
			return builder.ToString();
		}

		/// <summary>
		/// Posts always go over http to /test/bbs.cgi on the host of boardUrl, or of threadUrl when
		/// there is no board.
		/// </summary>
		private string writeUrlString()
		{
			Uri uri = null;
			StringBuilder builder = new StringBuilder();
			if (boardInfo != null)
			{
				uri = new Uri(boardInfo.boardUrl);
			}
			else
			{
				uri = new Uri(this.threadUrl);
			}
			builder.Append("http://").Append(uri.Host);
			builder.Append("/test/bbs.cgi");
			return builder.ToString();
		}

		public int write(string title, string mail, string content, long time)
		{
			createWriteHttpUtils();
			string response;
			string url = writeUrlString();
			// createPostParams runs before writeContent because it fills bbsName and refererUrl,
			// which the post uses.
			Hashtable tableArg = createPostParams(title, mail, content, time, "書き込む");
			int writeRes = writeHttp.writeContent(url, tableArg, this.refererUrl, out response);
			if (writeRes == HttpUtils.WRITE_CONFIRM)
			{
				tableArg = createPostParams(title, mail, content, time, "上記全てを承諾して書き込む");
				//書き込みが短いと連続投稿チェックに引っかかることがあるので
				//5秒待ってから書き込み確認を行う
				System.Threading.Thread.Sleep(5000);
				// The retry sends the same fields with the other submit label, and writeHttp
				// appends the hidden field stored from the confirmation reply.
				writeRes = writeHttp.writeContent(url, tableArg, this.refererUrl, out response);
			}
			if (writeRes == HttpUtils.WRITE_NINPOU)
			{
				this.ErrorMessage = NINPOU_MESSAGE;
			}
			else if(writeRes == HttpUtils.WRITE_ERROR)
			{
				// Keeps the text from the first error header up to the next '<', so
				// …ＥＲＲＯＲ：text<br> gives ＥＲＲＯＲ：text. If neither header occurs, ErrorMessage keeps
				// its previous value.
				int start = response.IndexOf(ERROR_HEADER);
				if (start == -1)
				{
					start = response.IndexOf(ERROR_HEADER2);
				}
				if (start != -1)
				{
					string errorMessage = response.Substring(start);
					start = errorMessage.IndexOf("<");
					if (start != -1)
					{
						errorMessage = errorMessage.Substring(0, start);
					}
					this.ErrorMessage = errorMessage;
				}
			}
			return writeRes;
		}

		public Hashtable createPostParams(string title, string mail, string content, long time, string submit)
		{

			Hashtable hashArguments = new Hashtable();
			if (bbsName == null || refererUrl == null)
			{
				getBbsName();
			}
			hashArguments.Add("bbs", bbsName);
			// key is datFile with every ".dat" removed.
			hashArguments.Add("key", datFile.Replace(".dat", ""));
			hashArguments.Add("time", time.ToString());
			hashArguments.Add("FROM", title);
			hashArguments.Add("mail", mail);
			hashArguments.Add("MESSAGE", content);
			hashArguments.Add("submit", submit);
			return hashArguments;
		}

		private void getBbsName()
		{
			string strBBSName = null;
			if (this.boardInfo != null)
			{
				Uri uri = new Uri(boardInfo.boardUrl);
				string absPath = uri.AbsolutePath;
				// Removes every '/', so the absolute path /news/ gives news.
				strBBSName = absPath.Replace("/", "");
				this.bbsName = strBBSName;
				StringBuilder builder = new StringBuilder();
				builder.Append("http://").Append(uri.Host).Append("/test/read.cgi/");
				string result = datFile.Replace(".dat", "");
				builder.Append(strBBSName).Append("/").Append(result).Append("/");
				refererUrl = builder.ToString();
			}
			else
			{
				Uri uri = new Uri(threadUrl);
				string absPath = uri.AbsolutePath;
				int index = absPath.IndexOf("read.cgi/");
				if (index == -1)
				{
					// An unexpected path returns early and leaves bbsName, refererUrl and datFile
					// as they were.
					return;
				}
				absPath = absPath.Substring(index + 9);
				index = absPath.IndexOf("/");
				if (index == -1)
				{
					return;
				}
				strBBSName = absPath.Substring(0, index);
				this.bbsName = strBBSName;
				absPath = absPath.Substring(index + 1);
				index = absPath.IndexOf("/");
				if (index == -1)
				{
					this.datFile = absPath + ".dat";
				}
				else
				{
					string result = absPath.Substring(0, index);
					this.datFile = result + ".dat";
				}
				// The last three characters are cut, so a URL ending in /l50 becomes a referer
				// ending in a slash; otherwise the thread URL is used whole.
				index = threadUrl.LastIndexOf("/l50");
				if (index != -1)
				{
					string tmpUrl = threadUrl.Substring(0,threadUrl.Length - "l50".Length);
					refererUrl = tmpUrl;
				}
				else
				{
					refererUrl = threadUrl;
				}
			}
		}
		#endregion
	}
}
