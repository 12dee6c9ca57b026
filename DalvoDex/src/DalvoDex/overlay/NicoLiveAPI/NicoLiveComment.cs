/*
 * Turns one chat element of XML into a comment object. An anchored regex splits the element into
 * its attribute text and its body, and a second regex then walks each name="value" pair, which a
 * chain of name checks copies into the matching property. Number attributes that fail to parse
 * fall back to zero or false, and a bad date falls back to the default DateTime. The body and the
 * mail value are unescaped with UrlUtils.htmlUnsanitise. Input that does not match the chat
 * pattern leaves every property at its default.
 */
namespace DalvoDex.overlay.NicoLiveAPI
{
    using System;
    using System.Text.RegularExpressions;
    using System.Web;
    using DalvoDex.overlay.utils;

    /// <summary>
    /// One chat line parsed from its XML; any attribute that is missing or fails to parse keeps its
    /// default value.
    /// </summary>
    [Serializable]
    public class NicoLiveComment
    {
        public bool anonymity { get; set; }
        public string comment { get; set; }
        public DateTime date { get; set; }
        public long longDate { get; set; }
        public string mail { get; set; }
        public int no { get; set; }
        public string thread { get; set; }
        public string userId { get; set; }
        public int vpos { get; set; }
        public bool premium { get; set; }
        /// <summary>
        /// The pattern is anchored at both ends, so the whole string must be one chat element. For
        /// "&lt;chat no=\"5\"&gt;hi&lt;/chat&gt;" the attr group is no="5" and the comment group is
        /// hi. Because '.' does not match a newline here, a body with a line break fails the match
        /// and every property is left empty.
        /// </summary>
        private const string xml_chat = "^\\<chat (?<attr>(.*=\".*\")*)\\s*\\>(?<comment>.*)\\</chat\\>$";
        [NonSerialized]
        private static Regex regExChat = new Regex(xml_chat);
        [NonSerialized]
        private static Regex regExAttr = new Regex(xml_attr);
        /// <summary>
        /// The value group stops at the first quote. This lets each attribute in the shared
        /// attribute text match on its own instead of running on to the last quote.
        /// </summary>
        private const string xml_attr = "(?<paramName>[0-9^a-z_]*)=\"(?<paramValue>[^\"]*)\"";
        private const string attr_thread = "thread";
        private const string attr_no = "no";
        private const string attr_vpos = "vpos";
        private const string attr_date = "date";
        private const string attr_mail = "mail";
        private const string attr_user_id = "user_id";
        private const string attr_anonymity = "anonymity";
        private const string attr_premium = "premium";

        public NicoLiveComment()
        {
        }

        public NicoLiveComment(string xmldata)
        {
            Match match = regExChat.Match(xmldata);
            if (match.Success)
            {
                string attrText = match.Groups["attr"].ToString();

                int intValue;
                // The body is unescaped before any attribute is read. It is set even when no
                // attribute matches.
                comment = UrlUtils.htmlUnsanitise(match.Groups["comment"].ToString());

                System.Text.RegularExpressions.MatchCollection collection = regExAttr.Matches(attrText);

                // Pairs are applied in the order they appear, so a repeated name keeps its last
                // value. Names not listed below are skipped.
                foreach (Match item in collection)
                {
                    string paramName = item.Groups["paramName"].Value;
                    string paramValue = item.Groups["paramValue"].Value;

                    if (attr_thread.Equals(paramName))
                    {
                        thread = paramValue;
                    }
                    else if (attr_vpos.Equals(paramName))
                    {
                        try
                        {
                            vpos = int.Parse(paramValue);
                        }
                        catch (Exception)
                        {
                            vpos = 0;
                        }
                    }
                    else if (attr_no.Equals(paramName))
                    {
                        try
                        {
                            no = int.Parse(paramValue);
                        }
                        catch (Exception)
                        {
                            no = 0;
                        }
                    }
                    else if (attr_date.Equals(paramName))
                    {
                        try
                        {
                            long lDate = long.Parse(paramValue);
                            // The raw seconds go through getUnixDateTime, so date holds the
                            // shifted local time rather than UTC.
                            date = NicoLiveUtils.getUnixDateTime(lDate);
                        }
                        catch (Exception)
                        {
                            // An unparsable date gives new DateTime(), which is 0001-01-01 00:00.
                            date = new DateTime();
                        }
                    }
                    else if (attr_mail.Equals(paramName))
                    {
                        // mail carries the command words sent with the post, such as "184", so it
                        // is unescaped the same way as the body.
                        mail = UrlUtils.htmlUnsanitise(paramValue);
                    }
                    else if (attr_user_id.Equals(paramName))
                    {
                        userId = paramValue;
                    }
                    else if (attr_anonymity.Equals(paramName))
                    {
                        try
                        {
                            intValue = int.Parse(paramValue);

                            // Only the value 1 sets the flag; any other number or text leaves it
                            // false.
                            if (intValue == 1)
                            {
                                anonymity = true;
                            }
                            else
                            {
                                anonymity = false;
                            }
                        }
                        catch (Exception)
                        {
                            anonymity = false;
                        }
                    }
                    else if (attr_premium.Equals(paramName))
                    {
                        try
                        {
                            intValue = int.Parse(paramValue);
                            // Same rule as anonymity: only the number 1 sets premium, and any
                            // other value or unparsable text leaves it false.
                            if (intValue == 1)
                            {
                                premium = true;
                            }
                            else
                            {
                                premium = false;
                            }
                        }
                        catch (Exception)
                        {
                            premium = false;
                        }
                    }
                }
            }
        }
    }
}
