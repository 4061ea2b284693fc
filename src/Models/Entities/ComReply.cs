/*
 * Serializable data holder for a reply to a comment.
 */
using System;

namespace Models.Entities
{
    [Serializable()]
    public class ComReply
    {
        /// <summary>
        /// IDs default to -1, so a reply that was never filled from a row can be told apart from a
        /// stored one.
        /// </summary>
        int repid = -1;
        /// <summary>回复ID</summary>
        public int RepID
        {
            get { return repid; }
            set { repid = value; }
        }

        int comid = -1;
        /// <summary>评论时文章ID</summary>
        public int ComID
        {
            get { return comid; }
            set { comid = value; }
        }

        string content = "";
        /// <summary>回复内容</summary>
        public string Content
        {
            get { return content; }
            set { content = value; }
        }

        /// <summary>
        /// Set when the object is constructed, not when it is saved.
        /// </summary>
        DateTime addtime = DateTime.Now;
        /// <summary>添加时间</summary>
        public DateTime AddTime
        {
            get { return addtime; }
            set { addtime = value; }
        }
    }
}
