/*
 * Reads and writes the Links table through AccessDB and maps the LinkID, SiteName, SiteUrl and
 * LogoUrl columns onto Links entities. The read methods walk an OleDbDataReader and close it in a
 * finally block. The write methods return the value from AccessDB.ExecuteNonQuery, and GetCount
 * returns the value from AccessDB.ExecuteScalar. GetLinkList can narrow the list to links with or
 * without a logo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;

namespace Models.Service
{
    public class LinksService:Models.Interface.ILinks
    {
        public List<Models.Entities.Links> GetLinkList(string IsLogoUrl)
        {
            string sql = "select * from Links";

            // "yes" keeps rows with a non-empty LogoUrl and "no" keeps rows where it is empty or
            // null. Any other value, null included, returns every row, and the comparison is case
            // sensitive.
            if (IsLogoUrl == "yes")
                sql = sql + " where len(LogoUrl)>0";
            else
                if (IsLogoUrl == "no")
                    sql = sql +" where len(LogoUrl)=0 or LogoUrl is null";

            List<Models.Entities.Links> GetList = new List<Models.Entities.Links>();
            // The reader is obtained outside the try. Once it exists, the finally block closes it
            // whether reading succeeds or throws.
            OleDbDataReader dr = AccessDB.ExecuteReader(sql, null);
            try
            {
                while (dr.Read())
                {
                    Models.Entities.Links link = new Models.Entities.Links();
                    // A DBNull column is skipped, so that property keeps the value the new Links
                    // object started with.
                    if (!Convert.IsDBNull(dr["LinkID"])) link.LinkID = Convert.ToInt32(dr["LinkID"]);
                    if (!Convert.IsDBNull(dr["SiteName"])) link.SiteName = dr["SiteName"].ToString();
                    if (!Convert.IsDBNull(dr["SiteUrl"])) link.SiteUrl = dr["SiteUrl"].ToString();
                    if (!Convert.IsDBNull(dr["LogoUrl"])) link.LogoUrl = dr["LogoUrl"].ToString();
                    GetList.Add(link);
                }
                return GetList;
            }
            catch (Exception err)
            {
                throw err;
            }
            finally
            {
                dr.Close();
            }
        }

        /// <summary>
        /// 新增友情链接
        /// </summary>
        /// <param name="link"></param>
        /// <returns></returns>
        public int AddLink(Models.Entities.Links link)
        {
            string sql = "insert into Links(SiteName,SiteUrl,LogoUrl) values (@SiteName,@SiteUrl,@LogoUrl)";
            // OLE DB binds parameters by position, not by name, so this array must follow the
            // order of the placeholders in the SQL.
            OleDbParameter[] par = {new OleDbParameter("@SiteName", link.SiteName),
                                   new OleDbParameter("@SiteUrl", link.SiteUrl),
                                   new OleDbParameter("@LogoUrl", link.LogoUrl)
                                   };
            return AccessDB.ExecuteNonQuery(sql, par);
        }

        /// <summary>
        /// 获得单个链接
        /// </summary>
        /// <param name="LinkID"></param>
        /// <returns></returns>
        public Models.Entities.Links GetLink(int LinkID)
        {
            Models.Entities.Links link = new Models.Entities.Links();
            // LinkID is an int, so only a number is concatenated into the SQL text.
            string sql = "select * from Links where LinkID=" + LinkID;
            OleDbDataReader dr = AccessDB.ExecuteReader(sql, null);
            try
            {
                // With no matching row, an empty new Links object is returned instead of null.
                if (dr.Read())
                {
                    if (!Convert.IsDBNull(dr["LinkID"])) link.LinkID = Convert.ToInt32(dr["LinkID"]);
                    if (!Convert.IsDBNull(dr["SiteName"])) link.SiteName = dr["SiteName"].ToString();
                    if (!Convert.IsDBNull(dr["SiteUrl"])) link.SiteUrl = dr["SiteUrl"].ToString();
                    if (!Convert.IsDBNull(dr["LogoUrl"])) link.LogoUrl = dr["LogoUrl"].ToString();
                }
                return link;
            }
            catch (Exception err)
            {
                throw err;
            }
            finally
            {
                dr.Close();
            }

        }

        /// <summary>
        /// 删除链接
        /// </summary>
        /// <param name="LinkID"></param>
        /// <returns></returns>
        public int DelLink(int LinkID)
        {
            string sql = "delete from Links where LinkID=" + LinkID;
            // Returns the count from ExecuteNonQuery, which is 0 when no row has that ID.
            return AccessDB.ExecuteNonQuery(sql, null);
        }

        /// <summary>
        /// 修改链接
        /// </summary>
        /// <param name="link"></param>
        /// <returns></returns>
        public int UpdateLink(Models.Entities.Links link)
        {
            string sql = "update Links set SiteName=@SiteName,SiteUrl=@SiteUrl,LogoUrl=@LogoUrl where LinkID=@LinkID";
            // LinkID comes last because its placeholder is last in the statement. Moving it would
            // shift every value by position.
            OleDbParameter[] par = {new OleDbParameter("@SiteName",link.SiteName),
                                    new OleDbParameter("@SiteUrl",link.SiteUrl),
                                    new OleDbParameter("@LogoUrl",link.LogoUrl),
                                    new OleDbParameter("@LinkID",link.LinkID)
                                   };
            return AccessDB.ExecuteNonQuery(sql, par);
        }

        /// <summary>
        /// 统计链接数
        /// </summary>
        /// <returns></returns>
        public int GetCount()
        {
            string sql = "select count(*) from Links";
            return AccessDB.ExecuteScalar(sql, null);
        }
    }
}
