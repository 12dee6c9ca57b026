namespace Quarivex.lib.twitter
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using System.Web.Script.Serialization;
    using System.Xml;

    /// <summary>
    /// 記録したTwitterのファイルを読み、TwitterStatusのリストにする。
    /// JSONは検索結果(statuses配列)を1行に1件、またはファイル全体で1件。
    /// XMLは&lt;status&gt;要素、または旧検索APIのAtomの&lt;entry&gt;要素。
    /// </summary>
    public class TwitterDataAnalyzer
    {
        public TwitterDataAnalyzer()
        {
        }

        /// <summary>
        /// JSON形式の記録ファイルを読み込む
        /// </summary>
        public List<TwitterStatus> loadTwitterJsonFile(string fileName)
        {
            List<TwitterStatus> result = new List<TwitterStatus>();
            // The whole file is read once so the fallback below can parse the same text again.
            string text = File.ReadAllText(fileName, Encoding.UTF8);
            try
            {
                // Blank or whitespace-only lines are skipped.
                foreach (string line in text.Split('\n'))
                {
                    if (line.Trim().Length > 0)
                    {
                        // If any line fails to parse, for example in a pretty-printed file,
                        // everything gathered so far is dropped and the whole text is parsed as
                        // one document. An error in that second pass reaches the caller.
                        addJsonStatuses(line, result);
                    }
                }
            }
            catch (Exception)
            {
                // 1行1件でなければファイル全体を1件として読む
                result.Clear();
                addJsonStatuses(text, result);
            }
            return result;
        }

        /// <summary>
        /// 検索結果のJSON(statuses配列)1件のステータスをリストに加える
        /// </summary>
        public void addJsonStatuses(string json, List<TwitterStatus> result)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            // Raised to the maximum because the default limit would reject a large file parsed as
            // a whole.
            serializer.MaxJsonLength = Int32.MaxValue;
            Dictionary<string, object> jsDict = serializer.Deserialize<Dictionary<string, object>>(json);
            // A JSON null, or an object without "statuses", adds nothing and raises no error.
            if (jsDict == null || !jsDict.ContainsKey("statuses")) return;
            // Assumes "statuses" is an array of objects; anything else throws here.
            foreach (object status in (ArrayList)jsDict["statuses"])
            {
                result.Add(new TwitterStatus((Dictionary<string, object>)status));
            }
        }

        /// <summary>
        /// XML(Atom)形式の記録ファイルを読み込む
        /// </summary>
        public List<TwitterStatus> loadTwitterAtomFile(string fileName)
        {
            List<TwitterStatus> result = new List<TwitterStatus>();
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            // A file may hold both kinds. Status elements come first in the result, then entries.
            foreach (XmlNode node in doc.GetElementsByTagName("status"))
            {
                result.Add(new TwitterStatus(node));
            }
            // The "*" namespace matches entry elements in any namespace, including the Atom one.
            foreach (XmlNode node in doc.GetElementsByTagName("entry", "*"))
            {
                result.Add(createAtomStatus(node));
            }
            return result;
        }

        /// <summary>
        /// Atomのentryをステータスにする。author/nameは「スクリーン名 (名前)」
        /// </summary>
        private TwitterStatus createAtomStatus(XmlNode entry)
        {
            // Fields that the entry does not carry keep their default values.
            TwitterStatus status = new TwitterStatus();
            status.UserInfo = new TwitterUserInfo();
            foreach (XmlNode node in entry.ChildNodes)
            {
                switch (node.LocalName)
                {
                    case "published":
                        // The time is read as UTC, then converted to local time.
                        status.CreateDate = DateTime.Parse(node.InnerText, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal).ToLocalTime();
                        break;
                    case "id":
                        // Only the text after the last colon is kept, so "abc:123" gives 123. Text
                        // that is not a number gives an id of 0.
                        string id = node.InnerText.Substring(node.InnerText.LastIndexOf(':') + 1);
                        decimal decId;
                        status.Id = decimal.TryParse(id, out decId) ? decId : 0;
                        break;
                    case "title":
                        status.Text = node.InnerText;
                        break;
                    case "author":
                        foreach (XmlNode author in node.ChildNodes)
                        {
                            if (author.LocalName != "name") continue;
                            string name = author.InnerText;
                            // "foo (Foo Bar)" gives screen name "foo" and name "Foo Bar". Without
                            // " (" both get the whole text.
                            int index = name.IndexOf(" (");
                            status.UserInfo.ScreenName = index == -1 ? name : name.Substring(0, index);
                            status.UserInfo.UserName = index == -1 ? name : name.Substring(index + 2).TrimEnd(')');
                            // Atom gives no numeric user id, so the screen name stands in as the
                            // id.
                            status.UserInfo.Id = status.UserInfo.ScreenName;
                        }
                        break;
                    case "link":
                        // Only the link with rel="image" sets the profile image. A link without
                        // rel is ignored.
                        if ("image".Equals(node.Attributes["rel"] == null ? null : node.Attributes["rel"].Value))
                        {
                            status.UserInfo.ProfileImageUrl = node.Attributes["href"].Value;
                        }
                        break;
                }
            }
            return status;
        }
    }
}
