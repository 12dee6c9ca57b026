/*
 * Data contract for a realive record. It holds an id, name and description, start and end dates,
 * the creating and last-editing accounts, and timestamps. It also holds media, reserve and record
 * lists, tags in two forms, a thumbnail id and URL, and an integer permission. Every property is a
 * DataMember. The constructor creates only the two tag lists; media, the account references and
 * the reserve and record lists start null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DalvoDex.MelneLin.data
{
    [DataContract]
    public class RealiveApiInfo
    {
        // private
        private string _realiveId;
        private string _realiveName;
        private string _description;
        /// <summary>
        /// startDate and endDate are not checked against each other, so endDate can be earlier than
        /// startDate.
        /// </summary>
        private DateTime _startDate;
        private DateTime _endDate;
        /// <summary>
        /// createUser and lastEditorUser are separate references and may point to the same
        /// AccountInfo object.
        /// </summary>
        private AccountInfo _createUser;
        private AccountInfo _lastEditorUser;
        private DateTime _createDate;
        private DateTime _modifyDate;
        private RealiveMediaInfo _media;
        /// <summary>
        /// reserveList and recordList are not created by the constructor, so both are null until
        /// assigned or filled from serialized input.
        /// </summary>
        private List<RealiveReserveInfo> _reserveList;
        private List<RecordInfo> _recordList;
        /// <summary>
        /// Tags are kept in two parallel forms, plain strings and TagInfo objects. Nothing here
        /// keeps the two lists in step.
        /// </summary>
        private List<string> _tagList;
        private List<TagInfo> _tagInfoList;
        private string _thumbnailId;
        private string _thumbnailUrl;
        /// <summary>
        /// permission accepts any int, and no values are defined in this class.
        /// </summary>
        private int _permission;

        // property
        [DataMember]
        public string realiveId
        {
            get { return _realiveId; }
            set { _realiveId = value; }
        }

        [DataMember]
        public string realiveName
        {
            get { return _realiveName; }
            set { _realiveName = value; }
        }

        [DataMember]
        public string description
        {
            get { return _description; }
            set { _description = value; }
        }

        [DataMember]
        public DateTime startDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }

        [DataMember]
        public DateTime endDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }

        [DataMember]
        public AccountInfo createUser
        {
            get { return _createUser; }
            set { _createUser = value; }
        }

        [DataMember]
        public AccountInfo lastEditorUser
        {
            get { return _lastEditorUser; }
            set { _lastEditorUser = value; }
        }

        [DataMember]
        public DateTime createDate
        {
            get { return _createDate; }
            set { _createDate = value; }
        }

        [DataMember]
        public DateTime modifyDate
        {
            get { return _modifyDate; }
            set { _modifyDate = value; }
        }

        [DataMember]
        public RealiveMediaInfo media
        {
            get { return _media; }
            set { _media = value; }
        }

        [DataMember]
        public List<RealiveReserveInfo> reserveList
        {
            get { return _reserveList; }
            set { _reserveList = value; }
        }

        [DataMember]
        public List<RecordInfo> recordList
        {
            get { return _recordList; }
            set { _recordList = value; }
        }

        [DataMember]
        public List<string> tagList
        {
            get { return _tagList; }
            set { _tagList = value; }
        }

        [DataMember]
        public List<TagInfo> tagInfoList
        {
            get { return _tagInfoList; }
            set { _tagInfoList = value; }
        }

        [DataMember]
        public string thumbnailId
        {
            get { return _thumbnailId; }
            set { _thumbnailId = value; }
        }

        [DataMember]
        public string thumbnailUrl
        {
            get { return _thumbnailUrl; }
            set { _thumbnailUrl = value; }
        }

        [DataMember]
        public int permission
        {
            get { return _permission; }
            set { _permission = value; }
        }

        /// <summary>
        /// DataContractSerializer and DataContractJsonSerializer do not run constructors when
        /// deserializing. If a tag list is missing from the input, it stays null despite this code;
        /// only objects created with new get the empty lists.
        /// </summary>
        public RealiveApiInfo()
        {
            tagInfoList = new List<TagInfo>();
            tagList = new List<string>();
        }
    }
}
