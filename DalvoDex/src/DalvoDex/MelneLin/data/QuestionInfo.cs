/*
 * Holds one question: an id, title, question and answer text, an int orderCode, creation and
 * modification times, and a reference to its QuestionCategoryInfo. It has no serialization
 * attributes and no logic.
 */
using System;

namespace DalvoDex.MelneLin.data
{
    public class QuestionInfo
    {
        // private
        private string _questionId;
        private string _title;
        private string _question;
        private string _answer;
        /// <summary>
        /// _category holds a reference, not a copy. Edits made through it are seen by every
        /// question that shares that category object. Nothing here adds this question to the
        /// category's questionList, so the caller must keep the two links in step.
        /// </summary>
        private QuestionCategoryInfo _category;
        private int _orderCode;
        private DateTime _createDate;
        private DateTime _modifyDate;

        // property
        public string questionId
        {
            get { return _questionId; }
            set { _questionId = value; }
        }

        public string title
        {
            get { return _title; }
            set { _title = value; }
        }

        public string question
        {
            get { return _question; }
            set { _question = value; }
        }

        public string answer
        {
            get { return _answer; }
            set { _answer = value; }
        }

        public QuestionCategoryInfo category
        {
            get { return _category; }
            set { _category = value; }
        }

        public int orderCode
        {
            get { return _orderCode; }
            set { _orderCode = value; }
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
