namespace DalvoDex.overlay.NicoLiveAPI
{
    using System;

    public class NicoLiveUtils
    {
        /// <summary>
        /// 0x7b2 is 1970, so this is the Unix epoch in UTC terms.
        /// </summary>
        private static DateTime UNIX_EPOCH = new DateTime(0x7b2, 1, 1, 0, 0, 0, 0);

        public static long getUnixTime(DateTime dateTime)
        {
            dateTime = dateTime.ToUniversalTime();
            return (long) (((TimeSpan) (dateTime - UNIX_EPOCH)).TotalSeconds);
        }

        /// <summary>
        /// Adds 9 hours to the epoch, so the result is Japan local time: 0 gives 1970-01-01 09:00.
        /// </summary>
        public static DateTime getUnixDateTime(long lvalue)
        {
            DateTime time = new DateTime(0x7b2, 1, 1, 9, 0, 0);
            return time.AddSeconds((double) lvalue);
        }
    }
}
