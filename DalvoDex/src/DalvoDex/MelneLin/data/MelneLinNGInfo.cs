/*
 * Holds a single NG word string and its creation time as a plain mutable object, without
 * serialization attributes.
 */
using System;

namespace DalvoDex.MelneLin.data
{
    public class MelneLinNGInfo
    {
        // private
        private string _ngWord;
        private DateTime _createDate;

        // property
        public string ngWord
        {
            get { return _ngWord; }
            set { _ngWord = value; }
        }

        public DateTime createDate
        {
            get { return _createDate; }
            set { _createDate = value; }
        }
    }
}
