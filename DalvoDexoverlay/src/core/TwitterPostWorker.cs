/*
 * Handles one live session's Twitter side without a thread of its own. TwitterSearchWorker pushes
 * this session's search results into addStatusResult, which records and forwards them, while
 * postComment posts a tweet with the user's keys.
 */
using System;

using Quarivex.lib.twitter;
using DalvoDex.overlay.data;
using DalvoDex.overlay.message;

namespace DalvoDex.overlay.core
{
    /// <summary>
    /// Twitter実況1件分の処理。検索はTwitterSearchWorkerがまとめて行い、この実況分の結果を
    /// addStatusResultで受け取って記録(検索結果のJSONを1行1件)し、実況プロセスへ送る。投稿も行う。
    /// </summary>
    public class TwitterPostWorker : RealiveDataWorker
    {
        public TwitterPostWorker(RealiveProcessInfo procInfo, OptionInfo optionInfo)
            : base(procInfo, optionInfo)
        {
        }

        public override void doStart()
        {
            // Opens the record named by historyId; doStart does nothing else, since results arrive
            // from the search worker.
            openLogger(getHistoryFolder() + "\\" + procInfo.realiveHistory.historyId + ".json", null, null);
        }

        public override void doEnd()
        {
            closeLogger();
        }

        /// <summary>
        /// この実況の検索結果を記録して送る
        /// </summary>
        public void addStatusResult(TwitterStatusResult statusResult)
        {
            // Forwarding still happens when no record is open.
            if (this.logger != null)
            {
                this.logger.info(statusResult.jsonData);
            }
            ReceiveCommentMessage message = new ReceiveCommentMessage();
            message.statusResult = statusResult;
            sendComment(message);
        }

        public override PostCommentResponseMessage postComment(PostCommentRequestMessage message)
        {
            PostCommentResponseMessage response = new PostCommentResponseMessage();
            OptionTwitter twitter = this.optionInfo.twitter;
            try
            {
                // A new library instance is built from the consumer keys on every post; any
                // failure becomes code -1 with the exception text.
                TwitterLib twitterLib = new TwitterLib(twitter.consumerKey, twitter.consumerSecret);
                twitterLib.UpdateStatusOAuth(message.comment, twitter.accessToken, twitter.accessTokenSecret);
                response.responseCode = 0;
            }
            catch (Exception e)
            {
                response.responseCode = -1;
                response.message = e.Message;
            }
            return response;
        }
    }
}
