/*
 * Generic data contract for a request envelope: a version string, a method name and a typed param
 * of T. All three are serialized under their property names.
 */
using System.Runtime.Serialization;

namespace DalvoDex.MelneLin.data
{
    [DataContract]
    public class JsonRequestInfo<T>
    {
        // private
        private string _version;
        private string _method;
        /// <summary>
        /// For param to round-trip, T must be a type the data contract serializer in use can
        /// handle.
        /// </summary>
        private T _param;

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

        [DataMember]
        public T param
        {
            get { return _param; }
            set { _param = value; }
        }
    }
}
