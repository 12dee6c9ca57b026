/*
 * Holds one user question: its id, title, contents, an AccountInfo, a numeric status and
 * createDate. Each setter just stores its value, so nulls and any status number are accepted, and
 * the meaning of status values is not defined here. An unset createDate stays default(DateTime),
 * and account holds a shared reference, not a copy.
 */
using System;

namespace DalvoDex.MelneLin.data
{
    /// <summary>
    /// ユーザー質問情報
    /// </summary>
    public class UserQuestionInfo
    {
        // private
        private string _userQuestionId;
        private string _title;
        private string _contents;
        private AccountInfo _account;
        private int _status;
        private DateTime _createDate;

        // property
        public string userQuestionId
        {
            get { return _userQuestionId; }
            set { _userQuestionId = value; }
        }

        public string title
        {
            get { return _title; }
            set { _title = value; }
        }

        public string contents
        {
            get { return _contents; }
            set { _contents = value; }
        }

        public AccountInfo account
        {
            get { return _account; }
            set { _account = value; }
        }

        public int status
        {
            get { return _status; }
            set { _status = value; }
        }

        public DateTime createDate
        {
            get { return _createDate; }
            set { _createDate = value; }
        }
    }
}
