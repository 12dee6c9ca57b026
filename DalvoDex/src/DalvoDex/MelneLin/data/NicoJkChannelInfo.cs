/*
 * Data contract describing a channel through three integers (channelType, channelId, no), a
 * channelName, and two string ids, videoId and radikoId. Every property is a DataMember serialized
 * under its own name.
 */
using System.Runtime.Serialization;

namespace DalvoDex.MelneLin.data
{
    [DataContract]
    public class NicoJkChannelInfo
    {
        // private
        private int _channelType;
        private int _channelId;
        private int _no;
        private string _channelName;
        /// <summary>
        /// videoId and radikoId are independent strings, and either can be null.
        /// </summary>
        private string _videoId;
        private string _radikoId;

        // property
        [DataMember]
        public int channelType
        {
            get { return _channelType; }
            set { _channelType = value; }
        }

        [DataMember]
        public int channelId
        {
            get { return _channelId; }
            set { _channelId = value; }
        }

        [DataMember]
        public int no
        {
            get { return _no; }
            set { _no = value; }
        }

        [DataMember]
        public string channelName
        {
            get { return _channelName; }
            set { _channelName = value; }
        }

        [DataMember]
        public string videoId
        {
            get { return _videoId; }
            set { _videoId = value; }
        }

        [DataMember]
        public string radikoId
        {
            get { return _radikoId; }
            set { _radikoId = value; }
        }
    }
}
