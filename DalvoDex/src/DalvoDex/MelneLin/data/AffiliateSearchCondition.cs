/*
 * Carries the keyword, size and count/offset values for an affiliate search. The constructor fills
 * in starting values, so callers only set what they need.
 */
namespace DalvoDex.MelneLin.data
{
    public class AffiliateSearchCondition
    {
        // private
        private int _offset;
        private int _count;
        private string _keyword;
        private int _width;
        private int _height;

        // property
        public int offset
        {
            get { return _offset; }
            set { _offset = value; }
        }

        public int count
        {
            get { return _count; }
            set { _count = value; }
        }

        public string keyword
        {
            get { return _keyword; }
            set { _keyword = value; }
        }

        public int width
        {
            get { return _width; }
            set { _width = value; }
        }

        public int height
        {
            get { return _height; }
            set { _height = value; }
        }

        // constructor
        public AffiliateSearchCondition()
        {
            // The starting values are width and height -1, no keyword, a count of 20 and an offset
            // of 0. The setters accept any int, so these are not limits.
            width = -1;
            height = -1;
            keyword = null;
            count = 20;
            offset = 0;
        }
    }
}
