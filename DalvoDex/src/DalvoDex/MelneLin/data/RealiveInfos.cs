/*
 * Defines the serializable data shapes for broadcasts: media and board details, reservations,
 * search conditions and results, recordings, and the board and media type enums. Classes marked
 * [DataContract] serialize only members tagged [DataMember], so a property added without that tag
 * stays out of the serialized form. The types hold data only, with no logic beyond the search
 * result's constructor. They nest one another: reservations, search results and records embed
 * RealiveApiInfo, and RecordInfo also embeds RealiveMediaInfo.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DalvoDex.MelneLin.data
{
    /// <summary>
    /// 放送情報(クライアント用)
    /// </summary>
    [DataContract]
    public class RealiveMediaInfo
    {
        [DataMember]
        public string mediaId { get; set; }
        [DataMember]
        public MediaInfoEnum mediaType { get; set; }
        [DataMember]
        public BoardType boardType { get; set; }
        [DataMember]
        public AccountInfo createUser { get; set; }
        [DataMember]
        public AccountInfo lastEditor { get; set; }
        /// <summary>
        /// Both dates are plain DateTime values; left unset they hold DateTime.MinValue, and
        /// nothing here records or converts their time zone kind.
        /// </summary>
        [DataMember]
        public System.DateTime createDate { get; set; }
        [DataMember]
        public System.DateTime modifyDate { get; set; }
        [DataMember]
        public BoardInfo boardInfo { get; set; }
        [DataMember]
        public string threadName { get; set; }
        [DataMember]
        public bool regExp { get; set; }
        [DataMember]
        public string hashTag { get; set; }

        [DataMember]
        public string realiveUrl { get; set; }

        [DataMember]
        public NicoJkChannelInfo channelInfo { get; set; }
    }

    /// <summary>
    /// 予約情報
    /// </summary>
    [DataContract]
    public class RealiveReserveInfo
    {
        /// <summary>
        /// accountId and accountInfo are set independently, and nothing in this class keeps the id
        /// in step with the embedded account.
        /// </summary>
        [DataMember]
        public string accountId { get; set; }
        [DataMember]
        public AccountInfo accountInfo { get; set; }
        [DataMember]
        public RealiveApiInfo realiveInfo { get; set; }
        [DataMember]
        public DateTime createDate { get; set; }
    }

    /// <summary>
    /// 検索条件
    /// </summary>
    [DataContract]
    public class RealiveSearchCondition
    {
        [DataMember]
        public int offset { get; set; }
        /// <summary>
        /// Marked [DataMember] so this property is serialized under DataContract and the
        /// receiving side sees the count the caller set.
        /// </summary>
        [DataMember]
        public int count { get; set; }
        /// <summary>検索キーワード</summary>
        [DataMember]
        public string keyword { get; set; }
        /// <summary>ハッシュタグ</summary>
        [DataMember]
        public string tag { get; set; }
        /// <summary>開始日時</summary>
        [DataMember]
        public DateTime startDate { get; set; }
        /// <summary>終了日時</summary>
        [DataMember]
        public DateTime endDate { get; set; }
        /// <summary>放送前情報取得</summary>
        [DataMember]
        public bool beforeStatus { get; set; }
        /// <summary>放送中情報取得</summary>
        [DataMember]
        public bool runStatus { get; set; }
        /// <summary>放送済情報取得</summary>
        [DataMember]
        public bool endStatus { get; set; }
    }

    /// <summary>
    /// 放送検索結果
    /// </summary>
    public class RealiveSearchResult
    {
        /// <summary>
        /// Unlike the other classes this one has no [DataContract], so the [DataMember] opt-in rule
        /// does not apply to its properties.
        /// </summary>
        public int count { get; set; }
        public List<RealiveApiInfo> resultList { get; set; }
        /// <summary>
        /// Starting count at zero and the list empty lets a fresh result be filled with Add and
        /// returned without null checks; count is not tied to resultList.Count, so callers set it
        /// themselves.
        /// </summary>
        public RealiveSearchResult()
        {
            count = 0;
            resultList = new List<RealiveApiInfo>();
        }
    }

    /// <summary>
    /// 録画情報
    /// </summary>
    [DataContract]
    public class RecordInfo
    {
        /// <summary>録画番号</summary>
        [DataMember]
        public string recordId { get; set; }
        /// <summary>録画番号(ローカル)</summary>
        [DataMember]
        public string localRecordId { get; set; }
        /// <summary>放送情報</summary>
        [DataMember]
        public RealiveMediaInfo mediaInfo { get; set; }
        /// <summary>Realive情報</summary>
        [DataMember]
        public RealiveApiInfo realive { get; set; }
        /// <summary>録画ファイル名</summary>
        [DataMember]
        public string filePath { get; set; }
        /// <summary>録画ファイルURL</summary>
        [DataMember]
        public string recordUrl { get; set; }
        /// <summary>録画担当</summary>
        [DataMember]
        public AccountInfo createUser { get; set; }
        /// <summary>録画時間</summary>
        [DataMember]
        public DateTime createDate { get; set; }
        /// <summary>削除フラグ</summary>
        [DataMember]
        public int deleteFlag { get; set; }
        /// <summary>エンコード</summary>
        [DataMember]
        public string encode { get; set; }
    }

    /// <summary>
    /// 掲示板タイプ
    /// </summary>
    public enum BoardType
    {
        /// <summary>
        /// none is the first member and so has value zero, which is what a BoardType property holds
        /// when never assigned; reordering members would change that default and the numbers behind
        /// each name.
        /// </summary>
        none,
        net,
        sc,
        /// <summary>
        /// オープンテキスト
        /// </summary>
        open
    }

    /// <summary>
    /// メディアタイプ
    /// </summary>
    public enum MediaInfoEnum
    {
        /// <summary>
        /// mediaother is zero, so it is what an unassigned mediaType reads as.
        /// </summary>
        mediaother,
        media2ch,
        mediaTwitter,
        mediaNico
    }
}
