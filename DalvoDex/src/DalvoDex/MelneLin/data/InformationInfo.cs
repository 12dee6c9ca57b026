/*
 * Plain holder for one information item: an id, a title, the body text, and creation and
 * modification times. It has no serialization attributes and no logic.
 */
using System;

namespace DalvoDex.MelneLin.data
{
    public class InformationInfo
    {
        // private
        private string _informationId;
        private string _title;
        private string _information;
        /// <summary>
        /// Both dates are DateTime.MinValue until set. The class does not require modifyDate to be
        /// at or after createDate.
        /// </summary>
        private DateTime _createDate;
        private DateTime _modifyDate;

        // property
        public string informationId
        {
            get { return _informationId; }
            set { _informationId = value; }
        }

        public string title
        {
            get { return _title; }
            set { _title = value; }
        }

        public string information
        {
            get { return _information; }
            set { _information = value; }
        }

        public DateTime createDate
        {
            get { return _createDate; }
            set { _createDate = value; }
        }

        public DateTime modifyDate
        {
            get { return _modifyDate; }
            set { _modifyDate = value; }
        }
    }
}
