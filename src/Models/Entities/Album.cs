using System;

namespace Models.Entities
{
    /// <summary>
    /// 相册类
    /// </summary>
    public class Album
    {


        private int _albumid;
        private string _albumname;
        private DateTime _addtime;
        private string _albumpassword;
        private string _albumdesc;
        private string _headpic;
        private int _photocount;
        private string _isshow;


        /// <summary>
        ///相册编号
        /// </summary>
        public int AlbumID
        {
            get { return _albumid; }
            set { _albumid = value; }
        }

        /// <summary>
        ///相册名称
        /// </summary>
        public string AlbumName
        {
            get { return _albumname; }
            set { _albumname = value; }
        }

        /// <summary>
        ///发布时间
        /// </summary>
        public DateTime AddTime
        {
            get { return _addtime; }
            set { _addtime = value; }
        }


        /// <summary>
        ///查看密码
        /// </summary>
        public string AlbumPassWord
        {
            get { return _albumpassword; }
            set { _albumpassword = value; }
        }

        /// <summary>
        ///相册描述
        /// </summary>
        public string AlbumDesc
        {
            get { return _albumdesc; }
            set { _albumdesc = value; }
        }

        /// <summary>
        ///相册封面URL
        /// </summary>
        public string HeadPic
        {
            get { return _headpic; }
            set { _headpic = value; }
        }

        /// <summary>
        ///图片数量
        /// </summary>
        public int PhoCount
        {
            get { return _photocount; }
            set { _photocount = value; }
        }

        /// <summary>
        ///是否显示
        /// </summary>
        public string IsShow
        {
            get { return _isshow; }
            set { _isshow = value; }
        }
    }
}
