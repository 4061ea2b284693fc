/*
 * Reads and writes rows of the Article table through the AccessDB helper, binding values as OleDb
 * parameters. Each list method runs one query and maps every row into an Article. It then fills
 * extra display fields by calling other services through Builder: author nickname, tag list,
 * category name and comment count. An article can be addressed either by its numeric ArtID or by
 * its OtherUrl text. Lookups test OtherUrl first and fall back to the numeric ID. Every data
 * reader is closed in a finally block, and one method builds articles from an external RSS feed
 * instead of the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using Models.Entities;
using Models.Interface;
using System.Net;
using System.IO;
using System.Xml;

namespace Models.Service
{
    /// <summary>
    /// 文章操作类
    /// </summary>
    public class ArticleService:IArticle
    {
        /// <summary>
        /// 添加文章
        /// </summary>
        /// <param name="art"></param>
        /// <returns></returns>
        public int AddArt(Article art)
        {
            // Only these six columns are written, so AddTime and Click come from whatever the
            // table supplies for an insert; the return value is what AccessDB.ExecuteNonQuery
            // reports.
            string sql = "insert into Article(Title,Content,Author,Tags,CateID,OtherUrl) values (@Title,@Content,@Author,@Tags,@CateID,@OtherUrl)";
            // OleDb binds parameters by position, not by name, so this array must list values in
            // the same order as the placeholders in the SQL above.
            OleDbParameter[] paras ={ new OleDbParameter("@Title", art.Title),
                                     new OleDbParameter("@Content", art.Content),
                                     new OleDbParameter("@Author", art.Author),
                                     new OleDbParameter("@Tags", art.Tags),
                                     new OleDbParameter("@CateID", art.CateID),
                                     new OleDbParameter("@OtherUrl", art.OtherUrl)
                                };
            return AccessDB.ExecuteNonQuery(sql, paras);
        }

        /// <summary>
        /// 编辑文章
        /// </summary>
        /// <param name="art"></param>
        /// <returns></returns>
        public int UpdateArt(Article art)
        {
            // Author is not in the set list, so editing never changes who wrote the article, while
            // AddTime is overwritten with the value on the passed object.
            string sql = "update Article set Title=@Title, Content=@Content, CateID=@CateID,AddTime=@AddTime,OtherUrl=@OtherUrl,Tags=@Tags where ArtID=@ArtID";
            // @ArtID is last here because its placeholder comes last in the statement; moving it
            // would bind the ID to another column under OleDb positional binding.
            OleDbParameter[] paras ={ new OleDbParameter("@Title", art.Title),
                                     new OleDbParameter("@Content", art.Content),
                                     new OleDbParameter("@CateID", art.CateID),
                                     new OleDbParameter("@AddTime", art.AddTime),
                                     new OleDbParameter("@OtherUrl", art.OtherUrl),
                                     new OleDbParameter("@Tags", art.Tags),
                                     new OleDbParameter("@ArtID", art.ArtID)
                                     
                                };
            return AccessDB.ExecuteNonQuery(sql, paras);
        }

        /// <summary>
        /// 获取指定栏目的文章列表
        /// </summary>
        /// <param name="CateValue">为空代表所有栏目</param>
        /// <returns></returns>
        public List<Article> GetArtList(int TopCount, string CateValue)
        {
            // A TopCount of zero or less adds no limit. For example, TopCount 10 with an empty
            // CateValue builds "select top 10 * from Article order by AddTime desc".
            string sql = "select";
            if (TopCount > 0)
                sql += " top " + TopCount;

            sql += " * from Article"; 

            // Stays null when no category filter is used, so the reader runs without parameters.
            OleDbParameter[] paras = null;
            if (!string.IsNullOrEmpty(CateValue))
            {
                // A CateValue that the category service recognises as an OtherUrl is first
                // resolved to its numeric CateID and written straight into the SQL; any other
                // value is bound as the CateID parameter.
                if (Builder.BuildCategory().GetIsOtherUrl(CateValue) > 0)
                    sql += " where CateID=" + Builder.BuildCategory().GetCateID(CateValue); //注意对otherurl进行处理
                else
                {
                    sql += " where CateID=@CateID";
                    paras = new OleDbParameter[] { new OleDbParameter("@CateID", CateValue) };
                }
            }
             
            // Newest articles come first, which is also the order the TopCount limit keeps.
            sql += " order by AddTime desc";

            List<Article> artlist = new List<Article>();
            // The reader stays open for the whole loop, and each row below triggers further
            // service calls while it is open.
            OleDbDataReader dr = AccessDB.ExecuteReader(sql, paras);
            try
            {
                while (dr.Read())
                {
                    // A fresh Article per row; a column that is DBNull leaves the matching
                    // property at its default (null, 0 or DateTime.MinValue).
                    Article art = new Article();
                    if (!Convert.IsDBNull(dr["ArtID"]))
                        art.ArtID = Convert.ToInt32(dr["ArtID"]);
                    if (!Convert.IsDBNull(dr["Title"]))
                        art.Title = dr["Title"].ToString();
                    if (!Convert.IsDBNull(dr["Content"]))
                        art.Content = dr["Content"].ToString();
                    if (!Convert.IsDBNull(dr["Author"]))
                        art.Author = dr["Author"].ToString();                    
                    // Runs after Author is read, so the nickname lookup always uses this row's
                    // author, or null when the column was DBNull.
                    art.AuthorName = Builder.BuildUserInfo().GetUser(art.Author).NickName;
                    if (!Convert.IsDBNull(dr["Tags"]))
                        art.Tags = dr["Tags"].ToString();
                    // Builds the tag list from the raw Tags string read just above; a null Tags
                    // value is passed through unchanged.
                    art.TagsList = Builder.BuildTags().GetTagsListByTags(art.Tags);
                    if (!Convert.IsDBNull(dr["CateID"]))
                        art.CateID = Convert.ToInt32(dr["CateID"]);
                    // The category name comes from the CateID just read, turned into a string, or
                    // "0" when the column was DBNull.
                    art.CateName=Builder.BuildCategory().GetCate(art.CateID.ToString()).CateName;
                    if (!Convert.IsDBNull(dr["AddTime"]))
                        art.AddTime = Convert.ToDateTime(dr["AddTime"].ToString());
                    if (!Convert.IsDBNull(dr["Click"]))
                        art.Click = Convert.ToInt32(dr["Click"]);  
                    // Costs one comment-count query per article, after ArtID is known.
                    art.ComCount = Builder.BuildComment().GetComCount(art.ArtID);
                    // DBNull.ToString() returns an empty string, so a null OtherUrl lands in the
                    // else branch. The link key then falls back to the numeric ID, e.g. ArtID 42
                    // gives OtherUrl "42".
                    if (!string.IsNullOrEmpty(dr["OtherUrl"].ToString()))
                        art.OtherUrl = dr["OtherUrl"].ToString();
                    else
                        art.OtherUrl =art.ArtID.ToString();
                    artlist.Add(art);
                }
                return artlist;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on both the normal return and the rethrow, so the reader is closed either
                // way.
                dr.Close();
            }
        }

        /// <summary>
        /// 获取指定文章
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public Article GetArt(string value)
        {
            // Created before the query, so when no row matches, the caller gets an Article with
            // ArtID 0 and null text fields rather than null.
            Article art = new Article();
            string sql;
            OleDbParameter[] paras;
            // Costs an extra count query. A value that matches some article's OtherUrl is looked
            // up by that text; anything else is treated as a numeric ID.
            if (GetIsOtherUrl(value) > 0)
            {
                sql = "select * from Article where OtherUrl=@OtherUrl";
                // Null is replaced by an empty string, so the parameter always carries a value.
                paras = new OleDbParameter[] { new OleDbParameter("@OtherUrl", value ?? string.Empty) };
            }
            else
            {
                sql = "select * from Article where ArtID=@ArtID";
                // A value that is neither a known OtherUrl nor a number parses to 0, so the query
                // asks for ArtID 0.
                paras = new OleDbParameter[] { new OleDbParameter("@ArtID", ParseID(value)) };
            }

            OleDbDataReader dr = AccessDB.ExecuteReader(sql, paras);
            try
            {
                // Only the first matching row is read; a duplicate OtherUrl returns whichever row
                // the database yields first.
                if (dr.Read())
                {
                    if (!Convert.IsDBNull(dr["ArtID"]))
                        art.ArtID = Convert.ToInt32(dr["ArtID"]);
                    if (!Convert.IsDBNull(dr["Title"]))
                        art.Title = dr["Title"].ToString();
                    if (!Convert.IsDBNull(dr["Content"]))
                        art.Content = dr["Content"].ToString();
                    if (!Convert.IsDBNull(dr["Author"]))
                        art.Author = dr["Author"].ToString();
                    art.AuthorName = Builder.BuildUserInfo().GetUser(art.Author).NickName;
                    if (!Convert.IsDBNull(dr["Tags"]))
                        art.Tags = dr["Tags"].ToString();
                    art.TagsList = Builder.BuildTags().GetTagsListByTags(art.Tags);
                    if (!Convert.IsDBNull(dr["CateID"]))
                        art.CateID = Convert.ToInt32(dr["CateID"]);
                    art.CateName = Builder.BuildCategory().GetCate(art.CateID.ToString()).CateName;
                    if (!Convert.IsDBNull(dr["AddTime"]))
                        art.AddTime = Convert.ToDateTime(dr["AddTime"].ToString());                    
                    if (!Convert.IsDBNull(dr["Click"]))
                        art.Click = Convert.ToInt32(dr["Click"]);
                    art.ComCount = Builder.BuildComment().GetComCount(art.ArtID);
                    // Unlike the list methods, an empty or null OtherUrl is not replaced by the
                    // ArtID here; a DBNull leaves the property null.
                    if (!Convert.IsDBNull(dr["OtherUrl"]))
                        art.OtherUrl = dr["OtherUrl"].ToString();
                }
                return art;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dr.Close();
            }
        }

        //判断传进来的值是否为其他url
        public int GetIsOtherUrl(string value)
        {
            // Returns how many articles carry this exact OtherUrl; callers treat any count above
            // zero as a match, so duplicates still count as one match.
            string sql = "select count(*) from Article where OtherUrl=@OtherUrl";
            OleDbParameter[] paras = { new OleDbParameter("@OtherUrl", value ?? string.Empty) };
            return AccessDB.ExecuteScalar(sql, paras);
                 }

        //计算总文章数，当为0时代表所有文章，否则为分类的文章数
        public int GetArtCount(int CateID)
        {
            string sql = "select count(*) from Article";
            // A CateID of zero or less means no filter, so the count covers every article.
            if (CateID > 0)
                sql += " where CateID=" + CateID;
            return AccessDB.ExecuteScalar(sql);
        }

        //检测文章是否在库中
        public int GetArtIfExist(string value)
        {
            // An OtherUrl match returns 1 even if several articles share that text; otherwise the
            // result is the count of rows with the parsed numeric ID.
            if (GetIsOtherUrl(value) > 0)
                return 1;
            string sql = "select count(*) from Article where ArtID=@ArtID";
            // ParseID turns non-numeric input into 0, so such input checks for ArtID 0.
            OleDbParameter[] paras = { new OleDbParameter("@ArtID", ParseID(value)) };
            return AccessDB.ExecuteScalar(sql, paras);
        }

        /// <summary>
        /// 删除文章
        /// </summary>
        /// <param name="ArtID"></param>
        /// <returns></returns>
        public int DelArt(int ArtID)
        {
            // ArtID is an int, so the value joined into the SQL can only be a number; the result
            // is the affected row count, 0 when no such article exists.
            string sql = "delete from Article where ArtID=" + ArtID;
            return AccessDB.ExecuteNonQuery(sql);
        }

        //更新点击次数
        public int UpdateClick(int ArtID)
        {
            // The increment happens inside the database in one statement, so no click value is
            // read into C# first.
            string sql = "update Article set Click=Click+1 where ArtID=" + ArtID;
            return AccessDB.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 获取热门文章列表
        /// </summary>
        /// <returns></returns>
        public List<Article> GetHotArtList(int TopCount)
        {
            string sql = "select";
            if (TopCount > 0)
                sql += " top " + TopCount;

            // Hot means highest Click first; a TopCount of zero or less returns every article in
            // that order.
            sql += " * from Article order by Click desc";

            List<Article> artlist = new List<Article>();
            OleDbDataReader dr = AccessDB.ExecuteReader(sql);
            try
            {
                while (dr.Read())
                {
                    // Only ArtID, Title, Click, comment count and OtherUrl are filled for this
                    // list; author, tags, category, content and time stay at their defaults.
                    Article art = new Article();
                    if (!Convert.IsDBNull(dr["ArtID"]))
                        art.ArtID = Convert.ToInt32(dr["ArtID"]);
                    if (!Convert.IsDBNull(dr["Title"]))
                        art.Title = dr["Title"].ToString();
                    if (!Convert.IsDBNull(dr["Click"]))
                        art.Click = Convert.ToInt32(dr["Click"]);   
                    art.ComCount = Builder.BuildComment().GetComCount(art.ArtID);
                    if (!string.IsNullOrEmpty(dr["OtherUrl"].ToString()))
                        art.OtherUrl = dr["OtherUrl"].ToString();
                    else
                        art.OtherUrl =art.ArtID.ToString();
                    artlist.Add(art);
                }
                return artlist;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dr.Close();
            }
        }

        //统计点击成功
        public int GetClickCount()
        {
            // A sum over zero rows is NULL rather than 0 in SQL, so an empty table is answered
            // with 0 without running the sum query.
            if (GetArtCount(0) == 0)
            {
                return 0;
            }
            else
            {
                string sql = "select sum(Click) from Article";
                return AccessDB.ExecuteScalar(sql);
            }
            
        }

        /// <summary>
        /// 获取随机的文章列表
        /// </summary>
        /// <returns></returns>
        public List<Article> GetRandArtList(int TopCount)
        {
            // TopCount is always placed in the SQL, with no check for zero or less. A negative
            // argument makes Access's Rnd use it as a seed, so each row gets a value derived from
            // its ArtID and the current time of day, and the order changes as time() changes.
            string sql = "select top "+TopCount+" * from Article order by rnd(-1*ArtID*time())";   //注意rnd方法
            List<Article> artlist = new List<Article>();
            OleDbDataReader dr = AccessDB.ExecuteReader(sql);
            try
            {
                while (dr.Read())
                {
                    // Author and tags are not read for random entries, so AuthorName and TagsList
                    // stay unset.
                    Article art = new Article();
                    if (!Convert.IsDBNull(dr["ArtID"]))
                        art.ArtID = Convert.ToInt32(dr["ArtID"]);
                    if (!Convert.IsDBNull(dr["Title"]))
                        art.Title = dr["Title"].ToString();                    

                    if (!Convert.IsDBNull(dr["Content"]))
                        art.Content = dr["Content"].ToString();
                    if (!Convert.IsDBNull(dr["CateID"]))
                        art.CateID = Convert.ToInt32(dr["CateID"]);
                    art.CateName = Builder.BuildCategory().GetCate(art.CateID.ToString()).CateName;
                    if (!Convert.IsDBNull(dr["AddTime"]))
                        art.AddTime = Convert.ToDateTime(dr["AddTime"].ToString());                    
                    if (!Convert.IsDBNull(dr["Click"]))
                        art.Click = Convert.ToInt32(dr["Click"]);
                    art.ComCount = Builder.BuildComment().GetComCount(art.ArtID);
                    if (!string.IsNullOrEmpty(dr["OtherUrl"].ToString()))
                        art.OtherUrl = dr["OtherUrl"].ToString();
                    else
                        art.OtherUrl =art.ArtID.ToString();
                    artlist.Add(art);
                }
                return artlist;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dr.Close();
            }
        }

        /// <summary>
        /// 根据关键字搜索结果
        /// </summary>
        /// <param name="Info"></param>
        /// <returns></returns>
        public List<Article> GetArtListByInfo(string Info)
        {
            // Matches titles containing the keyword anywhere; results are sorted newest first.
            string sql = "select * from Article where Title like @Info order by AddTime desc";
            // The keyword is wrapped in % wildcards. A null or empty Info gives "%%", which
            // matches every non-null title.
            OleDbParameter[] paras = { new OleDbParameter("@Info", "%" + Info + "%") };
            List<Article> artlist = new List<Article>();
            OleDbDataReader dr = AccessDB.ExecuteReader(sql, paras);
            try
            {
                while (dr.Read())
                {
                    Article art = new Article();
                    if (!Convert.IsDBNull(dr["ArtID"]))
                        art.ArtID = Convert.ToInt32(dr["ArtID"]);
                    // String.Replace throws on an empty search string, so highlighting is skipped
                    // when Info is empty. Replace is case-sensitive, so for Info "net" a title
                    // "ASP.NET and net" gets only the lowercase "net" wrapped in the red font tag.
                    if (!Convert.IsDBNull(dr["Title"]))
                        art.Title = string.IsNullOrEmpty(Info) ? dr["Title"].ToString() : dr["Title"].ToString().Replace(Info,"<font style=\"color:red\">"+Info+"</font>");
                    if (!Convert.IsDBNull(dr["Content"]))
                        art.Content = dr["Content"].ToString();
                    if (!Convert.IsDBNull(dr["Author"]))
                        art.Author = dr["Author"].ToString();
                    art.AuthorName = Builder.BuildUserInfo().GetUser(art.Author).NickName;
                    if (!Convert.IsDBNull(dr["Tags"]))
                        art.Tags = dr["Tags"].ToString();
                    art.TagsList = Builder.BuildTags().GetTagsListByTags(art.Tags);
                    if (!Convert.IsDBNull(dr["CateID"]))
                        art.CateID = Convert.ToInt32(dr["CateID"]);
                    art.CateName = Builder.BuildCategory().GetCate(art.CateID.ToString()).CateName;
                    if (!Convert.IsDBNull(dr["AddTime"]))
                        art.AddTime = Convert.ToDateTime(dr["AddTime"].ToString());
                    if (!Convert.IsDBNull(dr["Click"]))
                        art.Click = Convert.ToInt32(dr["Click"]);
                    art.ComCount = Builder.BuildComment().GetComCount(art.ArtID);
                    if (!string.IsNullOrEmpty(dr["OtherUrl"].ToString()))
                        art.OtherUrl = dr["OtherUrl"].ToString();
                    else
                        art.OtherUrl = art.ArtID.ToString();
                    artlist.Add(art);
                }
                return artlist;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dr.Close();
            }
        }

        /// <summary>
        /// 获取归档列表
        /// </summary>
        /// <returns></returns>
        public List<Article> GetArchiveList(int TopCount)
        {
            string sql = "select";
            if (TopCount > 0)
                sql += " top " + TopCount;
            // Access's format uses "mm" for month, so rows are grouped by a year-month string and
            // listed newest month first. TopCount here limits the number of months, not articles.
            sql += " format(AddTime,'yyyy-mm') as ArchiveTime,count(*) as ArchiveCount from Article  "
                +"group by format(AddTime,'yyyy-mm')  order by format(AddTime,'yyyy-mm') desc";
            List<Article> artlist = new List<Article>();
            OleDbDataReader dr = AccessDB.ExecuteReader(sql);
            try
            {
                while (dr.Read())
                {
                    Article art = new Article();
                    // Parsing a year-month string yields the first day of that month. Only
                    // ArchiveTime and ArchiveCount are set on these Article objects.
                    if (!Convert.IsDBNull(dr["ArchiveTime"]))
                        art.ArchiveTime = Convert.ToDateTime(dr["ArchiveTime"].ToString());
                    if (!Convert.IsDBNull(dr["ArchiveCount"]))
                        art.ArchiveCount = Convert.ToInt32(dr["ArchiveCount"]);
                    artlist.Add(art);
                }
                return artlist;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dr.Close();
            }
        }

        /// <summary>
        /// 根据archvietime获取文章
        /// </summary>
        /// <param name="ArchiveTime"></param>
        /// <returns></returns>
        public List<Article> GetArtListByArchive(string ArchiveTime)
        {
            // The comparison is on text, so ArchiveTime must be in the same zero-padded year-month
            // form that GetArchiveList produces, or nothing matches.
            string sql = "select * from Article  where format(AddTime,'yyyy-mm') =@ArchiveTime order by AddTime desc";
            OleDbParameter[] paras = { new OleDbParameter("@ArchiveTime", ArchiveTime ?? string.Empty) };
            List<Article> artlist = new List<Article>();
            OleDbDataReader dr = AccessDB.ExecuteReader(sql, paras);
            try
            {
                while (dr.Read())
                {
                    Article art = new Article();
                    if (!Convert.IsDBNull(dr["ArtID"]))
                        art.ArtID = Convert.ToInt32(dr["ArtID"]);
                    if (!Convert.IsDBNull(dr["Title"]))
                        art.Title = dr["Title"].ToString();
                    if (!Convert.IsDBNull(dr["Content"]))
                        art.Content = dr["Content"].ToString();
                    if (!Convert.IsDBNull(dr["Author"]))
                        art.Author = dr["Author"].ToString();
                    art.AuthorName = Builder.BuildUserInfo().GetUser(art.Author).NickName;
                    if (!Convert.IsDBNull(dr["Tags"]))
                        art.Tags = dr["Tags"].ToString();
                    art.TagsList = Builder.BuildTags().GetTagsListByTags(art.Tags);
                    if (!Convert.IsDBNull(dr["CateID"]))
                        art.CateID = Convert.ToInt32(dr["CateID"]);
                    art.CateName = Builder.BuildCategory().GetCate(art.CateID.ToString()).CateName;
                    if (!Convert.IsDBNull(dr["AddTime"]))
                        art.AddTime = Convert.ToDateTime(dr["AddTime"].ToString());
                    if (!Convert.IsDBNull(dr["Click"]))
                        art.Click = Convert.ToInt32(dr["Click"]);
                    art.ComCount = Builder.BuildComment().GetComCount(art.ArtID);
                    if (!string.IsNullOrEmpty(dr["OtherUrl"].ToString()))
                        art.OtherUrl = dr["OtherUrl"].ToString();
                    else
                        art.OtherUrl = art.ArtID.ToString();
                    artlist.Add(art);
                }
                return artlist;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dr.Close();
            }
        }

        //获取指定归档文章的数量
        public int GetArchiveCount(string ArchiveTime)
        {
            // Uses the same text comparison as GetArtListByArchive, so for the same ArchiveTime it
            // counts exactly the articles that method lists.
            string sql = "select count(*) from Article where format(AddTime,'yyyy-mm') =@ArchiveTime";
            OleDbParameter[] paras = { new OleDbParameter("@ArchiveTime", ArchiveTime ?? string.Empty) };
            return AccessDB.ExecuteScalar(sql, paras);
        }

        /// <summary>
        /// 根据tag获取文章列表
        /// </summary>
        /// <param name="tag"></param>
        /// <returns></returns>
        public List<Article> GetArtListByTag(string tag)
        {
            // Tags is matched as a substring, not as whole tags, so a short tag also matches any
            // Tags string that contains it.
            string sql = "select * from Article  where Tags like @Tag order by AddTime desc";
            OleDbParameter[] paras = { new OleDbParameter("@Tag", "%" + tag + "%") };
            List<Article> artlist = new List<Article>();
            OleDbDataReader dr = AccessDB.ExecuteReader(sql, paras);
            try
            {
                while (dr.Read())
                {
                    Article art = new Article();
                    if (!Convert.IsDBNull(dr["ArtID"]))
                        art.ArtID = Convert.ToInt32(dr["ArtID"]);
                    if (!Convert.IsDBNull(dr["Title"]))
                        art.Title = dr["Title"].ToString();
                    if (!Convert.IsDBNull(dr["Content"]))
                        art.Content = dr["Content"].ToString();
                    if (!Convert.IsDBNull(dr["Author"]))
                        art.Author = dr["Author"].ToString();
                    art.AuthorName = Builder.BuildUserInfo().GetUser(art.Author).NickName;
                    if (!Convert.IsDBNull(dr["Tags"]))
                        art.Tags = dr["Tags"].ToString();
                    art.TagsList = Builder.BuildTags().GetTagsListByTags(art.Tags);
                    if (!Convert.IsDBNull(dr["CateID"]))
                        art.CateID = Convert.ToInt32(dr["CateID"]);
                    art.CateName = Builder.BuildCategory().GetCate(art.CateID.ToString()).CateName;
                    if (!Convert.IsDBNull(dr["AddTime"]))
                        art.AddTime = Convert.ToDateTime(dr["AddTime"].ToString());
                    if (!Convert.IsDBNull(dr["Click"]))
                        art.Click = Convert.ToInt32(dr["Click"]);
                    art.ComCount = Builder.BuildComment().GetComCount(art.ArtID);
                    if (!string.IsNullOrEmpty(dr["OtherUrl"].ToString()))
                        art.OtherUrl = dr["OtherUrl"].ToString();
                    else
                        art.OtherUrl = art.ArtID.ToString();
                    artlist.Add(art);
                }
                return artlist;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dr.Close();
            }
        }

        /// <summary>
        /// 获取外部博客RSS的文章
        /// </summary>
        /// <returns></returns>
        public List<Article> GetArtListByNorreria()
        {
            // The feed address is read from the NorreriaRss app setting, and the request runs
            // synchronously on the calling thread.
            HttpWebRequest wReq = (HttpWebRequest)WebRequest.Create(System.Configuration.ConfigurationManager.AppSettings["NorreriaRss"]);
            HttpWebResponse wResp = (HttpWebResponse)wReq.GetResponse();
            Stream s = wResp.GetResponseStream();
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, the XML loader does not fetch external DTDs or entities named in
            // the feed.
            xmlDoc.XmlResolver = null;
            try
            {
                xmlDoc.Load(s);
            }
            finally
            {
                // The response is closed once loading ends, whether it succeeds or throws; the
                // parsed document is kept in memory and read afterwards.
                wResp.Close();
            }
            // The path is relative to the document node, so the feed's root element must be rss.
            XmlNodeList xnl = xmlDoc.SelectNodes("rss/channel/item");
            List<Article> artlist = new List<Article>();
            // At most the first five items are used; a feed with three items yields three
            // articles.
            int count = xnl.Count>=5?5:xnl.Count;
            for (int i = 0; i < count; i++)
             {
                Article art = new Article();
                // Each item is expected to have title, link and pubDate children. The link goes
                // into OtherUrl, and no ArtID or category is set.
                XmlNode xn = xnl.Item(i).SelectSingleNode("title");
                art.Title = xn.InnerText;
                xn = xnl.Item(i).SelectSingleNode("link");
                art.OtherUrl = xn.InnerText;
                xn = xnl.Item(i).SelectSingleNode("pubDate");
                // pubDate is parsed with Convert.ToDateTime, which uses the current culture's date
                // parsing.
                art.AddTime = Convert.ToDateTime(xn.InnerText);
                artlist.Add(art);
            }
            return artlist;
        }

        /// <summary>
        /// int.TryParse sets id to 0 on failure, so null, empty or non-numeric input all return 0.
        /// </summary>
        private static int ParseID(string value)
        {
            int id;
            int.TryParse(value, out id);
            return id;
        }
    }
}
