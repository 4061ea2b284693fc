/*
 * Holds one comment as field-backed properties with no checks. ArtID links it to an article's
 * ArtID, and the other properties are the commenter's details, the text and the time.
 */
using System;

namespace Models.Entities
{
    public class Comment
    {
        private int comID;
        public int ComID
        {
            get { return comID; }
            set { comID = value; }
        }

        /// <summary>
        /// No validation: zero is the default when unset, and nothing here checks that an article
        /// with this id exists.
        /// </summary>
        private int artID;
        public int ArtID
        {
            get { return artID; }
            set { artID = value; }
        }

        private string nickName;
        public string NickName
        {
            get { return nickName; }
            set { nickName = value; }
        }

        private string email;
        public string Email
        {
            get { return email; }
            set { email = value; }
        }

        private string siteUrl;
        public string SiteUrl
        {
            get { return siteUrl; }
            set { siteUrl = value; }
        }

        private string content;
        public string Content
        {
            get { return content; }
            set { content = value; }
        }

        private string qq;
        public string QQ
        {
            get { return qq; }
            set { qq = value; }
        }

        private DateTime addTime;
        public DateTime AddTime
        {
            get { return addTime; }
            set { addTime = value; }
        }

        /// <summary>
        /// Stored on the comment object itself. Nothing here keeps it in step with the linked
        /// article's OtherUrl.
        /// </summary>
        private string artOtherUrl;
        public string ArtOtherUrl
        {
            get { return artOtherUrl; }
            set { artOtherUrl = value; }
        }
    }
}
