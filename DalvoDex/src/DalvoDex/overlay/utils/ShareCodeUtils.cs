/*
 * Validates shareware codes and decides whether a feature level is unlocked. shareCodeAnalyze
 * decodes a code with CodeLogic and rejects it unless it is for app id 2 with major version 3 or
 * higher. The isShareLevel overloads compare the decoded major version with the requested level,
 * and fall back to isTrial when no code is present.
 */
using System;
using evrolin.shareware;
using evrolin.shareware.data;
using DalvoDex.overlay.data;

namespace DalvoDex.overlay.utils
{
    public class ShareCodeUtils
    {
        public const int allowAppId = 2;
        public const int minMajorVersion = 3;
        public const int trialLimitDay = 14;

        public static AnalyzeInfo shareCodeAnalyze(string shareCode)
        {
            CodeLogic logic = new CodeLogic();
            AnalyzeInfo info = logic.codeAnalyze(shareCode);
            // Both checks throw the same message, so callers cannot tell which one failed.
            if (info.appId != allowAppId) throw new Exception("不正なシェアウェアコードです。");
            if (info.majorVersion < minMajorVersion) throw new Exception("不正なシェアウェアコードです。");
            return info;
        }

        public static bool isShareLevel3(OptionInfo optionInfo, DateTime startDate) 
        {
            if (optionInfo.shareCodeAnalyze == null)
            {
                if (isTrial(optionInfo.trialDate, startDate)) return true;
                return false;
            }
            return isShareLevel(optionInfo.shareCodeAnalyze, optionInfo.trialDate, startDate, 3);
        }

        public static bool isShareLevel3(AnalyzeInfo analyzeinfo, DateTime trialDate, DateTime startDate)
        {
            return isShareLevel(analyzeinfo, trialDate, startDate, 3);
        }

        public static bool isShareLevel4(OptionInfo optionInfo, DateTime startDate)
        {
            if (optionInfo.shareCodeAnalyze == null)
            {
                if (isTrial(optionInfo.trialDate, startDate)) return true;
                return false;
            }
            return isShareLevel(optionInfo.shareCodeAnalyze, optionInfo.trialDate, startDate, 4);
        }

        /// <summary>
        /// A code for another app fails whatever the trial dates. For this app, major version 4
        /// passes levels 3 and 4, while version 3 passes only level 3.
        /// </summary>
        public static bool isShareLevel(AnalyzeInfo analyzeinfo, DateTime trialDate, DateTime startDate, int nLevel)
        {
            if (analyzeinfo == null)
            {
                if (isTrial(trialDate, startDate)) return true;
                return false;
            }
            if (analyzeinfo.appId != allowAppId) return false;
            if (analyzeinfo.majorVersion >= nLevel) return true;
            return false;
        }

        /// <summary>
        /// True while trialDate has not passed, or when startDate is not later than trialDate. A
        /// session that began on or before trialDate keeps counting as trial after trialDate
        /// passes.
        /// </summary>
        public static bool isTrial(DateTime trialDate, DateTime startDate)
        {
            if ((((TimeSpan)(trialDate - DateTime.Now)).TotalMilliseconds >= 0))
            {
                return true;
            }
            else if ((((TimeSpan)(trialDate - startDate)).TotalMilliseconds >= 0))
            {
                return true;
            }

            return false;
        }

    }
}
