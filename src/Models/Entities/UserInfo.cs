using System;

namespace Models.Entities
{
    ///<summary>
    /// UserInfo实体类 (属性说明自动提取数据库字段的描述信息)
    ///</summary>
    public class UserInfo
    {

        #region Model
        private int _userid;
        private string _username;
        private string _userpassword;
        private string _nickname;
        private int _logincount;
        private DateTime _logintime1;
        private DateTime _logintime2;
        public int UserID
        {
            set { _userid = value; }
            get { return _userid; }
        }
        public string UserName
        {
            set { _username = value; }
            get { return _username; }
        }
        /// <summary>
        /// Holds whatever password value is stored; nothing here hashes or checks it.
        /// </summary>
        public string UserPassWord
        {
            set { _userpassword = value; }
            get { return _userpassword; }
        }
        public string NickName
        {
            set { _nickname = value; }
            get { return _nickname; }
        }
        public int LoginCount
        {
            set { _logincount = value; }
            get { return _logincount; }
        }
        /// <summary>
        /// The two login times default to DateTime.MinValue when never set.
        /// </summary>
        public DateTime LoginTime1
        {
            set { _logintime1 = value; }
            get { return _logintime1; }
        }
        public DateTime LoginTime2
        {
            set { _logintime2 = value; }
            get { return _logintime2; }
        }

        #endregion Model
    }
}
