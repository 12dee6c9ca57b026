/*
 * Pairs a count with a list of AffiliateInfo. The constructor starts with count 0 and an empty
 * list.
 */
using System.Collections.Generic;

namespace DalvoDex.MelneLin.data
{
    public class AffiliateSearchResult
    {
        // private
        private int _count;
        private List<AffiliateInfo> _resultList;

        // property
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }

        public List<AffiliateInfo> resultList
        {
            get { return _resultList; }
            set { _resultList = value; }
        }

        // constructor
        public AffiliateSearchResult()
        {
            // count is a separate field and does not track resultList, so adding items leaves it
            // unchanged unless the caller updates it.
            count = 0;
            resultList = new List<AffiliateInfo>();
        }
    }
}
