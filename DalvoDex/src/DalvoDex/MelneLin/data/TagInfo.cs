/*
 * Links a TagDef to the item named by realiveId and adds a tagIndex and a createDate. Each
 * property is a DataMember whose setter only stores the value, so any index is accepted and an
 * unset createDate serializes as default(DateTime). Because tag holds a reference, edits to that
 * TagDef show through every TagInfo that shares it.
 */
using System;
using System.Runtime.Serialization;

namespace DalvoDex.MelneLin.data
{
    /// <summary>
    /// 実況に付けられたタグ情報
    /// </summary>
    [DataContract]
    public class TagInfo
    {
        // private
        private TagDef _tag;
        private string _realiveId;
        private int _tagIndex;
        private DateTime _createDate;

        // property
        [DataMember]
        public TagDef tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        [DataMember]
        public string realiveId
        {
            get { return _realiveId; }
            set { _realiveId = value; }
        }

        [DataMember]
        public int tagIndex
        {
            get { return _tagIndex; }
            set { _tagIndex = value; }
        }

        [DataMember]
        public DateTime createDate
        {
            get { return _createDate; }
            set { _createDate = value; }
        }
    }
}
