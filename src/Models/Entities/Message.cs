/*
 * Holds one message record as get/set properties over private backing fields: an integer ID,
 * nickname, email, site URL, content, QQ and the time it was added. None of the setters validate
 * or change the value they are given.
 */
using System;

namespace Models.Entities
{
    public class Message
    {
        private int _MesID;
        private string _NickName;
        private string _Email;
        private string _SiteUrl;
        private string _Content;
        private string _QQ;
        /// <summary>
        /// DateTime is a value type, so a message whose add time is never set reads back as
        /// DateTime.MinValue, not null.
        /// </summary>
        private DateTime _AddTime;

        public int MesID
        {
            get { return _MesID; }
            set { _MesID = value; }
        }

        public string NickName
        {
            get { return _NickName; }
            set { _NickName = value; }
        }

        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }

        public string SiteUrl
        {
            get { return _SiteUrl; }
            set { _SiteUrl = value; }
        }

        public string Content
        {
            get { return _Content; }
            set { _Content = value; }
        }

        public string QQ
        {
            get { return _QQ; }
            set { _QQ = value; }
        }

        public DateTime AddTime
        {
            get { return _AddTime; }
            set { _AddTime = value; }
        }
    }
}
