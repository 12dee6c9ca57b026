/*
 * Reports a server error as an Exception with an errorCode. The message-only constructor chains to
 * the two-argument one passing -1, and the private setter fixes the code after construction.
 */
using System;

namespace DalvoDex.MelneLin.exception
{
    /// <summary>
    /// MelneLinサーバがエラーを返したときの例外
    /// </summary>
    public class MelneLinException : Exception
    {
        /// <summary>
        /// サーバのエラーコード(ないときは-1)
        /// </summary>
        public int errorCode { get; private set; }

        public MelneLinException(String message) : this(-1, message)
        {
        }

        public MelneLinException(int errorCode, String message) : base(message)
        {
            this.errorCode = errorCode;
        }
    }
}
