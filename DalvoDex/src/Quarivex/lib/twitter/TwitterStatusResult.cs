/*
 * Wraps one search reply: the raw JSON, the parsed statuses, and the remaining-count and
 * reset-time values copied from the OAuth layer. clone makes an independent copy of all of these.
 */
namespace Quarivex.lib.twitter
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class TwitterStatusResult
    {
        public string jsonData { get; set; }
        /// <summary>
        /// Left out of serialization, so a deserialized result can hold null here. clone treats
        /// that as an empty list.
        /// </summary>
        [NonSerialized]
        public List<TwitterStatus> resultList;
        public DateTime ResetTime { get; set; }
        public int RemainCount { get; set; }

        public TwitterStatusResult()
        {
            resultList = new List<TwitterStatus>();
        }

        public TwitterStatusResult clone()
        {
            TwitterStatusResult retData = new TwitterStatusResult();
            retData.RemainCount = this.RemainCount;
            retData.ResetTime = this.ResetTime;
            retData.jsonData = this.jsonData;
            foreach (TwitterStatus status in this.resultList ?? new List<TwitterStatus>())
            {
                TwitterStatus setData = new TwitterStatus();
                setData = status.clone();
                retData.resultList.Add(setData);
            }
            return retData;
        }
    }
}
