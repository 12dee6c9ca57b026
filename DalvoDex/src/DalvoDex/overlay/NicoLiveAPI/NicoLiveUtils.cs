/*
 * Converts between DateTime values and whole Unix seconds.
 */
namespace DalvoDex.overlay.NicoLiveAPI
{
    using System;

    public class NicoLiveUtils
    {
        private static DateTime UNIX_EPOCH = new DateTime(1970, 1, 1, 0, 0, 0, 0);

        public static long getUnixTime(DateTime dateTime)
        {
            // The value is converted to UTC first, then truncated, so 90.7 seconds past the epoch
            // gives 90.
            dateTime = dateTime.ToUniversalTime();
            return (long)(dateTime - UNIX_EPOCH).TotalSeconds;
        }

        public static DateTime getUnixDateTime(long unixSeconds)
        {
            // The base sits nine hours past the epoch, so an input of 0 yields 09:00 on the epoch
            // day.
            DateTime time = new DateTime(1970, 1, 1, 9, 0, 0);
            return time.AddSeconds(unixSeconds);
        }
    }
}
