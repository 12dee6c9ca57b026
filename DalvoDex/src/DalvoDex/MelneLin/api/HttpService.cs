/*
 * Performs the HTTP exchanges for the API services and builds and unwraps their JSON envelopes.
 * Three POST variants (JSON body, JSON plus a file as multipart, one file as multipart) and a GET
 * share the same preparation. A CookieContainer is created on first use and reused, and when
 * cookieInfo is set its four values are added to it for the target URL before each request.
 * createJson wraps an order and optional params with the overlay version; responseJson and
 * responseObject parse a reply, turn status -1 into exceptions and return its result member.
 */
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using System.IO;
using System.Net;
using System.Text;
using DalvoDex.MelneLin.data;
using DalvoDex.MelneLin.exception;

namespace DalvoDex.MelneLin.api
{
    /// <summary>
    /// HTTP通信用サービス
    /// </summary>
    public class HttpService
    {
        /// <summary>アプリケーション通信規約バージョン</summary>
        public const string melnelin_protocol_current_verion = "1.0";

        /// <summary>DalvoDex版オーバーレイバージョン</summary>
        public const string dalvodex_overlay_version = "3.0";

        /// <summary>HTTP通信時の認証等に利用するCookie管理する</summary>
        private CookieContainer cookieContainerValue;

        /// <summary>
        /// Session values copied into the container as cookies named accountName, accessToken,
        /// accessTokenSecret and expireDate before each request; when null, only cookies already in
        /// the container are sent.
        /// </summary>
        private CookieInfo cookieInfoValue;

        /// <summary>HTTP通信時の認証等に利用するCookie管理するプロパティです。</summary>
        public CookieContainer cookieContainer
        {
            get { return cookieContainerValue; }
            set { cookieContainerValue = value; }
        }

        /// <summary>HTTP通信時の認証等に利用するCookie管理情報を取得、設定する</summary>
        public CookieInfo cookieInfo
        {
            get { return cookieInfoValue; }
            set { cookieInfoValue = value; }
        }


        #region データ送信(POST)

