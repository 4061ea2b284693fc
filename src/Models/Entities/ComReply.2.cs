using System;

namespace Models.Entities
{
    public class ComReply
    {
        /// <summary>
        /// 评论回复id
        /// </summary>
        private int _repid;

        /// <summary>
        /// 评论id
        /// </summary>
        private int _comid;

        /// <summary>
        /// 评论回复内容
        /// </summary>
        private string _content;

        /// <summary>
        /// 评论时间
        /// </summary>
        private DateTime _addtime;

        /// <summary>
        /// 评论回复参数
        /// </summary>
        public int RepID
        {
            get { return _repid; }
            set { _repid = value; }
        }

        /// <summary>
        /// 评论id
        /// </summary>
        public int ComID
        {
            get { return _comid; }
            set { _comid = value; }
        }

        /// <summary>
        /// 评论回复内容参数
        /// </summary>
        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }

        /// <summary>
        /// 评论时间参数
        /// </summary>
        public DateTime AddTime
        {
            get { return _addtime; }
            set { _addtime = value; }
        }
    }
}
