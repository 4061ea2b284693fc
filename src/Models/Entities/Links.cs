/*
 * Plain data holder for one link record: a numeric id plus site name, site URL and logo URL, each
 * a get/set pair over a private field.
 */
namespace Models.Entities
{
    /// <summary>
    /// Links
    /// </summary>
    public partial class Links
    {
        /// <summary>
        /// Leaves LinkID at 0 and the three strings null.
        /// </summary>
        public Links()
        { }
        #region Model
        private int _linkid;
        private string _sitename;
        private string _siteurl;
        private string _logourl;
        public int LinkID
        {
            set{ _linkid=value;}
            get{return _linkid;}
        }
        public string SiteName
        {
            set{ _sitename=value;}
            get{return _sitename;}
        }
        public string SiteUrl
        {
            set{ _siteurl=value;}
            get{return _siteurl;}
        }
        public string LogoUrl
        {
            set{ _logourl=value;}
            get{return _logourl;}
        }
        #endregion Model

    }
}
