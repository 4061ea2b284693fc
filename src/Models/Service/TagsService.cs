/*
 * Manages the Tags table and the tag text stored on articles, using AccessDB for all SQL. Tag rows
 * are added, read, renamed and deleted by id or by name. GetArtCount and UpdateTagByArt work on
 * the Article Tags column by substring, so they act on any tag text contained there. GetTagsList
 * builds a weighted tag list by running one article-count query per tag while its own reader is
 * still open.
 */
using Models.Entities;
using Models.Interface;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;

namespace Models.Service
{
    public class TagsService : ITags
    {
        public int AddTag(Tags tag)
        {
            // Passes TagName exactly as given. The string overload below turns a null name into
            // DBNull instead.
            string sqlstring = "insert into Tags(TagName) values (@TagName)";
            OleDbParameter[] paras = new OleDbParameter[] { new OleDbParameter("@TagName", tag.TagName) };
            return AccessDB.ExecuteNonQuery(sqlstring, paras);
        }

        public int AddTag(string TagName)
        {
            string sqlstring = "insert into Tags(TagName) values (@TagName)";
            // A null TagName is sent as DBNull, so the parameter still carries a value.
            OleDbParameter[] paras = new OleDbParameter[] { new OleDbParameter("@TagName", (object)TagName ?? DBNull.Value) };
            return AccessDB.ExecuteNonQuery(sqlstring, paras);
        }

        /// <summary>
        /// Returns how many Tags rows have exactly this name, so 0 means the name is unused. A null
        /// name is looked up as the empty string.
        /// </summary>
        public int GetTagNameExist(string TagName)
        {
            string sqlstring = "select count(*) from Tags where TagName=@TagName";
            OleDbParameter[] paras = new OleDbParameter[] { new OleDbParameter("@TagName", TagName ?? string.Empty) };
            return AccessDB.ExecuteScalar(sqlstring, paras);
        }

        /// <summary>
        /// Splits comma-separated text into unsaved Tags objects with only TagName set. A comma is
        /// appended so the last name also ends in one: "a,b" becomes "a,b,", which yields "a" and
        /// then "b" until no comma remains. The loop runs only while the next comma is past
        /// position 0, so an empty entry ends parsing. For example, "a,,b" yields just "a", and
        /// text that starts with a comma yields nothing. Names are not trimmed.
        /// </summary>
        public List<Tags> GetTagsListByTags(string tags)
        {
            List<Tags> tagslist = new List<Tags>();

            if (!string.IsNullOrEmpty(tags))
            {
                string temptags = tags + ",";
                int d = temptags.IndexOf(",");

                while (d > 0)
                {
                    string tag = temptags.Substring(0, d);

                    if (tag != "")
                    {
                        Tags tagse = new Tags();
                        tagse.TagName = tag;
                        tagslist.Add(tagse);

                        temptags = temptags.Substring(d + 1);
                        d = temptags.IndexOf(",");
                    }
                }
            }
            return tagslist;
        }

        public List<Tags> GetTagsList(int TopCount)
        {
            string sqlstring = "select";
            // A TopCount of zero or less returns every tag, and the query has no order clause.
            if (TopCount > 0)
                sqlstring += " top " + TopCount;
            sqlstring += " * from Tags";

            List<Tags> list = new List<Tags>();
            OleDbDataReader objReader = AccessDB.ExecuteReader(sqlstring);
            try
            {
                while (objReader.Read())
                {
                    Tags tag = new Tags();
                    if (!Convert.IsDBNull(objReader["TagID"]))
                        tag.TagID = Convert.ToInt32(objReader["TagID"]);

                    if (!Convert.IsDBNull(objReader["TagName"]))
                        tag.TagName = objReader["TagName"].ToString();

                    // GetArtCount opens another query for each tag while this reader is still
                    // open, so a list of N tags costs N+1 queries.
                    tag.ArtCount = GetArtCount(tag.TagName);
                    // The font size grows by one per matching article from a base of 11: a tag
                    // found in 3 articles gets size 14.
                    tag.FontSize = tag.ArtCount + 11;
                    list.Add(tag);
                }

                return list;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objReader.Close();
            }
        }

        /// <summary>
        /// Counts articles whose Tags text contains the tag anywhere, so tag "net" also counts an
        /// article tagged "asp.net". A null tag becomes "%%", which matches every non-null Tags
        /// value.
        /// </summary>
        public int GetArtCount(string tag)
        {
            string sqlstring = "select count(*) from Article where Tags like @Tag";
            OleDbParameter[] paras = new OleDbParameter[] { new OleDbParameter("@Tag", "%" + tag + "%") };

            return AccessDB.ExecuteScalar(sqlstring, paras);
        }

        public int DelTag(int TagID)
        {
            // Removes only the Tags row. Article Tags text that names the tag is left unchanged.
            string sqlstring = "delete from Tags where TagID=" + TagID;

            return AccessDB.ExecuteNonQuery(sqlstring);
        }

        /// <summary>
        /// Returns an empty Tags object (TagID 0, TagName null) when the id is not found, never
        /// null.
        /// </summary>
        public Tags GetTag(int TagID)
        {
            Tags tag = new Tags();
            string sqlstring = "select * from Tags where TagID=" + TagID;

            OleDbDataReader objReader = AccessDB.ExecuteReader(sqlstring);
            try
            {
                if (objReader.Read())
                {
                    if (!Convert.IsDBNull(objReader["TagID"]))
                        tag.TagID = Convert.ToInt32(objReader["TagID"]);

                    if (!Convert.IsDBNull(objReader["TagName"]))
                        tag.TagName = objReader["TagName"].ToString();
                }
                return tag;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objReader.Close();
            }
        }

        public int UpdateTag(Tags tag)
        {
            // OLE DB binds parameters by position, so TagName comes before TagID to match the SQL.
            string sqlstring = "update Tags set TagName=@TagName where TagID=@TagID";
            OleDbParameter[] paras = new OleDbParameter[] { new OleDbParameter("@TagName", tag.TagName), new OleDbParameter("@TagID", tag.TagID) };
            return AccessDB.ExecuteNonQuery(sqlstring, paras);
        }

        /// <summary>
        /// Rewrites every Article row, replacing each occurrence of OldTag within Tags by NewTag,
        /// including inside longer names. For example, renaming "net" to "dotnet" turns "asp.net"
        /// into "asp.dotnet". Null arguments are sent as empty strings.
        /// </summary>
        public int UpdateTagByArt(string OldTag, string NewTag)
        {
            string sqlstring = "update Article set Tags = replace(Tags,@OldTag,@NewTag)";
            OleDbParameter[] paras = new OleDbParameter[] { new OleDbParameter("@OldTag", OldTag ?? string.Empty), new OleDbParameter("@NewTag", NewTag ?? string.Empty) };

            return AccessDB.ExecuteNonQuery(sqlstring, paras);
        }

        public int GetTagsCount()
        {
            // Counts all tag rows, whether or not any article uses them.
            string sqlstring = "select count(*) from Tags";
            return AccessDB.ExecuteScalar(sqlstring);
        }
    }
}
