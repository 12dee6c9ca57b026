/*
 * Keeps one logged-in session with the comment service. login posts credentials into a shared
 * cookie container, start fetches channel details and opens a socket that streams thread and chat
 * messages, and writeComment posts a single comment over a separate short-lived socket. Socket
 * data arrives in onRecvData, which updates lastRes, ticket and threadId and appends chats to
 * commentList; writeComment later reads those values to request a post key and build the chat XML.
 * Calls must go login, then start, then writeComment or reconnect: start throws without a login,
 * and the later calls read channelInfo and selectChannelInfo, which start sets.
 */
namespace DalvoDex.overlay.NicoLiveAPI
{
    using Quarivex.lib.log;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Cache;
    using System.Text.RegularExpressions;
    using System.Web;
    using System.Web.Script.Serialization;
    using System.Xml.XPath;
    using DalvoDex.overlay.data;
    using DalvoDex.overlay.NicoLiveAPI.XMLSocket;
    using DalvoDex.overlay.utils;

    public class NicoLive : NicoLiveBase
    {
        public bool isLogin { get; private set; }
        /// <summary>
        /// Becomes false once onDisConnect has dropped the socket client, because it sets xmlClient
        /// to null; reconnect relies on that same null to decide to build a new client.
        /// </summary>
        public bool isTcpConnect
        {
            get
            {
                if (this.xmlClient != null)
                {
                    return this.xmlClient.Connected;
                }
                return false;
            }
        }
        /// <summary>
        /// nickname and niconicoId both start null, and onGetHttpResponse fills each one at most
        /// once from the HTTP responses seen after login.
        /// </summary>
        public string nickname;
        public string niconicoId;
        private OptionInfo optionInfo;
        private string postKey = "";
        /// <summary>
        /// Sent as res_from="-50" in the thread request that connect writes.
        /// </summary>
        private const int res_from = 50;
        /// <summary>
        /// After login this is the same container instance as CookieControl.nicoCookie; every HTTP
        /// call here passes it by ref, and start treats null as not logged in.
        /// </summary>
        private CookieContainer cookie_login = null;
        /// <summary>
        /// Both groups are greedy. For " nickname=abc", Name is " nickname" (trimmed later) and
        /// Value is "abc"; when a piece has several '=', the split falls at the last one.
        /// </summary>
        private static Regex regex_pattern = new Regex("(?<Name>.*)=(?<Value>.*)");
        private const string referer_commentUrl = "http://jk.nicovideo.jp/swfs/liveplayer.swf?20120308";
        private const string URL_NICONICO = "http://www.nicovideo.jp/";
        private const string URI_CHANNEL = "http://jk.nicovideo.jp/api/v2/getflv?v=";
        private const string URI_Login = "https://secure.nicovideo.jp/secure/login?site=niconico";
        private const string URI_NGOwner = "http://jk.nicovideo.jp/api/v2/ng.owner?video={0}&mode=get ";
        private const string URI_NGClient = "http://jk.nicovideo.jp/api/v2/ng.client?video={0}&mode=get";
        private const string URI_PostKey = "http://jk.nicovideo.jp/api/v2/getpostkey";
        private const string PARAM_PostKey = "thread={0}&block_no={1}";
        private const string cookie_url = "nicovideo.jp";
        private const string command184 = "184";
        private const string send_connect = "<thread thread=\"{0}\" res_from=\"-{1}\" version=\"20061206\" score=\"1\"/>";
        private const string send_write_xml = "<chat thread=\"{0}\" user_id=\"{1}\" ticket=\"{2}\" vpos=\"{3}\" mail=\"{4}\" postkey=\"{5}\" premium=\"{6}\">{7}</chat>";
        private const string xml_attr = "(?<paramName>[0-9^a-z_]*)=\"(?<paramValue>.*)\"";
        private const string param_attr = "(?<paramName>[0-9^a-z_]*)=(?<paramValue>[^&]*)";
        private const string PARAM_PATTERN = "(?<Name>.*)=(?<Value>.*)";
        private const int send_status_ok = 0;
        private const int send_status_fault = 1;
        private const int send_status_threadid_error = 2;
        private const int send_status_ticket_error = 3;
        private const int send_status_postkey1_error = 4;
        private const int send_status_postkey2_error = 8;
        private const int send_status_commentlock_error = 5;

