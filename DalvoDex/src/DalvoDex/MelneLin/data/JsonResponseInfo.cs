/*
 * Generic data contract for a response envelope: a version string, an integer status, an ErrorInfo
 * and a typed result of T. All four are DataMembers.
 */
using System.Runtime.Serialization;

namespace DalvoDex.MelneLin.data
{
    [DataContract]
    public class JsonResponseInfo<T>
    {
        // private
        private string _version;
        private int _status;
        /// <summary>
        /// error and result are independent members and nothing here ties them to status. Readers
        /// must check status or error themselves before trusting result.
        /// </summary>
        private ErrorInfo _error;
        private T _result;

        // property
        [DataMember]
        public string version
        {
            get { return _version; }
            set { _version = value; }
        }

        [DataMember]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }

        [DataMember]
        public ErrorInfo error
        {
            get { return _error; }
            set { _error = value; }
        }

        [DataMember]
        public T result
        {
            get { return _result; }
            set { _result = value; }
        }
    }
}
