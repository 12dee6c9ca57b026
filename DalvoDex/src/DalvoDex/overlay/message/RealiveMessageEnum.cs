using System;
using DalvoDex;
using DalvoDex.overlay.utils;

namespace DalvoDex.overlay.message
{
    /// <summary>
    /// 実況プロセス間電文
    /// </summary>
    [Serializable]
    public enum RealiveMessageEnum
    {
        /// <summary>
        /// コマンドライン
        /// </summary>
        commandLine = 0,
        /// <summary>
        /// 実況開始
        /// </summary>
        realiveStart = 1,
        /// <summary>
        /// 実況終了
        /// </summary>
        realiveEnd = 2,
        /// <summary>
        /// アプリケーションのリクエスト
        /// </summary>
        appRequest = 3,
        /// <summary>
        /// アプリケーションのレスポンス
        /// </summary>
        appResponse = 4,
        /// <summary>
        /// 実況設定変更通知
        /// </summary>
        realiveModify = 5,
        /// <summary>
        /// オプション設定変更通知
        /// </summary>
        optionModify = 6,
        /// <summary>
        /// コメント取得通知
        /// </summary>
        receiveComment = 7,

        /// <summary>
        /// Twitter search messages are numbered from 101.
        /// </summary>
        twitterSearchStart = 101,
        twitterSearchEnd = 102,
        twitterProcessAdd = 103,
        twitterProcessModify = 104,
        twitterProcessEnd = 105,

        twitterOptionModify = 106,
        twitterSearchResultSend = 107,

        /// <summary>
        /// Thread and posting messages are numbered from 201; fixed numbers let both processes
        /// agree on the values.
        /// </summary>
        currentThreadChange = 201,
        nextThreadRequest = 202,
        nextThreadResponse = 203,
        postCommentRequest = 204,
        postCommentResponse = 205,

        /// <summary>
        /// Error notice, kept apart from every numbered group.
        /// </summary>
        realiveError = 999

    }
}
