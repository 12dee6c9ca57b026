/*
 * Data contract holding one account's name, an access token and token secret, an expiry time and a
 * service id. All five are serialized as DataMembers under their property names.
 */
using System;
using System.Runtime.Serialization;

namespace DalvoDex.MelneLin.data
{
    [DataContract]
    public class CookieInfo
    {
        // private
        private string _accountName;
        /// <summary>
        /// The token and secret are stored as plain strings. Anything that serializes this object
        /// writes them out unchanged.
        /// </summary>
        private string _accessToken;
        private string _accessTokenSecret;
        /// <summary>
        /// expireDate is a plain DateTime whose Kind is whatever the setter or deserializer
        /// supplies. No code here compares it with the current time.
        /// </summary>
        private DateTime _expireDate;
        private string _serviceId;

        // property
        [DataMember]
        public string accountName
        {
            get { return _accountName; }
            set { _accountName = value; }
        }

        [DataMember]
        public string accessToken
        {
            get { return _accessToken; }
            set { _accessToken = value; }
        }

        [DataMember]
        public string accessTokenSecret
        {
            get { return _accessTokenSecret; }
            set { _accessTokenSecret = value; }
        }

        [DataMember]
        public DateTime expireDate
        {
            get { return _expireDate; }
            set { _expireDate = value; }
        }

        [DataMember]
        public string serviceId
        {
            get { return _serviceId; }
            set { _serviceId = value; }
        }
    }
}