        /// <summary>
        /// The socket events are wired before any connect so that no server message is missed;
        /// lastRes, niconicoId and nickname start empty and are filled by later traffic.
        /// </summary>
        public NicoLive(OptionInfo optionInfo)
        {
            this.xmlClient = new XMLClient();
            this.xmlClient.onReceiveData += this.onRecvData;
            this.xmlClient.onDisconnect += this.onDisConnect;
            this.commentList = new List<NicoLiveComment>();
            this.optionInfo = optionInfo;
            this.writeLock = new object();
            this.lastRes = 0;
            this.niconicoId = null;
            this.nickname = null;
        }

        private void analyzeChat(XMLMessage message)
        {
            // lastRes keeps the highest comment number seen, so a chat arriving out of order never
            // lowers it; writeComment derives the post-key block from this value.
            NicoLiveComment item = new NicoLiveComment(message.data);
            if (this.lastRes < item.no)
            {
                this.lastRes = item.no;
            }
            this.commentList.Add(item);
        }

        private void analyzeThread(XMLMessage message)
        {
            // Strips the tag opener and the closing "/>", then splits on spaces so each token is
            // one name="value" pair. For example, last_res="1234" sets lastRes to 1234, and a
            // non-numeric value sets it to 0. Only last_res, ticket and thread are kept, and
            // writeComment later uses ticket and threadId.
            string s = message.data;
            s = s.Substring("<thread ".Length);
            s = s.Replace("/>", "");
            string[] tokens = s.Split(new char[] { ' ' });
            foreach (string token in tokens)
            {
                if ((token != null) && (token.Trim().Length > 0))
                {
                    Match match = regEx_attr.Match(token);
                    if (match.Success)
                    {
                        string name = match.Groups["paramName"].Value;
                        string value = match.Groups["paramValue"].Value;
                        if ("last_res".Equals(name))
                        {
                            try
                            {
                                this.lastRes = int.Parse(value);
                            }
                            catch (Exception)
                            {
                                this.lastRes = 0;
                            }
                        }
                        else if ("ticket".Equals(name))
                        {
                            this.ticket = value;
                        }
                        else if ("thread".Equals(name))
                        {
                            this.threadId = value;
                        }
                    }
                }
            }
        }

        private void analyzeViewCounter(XMLMessage message)
        {
        }

        private void connect(NicoChannelInfo channelInfo)
        {
            // Does nothing when already connected, so a repeated call sends no second thread
            // request.
            if (!this.xmlClient.Connected)
            {
                this.xmlClient.Connect(channelInfo.messageServer, channelInfo.messagePort);
                if (!this.xmlClient.Connected)
                {
                    throw new Exception("メッセージサーバの接続に失敗しました。");
                }
                // The thread request is sent only after the connect succeeded; it names the
                // channel's thread and carries a res_from of -50.
                string message = string.Format(send_connect, channelInfo.threadId, res_from);
                this.xmlClient.Send(message);
            }
        }

        /// <summary>
        /// Closes the socket but, unlike onDisConnect, leaves xmlClient set.
        /// </summary>
        public void disconnect()
        {
            if (this.xmlClient != null)
            {
                this.xmlClient.Close();
            }
        }

        private void getplayerstatus()
        {
        }

