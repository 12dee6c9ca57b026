/*
 * Data contract pairing a numeric error code with a message. JsonResponseInfo uses it for its
 * error member.
 */
using System.Runtime.Serialization;

namespace DalvoDex.MelneLin.data
{
    [DataContract]
    public class ErrorInfo
    {
        // private
        private int _code;
        private string _message;

        // property
        [DataMember]
        public int code
        {
            get { return _code; }
            set { _code = value; }
        }

        [DataMember]
        public string message
        {
            get { return _message; }
            set { _message = value; }
        }
    }
}
