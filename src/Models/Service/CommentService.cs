using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using System.Data;
using Models.Entities;
using Models.Interface;
using System.Web;
using Models;

namespace Models.Service
{
    /// <summary>
    /// Stores and reads article comments in the Comment table.
    /// </summary>
    public class CommentService : IComment
    {
        /// <summary>
        /// 增加评论
        /// </summary>
        /// <param name="com"></param>
        /// <returns></returns>
        public int AddComment(Comment com)
        {
            string sql = "insert into Comment(ArtID,NickName,Email,SiteUrl,QQ,Content) values (@ArtID,@NickName,@Email,@SiteUrl,@QQ,@Content)";
            OleDbParameter[] para ={
                                 new OleDbParameter("@ArtID",com.ArtID),
                                 new OleDbParameter("@NickName",com.NickName),
                                 new OleDbParameter("@Email",com.Email),
                                 new OleDbParameter("@SiteUrl",com.SiteUrl),
                                 new OleDbParameter("@QQ",com.QQ),
                                 new OleDbParameter("@Content",com.Content),
                                  
                                  };
            return AccessDB.ExecuteNonQuery(sql, para);
        }

        /// <summary>
        /// 根据文章ID获评论
        /// </summary>
        /// <param name="ArtID">为0则为全部</param>
        /// <returns></returns>
        public List<Models.Entities.Comment> GetComList(int ArtID,int TopCount)
        {
            string sql = "select";
            // "top" must come straight after "select", so it is added before the column list;
            // TopCount 5 gives "select top 5 * from Comment".
            if (TopCount > 0)
                sql += " top " + TopCount;
            sql += " * from Comment";  

            if (ArtID > 0)
                sql += " where ArtID=" + ArtID;    
          


            // Newest comments come first whatever filter was applied.
            sql += " order by AddTime desc";
            List<Models.Entities.Comment> coms = new List<Models.Entities.Comment>();
            OleDbDataReader dr = AccessDB.ExecuteReader(sql);
            try
            {
                while (dr.Read())
                {
                   Models.Entities.Comment com= new Models.Entities.Comment ();
                    if (!Convert.IsDBNull(dr["ComID"])) com.ComID = Convert.ToInt32(dr["ComID"]);
                    if (!Convert.IsDBNull(dr["ArtID"])) com.ArtID = Convert.ToInt32(dr["ArtID"]);

                    // Loads the whole article once per comment row, so a list of N comments runs N
                    // extra article queries.
                    string OtherUrl=Builder.BuildArticle().GetArt(com.ArtID.ToString ()).OtherUrl ;

                    // Links use the article's custom URL when it has one and fall back to the
                    // numeric ID, e.g. "42".
                    if (!string.IsNullOrEmpty (OtherUrl )) com.ArtOtherUrl  = OtherUrl ; else com.ArtOtherUrl =com.ArtID.ToString ();

                    if (!Convert.IsDBNull(dr["NickName"])) com.NickName = dr["NickName"].ToString();
                    if (!Convert.IsDBNull(dr["Email"])) com.Email = dr["Email"].ToString();
                    if (!Convert.IsDBNull(dr["QQ"])) com.QQ = dr["QQ"].ToString();

                    // A null SiteUrl gives an empty string from ToString, so both null and empty
                    // fall back to the site's own configured URL.
                    if (!string.IsNullOrEmpty(dr["SiteUrl"].ToString())) com.SiteUrl = dr["SiteUrl"].ToString();
                    else com.SiteUrl = Builder.BuildConfig().GetConfig().SiteUrl;

                    if (!Convert.IsDBNull(dr["Content"])) com.Content = dr["Content"].ToString();
                    if (!Convert.IsDBNull(dr["AddTime"])) com.AddTime = Convert.ToDateTime(dr["AddTime"].ToString());

                    coms.Add(com);
                }
                return coms;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                dr.Close();
            }
        }

     

        /// <summary>
        ///取得评论数量,文章ID为0则统计所有
        /// </summary>
        /// <returns></returns>
        public int GetComCount(int ArtID)
        {
            string sql = "select count(*) from Comment";
            if (ArtID>0)
                sql += " where ArtID=" + ArtID;
            return AccessDB.ExecuteScalar(sql);
        }

        /// <summary>
        /// 根据评论ID取得相应评论
        /// </summary>      
        public Models.Entities.Comment GetCom(int ComID)
        {
            // When no comment has this ID an empty Comment is returned, not null; unlike
            // GetComList, SiteUrl is left as stored with no fallback.
            Models.Entities.Comment com = new Models.Entities.Comment();
            string sql = "select * from Comment where ComID=" + ComID;
            OleDbDataReader dr = AccessDB.ExecuteReader(sql);
            try
            {
                if (dr.Read())
                {
                    if (!Convert.IsDBNull(dr["ComID"])) com.ComID = Convert.ToInt32(dr["ComID"]);
                    if (!Convert.IsDBNull(dr["ArtID"])) com.ArtID = Convert.ToInt32(dr["ArtID"]);
                    if (!Convert.IsDBNull(dr["NickName"])) com.NickName = dr["NickName"].ToString();
                    if (!Convert.IsDBNull(dr["Email"])) com.Email = dr["Email"].ToString();
                    if (!Convert.IsDBNull(dr["QQ"])) com.QQ = dr["QQ"].ToString();
                    if (!Convert.IsDBNull(dr["SiteUrl"])) com.SiteUrl = dr["SiteUrl"].ToString();
                    if (!Convert.IsDBNull(dr["Content"])) com.Content = dr["Content"].ToString();
                    if (!Convert.IsDBNull(dr["AddTime"])) com.AddTime = Convert.ToDateTime(dr["AddTime"].ToString());
                }
                return com;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                dr.Close();
            }
        }

        /// <summary>
        /// 删除评论
        /// </summary>
        public int DelCom(int ComID)
        {
            string sql = "delete from Comment where ComID=" + ComID;
            return AccessDB.ExecuteNonQuery(sql);
        }



    }
}