        public bool login()
        {
            // HttpPost turns these three pairs into the form body, URL-escaping the values.
            System.Collections.Hashtable hashtable = new Hashtable(3);
            hashtable["mail"] = optionInfo.optionNico.loginMailAddress;
            hashtable["password"] = optionInfo.optionNico.password;
            hashtable["next_url"] = "";

            // The shared container is created on the first login and reused afterwards, so cookies
            // carry over between NicoLive instances.
            if (CookieControl.nicoCookie == null) CookieControl.nicoCookie = new System.Net.CookieContainer();
            this.cookie_login = CookieControl.nicoCookie;

            // The response hook stays attached after login, so later GETs also pass through
            // onGetHttpResponse, which only fills fields that are still null.
            this.getHttpHeaderDelegate += new GetHttpResponseDelegate(this.onGetHttpResponse);
            string response = this.HttpPost(URI_Login, hashtable, ref this.cookie_login);
            // Failure is detected only by the error text in the response body. On failure the
            // shared container is discarded, so the next login starts with a fresh one.
            if (response.IndexOf("メールアドレスまたはパスワードが間違っています") != -1)
            {
                CookieControl.nicoCookie = null;
                this.isLogin = false;
                return false;
            }
            CookieControl.nicoCookie = this.cookie_login;
            this.isLogin = true;
            return true;
        }

        public void onDisConnect()
        {
            // Runs when the socket reports a disconnect. Clearing xmlClient makes isTcpConnect
            // false and makes reconnect build a new client through restartConnect.
            if (this.xmlClient != null)
            {
                try
                {
                    this.xmlClient.Close();
                }
                catch
                {
                }
                this.xmlClient = null;
            }
        }

