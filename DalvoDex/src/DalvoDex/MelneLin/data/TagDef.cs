/*
 * Holds a tag definition as a DataContract type: both properties are DataMember, so
 * DataContractSerializer round-trips them by property name, and any string, null included, is
 * stored unchanged.
 */
using System.Runtime.Serialization;

namespace DalvoDex.MelneLin.data
{
    /// <summary>
    /// タグ定義
    /// </summary>
    [DataContract]
    public class TagDef
    {
        // private
        private string _tagId;
        private string _tagName;

        // property
        [DataMember]
        public string tagId
        {
            get { return _tagId; }
            set { _tagId = value; }
        }

        [DataMember]
        public string tagName
        {
            get { return _tagName; }
            set { _tagName = value; }
        }
    }
}
