/*
 * Reads and writes the Category table through AccessDB using OleDb SQL. A category can be
 * addressed by a string that is either its OtherUrl value or its numeric CateID. GetIsOtherUrl
 * counts OtherUrl matches first, and only when none match is the string turned into an int by
 * ParseID, which gives 0 for a non-number. Readers fill Category objects field by field, skipping
 * DBNull columns, and are closed in finally blocks. GetCateList also calls the article service
 * once per row to fill ArtCount.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Web.SessionState;
using System.Web.Mvc;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Models;
using Models.Entities;
using Models.Interface; 
namespace Models.Service
{
	public class CategoryService : ICategory
	{
        #region ICategory 成员
        public List<Category> GetCateList()
        {
            // Sorted by OrderID ascending, so OrderID is the display order that AddCate and
            // UpdateCate set.
            string strsql = "select * from Category order by OrderID asc";
            List<Category> catelist = new List<Category>();
            OleDbDataReader dr = AccessDB.ExecuteReader(strsql, null);
            try
            {
                while (dr.Read())
                {
                    Category cate = new Category();
                    if (!Convert.IsDBNull(dr["CateID"]))
                        cate.CateID = Convert.ToInt32(dr["CateID"]);
                    if (!Convert.IsDBNull(dr["CateName"]))
                        cate.CateName = dr["CateName"].ToString();
                    // One extra count query per category, issued while this reader is still open.
                    cate.ArtCount = Builder.BuildArticle().GetArtCount(cate.CateID);
                    // DBNull.ToString() gives an empty string, so a null or empty OtherUrl falls
                    // back to the ID as text. CateID 7 with no OtherUrl gets "7", which GetCate
                    // later resolves through ParseID.
                    if (!string.IsNullOrEmpty(dr["OtherUrl"].ToString()))
                        cate.OtherUrl = dr["OtherUrl"].ToString();
                    else
                        cate.OtherUrl = cate.CateID.ToString();
                    catelist.Add(cate);
                }
                return catelist;
            }
            catch (Exception er)
            {
                throw er;
            }
            finally
            {
                // Runs both on success and when an error is rethrown, so the reader is closed
                // either way.
                dr.Close();
            }
        }


        /// <summary>
        /// 通过CateID或者OtherUrl查询分类
        /// </summary>
        /// <param name="CateValue"></param>
        /// <returns></returns>
        public Category GetCate(string CateValue)
        {
            // Returned even when no row matches, leaving CateID and OrderID at 0 and the strings
            // null.
            Category cate = new Category();
            string strsql = "select * from Category";
            OleDbParameter[] Parameters;
            // The OtherUrl lookup wins: if some category's OtherUrl is "5", the value "5" finds
            // that category rather than CateID 5.
            if (GetIsOtherUrl(CateValue) > 0)
            {
                strsql += " where OtherUrl=@OtherUrl";
                Parameters = new OleDbParameter[] { new OleDbParameter("@OtherUrl", CateValue ?? string.Empty) };
            }
            else
            {
                strsql += " where CateID=@CateID";
                // A value that is neither an OtherUrl nor a number becomes 0 here, so the query
                // looks for CateID 0.
                Parameters = new OleDbParameter[] { new OleDbParameter("@CateID", ParseID(CateValue)) };
            }
            OleDbDataReader dr = AccessDB.ExecuteReader(strsql, Parameters);
            try
            {
                if (dr.Read())
                {
                    if (!Convert.IsDBNull(dr["CateID"]))
                        cate.CateID = Convert.ToInt32(dr["CateID"]);
                    if (!Convert.IsDBNull(dr["CateName"]))
                        cate.CateName = dr["CateName"].ToString();
                    // Unlike GetCateList, an empty OtherUrl is not replaced by the ID, and
                    // ArtCount is not filled.
                    if (!Convert.IsDBNull(dr["OtherUrl"]))
                        cate.OtherUrl = dr["OtherUrl"].ToString();
                    if (!Convert.IsDBNull(dr["OrderID"]))
                        cate.OrderID = Convert.ToInt32(dr["OrderID"]);
                }
                return cate;
            }
            catch (Exception er)
            {
                throw er;
            }
            finally
            {
                dr.Close();
            }
        }

        /// <summary>
        /// 增加分类
        /// </summary>
        /// <param name="cate"></param>
        /// <returns></returns>
        public int AddCate(Category cate)
        {
            string strsql = "insert into Category(CateName,OtherUrl,OrderID) values (@CateName,@OtherUrl,@OrderID)";
            // OleDb binds parameters by position, not by name, so this array must stay in the same
            // order as the placeholders in strsql.
            OleDbParameter[] Parameters ={
                new OleDbParameter("@CateName",cate.CateName),
                new OleDbParameter("@OtherUrl",cate.OtherUrl),
                new OleDbParameter("@OrderID",cate.OrderID)
            };
            return AccessDB.ExecuteNonQuery(strsql, Parameters);
        }

        /// <summary>
        /// 删除分类
        /// </summary>
        /// <param name="CateID"></param>
        /// <returns></returns>
        public int DelCate(int CateID)
        {
            // The int is written straight into the SQL text, so no parameter array is passed.
            string strsql = "delete from Category where CateID=" + CateID;
            return AccessDB.ExecuteNonQuery(strsql, null);
        }
        
        /// <summary>
        /// 修改分类
        /// </summary>
        /// <param name="cate"></param>
        /// <returns></returns>
        public int UpdateCate(Category cate)
        {
            string strsql = "update Category set CateName=@CateName,OtherUrl=@OtherUrl,OrderID=@OrderID where CateID=@CateID";
            // @CateID comes last because its placeholder is last, in the where clause; positional
            // binding depends on this order.
            OleDbParameter[] Parameters ={
                new OleDbParameter("@CateName",cate.CateName),
                new OleDbParameter("@OtherUrl",cate.OtherUrl),
                new OleDbParameter("@OrderID",cate.OrderID),
                new OleDbParameter("@CateID",cate.CateID)
            };
            return AccessDB.ExecuteNonQuery(strsql, Parameters);
        }

        /// <summary>
        /// 获取分类总数
        /// </summary>
        /// <returns></returns>
        public int GetCateCount()
        {
            string strsql = "select count(*) from Category";
            return AccessDB.ExecuteScalar(strsql,null);
        }

        public int GetCateIfExist(string value)
        {
            // An OtherUrl match returns 1 rather than its count; otherwise the result is the
            // number of rows with the parsed ID.
            if (GetIsOtherUrl(value) > 0)
                return 1;
            else
            {
                string strsql = "select count(*) from Category where CateID=@CateID";
                OleDbParameter[] Parameters ={
                    new OleDbParameter("@CateID",ParseID(value))
                };
                return AccessDB.ExecuteScalar(strsql, Parameters);
            }
        }

        public int GetIsOtherUrl(string value)
        {
            string strsql = "select count(*) from Category where OtherUrl=@OtherUrl";
            OleDbParameter[] Parameters ={
                new OleDbParameter("@OtherUrl",value ?? string.Empty)
            };
            return AccessDB.ExecuteScalar(strsql, Parameters);

        }
        public int GetCateID(string value)
        { 
            string strsql = "select CateID from Category where OtherUrl=@OtherUrl";
            OleDbParameter[] Parameters ={
                new OleDbParameter("@OtherUrl",value ?? string.Empty)
            };
            return AccessDB.ExecuteScalar(strsql, Parameters);
        }
        #endregion

        /// <summary>
        /// int.TryParse sets id to 0 when it fails, so null, "abc" or a number too large for int
        /// all give 0, while "12" gives 12.
        /// </summary>
        private static int ParseID(string value)
        {
            int id;
            int.TryParse(value, out id);
            return id;
        }
    }
}