        public void onGetHttpResponse(WebResponse res)
        {
            try
            {
                // If a response lacks the header, the indexer gives null and the field stays null,
                // so a later response can still supply it.
                if (this.niconicoId == null)
                {
                    this.niconicoId = res.Headers["x-niconico-id"];
                }
                if (this.nickname == null)
                {
                    // Set-Cookie is split on both ';' and ',', so each cookie attribute becomes
                    // its own candidate and the first one named nickname wins. Any exception is
                    // swallowed, so a malformed header never fails the HTTP call.
                    string cookieHeader = res.Headers[HttpResponseHeader.SetCookie];
                    if (cookieHeader == null)
                    {
                        return;
                    }
                    char[] separator = new char[] { ';', ',' };
                    foreach (string input in cookieHeader.Split(separator))
                    {
                        Match match = regex_pattern.Match(input);
                        if (match.Success)
                        {
                            string name = match.Groups["Name"].ToString().Trim();
                            string value = match.Groups["Value"].ToString();
                            if ("nickname".Equals(name))
                            {
                                this.nickname = value;
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        public void onRecvData(XMLMessage message)
        {
            // Messages are routed by their opening tag, and any other message is only logged.
            // Every message is logged when logger is set, whether or not it was recognised.
            if (message.data.StartsWith("<thread "))
            {
                this.analyzeThread(message);
            }
            else if (message.data.StartsWith("<view_counter "))
            {
                this.analyzeViewCounter(message);
            }
            else if (message.data.StartsWith("<chat "))
            {
                this.analyzeChat(message);
            }
            if (this.logger != null)
            {
                this.logger.info(message.data);
            }
        }

        public void onWriteDisConnect()
        {
            if (this.writeClient != null)
            {
                try
                {
                    this.writeClient.Close();
                }
                catch
                {
                }
                this.writeClient = null;
            }
        }

        /// <summary>
        /// Any reply on the write socket closes it. The lock pairs with the final close in
        /// writeComment, so only one path closes and nulls writeClient.
        /// </summary>
        public void onWriteRecvData(XMLMessage message)
        {
            lock (this.writeLock)
            {
                if (this.writeClient != null)
                {
                    this.writeClient.Close();
                    this.writeClient = null;
                }
            }
        }

        public void reconnect()
        {
            // channelInfo is set only by start or the public setter, so reconnect cannot proceed
            // before a channel has been chosen.
            if (this.channelInfo == null)
            {
                throw new Exception("メッセージサーバの接続に失敗しました。");
            }
            // A null client means onDisConnect ran, so a fresh client is built; otherwise connect
            // reopens the existing client, or does nothing if it is still connected.
            if (this.xmlClient == null) this.restartConnect();
            else this.connect(this.channelInfo);
        }

        public void restartConnect()
        {
            // lastRes goes back to 0 and is refilled by the next thread reply and the chats that
            // follow.
            this.lastRes = 0;

            // Handlers are attached to the new client the same way as in the constructor, before
            // it connects.
            this.xmlClient = new XMLClient();
            this.xmlClient.onReceiveData += this.onRecvData;
            this.xmlClient.onDisconnect += this.onDisConnect;

            this.connect(this.channelInfo);
        }

        /// <summary>
        /// Attached through setHttpHeaderDelegate only around the post-key request in writeComment,
        /// so other GETs carry no Referer.
        /// </summary>
        public void setPostKeyHeader(HttpWebRequest req)
        {
            req.Referer = "http://jk.nicovideo.jp/swfs/liveplayer.swf?20120308";
        }

        /// <summary>
        /// Adds no headers; per-request headers come from setHttpHeaderDelegate instead.
        /// </summary>
        protected override void setHttpHeader(HttpWebRequest req)
        {
        }

        /// <summary>
        /// Fetches and parses a channel's details with caching disabled but, unlike start, neither
        /// stores them in channelInfo nor connects; only selectChannelInfo is updated.
        /// </summary>
        public NicoChannelInfo setChannelInfo(NicoChannelListInfo channelListInfo)
        {
            this.selectChannelInfo = channelListInfo;
            string url = URI_CHANNEL + channelListInfo.videoId;
            string content = this.HttpGet(url, ref this.cookie_login, true);
            NicoChannelInfo info = new NicoChannelInfo();
            info.analyze(content);
            return info;
        }

        /// <summary>
        /// Both checks are needed: login sets isLogin, and cookie_login is the container that every
        /// request below sends.
        /// </summary>
        public void start(NicoChannelListInfo channelListInfo)
        {
            if (!this.isLogin)
            {
                throw new Exception("Login Error");
            }
            if (this.cookie_login == null)
            {
                throw new Exception("Login Error");
            }
            this.selectChannelInfo = channelListInfo;
            this.lastRes = 0;
            string url = URI_CHANNEL + channelListInfo.videoId;
            // The channel details are fetched with caching disabled; they supply the message
            // server, port, thread and start time used below and by writeComment.
            string content = this.HttpGet(url, ref this.cookie_login, true);
            this.channelInfo = new NicoChannelInfo();
            this.channelInfo.analyze(content);
            // Two NG list requests go out with the same cookies before the socket is opened.
            url = string.Format(URI_NGOwner, channelListInfo.videoId);
            content = this.HttpGet(url, ref this.cookie_login);
            url = string.Format(URI_NGClient, channelListInfo.videoId);
            content = this.HttpGet(url, ref this.cookie_login);
            this.connect(this.channelInfo);
        }

        public void writeComment(string command, string comment, bool check184)
        {
            // A new write client is built for each comment; its reply and disconnect events close
            // and clear it.
            this.writeClient = new XMLClient();
            this.writeClient.onReceiveData += this.onWriteRecvData;
            this.writeClient.onDisconnect += this.onWriteDisConnect;

            // The server and port for the write socket come from a fresh fetch of the selected
            // channel, while the thread, user and premium values used below come from the
            // channelInfo that start set.
            string url = URI_CHANNEL + this.selectChannelInfo.videoId;
            string content = this.HttpGet(url, ref this.cookie_login);
            NicoChannelInfo writeChannelInfo = new NicoChannelInfo();
            writeChannelInfo.analyze(content);

            // Adds the 184 command when it is missing. "red" becomes "red 184", null or blank
            // becomes "184", and "184 big" is left as it is.
            if (check184)
            {
                if ((command == null) || (command.IndexOf(command184) == -1))
                {
                    if ((command != null) && (command.Trim().Length > 0))
                    {
                        command = command + " 184";
                    }
                    else
                    {
                        command = command184;
                    }
                }
            }

            // Post keys are requested per block of 100 comments: lastRes 1234 gives block 12, and
            // lastRes 99 gives block 0.
            int blockNo = this.lastRes / 100;
            string param = string.Format(PARAM_PostKey, this.threadId, blockNo);
            // The Referer hook is set just for this request and cleared right after it, so it does
            // not reach other GETs.
            this.setHttpHeaderDelegate = new SetHttpHeaderDelegate(this.setPostKeyHeader);
            string response = this.HttpGet(URI_PostKey + "?" + param, ref this.cookie_login);
            this.setHttpHeaderDelegate = null;
            // The first name=value pair decides the outcome. A name of error_code throws;
            // otherwise its value up to the next '&' becomes postKey, so "postkey=abc" gives
            // "abc". A reply with no '=' throws too.
            Match match = regEx_param.Match(response);
            if (match.Success)
            {
                string name = match.Groups["paramName"].ToString();
                if ("error_code".Equals(name))
                {
                    throw new Exception("PostKeyの取得に失敗しました。");
                }
                this.postKey = match.Groups["paramValue"].ToString();
            }
            else
            {
                throw new Exception("PostKeyの取得に失敗しました。");
            }
            // vpos is whole hundredths of a second since the channel's start time: 12.345 seconds
            // gives 1234.
            TimeSpan span = DateTime.Now - this.channelInfo.startTime;
            int vpos = (int) (span.TotalSeconds * 100.0);
            // command and comment pass through UrlUtils.htmlSanitise before being placed in the
            // chat XML; ticket comes from the last thread reply on the reading socket.
            string message = string.Format(send_write_xml, this.channelInfo.threadId, this.channelInfo.userId, this.ticket, vpos, UrlUtils.htmlSanitise(command), this.postKey, this.channelInfo.isPremium ? "1" : "0", UrlUtils.htmlSanitise(comment));
            this.writeClient.Connect(writeChannelInfo.messageServer, writeChannelInfo.messagePort);
            if (!this.writeClient.Connected)
            {
                throw new Exception("メッセージサーバの接続に失敗しました。");
            }
            this.writeClient.Send(message);
            // The lock and null check let this close and the one in onWriteRecvData run in either
            // order without closing twice.
            lock (this.writeLock)
            {
                if (this.writeClient != null)
                {
                    this.writeClient.Close();
                    this.writeClient = null;
                }
            }
        }

        /// <summary>
        /// analyzeChat appends every chat message here, and nothing here ever trims it.
        /// </summary>
        public List<NicoLiveComment> commentList { get; private set; }

        public NicoChannelInfo channelInfo { get; set; }

        /// <summary>
        /// Set by start and setChannelInfo; writeComment reads its videoId.
        /// </summary>
        public NicoChannelListInfo selectChannelInfo { get; private set; }

        public Quarivex.lib.log.Logger logger { get; set; }

        /// <summary>
        /// The reading socket; onDisConnect sets it to null and restartConnect rebuilds it.
        /// </summary>
        private XMLClient xmlClient = null;

        private XMLClient writeClient = null;

        private object writeLock;

        /// <summary>
        /// ticket and threadId are filled only from thread replies parsed in analyzeThread.
        /// </summary>
        private string ticket = null;

        private int lastRes = 0;

        private string threadId = null;

        /// <summary>
        /// The greedy value group takes everything between the first '="' and the last quote of a
        /// token.
        /// </summary>
        private static Regex regEx_attr = new Regex("(?<paramName>[0-9^a-z_]*)=\"(?<paramValue>.*)\"");

        private const string xml_tag_thread = "<thread ";

        /// <summary>
        /// The value stops at '&amp;', so only the first pair of a query-style reply is read.
        /// </summary>
        private static Regex regEx_param = new Regex("(?<paramName>[0-9^a-z_]*)=(?<paramValue>[^&]*)");

        private const string xml_tag_viewcounter = "<view_counter ";

        private const string xml_tag_chat = "<chat ";

        private const string attr_thread_last_res = "last_res";

        private const string attr_thread_ticket = "ticket";

        private const string attr_thread_thread = "thread";
    }
}
