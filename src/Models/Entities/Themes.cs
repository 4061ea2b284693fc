using System;
using Models;

namespace Models.Entities
{
    /// <summary>
    /// Plain holder for the details of one theme; every field is a string and defaults to null
    /// until set.
    /// </summary>
    public class Themes
    {

        private string themePath;
        private string themeName;
        private string version;
        private string picName;
        private string author;
        private string email;
        private string siteUrl;
        private string pubDate;


        /// <summary>
        ///主题地址
        /// </summary>
        public string ThemePath
        {
            get { return themePath; }
            set { themePath = value; }
        }
        /// <summary>
        ///主题名称
        /// </summary>
        public string ThemeName
        {
            get { return themeName; }
            set { themeName = value; }
        }

        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        public string PicName
        {
            get { return picName; }
            set { picName = value; }
        }

        public string Author
        {
            get { return author; }
            set { author = value; }
        }

        public string Email
        {
            get { return email; }
            set { email = value; }
        }
        public string SiteUrl
        {
            get { return siteUrl; }
            set { siteUrl = value; }
        }

        /// <summary>
        /// Kept as text, so no date parsing or format check happens here.
        /// </summary>
        public string PubDate
        {
            get { return pubDate; }
            set { pubDate = value; }
        }
    }
}
