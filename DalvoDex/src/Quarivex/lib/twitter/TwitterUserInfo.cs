/*
 * Holds a Twitter user's profile and builds it from either a deserialized JSON dictionary or a
 * user XML element, the two forms TwitterStatus passes in. clone copies it field by field. The
 * JSON constructor lets a missing text key or a bad created_at throw, but turns each failed number
 * or flag into 0 or false. The XML constructor ignores absent elements, catches bad numbers and
 * some bad flags, and lets the other flags throw. Adding a property means updating both
 * constructors and clone, since each lists the fields separately.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Quarivex.lib.twitter
{
    public class TwitterUserInfo
    {
        /// <summary>
        /// ユーザID
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// スクリーン名
        /// </summary>
        public string ScreenName { get; set; }
        /// <summary>
        /// 住んでいるところ
        /// </summary>
        public string Location { get; set; }
        /// <summary>
        /// プロフィール
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// プロフィール画像のURL
        /// </summary>
        public string ProfileImageUrl { get; set; }
        /// <summary>
        /// URL
        /// </summary>
        public string Url { get; set; }
        /// <summary>
        /// 非公開かどうか
        /// </summary>
        public bool ProtectedFlg { get; set; }
        /// <summary>
        /// フォロワー数
        /// </summary>
        public int FollowersCount { get; set; }
        /// <summary>
        /// Profile colours are stored as the raw strings the source holds, with no parsing or
        /// checking.
        /// </summary>
        public string ProfileBackgroundColor { get; set; }
        public string ProfileTextColor { get; set; }
        public string ProfileLinkColor { get; set; }
        public string ProfileSidebarFillColor { get; set; }
        public string ProfileSidebarBorderColor { get; set; }

        /// <summary>
        /// フォロー数
        /// </summary>
        public int FriendsCount { get; set; }

        /// <summary>
        /// 作成日時
        /// </summary>
        public DateTime CreatedTime { get; set; }
        /// <summary>
        /// お気に入り数
        /// </summary>
        public int FavouritesCount { get; set; }
        /// <summary>
        /// Read as a whole number. A value of 0 results both from a real zero and from a missing,
        /// null or unparsable value, so those cases can't be told apart.
        /// </summary>
        public int UtcOffset { get; set; }
        /// <summary>
        /// タイムゾーン
        /// </summary>
        public string TimeZone { get; set; }
        public string ProfileBackgroundImageUrl { get; set; }
        public bool ProfileBackgroundTile { get; set; }
        public bool ProfileUseBackgroundImage { get; set; }
        public bool Notifications { get; set; }
        public bool GeoEnabled { get; set; }
        public bool Verified { get; set; }
        public bool Following { get; set; }

        /// <summary>
        /// Like the other counts, this falls back to 0 when it cannot be read, so 0 can also mean
        /// no data.
        /// </summary>
        public int StatusesCount { get; set; }

        public string Lang { get; set; }

        public bool ContributorsEnabled { get; set; }

        public bool FollowRequestSent { get; set; }
        public int ListedCount { get; set; }

        public bool IsTranslator { get; set; }

        /// <summary>
        /// Leaves every property at its default; clone builds on this.
        /// </summary>
        public TwitterUserInfo()
        {
        }

        public TwitterUserInfo(Dictionary<string, object> userJson)
        {
            // Each string field is cast directly. A JSON null becomes null, but a missing key
            // throws KeyNotFoundException and aborts the constructor, so all these keys must be
            // present.
            this.Id = (string)userJson["id_str"] ;
            this.UserName = (string)userJson["name"] ;
            this.ScreenName = (string)userJson["screen_name"];
            this.Location = (string)userJson["location"];
            this.Description = (string)userJson["description"];
            this.ProfileImageUrl = (string)userJson["profile_image_url"];
            this.Url = (string)userJson["url"];


            try
            {
                // Each flag has its own try, so one missing, null or non-boolean value resets only
                // that field to false and the rest still load.
                this.ProtectedFlg = (Boolean)userJson["protected"];
            }
            catch
            {
                this.ProtectedFlg = false;
            }

            try
            {
                // The cast succeeds only for a boxed int. A missing key, a null, or a number the
                // serializer stored as another type gives 0.
                this.FollowersCount = (int)userJson["followers_count"];
            }
            catch
            {
                this.FollowersCount = 0;
            }

            // Direct casts again, so these colour keys must exist, though their values may be
            // null.
            this.ProfileBackgroundColor = (string)userJson["profile_background_color"];
            this.ProfileTextColor = (string)userJson["profile_text_color"];
            this.ProfileLinkColor = (string)userJson["profile_link_color"];
            this.ProfileSidebarFillColor = (string)userJson["profile_sidebar_fill_color"];
            this.ProfileSidebarBorderColor = (string)userJson["profile_sidebar_border_color"];

            try
            {
                this.FriendsCount = (int)userJson["friends_count"];
            }
            catch
            {
                this.FriendsCount = 0;
            }
            // created_at is parsed exactly, with the invariant culture and English names. A
            // missing key or a different layout throws; this is the only unguarded parse here.
            this.CreatedTime = DateTime.ParseExact((string)userJson["created_at"], "ddd MMM dd HH:mm:ss K yyyy", DateTimeFormatInfo.InvariantInfo);

            try
            {
                this.FavouritesCount = (int)userJson["favourites_count"];
            }
            catch
            {
                this.FavouritesCount = 0;
            }
            try
            {
                // Unboxing a null throws NullReferenceException, which is caught like a missing
                // key, so a null offset reads as 0.
                this.UtcOffset = (int)userJson["utc_offset"];
            }
            catch
            {
                this.UtcOffset = 0;
            }
            // time_zone is cast directly, so the key must exist even when its value is null.
            this.TimeZone = (string)userJson["time_zone"];
            try
            {
                // ToString turns any non-null value into text. A null or missing value throws
                // inside the try and gives an empty string, unlike the null that the other text
                // fields get.
                this.ProfileBackgroundImageUrl = userJson["profile_background_image_url"].ToString();
            }
            catch
            {
                this.ProfileBackgroundImageUrl = "";
            }

            try
            {
                this.ProfileBackgroundTile = (bool)userJson["profile_background_tile"];
            }
            catch
            {
                this.ProfileBackgroundTile = false;
            }

            try
            {
                this.ProfileUseBackgroundImage = (bool)userJson["profile_use_background_image"];
            }
            catch
            {
                this.ProfileUseBackgroundImage = false;
            }

            try
            {
                this.Notifications = (bool)userJson["notifications"];
            }
            catch
            {
                this.Notifications = false;
            }

            try
            {
                this.GeoEnabled = (bool)userJson["geo_enabled"];
            }
            catch
            {
                this.GeoEnabled = false;
            }

            try
            {
                this.Verified = (bool)userJson["verified"];
            }
            catch
            {
                this.Verified = false;
            }

            try
            {
                this.Following = (bool)userJson["following"];
            }
            catch
            {
                this.Following = false;
            }
            try
            {
                // Same int fallback: a missing key, a null or a non-int value gives 0.
                this.StatusesCount = (int)userJson["statuses_count"];
            }
            catch
            {
                this.StatusesCount = 0;
            }
            // lang is cast like the other strings, so the key must be present.
            this.Lang = (string)userJson["lang"];
            try
            {
                this.ContributorsEnabled = (bool)userJson["contributors_enabled"];
            }
            catch
            {
                this.ContributorsEnabled = false;
            }
            try
            {
                this.FollowRequestSent = (bool)userJson["follow_request_sent"];
            }
            catch
            {
                this.FollowRequestSent = false;
            }

            try
            {
                // listed_count uses the same boxed-int rule, defaulting to 0.
                this.ListedCount = (int)userJson["listed_count"];
            }
            catch
            {
                this.ListedCount = 0;
            }

            try
            {
                this.IsTranslator = (bool)userJson["is_translator"];
            }
            catch
            {
                this.IsTranslator = false;
            }

        }

        public TwitterUserInfo(XmlNode userNode)
        {
            // Enumerating the node yields its direct children. Only elements are read and unknown
            // names are skipped, so absent elements leave their defaults.
            foreach (XmlNode readNode in userNode)
            {
                if (readNode.NodeType == XmlNodeType.Element)
                {
                    if (readNode.LocalName == "id")
                    {
                        // The element text is stored unchanged; the JSON path reads id_str for the
                        // same property.
                        this.Id = readNode.InnerText;
                    }
                    else if (readNode.LocalName == "name")
                    {
                        this.UserName = readNode.InnerText;
                    }
                    else if (readNode.LocalName == "screen_name")
                    {
                        this.ScreenName = readNode.InnerText;
                    }
                    else if (readNode.LocalName == "location")
                    {
                        this.Location = readNode.InnerText;
                    }
                    else if (readNode.LocalName == "description")
                    {
                        this.Description = readNode.InnerText;
                    }
                    else if (readNode.LocalName == "profile_image_url")
                    {
                        this.ProfileImageUrl = readNode.InnerText;
                    }
                    else if (readNode.LocalName == "url")
                    {
                        this.Url = readNode.InnerText;
                    }
                    else if (readNode.LocalName == "protected")
                    {
                        // bool.Parse is not guarded for protected, profile_background_tile,
                        // profile_use_background_image, geo_enabled, verified,
                        // contributors_enabled or is_translator. Empty or non-boolean text in any
                        // of them throws out of the constructor.
                        this.ProtectedFlg = bool.Parse(readNode.InnerText);
                    }
                    else if (readNode.LocalName == "followers_count")
                    {
                        try
                        {
                            // int.Parse failures, such as an empty element or a number outside the
                            // int range, give 0 instead of throwing. The other counts and
                            // utc_offset behave the same way.
                            this.FollowersCount = int.Parse(readNode.InnerText);
                        }catch{
                            this.FollowersCount = 0;
                        }
                    }
                    else if (readNode.LocalName == "profile_background_color")
                    {
                        this.ProfileBackgroundColor = readNode.InnerText;
                    }
                    else if (readNode.LocalName == "profile_text_color")
                    {
                        this.ProfileTextColor = readNode.InnerText;
                    }
                    else if (readNode.LocalName == "profile_link_color")
                    {
                        this.ProfileLinkColor = readNode.InnerText;
                    }
                    else if (readNode.LocalName == "profile_sidebar_fill_color")
                    {
                        this.ProfileSidebarFillColor = readNode.InnerText;
                    }
                    else if (readNode.LocalName == "profile_sidebar_border_color")
                    {
                        this.ProfileSidebarBorderColor = readNode.InnerText;
                    }
                    else if (readNode.LocalName == "friends_count")
                    {
                        try
                        {
                            this.FriendsCount = int.Parse(readNode.InnerText);
                        }catch{
                            this.FriendsCount = 0;
                        }
                    }
                    else if (readNode.LocalName == "created_at")
                    {
                        // Unlike the counts, a created_at that does not match the pattern exactly
                        // throws out of the constructor.
                        this.CreatedTime = DateTime.ParseExact(readNode.InnerText, "ddd MMM dd HH:mm:ss K yyyy", DateTimeFormatInfo.InvariantInfo);
                    }
                    else if (readNode.LocalName == "favourites_count")
                    {
                        try
                        {
                            this.FavouritesCount = int.Parse(readNode.InnerText);
                        }catch{
                            this.FavouritesCount = 0;
                        }
                    }
                    else if (readNode.LocalName == "utc_offset")
                    {
                        try
                        {
                            this.UtcOffset = int.Parse(readNode.InnerText);
                        }catch{
                            this.UtcOffset = 0;
                        }
                    }
                    else if (readNode.LocalName == "time_zone")
                    {
                        this.TimeZone = readNode.InnerText;
                    }
                    else if (readNode.LocalName == "profile_background_image_url")
                    {
                        // Stored as the raw text. An empty element gives an empty string, and an
                        // absent one leaves null.
                        this.ProfileBackgroundImageUrl = readNode.InnerText;
                    }
                    else if (readNode.LocalName == "profile_background_tile")
                    {
                        this.ProfileBackgroundTile = bool.Parse(readNode.InnerText);
                    }
                    else if (readNode.LocalName == "profile_use_background_image")
                    {
                        this.ProfileUseBackgroundImage = bool.Parse(readNode.InnerText);
                    }
                    else if (readNode.LocalName == "notifications")
                    {
                        try
                        {
                            // notifications, following and follow_request_sent are guarded, so
                            // empty or odd text becomes false rather than throwing.
                            this.Notifications = bool.Parse(readNode.InnerText);
                        }
                        catch
                        {
                            this.Notifications = false;
                        }
                    }
                    else if (readNode.LocalName == "geo_enabled")
                    {
                        this.GeoEnabled = bool.Parse(readNode.InnerText);
                    }
                    else if (readNode.LocalName == "verified")
                    {
                        this.Verified = bool.Parse(readNode.InnerText);
                    }
                    else if (readNode.LocalName == "following")
                    {
                        try
                        {
                            this.Following = bool.Parse(readNode.InnerText);
                        }catch{
                            this.Following = false;
                        }
                    }
                    else if (readNode.LocalName == "statuses_count")
                    {
                        try
                        {
                            this.StatusesCount = int.Parse(readNode.InnerText);
                        }catch{
                            this.StatusesCount = 0;
                        }
                    }
                    else if (readNode.LocalName == "lang")
                    {
                        // An empty lang element gives an empty string, while a missing one leaves
                        // null.
                        this.Lang = readNode.InnerText;
                    }
                    else if (readNode.LocalName == "contributors_enabled")
                    {
                        this.ContributorsEnabled = bool.Parse(readNode.InnerText);
                    }
                    else if (readNode.LocalName == "follow_request_sent")
                    {
                        try
                        {
                            this.FollowRequestSent = bool.Parse(readNode.InnerText);
                        }catch{
                            this.FollowRequestSent = false;
                        }
                    }
                    else if (readNode.LocalName == "listed_count")
                    {
                        try
                        {
                            this.ListedCount = int.Parse(readNode.InnerText);
                        }
                        catch
                        {
                            this.ListedCount = 0;
                        }
                    }
                    else if (readNode.LocalName == "is_translator")
                    {
                        this.IsTranslator = bool.Parse(readNode.InnerText);
                    }
                }
            }
        }

        /// <summary>
        /// クローンです
        /// </summary>
        /// <returns></returns>
        public TwitterUserInfo clone()
        {
            // Copies every property by hand. All of them are value types or immutable strings, so
            // changing the copy never changes the original.
            TwitterUserInfo val = new TwitterUserInfo();
            val.ContributorsEnabled = this.ContributorsEnabled;
            val.CreatedTime = this.CreatedTime;
            val.Description = this.Description;
            val.FavouritesCount = this.FavouritesCount;
            val.FollowersCount = this.FollowersCount;
            val.Following = this.Following;
            val.FollowRequestSent = this.FollowRequestSent;
            val.FriendsCount = this.FriendsCount;
            val.GeoEnabled = this.GeoEnabled;
            val.Id = this.Id;
            val.IsTranslator = this.IsTranslator;
            val.Lang = this.Lang;
            val.ListedCount = this.ListedCount;
            val.Location = this.Location;
            val.Notifications = this.Notifications;
            val.ProfileBackgroundColor = this.ProfileBackgroundColor;
            val.ProfileBackgroundImageUrl = this.ProfileBackgroundImageUrl;
            val.ProfileBackgroundTile = this.ProfileBackgroundTile;
            val.ProfileImageUrl = this.ProfileImageUrl;
            val.ProfileLinkColor = this.ProfileLinkColor;
            val.ProfileSidebarBorderColor = this.ProfileSidebarBorderColor;
            val.ProfileSidebarFillColor = this.ProfileSidebarFillColor;
            val.ProfileTextColor = this.ProfileTextColor;
            val.ProfileUseBackgroundImage = this.ProfileUseBackgroundImage;
            val.ProtectedFlg = this.ProtectedFlg;
            val.ScreenName = this.ScreenName;
            val.StatusesCount = this.StatusesCount;
            val.TimeZone = this.TimeZone;
            val.Url = this.Url;
            val.UserName = this.UserName;
            val.UtcOffset = this.UtcOffset;
            val.Verified = this.Verified;
            return val;
        }

    }
}
