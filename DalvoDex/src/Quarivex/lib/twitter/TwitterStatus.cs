/*
 * Holds one tweet and builds it from either reply format TwitterLib parses: a JSON object already
 * deserialized into a dictionary, or a status element from the XML timelines. Both constructors
 * fill the same properties and create a nested TwitterUserInfo from the user data. clone copies
 * the values, including a separate copy of that user.
 */
namespace Quarivex.lib.twitter
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Xml;

    public class TwitterStatus
    {
        /// <summary>
        /// 作成日
        /// </summary>
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// ID
        /// </summary>
        public decimal Id { get; set; }
        /// <summary>
        /// テキスト
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// ソース
        /// </summary>
        public string source { get; set; }
        /// <summary>
        /// 省略されたかどうか
        /// </summary>
        public bool truncated { get; set; }
        /// <summary>
        /// お気に入りかどうか
        /// </summary>
        public bool favorited { get; set; }

        public string in_reply_to_status_id { get; set; }
        public string in_reply_to_user_id { get; set; }
        public string in_reply_to_screen_name { get; set; }
        public int RetweetCount { get; set; }
        public bool Retweeted { get; set; }
        public TwitterUserInfo UserInfo { get; set; }

        /// <summary>
        /// Leaves every property at its default; clone fills a new instance from here.
        /// </summary>
        public TwitterStatus()
        {
        }

        public TwitterStatus(Dictionary<string, object> statusList)
        {
            // The date must match the invariant-culture pattern, with English day and month names,
            // exactly. A mismatch or a missing created_at throws and the whole constructor fails,
            // unlike the guarded fields below.
            this.CreateDate = DateTime.ParseExact((string)statusList["created_at"], "ddd MMM dd HH:mm:ss K yyyy", DateTimeFormatInfo.InvariantInfo);
            try
            {
                // The id is parsed from id_str into decimal, which holds every digit of a 64-bit
                // id exactly. A missing or unparsable value becomes 0.
                this.Id = decimal.Parse((string)(statusList["id_str"]));
            }
            catch
            {
                this.Id = 0;
            }
            // Plain string casts: a JSON null gives null, but a missing key throws
            // KeyNotFoundException out of the constructor. The reply fields below work the same
            // way.
            this.Text = (string)statusList["text"];
            this.source = (string)statusList["source"];
            try
            {
                // A missing key, a null or a non-boolean value makes the cast throw, and the catch
                // turns that into false.
                this.truncated = (bool)statusList["truncated"];
            }
            catch
            {
                this.truncated = false;
            }

            try
            {
                this.favorited = (bool)statusList["favorited"];
            }
            catch
            {
                this.favorited = false;
            }

            this.in_reply_to_status_id = (string)(statusList["in_reply_to_status_id_str"]);
            this.in_reply_to_user_id = (string)(statusList["in_reply_to_user_id_str"]);
            this.in_reply_to_screen_name = (string)statusList["in_reply_to_screen_name"];

            try
            {
                // The cast only succeeds when the serializer boxed the number as int. A missing
                // key, null or any other boxed type falls back to 0.
                this.RetweetCount = (int)(statusList["retweet_count"]);
            }
            catch
            {
                this.RetweetCount = 0;
            }

            try
            {
                this.Retweeted = (bool)statusList["retweeted"];
            }
            catch
            {
                this.Retweeted = false;
            }
            // user must be present and be a JSON object; otherwise the cast or the TwitterUserInfo
            // constructor throws.
            this.UserInfo = new TwitterUserInfo((Dictionary<string, object>)statusList["user"]);
        }

        /// <summary>
        /// XMLファイルのノードより取得したステータス情報を使用して、TwitterStatusを生成します。
        /// </summary>
        /// <param name="statusNode">ノード</param>
        public TwitterStatus(XmlNode statusNode)
        {
            // Only element children are read, and unknown names are skipped. A property whose
            // element is absent keeps its default (null, 0, false or DateTime.MinValue), and a
            // repeated element overwrites the earlier value.
            foreach (XmlNode readNode in statusNode.ChildNodes)
            {
                //ノードタイプの判定
                if (readNode.NodeType == XmlNodeType.Element)
                {
                    if (readNode.LocalName == "created_at")
                    {
                        this.CreateDate = DateTime.ParseExact(readNode.InnerText, "ddd MMM dd HH:mm:ss K yyyy", DateTimeFormatInfo.InvariantInfo);
                    }
                    else if (readNode.LocalName == "id")
                    {
                        try
                        {
                            this.Id = decimal.Parse(readNode.InnerText);
                        }
                        catch
                        {
                            this.Id = 0;
                        }
                    }
                    else if (readNode.LocalName == "text")
                    {
                        this.Text = readNode.InnerText;
                    }
                    else if (readNode.LocalName == "source")
                    {
                        this.source = readNode.InnerText;
                    }
                    else if (readNode.LocalName == "truncated")
                    {
                        // bool.Parse accepts true or false in any case. Any other text, including
                        // an empty element, throws out of the constructor, and favorited and
                        // retweeted behave the same way.
                        this.truncated = bool.Parse(readNode.InnerText);
                    }
                    else if (readNode.LocalName == "favorited")
                    {
                        this.favorited = bool.Parse(readNode.InnerText);
                    }
                    else if (readNode.LocalName == "in_reply_to_status_id")
                    {
                        this.in_reply_to_status_id = readNode.InnerText;
                    }
                    else if (readNode.LocalName == "in_reply_to_user_id")
                    {
                        this.in_reply_to_user_id = readNode.InnerText;
                    }
                    else if (readNode.LocalName == "in_reply_to_screen_name")
                    {
                        this.in_reply_to_screen_name = readNode.InnerText;
                    }
                    else if (readNode.LocalName == "retweet_count")
                    {
                        try
                        {
                            this.RetweetCount = int.Parse(readNode.InnerText);
                        }
                        catch
                        {
                            this.RetweetCount = 0;
                        }
                    }
                    else if (readNode.LocalName == "retweeted")
                    {
                        this.Retweeted = bool.Parse(readNode.InnerText);
                    }
                    else if (readNode.LocalName == "user")
                    {
                        // UserInfo stays null when the status has no user element.
                        this.UserInfo = new TwitterUserInfo(readNode);
                    }
                }
            }
        }

        /// <summary>
        /// このインスタンスと同じ値を持つ新しオブジェクトを生成
        /// </summary>
        /// <returns>このインスタンスのコピー</returns>
        public TwitterStatus clone()
        {
            // Strings are shared between the copies, and every other property is a value type, so
            // only UserInfo needs a deep copy.
            TwitterStatus val = new TwitterStatus();
            val.CreateDate = this.CreateDate;
            val.favorited = this.favorited;
            val.Id = this.Id;
            val.in_reply_to_screen_name = this.in_reply_to_screen_name;
            val.in_reply_to_status_id = this.in_reply_to_status_id;
            val.in_reply_to_user_id = this.in_reply_to_user_id;
            val.RetweetCount = this.RetweetCount;
            val.Retweeted = this.Retweeted;
            val.source = this.source;
            val.Text = this.Text;
            val.truncated = this.truncated;
            // UserInfo must be non-null here. It is copied through its own clone, so the copy
            // never shares the user object.
            val.UserInfo = this.UserInfo.clone();
            return val;
        }

    }
}
