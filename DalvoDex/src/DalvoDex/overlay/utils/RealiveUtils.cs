/*
 * Static helpers for the overlay's sessions, histories and templates. Each of the three ID
 * builders joins a fixed key prefix, the given name and the current local time. It hashes that
 * with SHA-1 and returns a short type prefix plus the first ten hash bytes in hex, so uniqueness
 * rests on the clock. commandAnalyze turns a space-separated command string into position, size
 * and color settings, using TenUtils for '#' colors and getFontColor for the configured default.
 * The other methods pick a thread from a candidate list, turn a session's next run into a one-time
 * schedule, and start a record history from such a schedule; none of them share mutable state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DalvoDex.overlay.data;
using Quarivex.lib.lib2ch;
using System.Windows.Forms;
using System.Windows;
using System.Drawing;
using System.Runtime.Remoting;
using System.Security.Cryptography;

namespace DalvoDex.overlay.utils
{
    public class RealiveUtils
    {
        public const string twitterConsumerKey = "YOUR_TWITTER_CONSUMER_KEY";
        public const string twitterConsumerSecret = "YOUR_TWITTER_CONSUMER_SECRET";
        public const string twitterUserId = "000000000";

        /// <summary>
        /// Builds the hash input for createRealiveId. The time part makes repeated calls with the
        /// same name differ, but two calls within the same clock tick give the same string and
        /// therefore the same ID.
        /// </summary>
        private static string createSessionKeyString(string realiveName)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(key_prefix).Append(realiveName);
            // Era, year through seconds, then up to seven fraction-of-second digits; 'F' drops
            // trailing zeros, so the length of this part varies.
            sb.Append(DateTime.Now.ToString("gyyyyMMddHHmmssFFFFFFF"));
            return sb.ToString();
        }

        /// <summary>
        /// Returns "tc" followed by 20 lowercase hex characters, 22 in all: each of the first 10 of
        /// SHA-1's 20 bytes becomes two digits, so a hash starting 0x0A, 0xFF yields "tc0aff...".
        /// The key is encoded as UTF-8 before hashing, and a null name is appended as nothing by
        /// StringBuilder.
        /// </summary>
        public static string createRealiveId(string realiveName)
        {
            string stKey = createSessionKeyString(realiveName);

            SHA1CryptoServiceProvider osha1 = new SHA1CryptoServiceProvider();
            byte[] abyData = System.Text.Encoding.UTF8.GetBytes(stKey);
            byte[] abyHash = osha1.ComputeHash(abyData); 

            StringBuilder sb = new StringBuilder(realive_prefix);
            int index = 0;
            foreach (byte by1 in abyHash)
            {
                sb.Append(by1.ToString( "x2" ));
                // The pre-increment stops the loop right after the tenth byte is appended.
                if (++index == 10) break;
            }

            return sb.ToString();            
        }

        /// <summary>
        /// Same scheme as createSessionKeyString with a different key prefix, so a history ID and a
        /// session ID made from the same name at the same instant still hash differently.
        /// </summary>
        private static string createHistoryKeyString(string realiveName)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(history_keyprefix).Append(realiveName);
            sb.Append(DateTime.Now.ToString("gyyyyMMddHHmmssFFFFFFF"));
            return sb.ToString();
        }

        /// <summary>
        /// Same truncation as createRealiveId, giving "hc" plus 20 hex characters.
        /// </summary>
        public static string createHistoryId(string realiveName)
        {
            string stKey = createHistoryKeyString(realiveName);

            SHA1CryptoServiceProvider osha1 = new SHA1CryptoServiceProvider();
            byte[] abyData = System.Text.Encoding.UTF8.GetBytes(stKey);
            byte[] abyHash = osha1.ComputeHash(abyData); 

            StringBuilder sb = new StringBuilder(history_prefix);
            int index = 0;
            foreach (byte by1 in abyHash)
            {
                sb.Append(by1.ToString( "x2" ));
                if (++index == 10) break;
            }

            return sb.ToString();            
        }

        private static string createTemplateKeyString(string realiveName)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(template_keyprefix).Append(realiveName);
            sb.Append(DateTime.Now.ToString("gyyyyMMddHHmmssFFFFFFF"));
            return sb.ToString();
        }

        /// <summary>
        /// Same truncation with the "tmp" prefix, so template IDs are 23 characters long.
        /// </summary>
        public static string createTemplateId(string templateName)
        {
            string stKey = createTemplateKeyString(templateName);

            SHA1CryptoServiceProvider osha1 = new SHA1CryptoServiceProvider();
            byte[] abyData = System.Text.Encoding.UTF8.GetBytes(stKey);
            byte[] abyHash = osha1.ComputeHash(abyData); 

            StringBuilder sb = new StringBuilder(template_prefix);
            int index = 0;
            foreach (byte by1 in abyHash)
            {
                sb.Append(by1.ToString( "x2" ));
                if (++index == 10) break;
            }

            return sb.ToString();            
        }

        /// <summary>
        /// Flags a history as failed when either date was never set or no file was recorded; any
        /// one condition is enough. fileList must not be null, or the Count check throws.
        /// </summary>
        public static bool isErrorRealive(RealiveHistory realiveHistory)
        {
            bool res = false;
            // Year 1 at midnight is the default DateTime value and equals DateTime.MinValue.
            DateTime dt00 = new DateTime(1, 1, 1, 0, 0, 0);
            if (realiveHistory.startDate == dt00) res = true;
            if (realiveHistory.endDate == dt00) res = true;
            if (realiveHistory.fileList.Count == 0) res = true;
            return res;
        }

        /// <summary>
        /// The type prefixes start each generated ID. The key prefixes go only into the hash input,
        /// so changing one changes every future ID but not its length.
        /// </summary>
        private const string realive_prefix = "tc";
        private const string key_prefix = "dalvodex_overlay";
        private const string history_prefix = "hc";
        private const string history_keyprefix = "dalvodex_history";
        private const string template_prefix = "tmp";
        private const string template_keyprefix = "dalvodex_template";

        #region コマンド関係
        /// <summary>
        /// Reads tokens separated by single spaces, lowercases them and applies each known word.
        /// Unknown tokens are ignored, and a later token of the same kind overrides an earlier one,
        /// so "red shita blue" ends with blue text at the bottom. The color always starts from the
        /// option's configured color. Position and size keep whatever RealiveCommandInfo starts
        /// with unless a token sets them.
        /// </summary>
        public static RealiveCommandInfo commandAnalyze(string stCommand, OptionInfo optionInfo)
        {
            RealiveCommandInfo rcInfo = new RealiveCommandInfo();
            // Empty or all-space commands get only the default color. The null test must come
            // first, since Trim on null throws.
            if (stCommand == null || stCommand.Trim().Length == 0)
            {
                rcInfo.commentColor = getFontColor(optionInfo.commentColor);
                return rcInfo;
            }

            int j;
            int i = 0;
            string st;

            rcInfo.commentColor = getFontColor(optionInfo.commentColor);

            while (i < stCommand.Length)
            {
                // Two adjacent spaces produce an empty token, which matches no case and fails the
                // color pattern, so it is skipped.
                j = stCommand.IndexOf(' ', i);
                if (j != -1)
                {
                    // For "ue #FF0000": the first pass has i=0, j=2 and gives "ue"; the second has
                    // i=3, j=-1 and gives "#ff0000". Lowercasing also suits NToByte, whose digit
                    // table is lowercase.
                    st = stCommand.Substring(i, j - i).ToLower();
                }
                else
                {
                    st = stCommand.Substring(i).ToLower();
                }

                switch (st)
                {
                    case "ue":
                        rcInfo.viewPos = CommentViewMode.ue;
                        rcInfo.isDefaultViewPos = false;
                        break;
                    case "shita":
                        rcInfo.viewPos = CommentViewMode.shita;
                        rcInfo.isDefaultViewPos = false;
                        break;
                    case "big":
                        rcInfo.fontSize = CommentSizeMode.big;
                        rcInfo.isDefaultFontSize = false;
                        break;
                    case "small":
                        rcInfo.fontSize = CommentSizeMode.small;
                        rcInfo.isDefaultFontSize = false;
                        break;
                    case "white":
                        rcInfo.commentColor = Color.White;
                        rcInfo.isDefaultColor = false;
                        break;
                    case "red":
                        rcInfo.commentColor = Color.Red;
                        rcInfo.isDefaultColor = false;
                        break;
                    case "pink":
                        rcInfo.commentColor = Color.Pink;
                        rcInfo.isDefaultColor = false;
                        break;
                    case "orange":
                        rcInfo.commentColor = Color.Orange;
                        rcInfo.isDefaultColor = false;
                        break;
                    case "yellow":
                        rcInfo.commentColor = Color.Yellow;
                        rcInfo.isDefaultColor = false;
                        break;
                    case "green":
                        rcInfo.commentColor = Color.Green;
                        rcInfo.isDefaultColor = false;
                        break;
                    case "cyan":
                        rcInfo.commentColor = Color.Cyan;
                        rcInfo.isDefaultColor = false;
                        break;
                    case "blue":
                        rcInfo.commentColor = Color.Blue;
                        rcInfo.isDefaultColor = false;
                        break;
                    case "purple":
                        rcInfo.commentColor = Color.Purple;
                        rcInfo.isDefaultColor = false;
                        break;
                    case "black":
                        rcInfo.commentColor = Color.Black;
                        rcInfo.isDefaultColor = false;
                        break;
                    default:
                        // Any other token is tried as a '#' color. IsMatch is not anchored, and
                        // colorFromStr throws unless the token begins with '#'; nothing in this
                        // method catches that exception.
                        if (TenUtils.regExColor.IsMatch(st))
                        {
                            rcInfo.commentColor = TenUtils.colorFromStr(st);
                            rcInfo.isDefaultColor = false;
                        }
                        break;
                }

                if (j != -1)
                {
                    i = j + 1;
                }
                else
                {
                    // スペースがここ以降になかった場合はjは-1なのでここで終わる。
                    i = stCommand.Length;
                }
            }

            return rcInfo;
        }

        /// <summary>
        /// Case-sensitive match on the ten color names; any other value, null included, falls
        /// through to white. Unlike TenUtils.getCommentColor, black is pure black here and '#'
        /// values are not parsed.
        /// </summary>
        public static Color getFontColor(string stColor)
        {
            Color fontColor = Color.White;

            switch (stColor)
            {
                case "white":
                    fontColor = Color.White;
                    break;
                case "red":
                    fontColor = Color.Red;
                    break;
                case "pink":
                    fontColor = Color.Pink;
                    break;
                case "orange":
                    fontColor = Color.Orange;
                    break;
                case "yellow":
                    fontColor = Color.Yellow;
                    break;
                case "green":
                    fontColor = Color.Green;
                    break;
                case "cyan":
                    fontColor = Color.Cyan;
                    break;
                case "blue":
                    fontColor = Color.Blue;
                    break;
                case "purple":
                    fontColor = Color.Purple;
                    break;
                case "black":
                    fontColor = Color.Black;
                    break;
            }

            return fontColor;
        }

        #endregion

        #region スレ
        /// <summary>
        /// Chooses the next thread from threadInfoList. It skips the thread passed in (matched by
        /// datFile) and, except on the sc board type, any thread with a count of 1000 or more. The
        /// first remaining entry is the starting pick, and later entries replace it only when
        /// strictly better, so ties keep the earlier one: counts 200, 500, 500 under "most" pick
        /// the first 500. Returns null for an empty list, when every entry is skipped, or when
        /// anything inside throws, because the catch swallows all exceptions.
        /// </summary>
        public static ThreadInfo threadAutoSelect(RealiveHistory realiveHistory, ThreadInfo threadInfo, List<ThreadListInfo> threadInfoList)
        {
            ThreadListInfo autoListInfo = null;
            ThreadInfo autoInfo = null;
            try
            {
                // A silent session has nobody to ask, so it follows its own selection mode.
                Option2ch option2ch = realiveHistory.optionInfo.option2ch(realiveHistory.realiveInfo.liveMedia.boardInfo.boardType);
                AutoThreadSelectMode selectMode = realiveHistory.realiveInfo.realiveRunMode == RealiveRunMode.silent
                    ? option2ch.silentSelectMode : option2ch.autoThreadSelectMode;
                // Checked inside the try, so a null list also ends in the catch and returns null.
                if (threadInfoList.Count == 0) return null;
                foreach (ThreadListInfo info in threadInfoList)
                {
                    // read.cgiがログ落ち、激重レスばかりを取ってしまうのを防止
                    if (realiveHistory.realiveInfo.liveMedia.boardType != Board2chType.sc &&
                        info.count >= 1000) continue;
                    
                    if (threadInfo != null)
                    {
                        if (threadInfo.datFile.Equals(info.datFile)) continue;
                    }

                    // The first entry that survives the filters seeds the comparison.
                    if (autoListInfo == null) 
                    {
                        autoListInfo = info;
                        continue;
                    }
                    // "newest" keeps the larger createDate, "oldest" the smaller one. An unknown
                    // mode keeps the first candidate.
                    switch (selectMode)
                    {
                        case AutoThreadSelectMode.newest:
                            if (autoListInfo.createDate < info.createDate) autoListInfo = info;
                            break;
                        case AutoThreadSelectMode.oldest:
                            if (autoListInfo.createDate > info.createDate) autoListInfo = info;
                            break;
                        case AutoThreadSelectMode.most:
                            if (autoListInfo.count < info.count) autoListInfo = info;
                            break;
                        case AutoThreadSelectMode.fewest:
                            if (autoListInfo.count > info.count) autoListInfo = info;
                            break;
                    }
                }
                if (autoListInfo != null) autoInfo = new ThreadInfo(autoListInfo);
            }
            catch
            {
            }
            return autoInfo;
        }

        #endregion

        #region 放送（一回の分）
        /// <summary>
        /// Turns a recurring session's next run into a one-time session. The copy keeps the source
        /// Id, starts and ends at nextRealiveDate's times with automatic start and end, and has its
        /// daily and weekly schedules cleared so only the once settings apply. nextRealiveDate and
        /// the copy's scheduleInfo must not be null.
        /// </summary>
        public static RealiveInfo createOnceRealiveInfo(RealiveInfo realiveInfo)
        {
            NextRealiveDateInfo dateInfo = realiveInfo.nextRealiveDate;
            RealiveInfo createInfo = realiveInfo.clone();
            createInfo.Id = realiveInfo.Id;
            createInfo.scheduleInfo.scheduleMode = RealiveScheduleMode.once;
            createInfo.scheduleInfo.once = new OnceScheduleInfo();
            createInfo.scheduleInfo.once.liveDateFlag = true;
            createInfo.scheduleInfo.once.liveDate = dateInfo.startDate;
            createInfo.scheduleInfo.once.autoStartMode = true;
            createInfo.scheduleInfo.once.autoEndMode = true;
            createInfo.scheduleInfo.once.isEndDate = true;
            createInfo.scheduleInfo.once.endDate = dateInfo.endDate;
            createInfo.scheduleInfo.daily = null;
            createInfo.scheduleInfo.weekly = null;

            return createInfo;
        }
        #endregion

        #region 録画保存
        /// <summary>
        /// Starts a record entry from a history whose session uses a once schedule, such as one
        /// built by createOnceRealiveInfo. scheduleInfo.once must be set or this throws. Start and
        /// end are both set to the once liveDate.
        /// </summary>
        public static RecordHistory createRecordHistory(RealiveHistory realiveHistory)
        {
            RecordHistory info = new RecordHistory();
            info.historyId = realiveHistory.historyId;
            info.startDate = realiveHistory.realiveInfo.scheduleInfo.once.liveDate;
            info.endDate = realiveHistory.realiveInfo.scheduleInfo.once.liveDate;
            return info;
        }
        #endregion
    }
}
