/*
 * Provides the blocking HTTP GET and POST helpers that NicoLive builds on. Each one sends the
 * caller's cookie container and a user agent read once at construction, and reads the whole reply
 * as UTF-8 text. Subclasses add headers by overriding setHttpHeader. Callers hook in through two
 * delegate properties: setHttpHeaderDelegate runs just before a GET is sent, and
 * getHttpHeaderDelegate sees the response of a GET or of the Hashtable POST before its body is
 * read.
 */
namespace DalvoDex.overlay.NicoLiveAPI
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Net;
    using System.Net.Cache;
    using System.Text;
    using DalvoDex.overlay.utils;

    public class NicoLiveBase
    {
        private string userAgent;

        /// <summary>
        /// The user agent is read into a 1024-character buffer through WinApiUtil; if that call
        /// throws, the exception is swallowed and userAgent stays null.
        /// </summary>
        public NicoLiveBase()
        {
            try
            {
                StringBuilder buf = new StringBuilder(1024);
                int size = 0;
                int flags =  0 ;
                WinApiUtil.UrlMkGetSessionOption(0x10000001, buf, 1024, ref size, flags);
                this.userAgent = buf.ToString();
            }
            catch
            {
            }
        }

        protected string HttpGet(string url, ref CookieContainer cc)
        {
            // Leaves caching at its default.
            return this.HttpGet(url, ref cc, false);
        }

        /// <summary>
        /// With noCache set, the request uses NoCacheNoStore. Headers are applied in order:
        /// cookies, cache policy, keep-alive and user agent, then setHttpHeader, then
        /// setHttpHeaderDelegate, so the delegate can overwrite anything set before it. Exceptions
        /// from GetResponse reach the caller, and the reader and stream are closed either way.
        /// </summary>
        protected string HttpGet(string url, ref CookieContainer cc, bool noCache)
        {
            Stream stream = null;
            StreamReader reader = null;
            string content = null;
            try
            {
                HttpWebRequest request = (HttpWebRequest) WebRequest.Create(url);
                request.CookieContainer = cc;
                if (noCache)
                {
                    HttpRequestCachePolicy policy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
                    request.CachePolicy = policy;
                }
                request.KeepAlive = true;
                request.UserAgent = this.userAgent;
                this.setHttpHeader(request);
                if (this.setHttpHeaderDelegate != null)
                {
                    this.setHttpHeaderDelegate(request);
                }
                // The response hook runs before the body is read, so it can inspect headers such
                // as Set-Cookie.
                WebResponse res = request.GetResponse();
                if (this.getHttpHeaderDelegate != null)
                {
                    this.getHttpHeaderDelegate(res);
                }
                stream = res.GetResponseStream();
                reader = new StreamReader(stream, Encoding.UTF8);
                content = reader.ReadToEnd();
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (stream != null)
                {
                    stream.Close();
                }
            }
            return content;
        }

        /// <summary>
        /// Values are URL-escaped but keys are not; an empty table leaves postData empty and indexing
        /// its last character throws.
        /// </summary>
        protected string HttpPost(string url, Hashtable vals, ref CookieContainer cc)
        {
            Stream stream = null;
            StreamReader reader = null;
            string content = null;
            string postData = "";
            foreach (string key in vals.Keys)
            {
                // Each pair becomes the key, '=', the escaped value and a trailing '&', so a mail
                // value of a@b gives mail=a%40b&; the order of pairs follows the Hashtable's
                // enumeration.
                postData = postData + string.Format("{0}={1}&", key, Uri.EscapeDataString(Convert.ToString(vals[key])));
            }
            // Drops the '&' that the loop leaves after the last pair.
            if (postData[postData.Length-1] == '&')
            {
                postData = postData.Substring(0, postData.Length - 1);
            }

            // The body is ASCII-encoded, and ContentLength is set from the resulting byte count.
            byte[] b = Encoding.ASCII.GetBytes(postData);
            HttpWebRequest req = (HttpWebRequest) WebRequest.Create(url);

            req.Method = "POST";
            req.KeepAlive = true;
            req.UserAgent = this.userAgent;
            req.ContentType = "application/x-www-form-urlencoded";
            req.ContentLength = b.Length;
            req.CookieContainer = cc;
            // Unlike HttpGet, this POST does not apply setHttpHeaderDelegate; only setHttpHeader
            // adds headers.
            this.setHttpHeader(req);

            // The body has to be written and the request stream closed before GetResponse is
            // called.
            Stream reqStream = req.GetRequestStream();
            reqStream.Write(b, 0, b.Length);
            reqStream.Close();
            
            WebResponse res = req.GetResponse();
            try
            {
                if (this.getHttpHeaderDelegate != null)
                {
                    this.getHttpHeaderDelegate(res);
                }
                stream = res.GetResponseStream();
                reader = new StreamReader(stream, Encoding.UTF8);
                content = reader.ReadToEnd();
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (stream != null)
                {
                    stream.Close();
                }
            }
            return content;
        }

        /// <summary>
        /// Sends arg as the body unchanged, so it must already be form-encoded; this overload does
        /// not call getHttpHeaderDelegate.
        /// </summary>
        protected string HttpPost(string url, string arg, ref CookieContainer cc)
        {
            Stream stream = null;
            StreamReader reader = null;
            string content = null;
            byte[] b = Encoding.ASCII.GetBytes(arg);
            HttpWebRequest req = (HttpWebRequest) WebRequest.Create(url);
            req.Method = "POST";
            req.KeepAlive = true;
            req.UserAgent = this.userAgent;
            req.ContentType = "application/x-www-form-urlencoded";
            req.ContentLength = b.Length;
            req.CookieContainer = cc;
            this.setHttpHeader(req);
            Stream reqStream = req.GetRequestStream();
            reqStream.Write(b, 0, b.Length);
            reqStream.Close();
            WebResponse res = req.GetResponse();
            try
            {
                stream = res.GetResponseStream();
                reader = new StreamReader(stream, Encoding.UTF8);
                content = reader.ReadToEnd();
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (stream != null)
                {
                    stream.Close();
                }
            }
            return content;
        }

        /// <summary>
        /// Called on every request of all three helpers before it is sent; the base version adds
        /// nothing.
        /// </summary>
        protected virtual void setHttpHeader(HttpWebRequest req)
        {
        }

        /// <summary>
        /// Receives each response from HttpGet and from the Hashtable overload of HttpPost.
        /// </summary>
        public GetHttpResponseDelegate getHttpHeaderDelegate { get; set; }

        /// <summary>
        /// Applied only by HttpGet, after setHttpHeader.
        /// </summary>
        public SetHttpHeaderDelegate setHttpHeaderDelegate { get; set; }

        public delegate void GetHttpResponseDelegate(WebResponse res);

        public delegate void SetHttpHeaderDelegate(HttpWebRequest req);
    }
}
