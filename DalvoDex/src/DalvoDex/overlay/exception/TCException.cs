/*
 * An exception type that carries a message and, optionally, the exception that caused it.
 */
using System;

namespace DalvoDex.overlay.exception
{
    public class TCException : Exception
    {
        public TCException(String message) : base(message)
        {
            
        }

        public TCException(String message, Exception e)
            : base(message, e)
        {

        }
    }
}
