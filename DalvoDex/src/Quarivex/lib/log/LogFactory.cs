/*
 * Keeps one table of Logger objects keyed by string, shared by the whole process through static
 * state. addLog stores an entry or replaces it, and getLog reads it back, returning null for a key
 * that was never registered.
 */
namespace Quarivex.lib.log
{
    using System;
    using System.Collections;

    public class LogFactory
    {
        private static System.Collections.Hashtable logHash = new Hashtable();
        /// <summary>
        /// Loggerを登録させる
        /// </summary>
        /// <param name="key"></param>
        /// <param name="logger"></param>
        public static void addLog(String key , Logger logger)
        {
            // Registering a second logger under a key that already exists replaces the first one,
            // so the latest call wins.
            if (logHash.ContainsKey(key))
            {
                logHash[key] = logger;
            }
            else
            {
                logHash.Add(key, logger);
            }
        }
        /// <summary>
        /// Loggerを取得させる
        /// </summary>
        /// <param name="key">キー</param>
        /// <returns>Logger</returns>
        public static Logger getLog(String key)
        {
            if (logHash.ContainsKey(key))
            {
                return logHash[key] as Logger;
            }
            return null;
        }

    }
}
