/*
 * Data contract with only a version string and a method name, the same two members as
 * JsonRequestInfo but without a param.
 */
using System.Runtime.Serialization;

namespace DalvoDex.MelneLin.data
{
    [DataContract]
    public class RequestInfo
    {
        // private
        private string _version;
        private string _method;

        // property
        [DataMember]
        public string version
        {
            get { return _version; }
            set { _version = value; }
        }

        [DataMember]
        public string method
        {
            get { return _method; }
            set { _method = value; }
        }
    }
}
