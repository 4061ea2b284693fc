/*
 * Holds one article as a plain set of field-backed properties with no checks, so unset strings
 * stay null, numbers zero and dates DateTime.MinValue. Next to the stored values it carries pairs
 * such as CateID with CateName and Author with AuthorName. It also holds the tag names twice: once
 * as one string and once as a list of Tags objects.
 */
using System;
using System.Collections.Generic;

namespace Models.Entities
{
    public class Article
    {
        private int artID;
        public int ArtID
        {
            get { return artID; }
            set { artID = value; }
        }

        private string title;
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        private string content;
        public string Content
        {
            get { return content; }
            set { content = value; }
        }

        private int cateID;
        public int CateID
        {
            get { return cateID; }
            set { cateID = value; }
        }

        private string cateName;
        public string CateName
        {
            get { return cateName; }
            set { cateName = value; }
        }

        /// <summary>
        /// The raw tag text. TagsService.GetArtCount matches tag names inside the Article table's
        /// Tags column with a substring LIKE, and GetTagsListByTags splits such text on commas.
        /// </summary>
        private string tags;
        public string Tags
        {
            get { return tags; }
            set { tags = value; }
        }

        /// <summary>
        /// Null until assigned. The setter of Tags does not fill this list, so the string and the
        /// list can disagree if only one of them is set.
        /// </summary>
        private List<Tags> tagsList;
        public List<Tags> TagsList
        {
            get { return tagsList; }
            set { tagsList = value; }
        }

        private string author;
        public string Author
        {
            get { return author; }
            set { author = value; }
        }

        private string authorName;
        public string AuthorName
        {
            get { return authorName; }
            set { authorName = value; }
        }

        /// <summary>
        /// Defaults to DateTime.MinValue when never set, as does ArchiveTime.
        /// </summary>
        private DateTime addTime;
        public DateTime AddTime
        {
            get { return addTime; }
            set { addTime = value; }
        }

        private int click;
        public int Click
        {
            get { return click; }
            set { click = value; }
        }

        private int comCount;
        public int ComCount
        {
            get { return comCount; }
            set { comCount = value; }
        }


        private string otherUrl;
        public string OtherUrl
        {
            get { return otherUrl; }
            set { otherUrl = value; }
        }

        /// <summary>
        /// ArchiveTime and ArchiveCount are independent fields. Nothing in this class derives them
        /// from AddTime or from other articles.
        /// </summary>
        private DateTime archiveTime;
        public DateTime ArchiveTime
        {
            get { return archiveTime; }
            set { archiveTime = value; }
        }

        private int archiveCount;
        public int ArchiveCount
        {
            get { return archiveCount; }
            set { archiveCount = value; }
        }
    }
}
