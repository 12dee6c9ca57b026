/*
 * Sends requests to Twitter through one OAuthTwitter object and turns the XML or JSON replies into
 * TwitterStatus, TwitterStatusResult and TwitterAccount objects. Each method that takes an access
 * token and secret writes them onto that shared oAuth object before sending, so the last call's
 * credentials stay on it for the next call. The sinceId field links the calls: XML timeline
 * parsing and JSON search both update it, and later home timeline and search requests send it as
 * since_id. Streaming is stateful: filterStreamConnect opens the connection, streamResponse reads
 * one line per call, and streamClose ends it.
 */
namespace Quarivex.lib.twitter
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Web;
    using System.Web.Script.Serialization;
    using System.Xml;

    public class TwitterLib
    {
        private const string UPDATE_STATUS_URL = "https://api.twitter.com/1.1/statuses/update.json";
        public const string CREDENTIALS_URL = "https://api.twitter.com/1.1/account/verify_credentials.json";
        public const string FRIEND_URL = "https://api.twitter.com/1.1/friendships/create.json";
        public const string FRIEND_LOOKUP = "https://api.twitter.com/1.1/friendships/lookup.json";
        private static readonly string TimeLineUrl = "http://api.twitter.com/1/statuses/user_timeline/{0}.xml";
        private static readonly string PUBLIC_TIMELINE_URL = "http://api.twitter.com/1/statuses/public_timeline.xml";
        private static readonly string HOME_TIMELINE_URL = "http://api.twitter.com/1/statuses/home_timeline.xml";
        public static readonly string SEARCH_TIMELINE_URL = "https://api.twitter.com/1.1/search/tweets.json";

        private static readonly string filterStreamUrl = "https://stream.twitter.com/1.1/statuses/filter.json";

        /// <summary>
        /// Signer shared by every authenticated request. Its Token, TokenSecret and PIN are
        /// overwritten by each call that receives them, and getTwitterJsonList reads its
        /// RemainCount and ResetTime after a request.
        /// </summary>
        internal OAuthTwitter oAuth = null;

        /// <summary>
        /// Highest status id known to this instance. A value of 0 means none yet, and then no
        /// since_id is sent. XML parsing only ever raises it, while a search response replaces it
        /// with max_id_str.
        /// </summary>
        private decimal sinceId = 0;

        /// <summary>
        /// Page size sent as count on the home timeline request. The constructor sets it to 100.
        /// </summary>
        private int onceCount = 100;

        //OR検索で使用する文字列連結子です。
        private const string search_or_connect = " OR ";

        /// <summary>
        /// Kept so streamClose can abort the open streaming request. Set by filterStreamConnect.
        /// </summary>
        private HttpWebRequest request = null;
        /// <summary>
        /// Reader over the streaming response. Null means no stream is open, and then
        /// streamResponse returns null without reading.
        /// </summary>
        private StreamReader streamReader = null;

        public Quarivex.lib.log.Logger logger { get; set; }

        /// <summary>
        /// True only between a successful filterStreamConnect and the next streamClose. This
        /// includes the close that streamResponse triggers after a read error.
        /// </summary>
        public bool isStreamConnect { get; private set; }

        /// <summary>
        /// コンストラクタです
        /// </summary>
        /// <param name="consumerKey">twitterのconsumerKey</param>
        /// <param name="consumerSecret">twitterのconsumerSecret</param>
        public TwitterLib(string consumerKey , string consumerSecret)
        {
            oAuth = new OAuthTwitter();
            oAuth.ConsumerKey = consumerKey;
            oAuth.ConsumerSecret = consumerSecret;

            sinceId = 0;
            onceCount = 100;
            logger = null;

            request = null;
            streamReader = null;
            isStreamConnect = false;
        }

        /// <summary>
        /// ステータスを投稿します。
        /// </summary>
        /// <param name="status">投稿するメッセージ</param>
        public void UpdateStatusOAuth(string status, string AccessToken, string AccessTokenSecret)
        {
            // The status text goes out as the form field status, signed with the given token pair.
            this.PostDataOAuth(TwitterLib.UPDATE_STATUS_URL, status , AccessToken , AccessTokenSecret );
        }
 
        public string GetOAuthToken()
        {
            // getPinCode passes this value to Process.Start, so it is treated as a link the user
            // can open.
            string OAuthToken = this.oAuth.AuthorizationLinkGet();
            return OAuthToken;
        }

        public void GetOAuthAccessToken(string OAuthToken, out string AccessToken, out string AccessTokenSecret)
        {
            // The out values are read back from oAuth after the exchange, so they are whatever
            // that call left on it.
            this.oAuth.AccessTokenGet(OAuthToken);
            AccessToken = this.oAuth.Token;
            AccessTokenSecret = this.oAuth.TokenSecret;
        }
        public void GetOAuthAccessTokenWithPIN(string PIN, out string AccessToken, out string AccessTokenSecret)
        {
            // Sends the PIN together with the OAuthToken value currently held on oAuth, then reads
            // the resulting token pair back from the same object.
            this.oAuth.AccessTokenGetWithPIN(PIN, this.oAuth.OAuthToken);
            AccessToken = this.oAuth.Token;
            AccessTokenSecret = this.oAuth.TokenSecret;
        }
        /// <summary>
        /// OAuth認証でメッセージをPOSTします。
        /// </summary>
        /// <param name="url">送信先のURLを入れてください</param>
        /// <param name="mes">メッセージデータ</param>
        /// <param name="AccessToken">AccessToken</param>
        /// <param name="AccessTokenSecret">AccessTokenSecret</param>
        /// <returns>取得したデータ</returns>
        private string PostDataOAuth(string url, string mes, string AccessToken, string AccessTokenSecret )
        {
            string res = "";
            this.oAuth.Token = AccessToken;
            this.oAuth.TokenSecret = AccessTokenSecret;
            // Encoding keeps spaces, ampersands and Japanese text intact in the form body. For
            // example, a b&c becomes a+b%26c before status= is put in front.
            string tmpMes = HttpUtility.UrlEncode(mes);
            tmpMes = string.Format("status={0}" ,tmpMes);
            res = oAuth.OAuthWebRequest(OAuthTwitter.Method.POST, url, tmpMes);
            return res;
        }


        /// <summary>
        /// ID・パスワード認証でメッセージをPOSTします。
        /// </summary>
        /// <param name="url">送信先のURLを入れてください</param>
        /// <param name="user">IDを入れてください</param>
        /// <param name="pass">パスワードを入れてください</param>
        /// <param name="mes">メッセージデータ</param>
        /// <returns>取得結果</returns>
        private string PostData(string url ,string user ,string pass , string mes)
        {
            //投稿するデータ。（日本語はURLエンコードが必要です）
            string postData = HttpUtility.UrlEncode(mes);

            //リクエストを作る
            HttpWebRequest webReq = (HttpWebRequest)HttpWebRequest.Create(url);
            webReq.Method = "POST";

            // Uses plain ID and password credentials, unlike the OAuth methods.
            webReq.Credentials = new NetworkCredential(
                                                 user,
                                                 pass);

            //リクエストヘッダを指定
            webReq.ContentType = "application/x-www-form-urlencoded";
            //タイムアウトは10秒で良いでしょ。
            webReq.Timeout = 10000;
            //100-continueを送らないようにします
            ServicePointManager.Expect100Continue = false;

            // The writer is closed before GetResponse because the body has to be complete before
            // the response is requested.
            StreamWriter sw = new StreamWriter(webReq.GetRequestStream());
            //リクエスト
            sw.Write("status={0}", postData);
            sw.Close();

            //リクエストを投げてその返答を受け取る
            WebResponse webRes = webReq.GetResponse();

            StreamReader sr = new StreamReader(webRes.GetResponseStream());
            string res = sr.ReadToEnd();
            sr.Close();
            webRes.Close();

            return res;
        }

        /// <summary>
        /// 認証token用URLにアクセスする。
        /// </summary>
        /// <param name="url">アクセス先のURLを入れてください</param>
        /// <returns>取得結果</returns>
        public string getAuthTokenUrlAccess(string url)
        {
            //リクエストを作る
            HttpWebRequest webReq = (HttpWebRequest)HttpWebRequest.Create(url);
            //クッキーコンテナ
            CookieContainer cookieContainer = new CookieContainer();
            // A new container is made per call, so cookies set by the response are not kept once
            // the method returns.
            webReq.CookieContainer = cookieContainer;
            webReq.Method = "GET";
            webReq.ContentType = "application/x-www-form-urlencoded";

            //リクエストを投げてその返答を受け取る
            WebResponse webRes = webReq.GetResponse();

            StreamReader sr = new StreamReader(webRes.GetResponseStream());
            string res = sr.ReadToEnd();
            sr.Close();
            webRes.Close();

            return res;
        }


        public void getPinCode()
        {
            string OAuthToken = this.GetOAuthToken();
            // The operating system opens the link with its default handler, such as a browser,
            // where the user can get the PIN.
            System.Diagnostics.Process.Start(OAuthToken);
        }

        public List<TwitterStatus> getHomeTimeLineData( string pin , string AccessToken, string AccessTokenSecret)
        {
            this.oAuth.Token = AccessToken;
            this.oAuth.TokenSecret = AccessTokenSecret;
            this.oAuth.PIN = pin;
            // With sinceId 0 the query is ?count=100. After statuses up to id 12345 have been
            // seen, it becomes ?count=100&since_id=12345 and only newer statuses come back.
            string url = HOME_TIMELINE_URL + "?count=" + this.onceCount.ToString();
            if (sinceId > 0)
            {
                url = url + "&since_id=" + sinceId.ToString();
            }
            string res = oAuth.OAuthWebRequest(OAuthTwitter.Method.GET, url, "");
            return this.getTwitterStatusList(res);
        }
        /// <summary>
        /// UserTimeline情報を取得する
        /// </summary>
        /// <param name="timeLineName">timeLineName</param>
        /// <param name="pin">OAuthで取得したPINコード</param>
        /// <param name="AccessToken">OAuthで取得したAccessToken</param>
        /// <param name="AccessTokenSecret">OAuthで取得したAccessTokenSecret</param>
        /// <returns>TimeLine情報</returns>
        public List<TwitterStatus> getUserTimeLineData(string timeLineName ,string pin , string AccessToken, string AccessTokenSecret)
        {
            this.oAuth.Token = AccessToken;
            this.oAuth.TokenSecret = AccessTokenSecret;
            this.oAuth.PIN = pin;
            // The name is inserted into the path without URL encoding. No count or since_id is
            // added, but parsing the reply still raises sinceId.
            string url = string.Format(TimeLineUrl , timeLineName);
            string res =  oAuth.OAuthWebRequest(OAuthTwitter.Method.GET, url, "");
            return this.getTwitterStatusList(res);
        }

        /// <summary>
        /// PublicTimeLine情報を取得する
        /// </summary>
        public List<TwitterStatus> getPublicTimeLineData()
        {
            //リクエストを作る
            HttpWebRequest webRequest = (HttpWebRequest)HttpWebRequest.Create(TwitterLib.PUBLIC_TIMELINE_URL);
            // Sent without oAuth signing, and the reply is read as UTF-8 before XML parsing.
            webRequest.Method = "GET";
            WebResponse webRes = webRequest.GetResponse();
            Stream res = webRes.GetResponseStream();
            System.IO.StreamReader sr = new StreamReader(res, Encoding.UTF8);
            string ret = sr.ReadToEnd();
            sr.Close();
            res.Close();
            return this.getTwitterStatusList(ret);
        }



        /// <summary>
        /// XML形式のデータからTwitterstatusへ変換する
        /// </summary>
        /// <returns></returns>
        private List<TwitterStatus> getTwitterStatusList(string responseData)
        {
            List<TwitterStatus> ret = new List<TwitterStatus>();
            // The raw reply is logged before parsing, so it is recorded even when the XML turns
            // out to be invalid.
            if (logger != null)
            {
                logger.info(responseData);
            }

            // The text is turned back into UTF-8 bytes for the reader. DTD processing is
            // prohibited and both resolvers are set to null, so the document cannot pull in
            // external entities or files.
            MemoryStream ms = new MemoryStream( Encoding.UTF8.GetBytes(responseData) , false);
            System.Xml.XmlTextReader reader = new XmlTextReader(ms);
            reader.DtdProcessing = DtdProcessing.Prohibit;
            reader.XmlResolver = null;

            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            xmlDoc.XmlResolver = null;
            // Malformed XML throws here, and the exception reaches the caller.
            xmlDoc.Load(reader);

            // GetElementsByTagName searches the whole tree, so every element named status at any
            // depth becomes a TwitterStatus, in document order.
            System.Xml.XmlNodeList statusList = xmlDoc.GetElementsByTagName("status");
            foreach (System.Xml.XmlNode statusNode in statusList)
            {
                TwitterStatus stat = new TwitterStatus(statusNode);

                //次回以降取得するためにSinceIdを設定す
                if( sinceId < stat.Id ){
                    sinceId = stat.Id;
                }
                ret.Add(stat);
            }
            
            return ret;
        }



        /// <summary>
        /// AccessTokenから自分のアカウント情報を取得する。
        /// </summary>
        /// <param name="AccessToken">AccessToken</param>
        /// <param name="AccessTokenSecret">AccessTokenSecret</param>
        /// <returns>TwitterAccount情報。失敗した場合null。</returns>
        public TwitterAccount getCredensial(string AccessToken, string AccessTokenSecret)
        {
            // Any failure is swallowed and reported as a null return: network, JSON or the
            // TwitterAccount constructor.
            TwitterAccount ret = null;
            try
            {
                this.oAuth.Token = AccessToken;
                this.oAuth.TokenSecret = AccessTokenSecret;
                //ここは2でないといけない。
                string response = oAuth.OAuthWebRequest2(OAuthTwitter.Method.GET, TwitterLib.CREDENTIALS_URL, "");

                JavaScriptSerializer serializer = new JavaScriptSerializer();
                Dictionary<string, object> jsDict = serializer.Deserialize<Dictionary<string, object>>(response);
                ret = new TwitterAccount(jsDict);
            }
            catch
            {
            }
            return ret;
        }

        /// <summary>
        /// 検索文字列に対するツイートを検索する
        /// </summary>
        /// <param name="searchString">検索文字列のリスト</param>
        /// <param name="since">抽出開始日時</param>
        /// <returns>TwitterStatus</returns>
        public TwitterStatusResult getSearchStatusList(List<string> searchString, DateTime since, string AccessToken, string AccessTokenSecret)
        {
            StringBuilder sb = new StringBuilder();
            // Blank and null words are dropped and the rest trimmed. For example, {"a", " b ",
            // null, ""} gives "a OR b". An empty list gives an empty query.
            foreach (string word in searchString)
            {
                if (word != null && word.Trim().Length > 0)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(search_or_connect);
                    }
                    sb.Append(word.Trim());
                }
            }
            // The joined string goes to the string overload, which URL-encodes it as a single
            // query.
            return this.getSearchStatusList(sb.ToString(), since, AccessToken, AccessTokenSecret);
        }

        /// <summary>
        /// 検索文字列に対するツイートを検索する
        /// </summary>
        /// <param name="searchString">検索文字列</param>
        /// <param name="since">抽出開始日時</param>
        /// <returns>TwitterStatus</returns>
        public TwitterStatusResult getSearchStatusList(string searchString, DateTime since, string AccessToken, string AccessTokenSecret)
        {
            string param = "";
            // Once an earlier timeline or search call on this instance has set sinceId, since_id
            // is added so only newer tweets match.
            if (sinceId > 0)
            {
                param = string.Format("q={0}&since_id={1}", this.oAuth.UrlEncode(searchString, Encoding.UTF8), sinceId.ToString());
            }
            else
            {
                // The whole query, including any " OR " joiners, goes through oAuth's encoder
                // together.
                param = this.oAuth.UrlEncode(searchString, Encoding.UTF8);
                param = string.Format("q={0}", param);
            }
            return this.getTwitterJsonList(TwitterLib.SEARCH_TIMELINE_URL, param, AccessToken, AccessTokenSecret);
        }

        /// <summary>
        /// Json形式で戻ってくるツイッターのデータを取得し、ツイッターのステータスを
        /// リストにして返す。
        /// </summary>
        /// <param name="url">取得先</param>
        /// <param name="param">パラメター</param>
        /// <param name="AccessToken"></param>
        /// <param name="AccessTokenSecret"></param>
        /// <returns></returns>
        public TwitterStatusResult getTwitterJsonList(string url, string param, string AccessToken, string AccessTokenSecret)
        {
            TwitterStatusResult statusResult = new TwitterStatusResult();
            List<TwitterStatus> ret = new List<TwitterStatus>();

            this.oAuth.Token = AccessToken;
            this.oAuth.TokenSecret = AccessTokenSecret;
            //ここは2でないといけない。
            string response = oAuth.OAuthWebRequest2(OAuthTwitter.Method.GET, url , param);
            if (logger != null)
            {
                logger.info(response);
            }

            // The rate-limit values are copied from oAuth right after the request, alongside the
            // raw JSON.
            statusResult.RemainCount = this.oAuth.RemainCount;
            statusResult.ResetTime = this.oAuth.ResetTime;
            statusResult.jsonData = response;

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            // JavaScriptSerializer maps JSON objects to Dictionary<string, object> and arrays to
            // ArrayList, which the casts below rely on. A reply without a statuses or
            // search_metadata key throws KeyNotFoundException to the caller.
            Dictionary<string, object> jsDict = serializer.Deserialize<Dictionary<string, object>>(response);
            

            ArrayList results = (ArrayList)( jsDict["statuses"] );
            foreach (object statuses in results)
            {
                Dictionary<string, object> status = (Dictionary<string, object>)statuses;
                TwitterStatus stat = new TwitterStatus(status);
                ret.Add(stat);
            }

            Dictionary<string, object> search_metadata = (Dictionary<string, object>)(jsDict["search_metadata"]);
            try
            {
                // sinceId is replaced, not compared, with max_id_str. If the key is missing or not
                // numeric, the catch keeps the old value.
                sinceId = decimal.Parse((string)search_metadata["max_id_str"]);

            }catch{

            }
            statusResult.resultList = ret;

            return statusResult;
        }

        /// <summary>
        /// すでにフレンドかどうかを確認をする
        /// </summary>
        /// <param name="userId">ユーザのID</param>
        /// <param name="AccessToken">AccessToken</param>
        /// <param name="AccessTokenSecret">AccessTokenSecret</param>
        /// <returns>既にフレンドの場合true</returns>
        public bool isFriend(string userId, string AccessToken, string AccessTokenSecret)
        {
            // The user id goes into the query without encoding.
            string param = "user_id=" + userId;
            this.oAuth.Token = AccessToken;
            this.oAuth.TokenSecret = AccessTokenSecret;
            //ここは2でないといけない。
            string response = oAuth.OAuthWebRequest2(OAuthTwitter.Method.GET, TwitterLib.FRIEND_LOOKUP, param);
            // An empty JSON array means no relationship data came back, and is answered as not
            // following.
            if ("[]".Equals(response))
            {
                return false;
            }
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            // The top-level array is wrapped as an object with a result key so it fits the
            // Dictionary shape the serializer is asked for.
            response = "{\"result\":" + response + "}";
            Dictionary<string, object> jsDict = serializer.Deserialize<Dictionary<string, object>>(response);
            ArrayList results = (ArrayList)(jsDict["result"]);
            if (results.Count > 0)
            {
                // Only the first entry is checked. The user counts as a friend when its
                // connections list contains the string following.
                Dictionary<string, object> statuses = (Dictionary<string, object>)results[0];
                ArrayList connections = (ArrayList)statuses["connections"];
                if (connections.Contains("following"))
                {
                    return true;
                }
            }
            return false;
        }

        public bool friend(string userId, string AccessToken, string AccessTokenSecret)
        {
            this.oAuth.Token = AccessToken;
            this.oAuth.TokenSecret = AccessTokenSecret;
            // follow=True is sent as literal text along with the unencoded user id.
            string param = string.Format("user_id={0}&follow=True", userId);
            string response = oAuth.OAuthWebRequest2(OAuthTwitter.Method.POST, TwitterLib.FRIEND_URL, param);
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            Dictionary<string, object> jsDict = serializer.Deserialize<Dictionary<string, object>>(response);
            TwitterAccount result = new TwitterAccount(jsDict);
            // The parsed account is not returned. A failed request or parse throws; otherwise the
            // result is true.
            return true;
        }

        /// <summary>
        /// ストリームAPIを使用した新規ツイート取得を開始する。
        /// </summary>
        /// <param name="searchWordList">検索ワードのリスト</param>
        public void filterStreamConnect(List<string> searchWordList, string AccessToken, string AccessTokenSecret)
        {
            this.oAuth.Token = AccessToken;
            this.oAuth.TokenSecret = AccessTokenSecret;

            StringBuilder sb = new StringBuilder();

            int addcount = 0;
            // Non-blank words are trimmed and joined with commas. For example, {"cat", " dog ",
            // null, ""} gives cat,dog, and after encoding the body is track=cat%2cdog.
            for (int i = 0; i < searchWordList.Count; i++)
            {
                if (searchWordList[i] != null && searchWordList[i].Trim().Length > 0)
                {
                    if (addcount > 0)
                    {
                        sb.Append(",");
                    }
                    sb.Append(searchWordList[i].Trim());
                    addcount++;
                }
            }
            string param = "track=" + HttpUtility.UrlEncode(sb.ToString());

            try
            {
                request = oAuth.getStreamWebRequest(OAuthTwitter.Method.POST, filterStreamUrl, param);
                WebResponse response = request.GetResponse();
                // Reads never time out, so streamResponse blocks until a line arrives or the
                // connection fails.
                response.GetResponseStream().ReadTimeout = System.Threading.Timeout.Infinite;
                this.streamReader = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
                this.isStreamConnect = true;
            }
            catch
            {
                // Any failure while connecting leaves the object closed with isStreamConnect
                // false. The exception is not rethrown, so callers learn the outcome only from
                // isStreamConnect.
                this.streamClose();
            }
        }
        /// <summary>
        /// ストリーム情報をリードし、データを取得します。
        /// </summary>
        /// <returns>ストリーム情報</returns>
        public String streamResponse()
        {
            String result = null;
            if (this.streamReader != null)
            {
                try
                {
                    // ReadLine returns null when the server ends the stream, and that null is
                    // passed on to the caller.
                    result = this.streamReader.ReadLine();
                }
                catch (Exception e)
                {
                    // A read error is printed to the console and closes the stream. The caller
                    // sees null, just as at end of stream.
                    System.Console.WriteLine(e);
                    this.streamClose();
                    result = null;
                }
            }
            return result;
        }
        public void streamClose()
        {
            // Each step ignores its own exceptions, so this can be called repeatedly or before any
            // connect. Aborting the request ends the connection, and the reader reference is then
            // dropped.
            try
            {
                if (this.request != null)
                {
                    this.request.Abort();
                }

            }catch{ }
            try
            {
                if (this.streamReader != null)
                {
                    this.streamReader = null;
                }
            }
            catch { }
            this.isStreamConnect = false;

        }
    }
}
