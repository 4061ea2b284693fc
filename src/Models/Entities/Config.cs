namespace Models.Entities
{
    /// <summary>
    /// Site-wide settings holder. Every property is a plain string with no validation or trimming,
    /// and each stays null until it is set.
    /// </summary>
    public class Config
    {
        /// <summary>
        /// 站点链接
        /// </summary>
        private string _siteurl;

        /// <summary>
        /// 站点名称
        /// </summary>
        private string _sitename;

        /// <summary>
        /// 站点介绍
        /// </summary>
        private string _sitedesc;

        /// <summary>
        /// 站点title
        /// </summary>
        private string _sitetitle;

        /// <summary>
        /// 版权
        /// </summary>
        private string _copyright;

        /// <summary>
        /// 关键词
        /// </summary>
        private string _keywords;

        /// <summary>
        /// 描述
        /// </summary>
        private string _Description;

        /// <summary>
        /// 管理员
        /// </summary>
        private string _Sitemaster;

        /// <summary>
        /// 主题
        /// </summary>
        private string _Theme;

        /// <summary>
        /// 主题名
        /// </summary>
        private string _ThemeName;

        /// <summary>
        /// 界面样式
        /// </summary>
        private string _Style;

        /// <summary>
        /// 备案号
        /// </summary>
        private string _icpcode;

        /// <summary>
        /// 关于左侧Tab
        /// </summary>
        private string _AboutName;

        /// <summary>
        /// 关于内容
        /// </summary>
        private string _AboutContent;

        /// <summary>
        /// 留言左侧Tab
        /// </summary>
        private string _MesName;

        /// <summary>
        /// 留言提示
        /// </summary>
        private string _Mescontent;

        /// <summary>
        /// 站点链接参数
        /// </summary>
        public string SiteUrl
        {
            // Consumers of these settings must cope with null, because nothing in this class
            // supplies a default value.
            get { return _siteurl; }
            set { _siteurl = value; }
        }

        /// <summary>
        /// 站点名称参数
        /// </summary>
        public string SiteName
        {
            get { return _sitename; }
            set { _sitename = value; }
        }

        /// <summary>
        /// 站点介绍参数
        /// </summary>
        public string SiteDesc
        {
            get { return _sitedesc; }
            set { _sitedesc = value; }
        }

        /// <summary>
        /// 站点title参数
        /// </summary>
        public string SiteTitle
        {
            get { return _sitetitle; }
            set { _sitetitle = value; }
        }

        /// <summary>
        /// 版权参数
        /// </summary>
        public string CopyRight
        {
            get { return _copyright; }
            set { _copyright = value; }
        }

        /// <summary>
        /// 关键词参数
        /// </summary>
        public string KeyWords
        {
            get { return _keywords; }
            set { _keywords = value; }
        }

        /// <summary>
        /// 描述参数
        /// </summary>
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        /// <summary>
        /// 管理员参数
        /// </summary>
        public string SiteMaster
        {
            get { return _Sitemaster; }
            set { _Sitemaster = value; }
        }

        /// <summary>
        /// 主题参数
        /// </summary>
        public string Theme
        {
            get { return _Theme; }
            set { _Theme = value; }
        }

        /// <summary>
        /// Stored separately from Theme. Nothing here keeps the two values consistent with each
        /// other.
        /// </summary>
        public string ThemeName
        {
            get { return _ThemeName; }
            set { _ThemeName = value; }
        }

        /// <summary>
        /// 界面样式参数
        /// </summary>
        public string Style
        {
            get { return _Style; }
            set { _Style = value; }
        }

        /// <summary>
        /// 备案号参数
        /// </summary>
        public string IcpCode
        {
            get { return _icpcode; }
            set { _icpcode = value; }
        }

        /// <summary>
        /// 关于左侧Tab参数
        /// </summary>
        public string AboutName
        {
            get { return _AboutName; }
            set { _AboutName = value; }
        }

        /// <summary>
        /// 关于内容参数
        /// </summary>
        public string AboutContent
        {
            get { return _AboutContent; }
            set { _AboutContent = value; }
        }

        /// <summary>
        /// 留言左侧Tab参数
        /// </summary>
        public string MesName
        {
            get { return _MesName; }
            set { _MesName = value; }
        }

        /// <summary>
        /// 留言提示参数
        /// </summary>
        public string MesContent
        {
            get { return _Mescontent; }
            set { _Mescontent = value; }
        }

    }
}
