namespace Models.Entities
{
	///<summary>
	/// WebMenu实体类 (属性说明自动提取数据库字段的描述信息)
	///</summary>
	public class WebMenu
	{
	
		#region Model
		private int _menuid;
        private string _menuname;
        private string _menuurl;
        private int _orderid;
        private string _isblank;
        private string _isstation;
        private string _isshow;

        /// <summary>
        /// 菜单ID
        /// </summary>
        public int MenuID
        {
            get { return _menuid; }
            set { _menuid = value; }
        }
        /// <summary>
        /// 菜单名称
        /// </summary>
        public string MenuName
        {
            get { return _menuname; }
            set { _menuname = value; }
        }
        /// <summary>
        /// 菜单URL
        /// </summary>
        public string MenuUrl
        {
            get { return _menuurl; }
            set { _menuurl = value; }
        }
        /// <summary>
        /// 排序
        /// </summary>
        public int OrderID
        {
            get { return _orderid; }
            set { _orderid = value; }
        }
        /// <summary>
        /// 是否打开新窗口
        /// </summary>
        public string IsBlank
        {
            get { return _isblank; }
            set { _isblank = value; }
        }
        /// <summary>
        /// 是否站内
        /// </summary>
        public string IsStation
        {
            get { return _isstation; }
            set { _isstation = value; }
        }
        /// <summary>
        /// 是否显示
        /// </summary>
        public string IsShow
        {
            get { return _isshow; }
            set { _isshow = value; }
        }
		#endregion Model
	}
}
