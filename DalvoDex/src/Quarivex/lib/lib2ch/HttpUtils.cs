/*
 * Wraps HttpWebRequest for a board reader: it does plain page GETs, thread-list GETs, incremental
 * DAT fetches and form POSTs of replies. An instance keeps state across calls: the first ETag it
 * sees, the last Last-Modified value and a byte offset in range. Because of this, repeated
 * HttpGetResList calls on one instance ask only for bytes added since the previous read, and they
 * set datOut. writeContent builds cookies from a per-host Cookie2chInfo held by Cookie2chList,
 * posts Shift_JIS-encoded form fields, and sorts the reply page by marker strings into one of the
 * WRITE_ codes. A confirmation reply stores a hidden field that the next writeContent call on the
 * same instance appends to its post. The two status-tracking GET methods record failures in
 * statusCode, errorCode and errorMessage and return null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Net;
using System.IO;
using System.Collections;

namespace Quarivex.lib.lib2ch
{
	/// <summary>
	/// HTTPユーティリティクラスです。
	/// </summary>
	public class HttpUtils
	{
		//クラス内デリゲート
		public delegate void HttpDelegate();

		//ETAGの正規表現
		private static System.Text.RegularExpressions.Regex regex_etag = new Regex(ETAG_PATTERN);
		//Cookieパラメータの正規表現
		private static System.Text.RegularExpressions.Regex regex_pattern = new Regex("\\s*(?<Name>.*)=(?<Value>.*)");
		//WriteHiddenパラメータの正規表現
		private static System.Text.RegularExpressions.Regex regHidden = new Regex(PARAM_HIDDEN_PATTERN);

		//エージェント名
		private const string USERAGENT_QUARIVEX = "Monazilla/1.00(Quarivex/1.00)";
		//レスポンスのEtagの形式
		private const string ETAG_PATTERN = "\"(?<ETag>.*)\".*";
		//パラメータの形式
		private const string PARAM_PATTERN = "(?<Name>.*)=(?<Value>.*)";
		//書き込みのパラメータの形式
		private const string PARAM_HIDDEN_PATTERN = "<input type=hidden name=\"(?<name>[a-z^0-9]*)\" value=\"(?<value>[a-z^0-9]*)\">";
		/// <summary>
		/// Cookie情報を設定するためのコメント（新スレ投稿時に返される）
		/// </summary>
		private const string COMMENT_COOKIE = "<!-- 2ch_X:cookie -->";
		/// <summary>
		/// エラーを表すコメント
		/// </summary>
		private const string COMMENT_ERROR = "<!-- 2ch_X:error -->";
		/// <summary>
		/// 書き込み確認時のコメント
		/// </summary>
		private const string COMMENT_CONFIRM = "書き込み確認";
		/// <summary>
		/// Like COMMENT_CONFIRM, this text is looked for only after COMMENT_COOKIE has been found
		/// in the reply.
		/// </summary>
		private const string COMMENT_NINPOU = "貴方の忍法帖を作成します";
		/// <summary>
		/// 書き込み成功
		/// </summary>
		public const int WRITE_OK = 0;
		/// <summary>
		/// 書き込み確認
		/// </summary>
		public const int WRITE_CONFIRM = 1;
		/// <summary>
		/// 忍法帖作成
		/// </summary>
		public const int WRITE_NINPOU = 2;
		/// <summary>
		/// 書き込み失敗
		/// </summary>
		public const int WRITE_ERROR = -1;
		/// <summary>
		/// 1970年1月1日
		/// </summary>
		private static DateTime UNIX_EPOCH = new DateTime(1970, 1, 1, 0, 0, 0, 0);

		//ETagValueを保持
		private string ETag;
		//Last-Modifiedを保持
		private string LastModified;
		//レスポンスのステータスコードを保持
		private HttpStatusCode statusCode;
		//エラーコードを保持
		private string errorCode;
		//エラーメッセージを保持
		private string errorMessage;
		//CookieContainer
		private CookieContainer cc = null;
		//CookieInformation
		private Cookie2chInfo cookie2chInfo;
		//板の種類（net,sc,open)
		private Board2chType boardType;
		//パラメータの一部名称
		private string hiddenParamName;
		//パラメータの一部値
		private string hiddenParamValue;
		//書き込みのhiddenパラメータ除外設定
		private string[] hiddenExcept = {"subject", "FROM", "mail", "bbs", "time", "key","MESSAGE"};

		/// <summary>
		/// 取得するレスポンスのエンコーディング（デフォルトはUTF-8）
		/// </summary>
		public Encoding docEncode { get; set; }

		/// <summary>
		/// 続きから読み込むためのバイト数
		/// </summary>
		public int range { get; set; }

		/// <summary>
		/// DATファイルのアウトが発生したときにtrue
		/// </summary>
		public bool datOut { get; set; }
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="boardType">板のタイプ</param>
		public HttpUtils(Board2chType boardType)
		{
			// This container serves the GET methods and keeps cookies between them; writeContent
			// builds its own container for each post instead.
			cc = new CookieContainer();
			docEncode = Encoding.UTF8;
			ETag = null;
			LastModified = null;
			// With range at 0, the first HttpGetResList call sends no Range header and so requests
			// the whole file.
			range = 0;
			this.cookie2chInfo = null;
			this.boardType = boardType;
		}

		/// <summary>
		/// HTTPでリクエストするメソッド
		/// </summary>
		/// <param name="url"></param>
		/// <returns></returns>
		public string HttpGet(string url)
		{
			// Returns the body decoded with docEncode. There is no catch, so a WebException,
			// including one for an error status, reaches the caller, and none of the ETag, range
			// or error fields is read or changed.
			Stream stream = null;
			StreamReader sr = null;
			string body = null;
			try
			{

				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
				request.UserAgent = USERAGENT_QUARIVEX;
				request.CookieContainer = this.cc;

				request.AutomaticDecompression = DecompressionMethods.GZip;

				request.KeepAlive = false;
				request.Headers.Add("Pragma","no-cache");
				request.Headers.Add("Cache-Control","no-cache");
			
				HttpWebResponse response = (HttpWebResponse)request.GetResponse();
				stream = response.GetResponseStream();
				sr = new StreamReader(stream, docEncode);
				body = sr.ReadToEnd();
			}
			finally
			{
				// Close failures are swallowed so they neither replace an exception thrown in the
				// try block nor discard a body already read.
				try
				{
					if(sr != null)
						sr.Close();
				}
				catch (Exception ex)
				{
				}
				try
				{
					if (stream != null)
						stream.Close();
				}
				catch (Exception ex)
				{
				}
			}
			return body;
		}

		/// <summary>
		/// スレッド一覧をHTTPでリクエストするメソッド
		/// </summary>
		/// <param name="url"></param>
		/// <returns></returns>
		public string HttpGetThreadList(string url)
		{
			// Returns the decoded list page, or null on failure. statusCode is written only on a
			// protocol error, so after a success it still holds what an earlier call stored;
			// errorCode and errorMessage are never cleared either.
			HttpWebResponse webRes = null;
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
			request.UserAgent = USERAGENT_QUARIVEX;
			request.CookieContainer = this.cc;
			request.AutomaticDecompression = DecompressionMethods.GZip;
			// No If-None-Match: the thread list is not cached, so a 304 would leave nothing to list.
			request.KeepAlive = false;
			request.Headers.Add("Pragma", "no-cache");
			request.Headers.Add("Cache-Control", "no-cache");
			try
			{
				webRes = (HttpWebResponse)request.GetResponse();
			}
			catch (WebException e)
			{
				if (e.Status == WebExceptionStatus.ProtocolError)
				{
					HttpWebResponse errRes = (HttpWebResponse)e.Response;
					this.statusCode = errRes.StatusCode;
					// A 304 records only the status and its description. A 416 also sets
					// errorMessage, which stays set on later calls because nothing resets it.
					if (statusCode == HttpStatusCode.NotModified)
					{
					}
					else if (statusCode == HttpStatusCode.RequestedRangeNotSatisfiable)
					{
						errorMessage = "あぼーん発生によるエラー";
					}
					this.errorCode = errRes.StatusDescription.ToString();
				}
				else
				{
					// Failures that have no HTTP response get this fixed code together with the
					// exception message.
					this.errorCode = "GOL0000";
					this.errorMessage = e.Message;
				}
				return null;
			}
			// The first response's ETag is kept from then on and never refreshed, even if later
			// responses carry a new one. A response without an ETag header leaves ETag unset.
			if (ETag == null)
			{
				string tagText = webRes.Headers["ETag"];
				// The ?? turns a missing header into a failed match instead of passing null to
				// Match.
				Match match = regex_etag.Match(tagText ?? string.Empty);
				if (match.Success)
				{
					ETag = match.Groups["ETag"].ToString();
				}
			}
			Stream resStream = webRes.GetResponseStream();
			StreamReader sr = new StreamReader(resStream, docEncode);
			string body = sr.ReadToEnd();
			sr.Close();
			resStream.Close();
			return body;
		}

		/// <summary>
		/// DATファイルの中身をHTTPでリクエストするメソッド
		/// </summary>
		/// <param name="url"></param>
		/// <returns></returns>
		public string HttpGetResList(string url)
		{
			// Sends If-None-Match with the stored ETag, a Range starting at the stored offset and
			// If-Modified-Since from the last reply, then advances range by the body length minus
			// one. Trace: on the first call range is 0, 5000 bytes arrive and range becomes 4999.
			// The next call asks from byte 4999, so the last byte already read is requested again,
			// and 300 new bytes make range 5298.
			HttpWebResponse webRes = null;
			StreamReader sr = null;
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
			request.UserAgent = USERAGENT_QUARIVEX;
			request.CookieContainer = this.cc;
			
			if (ETag != null)
			{
				request.Headers.Add("If-None-Match", ETag);
			}
			if (range > 0)
			{
				request.AddRange(this.range);
			}
			if (LastModified != null)
			{
				// DateTime.Parse runs outside the try block, so a stored value it cannot read
				// throws FormatException to the caller before any request is made.
				request.IfModifiedSince = DateTime.Parse(LastModified);
			}
			request.KeepAlive = false;
			request.Headers.Add("Pragma", "no-cache");
			request.Headers.Add("Cache-Control", "no-cache");
			try
			{
				webRes = (HttpWebResponse)request.GetResponse();
				// datOut is recomputed on each success. A 203 status sets it, and so does a gzip
				// Content-Encoding, which stays compressed here because this request sets no
				// AutomaticDecompression.
				statusCode = webRes.StatusCode;
				if (statusCode == HttpStatusCode.NonAuthoritativeInformation)
				{
					datOut = true;
				}
				else
				{
					datOut = false;
				}
				if (webRes.ContentEncoding == "gzip")
				{
					datOut = true;
				}
				if (ETag == null)
				{
					string tagText = webRes.Headers["ETag"];
					Match match = regex_etag.Match(tagText ?? string.Empty);
					if (match.Success)
					{
						ETag = match.Groups["ETag"].ToString();
					}
				}
				// Overwritten on every success. A reply without Last-Modified sets it to null,
				// which drops If-Modified-Since from the next request.
				LastModified = webRes.Headers["Last-Modified"];
				// ContentLength is -1 when the reply has no Content-Length. The thread is then
				// flagged datOut and null is returned without reading the body or moving range.
				if (webRes.ContentLength == -1)
				{
					datOut = true;
					return null;
				}
				// Bodies of 0 or 1 byte leave range unchanged, so a reply holding only the
				// re-requested byte does not move the offset.
				if (webRes.ContentLength > 1)
				{
					range = range + ((int)webRes.ContentLength) - 1;
				}

				sr = new StreamReader(webRes.GetResponseStream(), docEncode);
				string body = sr.ReadToEnd();
				// Trim removes whitespace at both ends, including the repeated first byte when
				// that byte is a newline.
				body = body.Trim();

				return body;
			}
			catch (WebException e)
			{
				// HttpWebRequest reports 304 and other non-2xx statuses as a WebException. A
				// not-modified reply therefore ends here with statusCode set and null returned,
				// while range, ETag and LastModified stay as they were.
				if (e.Status == WebExceptionStatus.ProtocolError)
				{
					HttpWebResponse errRes = (HttpWebResponse)e.Response;
					this.statusCode = errRes.StatusCode;
					if (statusCode == HttpStatusCode.NotModified)
					{
					}
					else if (statusCode == HttpStatusCode.NonAuthoritativeInformation)
					{
						datOut = true;
					}
					else if (statusCode == HttpStatusCode.RequestedRangeNotSatisfiable)
					{
						errorMessage = "あぼーん発生によるエラー";
					}
					this.errorCode = errRes.StatusDescription.ToString();
				}
				else
				{
					this.errorCode = "GOL0000";
					this.errorMessage = e.Message;
				}
				return null;
			}
			finally
			{
				// Runs on every exit, including the early return for a missing Content-Length.
				if (sr != null)
				{
					sr.Close();
					sr.Dispose();
				}
				if (webRes != null)
				{
					webRes.Close();
				}
			}
		}

		/// <summary>
		/// Posts one reply form and returns a WRITE_ code, with the decoded reply page in response.
		/// Network and HTTP errors are not caught and reach the caller. cookie2chInfo is assigned
		/// at the start because the reply handlers below write into it.
		/// </summary>
		public int writeContent(string url, Hashtable args, string refererUrl, out string response)
		{
			int res = WRITE_OK;
			HttpWebResponse webRes = null;
			StreamReader sr = null;
			try
			{
				Cookie cc;
				Uri uri = new Uri(url);
				// HttpWebRequestの作成
				HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
				//Refererを設定
				req.Referer = refererUrl;
				// ヘッダ - UserAgentプロパティを文字列に設定する
				req.UserAgent = USERAGENT_QUARIVEX;
				// KeepAliveを無効に設定する。
				req.KeepAlive = false;
				// Looks up this host's cookie entry. A missing entry is created with the default
				// entry's values, if a default exists, and added to the shared list so later posts
				// to the same host find it.
				cookie2chInfo = Cookie2chList.getInstance(boardType)[uri.Host];
				if (cookie2chInfo == null)
				{
					if (Cookie2chList.getInstance(boardType).defaultCookie == null)
					{
						cookie2chInfo = new Cookie2chInfo();
						cookie2chInfo.Domain = uri.Host;
					}
					else
					{
						Cookie2chInfo defCookie = Cookie2chList.getInstance(boardType).defaultCookie;
						cookie2chInfo = new Cookie2chInfo();
						cookie2chInfo.Domain = uri.Host;
						cookie2chInfo.Hap = defCookie.Hap;
						cookie2chInfo.ParamName = defCookie.ParamName;
						cookie2chInfo.ParamValue = defCookie.ParamValue;
						cookie2chInfo.Pon = defCookie.Pon;
						cookie2chInfo.Pren = defCookie.Pren;
					}
					Cookie2chList.getInstance(boardType).Add(cookie2chInfo);
				}
				//CookieContainerを作成
				CookieContainer cookieCont = new CookieContainer();
				//CookieCollectionを作成
				CookieCollection cookieColl = new CookieCollection();
				//Hostに紐付けるCookieCollectionを作成
				if (cookie2chInfo.Hap != null)
				{
					cc = new Cookie("HAP", cookie2chInfo.Hap);
					cookieColl.Add(cc);
				}
				if (cookie2chInfo.Pon != null)
				{
					cc = new Cookie("PON", cookie2chInfo.Pon);
					cookieColl.Add(cc);
				}
				if (cookie2chInfo.Pren != null)
				{
					cc = new Cookie("PREN", cookie2chInfo.Pren);
					cookieColl.Add(cc);
				}
				if (cookie2chInfo.ParamName != null)
				{
					cc = new Cookie(cookie2chInfo.ParamName, cookie2chInfo.ParamValue);
					cookieColl.Add(cc);
				}
				// Only non-null values become cookies, all bound to the post URI. The hidden-field
				// cookie takes its name and value from ParamName and ParamValue.
				cookieCont.Add(uri, cookieColl);
				//データ作成
				StringBuilder builder = new StringBuilder();
				// Hashtable enumeration order is unspecified, so the field order in the body can
				// vary. Values are URL-encoded as Shift_JIS bytes, so a space becomes '+', while
				// keys are appended as they are.
				foreach (string key in args.Keys)
				{
					if (builder.Length > 0)
					{
						builder.Append("&");
					}
					string tmpStr = System.Web.HttpUtility.UrlEncode((string)args[key],Encoding.GetEncoding("shift_jis"));
					builder.Append(string.Format("{0}={1}", key, tmpStr));					
				}
				// The hidden field captured from an earlier confirmation page on this instance is
				// appended without URL encoding.
				if (this.hiddenParamName != null)
				{
					builder.Append("&").Append(this.hiddenParamName).Append("=").Append(this.hiddenParamValue);
				}
				// After encoding the body is expected to be ASCII; Encoding.ASCII turns any other
				// character into '?'.
				byte[] postData = Encoding.ASCII.GetBytes(builder.ToString());
				//書き込み連続にならないようにスリープ
				System.Threading.Thread.Sleep(250);
				// Processes pending Windows Forms messages after the 250 ms pause, so other UI
				// event handlers can run in the middle of this call.
				System.Windows.Forms.Application.DoEvents();
				// POST送信する設定をする
				req.Method = "POST";
				// ContentTypeプロパティを設定する。
				req.ContentType = "application/x-www-form-urlencoded";
				// POST データの長さを設定する
				req.ContentLength = postData.Length;
				//CookieContainerを設定
				req.CookieContainer = cookieCont;
				// 送信するデータを書き込む
				Stream stream = req.GetRequestStream();
				stream.Write(postData, 0, postData.Length);
				stream.Close();
				//応答データを受信するためのStreamを取得
				webRes = (HttpWebResponse)req.GetResponse();
				sr = new StreamReader(webRes.GetResponseStream(), docEncode);
				response = sr.ReadToEnd();
				// The cookie marker plus the confirmation text gives WRITE_CONFIRM, and the cookie
				// marker plus the COMMENT_NINPOU text gives WRITE_NINPOU; both store cookie data.
				// The cookie marker with neither text stays WRITE_OK and touches no cookies. The
				// error marker gives WRITE_ERROR, and any other page counts as success.
				if (response.IndexOf(COMMENT_COOKIE) != -1)
				{
					if (response.IndexOf(COMMENT_CONFIRM) != -1)
					{
						setConfirmCookieInfo(webRes, response);
						res = WRITE_CONFIRM;
					}
					else if (response.IndexOf(COMMENT_NINPOU) != -1)
					{
						setNinpouCookieInfo(webRes, response);
						res = WRITE_NINPOU;
					}
				}
				else if(response.IndexOf(COMMENT_ERROR) != -1)
				{
					res = WRITE_ERROR;
				}
				else
				{
					// Only a plain success page reaches this point. It reads the Set-Cookie header;
					// a success reply that sets no cookie updates no cookie values.
					setSecondResponseCookieInfo(webRes);
				}
				return res;
			}
			finally
			{
				if (sr != null)
				{
					sr.Close();
					sr.Dispose();
				}
				if (webRes != null)
				{
					webRes.Close();
				}
			}
		}
		/// <summary>
		/// The Set-Cookie header is split on ';' and ',', so attributes such as path=/ become
		/// separate segments. Only PON and HAP are kept: for example, "PON=xyz; path=/" sets Pon to
		/// xyz. The hidden input on the page is also captured for the next post, and nothing is
		/// saved to file.
		/// </summary>
		private void setConfirmCookieInfo(HttpWebResponse res, string content)
		{
			string cookieStr = res.Headers[HttpResponseHeader.SetCookie];
			if (cookieStr == null)
			{
				return;
			}
			char[] device = { ';', ',' };
			string[] cookies = cookieStr.Split(device);
			string name;
			string value;
			Match match;
			foreach (string str in cookies)
			{
				match = regex_pattern.Match(str);
				if (match.Success)
				{
					name = match.Groups["Name"].ToString();
					value = match.Groups["Value"].ToString();
					if ("PON".Equals(name))
					{
						cookie2chInfo.Pon = value;
					}
					else if ("HAP".Equals(name))
					{
						cookie2chInfo.Hap = value;
					}
				}
			}
			match = regHidden.Match(content);
			if (match.Success)
			{
				hiddenParamName = match.Groups["name"].ToString();
				hiddenParamValue = match.Groups["value"].ToString();
			}
		}

		/// <summary>
		/// HAP, PREN and a cookie named like the stored hidden field update cookie2chInfo. The list
		/// is saved to file only when one of these cookies matched.
		/// </summary>
		private void setNinpouCookieInfo(HttpWebResponse res, string content)
		{
			string cookieStr = res.Headers[HttpResponseHeader.SetCookie];
			char[] device = { ';', ',' };
			string[] cookies = cookieStr.Split(device);
			string name;
			string value;
			bool modify = false;
			foreach (string str in cookies)
			{
				Match match = regex_pattern.Match(str);
				if (match.Success)
				{
					name = match.Groups["Name"].ToString();
					value = match.Groups["Value"].ToString();
					if ("HAP".Equals(name))
					{
						cookie2chInfo.Hap = value;
						modify = true;
					}
					else if ("PREN".Equals(name))
					{
						cookie2chInfo.Pren = value;
						modify = true;
					}
					else if (hiddenParamName != null && hiddenParamName.Equals(name))
					{
						cookie2chInfo.ParamName = hiddenParamName;
						cookie2chInfo.ParamValue = value;
						modify = true;
					}
				}
			}
			// A hidden name and value captured from a confirmation page replace any value taken
			// from the cookie above; this step alone does not trigger a save.
			if (hiddenParamName != null && hiddenParamValue != null)
			{
				cookie2chInfo.ParamName = hiddenParamName;
				cookie2chInfo.ParamValue = hiddenParamValue;
			}
			if (modify)
			{
				Cookie2chList.getInstance(boardType).SaveFile();
			}
		}

		/// <summary>
		/// PREN is stored only when it differs from the current value, and the hidden-field cookie
		/// is adopted only while ParamName is still unset. With no Set-Cookie header the loop reads
		/// nothing, but a missing default entry is still created.
		/// </summary>
		private void setSecondResponseCookieInfo(HttpWebResponse res)
		{
			string name;
			string value;
			Match match;
			bool modify = false;

			string cookieStr = res.Headers[HttpResponseHeader.SetCookie];
			char[] device = { ';', ',' };
			string[] cookies = cookieStr == null ? new string[0] : cookieStr.Split(device);
			foreach (string str in cookies)
			{
				match = regex_pattern.Match(str);
				if (match.Success)
				{
					name = match.Groups["Name"].ToString();
					value = match.Groups["Value"].ToString();
					if ("PREN".Equals(name))
					{
						if (cookie2chInfo.Pren == null || !cookie2chInfo.Pren.Equals(value))
						{
							cookie2chInfo.Pren = value;
							modify = true;
						}
					}
					if (cookie2chInfo.ParamName == null)
					{
						if (this.hiddenParamName != null && hiddenParamName.Equals(name))
						{
							cookie2chInfo.ParamName = hiddenParamName;
							cookie2chInfo.ParamValue = value;
							modify = true;
						}
					}
				}
			}
			// The default entry copies every value except Domain from this host's entry, so hosts
			// seen later start from these values in writeContent.
			if (Cookie2chList.getInstance(boardType).defaultCookie == null)
			{
				//デフォルトCookieが無ければ作りなおす
				Cookie2chInfo defCookie = new Cookie2chInfo();
				defCookie.Hap = cookie2chInfo.Hap;
				defCookie.ParamName = cookie2chInfo.ParamName;
				defCookie.ParamValue = cookie2chInfo.ParamValue;
				defCookie.Pon = cookie2chInfo.Pon;
				defCookie.Pren = cookie2chInfo.Pren;
				Cookie2chList.getInstance(boardType).defaultCookie = defCookie;
				modify = true;
			}
			if (modify)
			{
				Cookie2chList.getInstance(boardType).SaveFile();
			}
		}

		/// <summary>
		/// ToUniversalTime treats a Local or Unspecified value as local time. The cast truncates
		/// toward zero, so 1.9 seconds after the epoch gives 1.
		/// </summary>
		public long getUnixTime(DateTime dateTime)
		{
			dateTime = dateTime.ToUniversalTime();
			return (long)(dateTime - UNIX_EPOCH).TotalSeconds;
		}

		/// <summary>
		/// Decodes only these six entities; any other named or numeric entity is left as it is. A
		/// null str gives an empty string, because StringBuilder treats null as empty.
		/// </summary>
		public static string htmlUnsanitise(string str)
		{
			StringBuilder sb = new StringBuilder(str);
			sb.Replace("&quot;", "\"");
			sb.Replace("&lt;", "<");
			sb.Replace("&gt;", ">");
			sb.Replace("&#39;", "'");
			sb.Replace("&nbsp;", " ");
			// &amp; is replaced last so that "&amp;lt;" becomes "&lt;" and is not decoded twice
			// into "<".
			sb.Replace("&amp;", "&");
			return sb.ToString();
		}
	}
}