        /// <summary>
        /// POSTを実行する。
        /// </summary>
        /// <param name="url">遷移先URL</param>
        /// <param name="jsonData">json文字列</param>
        /// <returns>jsonの文字列が返来ます。</returns>
        public string post(string url, string jsonData)
        {
            // Declared outside the try so the finally block can close whatever was opened, even
            // when GetResponse or the read throws.
            Stream stream = null;
            StreamReader streamReader = null;
            try
            {
                StringBuilder sb = new StringBuilder();

                // データをバイト型配列に変換
                byte[] reqData = Encoding.UTF8.GetBytes(jsonData);

                // HttpWebRequestの作成
                if (cookieContainer == null)
                {
                    // Created once and then kept, so cookies set by earlier responses are sent
                    // again on later calls through this instance.
                    cookieContainer = new CookieContainer();
                }

                // Added again on every call; a cookie with the same name, domain and path replaces
                // the earlier one, so the container keeps the current values rather than
                // duplicates.
                if (this.cookieInfo != null)
                {
                    CookieCollection cookie = new System.Net.CookieCollection();
                    System.Net.Cookie c = new System.Net.Cookie("accountName", cookieInfo.accountName);
                    cookie.Add(c);
                    c = new System.Net.Cookie("accessToken", cookieInfo.accessToken);
                    cookie.Add(c);
                    c = new System.Net.Cookie("accessTokenSecret", cookieInfo.accessTokenSecret);
                    cookie.Add(c);
                    // expireDate is sent as whatever its ToString() produces, so its text follows
                    // that type's default formatting.
                    c = new System.Net.Cookie("expireDate", cookieInfo.expireDate.ToString());
                    cookie.Add(c);
                    // Cookies added without a domain take it from this URI, so they are sent to
                    // this host.
                    cookieContainer.Add(new Uri(url), cookie);
                }
                HttpWebRequest webreq = (HttpWebRequest)WebRequest.Create(url);

                //メソッドにPOSTを指定
                webreq.Method = "POST";

                //ContentTypeを"application/json"に設定
                webreq.ContentType = "application/json";

                //CookieContainerを設定
                webreq.CookieContainer = cookieContainer;

                //POST送信するデータの長さを指定
                webreq.ContentLength = reqData.Length;

                //データをPOST送信するためのStreamを取得
                Stream reqStream = webreq.GetRequestStream();

                //送信するデータを書き込む
                reqStream.Write(reqData, 0, reqData.Length);
                // ContentLength was set from the UTF-8 byte count rather than jsonData.Length, so
                // multibyte text is counted correctly (one Japanese character is three bytes); the
                // stream is closed before asking for the response.
                reqStream.Close();

                //HttpWebResponseの取得
                WebResponse res = webreq.GetResponse();

                //応答データを受信するためのStreamを取得
                stream = res.GetResponseStream();

                //受信して表示
                streamReader = new StreamReader(stream, Encoding.UTF8);
                // A non-success HTTP status makes GetResponse throw WebException, so such failures
                // reach the caller as that exception; only a successful body, possibly empty, is
                // returned.
                string responseJsonData = streamReader.ReadToEnd();
                return responseJsonData;
            }
            finally
            {
                if (streamReader != null)
                {
                    try
                    {
                        streamReader.Close();
                    }
                    catch { }
                }
                if (stream != null)
                {
                    try
                    {
                        stream.Close();
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// POSTを実行する。
        /// </summary>
        /// <param name="url">遷移先URL</param>
        /// <param name="jsonData">json文字列</param>
        /// <param name="uploadFileName">アップロードファイルパス</param>
        /// <returns>jsonの文字列が返来ます。</returns>
        public string post(string url, string jsonData, string uploadFileName)
        {
            Stream stream = null;
            StreamReader streamReader = null;
            try
            {
                StringBuilder sb = new StringBuilder();

                // データをバイト型配列に変換
                byte[] reqData = Encoding.UTF8.GetBytes(jsonData);

                // HttpWebRequestの作成
                if (cookieContainer == null)
                {
                    cookieContainer = new CookieContainer();
                }

                if (this.cookieInfo != null)
                {
                    CookieCollection cookie = new System.Net.CookieCollection();
                    System.Net.Cookie c = new System.Net.Cookie("accountName", cookieInfo.accountName);
                    cookie.Add(c);
                    c = new System.Net.Cookie("accessToken", cookieInfo.accessToken);
                    cookie.Add(c);
                    c = new System.Net.Cookie("accessTokenSecret", cookieInfo.accessTokenSecret);
                    cookie.Add(c);
                    c = new System.Net.Cookie("expireDate", cookieInfo.expireDate.ToString());
                    cookie.Add(c);
                    cookieContainer.Add(new Uri(url), cookie);
                }
                HttpWebRequest webreq = (HttpWebRequest)WebRequest.Create(url);

                //メソッドにPOSTを指定
                webreq.Method = "POST";

                //ContentTypeをmultipart/form-dataに設定
                string boundary = System.Environment.TickCount.ToString();
                // The boundary is Environment.TickCount in decimal, e.g. "12345678".
                webreq.ContentType = "multipart/form-data; boundary=" + boundary;

                //CookieContainerを設定
                webreq.CookieContainer = cookieContainer;

                // multipart/form-dataの境界部分のデータを作成する
                byte[] boundaryLine = Encoding.UTF8.GetBytes("--" + boundary);
                // boundaryLine is "--" plus the boundary and returnCode is CRLF; both are reused
                // for every delimiter written below.
                byte[] returnCode = Encoding.UTF8.GetBytes("\r\n");

                // multipart/form-dataのコンテンツヘッダ部分のデータを作成する
                List<byte[]> contentHeaderList = new List<byte[]>();
                // fileDataLength sums the two part headers, the JSON bytes and the file size; the
                // delimiter bytes are added when ContentLength is computed.
                long fileDataLength = 0;

                // json
                string contentHeader = "Content-Disposition: form-data; name=\"jsonfile\"; filename=\"record.json\"\r\nContent-Type: application/octet-stream\r\nContent-Transfer-Encoding: binary\r\n\r\n";
                // The JSON is sent as a file-style part named jsonfile with the fixed filename
                // record.json.
                contentHeaderList.Add(Encoding.UTF8.GetBytes(contentHeader));

                // アップロード対象のファイルデータ
                fileDataLength += contentHeaderList[0].Length + reqData.Length;
                // Path.GetFileName drops the directory, so only the bare name of the upload
                // appears in the recordfile header.
                contentHeader = "Content-Disposition: form-data; name=\"recordfile\"; filename=\"" + Path.GetFileName(uploadFileName) + "\"\r\nContent-Type: application/octet-stream\r\nContent-Transfer-Encoding: binary\r\n\r\n";
                contentHeaderList.Add(Encoding.UTF8.GetBytes(contentHeader));
                // ContentLength must equal the bytes written below: boundary, CRLF, header, JSON,
                // CRLF, boundary, CRLF, header, file, CRLF, boundary, i.e. three boundary lines
                // and four CRLFs. With an 8-digit boundary (10-byte line) that framing is
                // (10+2+2)*2+10 = 38 bytes on top of fileDataLength. The file size is read here,
                // so the file must keep that size until it is copied.
                fileDataLength += contentHeaderList[1].Length + new FileInfo(uploadFileName).Length;

                // HTTP送信するデータの長さを指定する
                webreq.ContentLength = fileDataLength + (boundaryLine.Length + returnCode.Length + returnCode.Length) * 2 + boundaryLine.Length;

                //データをHTTP送信するためのStreamを取得する
                Stream reqStream = webreq.GetRequestStream();

                // 各種情報を送信する
                reqStream.Write(boundaryLine, 0, boundaryLine.Length);
                // First part: delimiter and CRLF, then the header, which already ends with the
                // blank line, then the JSON and the CRLF before the next delimiter.
                reqStream.Write(returnCode, 0, returnCode.Length);
                reqStream.Write(contentHeaderList[0], 0, contentHeaderList[0].Length);
                reqStream.Write(reqData, 0, reqData.Length);
                reqStream.Write(returnCode, 0, returnCode.Length);

                // 録画ファイルのデータを送信する
                FileStream fs = new FileStream(uploadFileName, FileMode.Open, FileAccess.Read);
                // Second part: the same framing around the file contents.
                reqStream.Write(boundaryLine, 0, boundaryLine.Length);
                reqStream.Write(returnCode, 0, returnCode.Length);
                reqStream.Write(contentHeaderList[1], 0, contentHeaderList[1].Length);
                // The file is streamed in 1 MiB chunks, so it never has to fit in memory; Read
                // returning 0 marks the end.
                byte[] buffer = new byte[1048576];
                int readSize = 0;
                while (true)
                {
                    readSize = fs.Read(buffer, 0, buffer.Length);
                    if (readSize == 0)
                    {
                        break;
                    }
                    reqStream.Write(buffer, 0, readSize);
                }
                fs.Close();

                // 送信する終端のバウンダリを設定する
                reqStream.Write(returnCode, 0, returnCode.Length);
                // The body ends with CRLF and boundaryLine, exactly as counted in ContentLength.
                reqStream.Write(boundaryLine, 0, boundaryLine.Length);
                reqStream.Close();

                //HttpWebResponseの取得
                WebResponse res = webreq.GetResponse();

                //応答データを受信するためのStreamを取得
                stream = res.GetResponseStream();

                //受信して表示
                streamReader = new StreamReader(stream, Encoding.UTF8);
                string responseJsonData = streamReader.ReadToEnd();
                return responseJsonData;
            }
            finally
            {
                if (streamReader != null)
                {
                    try
                    {
                        streamReader.Close();
                    }
                    catch { }
                }
                if (stream != null)
                {
                    try
                    {
                        stream.Close();
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// POSTを実行する。
        /// </summary>
        /// <param name="url">遷移先URL</param>
        /// <param name="uploadFileName">アップロードファイルパス</param>
        /// <returns>jsonの文字列が返来ます。</returns>
        public string upload(string url, string uploadFileName)
        {
            Stream stream = null;
            StreamReader streamReader = null;
            try
            {
                StringBuilder sb = new StringBuilder();

                // HttpWebRequestの作成
                if (cookieContainer == null)
                {
                    cookieContainer = new CookieContainer();
                }

                if (this.cookieInfo != null)
                {
                    CookieCollection cookie = new System.Net.CookieCollection();
                    System.Net.Cookie c = new System.Net.Cookie("accountName", cookieInfo.accountName);
                    cookie.Add(c);
                    c = new System.Net.Cookie("accessToken", cookieInfo.accessToken);
                    cookie.Add(c);
                    c = new System.Net.Cookie("accessTokenSecret", cookieInfo.accessTokenSecret);
                    cookie.Add(c);
                    c = new System.Net.Cookie("expireDate", cookieInfo.expireDate.ToString());
                    cookie.Add(c);
                    cookieContainer.Add(new Uri(url), cookie);
                }
                HttpWebRequest webreq = (HttpWebRequest)WebRequest.Create(url);

                //メソッドにPOSTを指定
                webreq.Method = "POST";

                //バウンダリを作成
                string boundary = System.Environment.TickCount.ToString();

                //ContentTypeをmultipart/form-dataに設定
                webreq.ContentType = "multipart/form-data; boundary=" + boundary;

                //CookieContainerを設定
                webreq.CookieContainer = cookieContainer;
                string sendStr = "";

                // アップロード対象のファイルデータ
                sendStr = "--" + boundary + "\r\n" + "Content-Disposition: form-data; name=\"thumbnail\"; filename=\"" + Path.GetFileName(uploadFileName) + "\"\r\nContent-Type: application/octet-stream\r\nContent-Transfer-Encoding: binary\r\n\r\n";
                // sendBoundary1 holds the opening delimiter and the header of the single part
                // named thumbnail; sendBoundary2 is CRLF, "--", the boundary, "--" and CRLF, e.g.
                // 16 bytes for an 8-digit boundary.
                byte[] sendBoundary1 = Encoding.UTF8.GetBytes(sendStr);
                sendStr = "\r\n--" + boundary + "--\r\n";
                byte[] sendBoundary2 = Encoding.UTF8.GetBytes(sendStr);

                //POST送信するデータの長さを指定
                webreq.ContentLength = (new FileInfo(uploadFileName).Length) + sendBoundary1.Length + sendBoundary2.Length;

                //データをPOST送信するためのStreamを取得
                Stream reqStream = webreq.GetRequestStream();

                //送信するデータを書き込む
                reqStream.Write(sendBoundary1, 0, sendBoundary1.Length);
                // ContentLength was computed from the file size before this open, so the file must
                // keep that size until the copy ends; unlike the two-part post, the body carries
                // no JSON part.
                FileStream fs = new FileStream(uploadFileName, FileMode.Open, FileAccess.Read);
                byte[] buffer = new byte[1048576];
                int readSize = 0;
                while (true)
                {
                    readSize = fs.Read(buffer, 0, buffer.Length);
                    if (readSize == 0)
                    {
                        break;
                    }
                    reqStream.Write(buffer, 0, readSize);
                }
                fs.Close();
                // The closing delimiter follows the file directly because sendBoundary2 begins
                // with the CRLF that ends the part.
                reqStream.Write(sendBoundary2, 0, sendBoundary2.Length);
                reqStream.Close();

                //HttpWebResponseの取得
                WebResponse res = webreq.GetResponse();

                //応答データを受信するためのStreamを取得
                stream = res.GetResponseStream();

                //受信して表示
                streamReader = new StreamReader(stream, Encoding.UTF8);
                string responseJsonData = streamReader.ReadToEnd();
                return responseJsonData;
            }
            finally
            {
                if (streamReader != null)
                {
                    try
                    {
                        streamReader.Close();
                    }
                    catch { }
                }
                if (stream != null)
                {
                    try
                    {
                        stream.Close();
                    }
                    catch { }
                }
            }
        }

        #endregion

        #region 送受信JSON作成

        /// <summary>
        /// TCNoteサーバに送信するjsonデータを作成する
        /// </summary>
        /// <param name="order">命令文字列</param>
        /// <param name="paramData">パラメタデータ</param>
        /// <returns>サーバに送信可能なjsonデータ</returns>
        public string createJson(string order, Dictionary<string, object> paramData)
        {
            // The result is {"version":"3.0","order":order,"params":paramData}, with version taken
            // from dalvodex_overlay_version; a null paramData serializes as "params":null.
            JavaScriptSerializer jsonSerializer = new JavaScriptSerializer();
            Dictionary<string, object> json = new Dictionary<string, object>();
            json.Add("version", HttpService.dalvodex_overlay_version);
            json.Add("order", order);
            json.Add("params", paramData);
            return jsonSerializer.Serialize(json);
        }

        /// <summary>
        /// TCNoteサーバに送信するjsonデータを作成する
        /// </summary>
        /// <param name="order">命令文字列</param>
        /// <returns>サーバに送信可能なjsonデータ</returns>
        public string createJson(string order)
        {
            JavaScriptSerializer jsonSerializer = new JavaScriptSerializer();
            Dictionary<string, object> json = new Dictionary<string, object>();
            json.Add("version", HttpService.dalvodex_overlay_version);
            json.Add("order", order);
            return jsonSerializer.Serialize(json);
        }

        /// <summary>
        /// TCNoteサーバから受信したJsonデータを展開し、resultの部分が連想配列で返来る
        /// </summary>
        /// <param name="responseData">TCnoteサーバから送信されてきたデータ</param>
        /// <returns>resultの連想配列のデータ</returns>
        public Dictionary<string, object> responseJson(string responseData, string orderName)
        {
            // Blank input yields null rather than an exception.
            if (responseData == null || responseData.Trim().Length == 0)
            {
                return null;
            }
            JavaScriptSerializer jsonSerializer = new JavaScriptSerializer();
            // JavaScriptSerializer builds JSON objects as Dictionary<string, object>, arrays as
            // ArrayList and integers that fit as int, which the casts below rely on; a missing
            // status throws KeyNotFoundException.
            Dictionary<string, object> jsonedData = jsonSerializer.Deserialize<Dictionary<string, object>>(responseData);
            int status = (int)jsonedData["status"];
            // Only -1 counts as failure. For example
            // {"status":-1,"error":{"code":401,"message":"m"}} throws MelneLinException(401, "m"),
            // while a code that is absent, not an int, or itself -1 gives MelneLinException("m")
            // without a code.
            if (status == -1)
            {
                if (jsonedData.ContainsKey("error") == true)
                {
                    Dictionary<string, object> errorInfo = (Dictionary<string, object>)jsonedData["error"];
                    int errorCode = -1;
                    try
                    {
                        errorCode = (int)errorInfo["code"];
                    }
                    catch
                    {
                        errorCode = -1;
                    }
                    // Once error is present, message must be too; a missing message throws
                    // KeyNotFoundException before any MelneLinException is built.
                    string message = (string)errorInfo["message"];
                    if (errorCode != -1)
                    {
                        throw new MelneLinException(errorCode, message);
                    }

                    throw new MelneLinException(message);
                }
                // Status -1 without an error member gives a plain Exception whose text is
                // orderName followed by "に失敗しました。".
                throw new Exception(orderName + "に失敗しました。");
            }
            // A reply without a result member returns null, which the shown services pass on to
            // ConvertService unchanged.
            if (jsonedData.ContainsKey("result") == true)
            {
                Dictionary<string, object> ret = (Dictionary<string, object>)jsonedData["result"];
                return ret;
            }

            return null;
        }

        /// <summary>
        /// TCNoteサーバから受信したJsonデータを展開し、resultの部分が連想配列で返来る
        /// </summary>
        /// <param name="responseData">TCnoteサーバから送信されてきたデータ</param>
        /// <returns>resultの連想配列のデータ</returns>
        public object responseObject(string responseData, string orderName)
        {
            if (responseData == null || responseData.Trim().Length == 0)
            {
                return null;
            }
            JavaScriptSerializer jsonSerializer = new JavaScriptSerializer();
            Dictionary<string, object> jsonedData = jsonSerializer.Deserialize<Dictionary<string, object>>(responseData);
            int status = (int)jsonedData["status"];
            if (status == -1)
            {
                if (jsonedData.ContainsKey("error") == true)
                {
                    Dictionary<string, object> errorInfo = (Dictionary<string, object>)jsonedData["error"];
                    int errorCode = -1;
                    try
                    {
                        errorCode = (int)errorInfo["code"];
                    }
                    catch
                    {
                        errorCode = -1;
                    }
                    string message = (string)errorInfo["message"];
                    if (errorCode != -1)
                    {
                        throw new MelneLinException(errorCode, message);
                    }

                    throw new MelneLinException(message);
                }
                throw new Exception(orderName + "に失敗しました。");
            }
            // Unlike responseJson, result is returned as whatever type the serializer produced
            // (ArrayList for arrays), and a missing result throws KeyNotFoundException instead of
            // returning null.
            object ret = jsonedData["result"];
            return ret;
        }
        #endregion

        /// <summary>
        /// 指定したURLからファイルを取得してMemoryStreamにいれて返却
        /// </summary>
        /// <param name="url">ファイルURL</param>
        /// <returns>MemoryStream</returns>
        public MemoryStream get(string url)
        {
            // Cookie preparation is the same as in post; only the method and the buffering of the
            // body differ.
            Stream stream = null;
            try
            {
                StringBuilder sb = new StringBuilder();

                if (cookieContainer == null)
                {
                    cookieContainer = new CookieContainer();
                }

                if (this.cookieInfo != null)
                {
                    CookieCollection cookie = new System.Net.CookieCollection();
                    System.Net.Cookie c = new System.Net.Cookie("accountName", cookieInfo.accountName);
                    cookie.Add(c);
                    c = new System.Net.Cookie("accessToken", cookieInfo.accessToken);
                    cookie.Add(c);
                    c = new System.Net.Cookie("accessTokenSecret", cookieInfo.accessTokenSecret);
                    cookie.Add(c);
                    c = new System.Net.Cookie("expireDate", cookieInfo.expireDate.ToString());
                    cookie.Add(c);
                    cookieContainer.Add(new Uri(url), cookie);
                }
                HttpWebRequest webreq = (HttpWebRequest)WebRequest.Create(url);

                //メソッドにGETを指定
                webreq.Method = "GET";

                //CookieContainerを設定
                webreq.CookieContainer = cookieContainer;

                //HttpWebResponseの取得
                WebResponse res = webreq.GetResponse();

                //応答データを受信するためのStreamを取得
                stream = res.GetResponseStream();
                // The whole body is copied in 1 MiB reads into memory.
                MemoryStream ms = new MemoryStream();
                int bufferSize = 1024 * 1024;
                byte[] buffer = new byte[bufferSize];
                int totalReadBuffer = 0;
                int readBufferSize = 1;
                while (readBufferSize > 0)
                {
                    readBufferSize = stream.Read(buffer, 0, bufferSize);
                    if (readBufferSize == 0)
                    {
                        break;
                    }

                    ms.Write(buffer, 0, readBufferSize);
                    ms.Flush();
                    totalReadBuffer += readBufferSize;
                }
                // After the writes the MemoryStream's Position is at its end, so the caller must
                // set Position to 0 before reading; the caller owns it, and only the network
                // stream is closed in finally.
                return ms;
            }
            finally
            {
                if (stream != null)
                {
                    try
                    {
                        stream.Close();
                    }
                    catch { }
                }
            }
        }
    }
}
