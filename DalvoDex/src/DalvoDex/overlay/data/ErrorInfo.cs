/*
 * Keeps the last error code and message in one eagerly created instance shared through Instance.
 * setErrorInfo overwrites both values, and ClearError restores 0 and an empty string, the same
 * state the private constructor starts from.
 */
using System;

namespace DalvoDex.overlay.data
{
    public sealed class ErrorInfo
    {

        private int errorcode;
        private string errormessage;

        private static ErrorInfo instance = new ErrorInfo();

        public static ErrorInfo Instance
        {
            get { return instance; }
        }

        private ErrorInfo() 
        {
            errorcode = 0;
            errormessage = "";
        }

        public void ClearError()
        {
            errorcode = 0;
            errormessage = "";
        }

        public void setErrorInfo(int code, String errormsg)
        {
            this.errorcode = code;
            this.errormessage = errormsg;
        }

        public int ErrorCode
        {
            get { return this.errorcode; }
        }

        public String ErrorMessage
        {
            get { return this.errormessage; }
        }

    }
}
