/*
 * Holds one affiliate entry as plain mutable fields behind get/set properties, with no validation
 * and no serialization attributes. clone() builds a new instance by copying each property one by
 * one.
 */
using System;

namespace DalvoDex.MelneLin.data
{
    public class AffiliateInfo
    {
        // private
        private string _affiliateId;
        /// <summary>
        /// All string fields are null and all DateTime fields are DateTime.MinValue until a caller
        /// sets them.
        /// </summary>
        private string _title;
        private string _description;
        private string _url;
        private string _imageUrl;
        private DateTime _releaseDate;
        private string _contents;
        /// <summary>
        /// width and height are plain ints with no range check, so they stay 0 until assigned.
        /// </summary>
        private int _width;
        private int _height;
        private DateTime _createDate;
        private DateTime _modifyDate;
        private DateTime _limitDate;

        // property
        public string affiliateId
        {
            get { return _affiliateId; }
            set { _affiliateId = value; }
        }

        public string title
        {
            get { return _title; }
            set { _title = value; }
        }

        public string description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string url
        {
            get { return _url; }
            set { _url = value; }
        }

        public string imageUrl
        {
            get { return _imageUrl; }
            set { _imageUrl = value; }
        }

        public DateTime releaseDate
        {
            get { return _releaseDate; }
            set { _releaseDate = value; }
        }

        public string contents
        {
            get { return _contents; }
            set { _contents = value; }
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

        public DateTime limitDate
        {
            get { return _limitDate; }
            set { _limitDate = value; }
        }

        // method
        public AffiliateInfo clone()
        {
            // Every one of the twelve fields is assigned here. Each is a string, int or DateTime,
            // so changing the copy's properties never changes the source. A field added to the
            // class must also be added here, or the clone will hold that field's default instead
            // of the source value.
            return new AffiliateInfo
            {
                affiliateId = affiliateId,
                title = title,
                url = url,
                contents = contents,
                description = description,
                width = width,
                height = height,
                imageUrl = imageUrl,
                limitDate = limitDate,
                releaseDate = releaseDate,
                createDate = createDate,
                modifyDate = modifyDate
            };
        }
    }
}
