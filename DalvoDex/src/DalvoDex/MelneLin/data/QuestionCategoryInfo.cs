/*
 * Holds a question category with its id, name, an int orderCode, timestamps, and the list of
 * QuestionInfo it contains. QuestionInfo.category can point back to a category, so the two types
 * can form a reference cycle.
 */
using System;
using System.Collections.Generic;

namespace DalvoDex.MelneLin.data
{
    public class QuestionCategoryInfo
    {
        // private
        private string _categoryId;
        private string _categoryName;
        /// <summary>
        /// orderCode accepts any int and is 0 by default.
        /// </summary>
        private int _orderCode;
        private DateTime _createDate;
        private DateTime _modifyDate;
        /// <summary>
        /// questionList is not created here and stays null until assigned. Code that walks both
        /// this list and QuestionInfo.category, or serializes both, has to cope with the cycle.
        /// </summary>
        private List<QuestionInfo> _questionList;

        // property
        public string categoryId
        {
            get { return _categoryId; }
            set { _categoryId = value; }
        }

        public string categoryName
        {
            get { return _categoryName; }
            set { _categoryName = value; }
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

        public List<QuestionInfo> questionList
        {
            get { return _questionList; }
            set { _questionList = value; }
        }
    }
}
