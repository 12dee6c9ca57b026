/*
 * Runs one search thread for all Twitter sessions. Each pass copies the registered keywords,
 * searches once for all distinct keywords, then splits the response so each session receives only
 * the tweets matching its own keyword. Sessions are keyed by TCP port in processMap and
 * keywordMap; a lock on processMap guards both maps as well as twitterLib and optionInfo, which
 * setup replaces. Network calls run outside the lock on the copied values, so sessions can be
 * added, removed or rekeyed mid-search.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Web.Script.Serialization;

using Quarivex.lib.twitter;
using DalvoDex.overlay.data;

namespace DalvoDex.overlay.core
{
    /// <summary>
    /// 全てのTwitter実況の検索をまとめて行う(本体に1つ)。登録された実況のキーワードをORで検索し、
    /// 結果をキーワードごとに分けて各実況のTwitterPostWorkerへ渡す。
    /// </summary>
    public class TwitterSearchWorker
    {
        private OptionInfo optionInfo;
        private TwitterLib twitterLib;
        private Thread workerThread;
        private volatile bool TerminateFlg;

        /// <summary>
        /// 検索中の実況(ポート→実況プロセス情報)とそのキーワード
        /// </summary>
        private Dictionary<int, RealiveProcessInfo> processMap;
        /// <summary>
        /// Keyword per port; kept in step with processMap by addProcess and removeProcess.
        /// </summary>
        private Dictionary<int, string> keywordMap;

        /// <summary>
        /// ログインしたアカウント。ログインできなければnull
        /// </summary>
        public TwitterAccount twitterAccount { get; private set; }

        public TwitterSearchWorker(OptionInfo optionInfo)
        {
            this.processMap = new Dictionary<int, RealiveProcessInfo>();
            this.keywordMap = new Dictionary<int, string>();
            setup(optionInfo);
        }

        /// <summary>
        /// 利用者のキーでログインする。キーがなければログインしない。
        /// </summary>
        private void setup(OptionInfo optionInfo)
        {
            this.optionInfo = optionInfo;
            this.twitterAccount = null;
            this.twitterLib = null;
            OptionTwitter twitter = optionInfo.twitter;
            // Any missing key, or the user's own account turned off, leaves twitterLib null, which
            // makes search return at once.
            if (!twitter.isMyTwitter || twitter.consumerKey == null || twitter.consumerSecret == null
                || twitter.accessToken == null || twitter.accessTokenSecret == null)
            {
                return;
            }
            TwitterLib lib = new TwitterLib(twitter.consumerKey, twitter.consumerSecret);
            this.twitterAccount = lib.getCredensial(twitter.accessToken, twitter.accessTokenSecret);
            // twitterLib is set only after the credentials check returns an account, so a failed
            // login also disables searching.
            if (this.twitterAccount != null)
            {
                this.twitterLib = lib;
            }
        }

        public void doStart()
        {
            this.TerminateFlg = false;
            this.workerThread = new Thread(this.run);
            this.workerThread.IsBackground = true;
            this.workerThread.Start();
        }

        public void doEnd()
        {
            this.TerminateFlg = true;
            if (this.workerThread != null)
            {
                // Waits at most five seconds, then drops the thread reference whether or not it
                // has ended.
                this.workerThread.Join(5000);
                this.workerThread = null;
            }
        }

        /// <summary>
        /// Twitterの設定が変わったのでログインし直す
        /// </summary>
        public void modifyTwitterSetup(OptionInfo optionInfo)
        {
            lock (this.processMap)
            {
                setup(optionInfo);
            }
        }

        public void addProcess(RealiveProcessInfo procInfo)
        {
            lock (this.processMap)
            {
                // Adding a port already present replaces its session and keyword.
                this.processMap[procInfo.tcpPort] = procInfo;
                this.keywordMap[procInfo.tcpPort] = procInfo.realiveHistory.realiveInfo.liveMedia.HashTag;
            }
        }

        public void removeProcess(RealiveProcessInfo procInfo)
        {
            lock (this.processMap)
            {
                this.processMap.Remove(procInfo.tcpPort);
                this.keywordMap.Remove(procInfo.tcpPort);
            }
        }

        /// <summary>
        /// 実況プロセスでキーワードが変更された
        /// </summary>
        public void changeKeyword(int tcpPort, string hashTag)
        {
            lock (this.processMap)
            {
                // Ports not registered through addProcess are ignored.
                if (this.keywordMap.ContainsKey(tcpPort))
                {
                    this.keywordMap[tcpPort] = hashTag;
                }
            }
        }

        private void run()
        {
            // Taken once when the loop starts and passed unchanged to every search.
            DateTime since = DateTime.Now;
            while (!this.TerminateFlg)
            {
                try
                {
                    search(since);
                }
                catch (Exception)
                {
                    // 検索の失敗は次の周期で取り直す
                }
                DateTime until = DateTime.Now.AddMilliseconds(this.optionInfo.twitter.TimeLineInterval);
                // Sleeping in 100 ms steps lets doEnd's flag stop the wait within about 100 ms
                // instead of after the whole interval; a 30000 interval is 300 short sleeps.
                while (!this.TerminateFlg && DateTime.Now < until)
                {
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// 全キーワードで検索し、実況ごとに該当するツイートだけの検索結果を作って渡す
        /// </summary>
        private void search(DateTime since)
        {
            TwitterLib lib;
            Dictionary<int, string> keywords;
            OptionTwitter twitter;
            lock (this.processMap)
            {
                lib = this.twitterLib;
                keywords = new Dictionary<int, string>(this.keywordMap);
                twitter = this.optionInfo.twitter;
            }
            if (lib == null || keywords.Count == 0) return;
            // The HashSet removes duplicates, so two sessions with the same keyword cause a single
            // search term.
            TwitterStatusResult result = lib.getSearchStatusList(new List<string>(new HashSet<string>(keywords.Values)), since,
                twitter.accessToken, twitter.accessTokenSecret);

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            // Lifts the serializer's default length limit so a large search response does not
            // throw.
            serializer.MaxJsonLength = Int32.MaxValue;
            ArrayList statuses = (ArrayList)serializer.Deserialize<Dictionary<string, object>>(result.jsonData)["statuses"];
            foreach (KeyValuePair<int, string> keyword in keywords)
            {
                TwitterStatusResult processResult = new TwitterStatusResult();
                processResult.RemainCount = result.RemainCount;
                processResult.ResetTime = result.ResetTime;
                ArrayList processStatuses = new ArrayList();
                for (int i = 0; i < statuses.Count; i++)
                {
                    // Relies on statuses[i] and result.resultList[i] describing the same tweet,
                    // since the raw JSON entry and the parsed entry are copied together.
                    if (isMatch(result.resultList[i].Text, keyword.Value))
                    {
                        processStatuses.Add(statuses[i]);
                        processResult.resultList.Add(result.resultList[i]);
                    }
                }
                // Sessions without matches get nothing, so no empty message or record line is
                // produced.
                if (processStatuses.Count == 0) continue;
                Dictionary<string, object> json = new Dictionary<string, object>();
                json["statuses"] = processStatuses;
                processResult.jsonData = serializer.Serialize(json);

                RealiveProcessInfo procInfo;
                lock (this.processMap)
                {
                    // Looked up again under the lock because the session may have been removed
                    // during the search; a removed or non-Twitter session is skipped.
                    this.processMap.TryGetValue(keyword.Key, out procInfo);
                }
                if (procInfo != null && procInfo.realiveDataWorker is TwitterPostWorker)
                {
                    ((TwitterPostWorker)procInfo.realiveDataWorker).addStatusResult(processResult);
                }
            }
        }

        /// <summary>
        /// キーワード(空白区切りは全て)を本文が含むか
        /// </summary>
        private bool isMatch(string text, string keyword)
        {
            if (text == null || keyword == null) return false;
            // Splits on ASCII and full-width spaces, and every word must occur, ignoring case:
            // keyword "#tv live" matches "LIVE now #TV" but not "#tv only". A keyword of only
            // spaces yields no words and matches every text.
            foreach (string word in keyword.Split(new char[] { ' ', '　' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (text.IndexOf(word, StringComparison.OrdinalIgnoreCase) == -1) return false;
            }
            return true;
        }
    }
}
