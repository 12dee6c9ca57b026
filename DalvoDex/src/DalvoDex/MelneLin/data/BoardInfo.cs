/*
 * Data contract holding a board's name, URL and numeric id. All three properties are DataMembers,
 * serialized under their property names.
 */
using System.Runtime.Serialization;

namespace DalvoDex.MelneLin.data
{
    [DataContract]
    public class BoardInfo
    {
        // private
        private string _boardName;
        private string _boardUrl;
        /// <summary>
        /// boardId is 0 when unset or when missing from serialized input.
        /// </summary>
        private int _boardId;

        // property
        [DataMember]
        public string boardName
        {
            get { return _boardName; }
            set { _boardName = value; }
        }

        [DataMember]
        public string boardUrl
        {
            get { return _boardUrl; }
            set { _boardUrl = value; }
        }

        [DataMember]
        public int boardId
        {
            get { return _boardId; }
            set { _boardId = value; }
        }
    }
}
