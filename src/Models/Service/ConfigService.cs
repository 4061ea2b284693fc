/*
 * Reads and writes site settings held in the Config table through the AccessDB helper, treating
 * one row as the settings. GetConfig and GetWebInfo each read that row and copy different column
 * sets into a fresh Config; the four update methods each rewrite their own subset, so together
 * they cover every column the reads load. Readers are closed in finally blocks, and updates pass
 * values as OLE DB parameters.
 */
using System;
using System.Linq;
using Models.Entities;
using System.Data.OleDb;
using Models.Interface;

namespace Models.Service
{
    public class ConfigService : IConfig
    {
        public Entities.Config GetConfig()
        {

            // Properties not set below keep Config's own defaults, which is what the caller gets
            // for an empty table.
            Entities.Config config = new Entities.Config();

            // With no ORDER BY, which row comes back is not fixed by the query if the table holds
            // more than one.
            string strsql = "select top 1 * from Config";

            OleDbDataReader reader = AccessDB.ExecuteReader(strsql, null);

            try
            {

                if (reader.Read())
                {

                    // The DBNull check matters because DBNull.ToString() gives an empty string;
                    // skipping it would turn a null column into "" instead of leaving the default.
                    if (!Convert.IsDBNull(reader["SiteUrl"])) config.SiteUrl = reader["SiteUrl"].ToString();
                    if (!Convert.IsDBNull(reader["SiteName"])) config.SiteName = reader["SiteName"].ToString();
                    if (!Convert.IsDBNull(reader["SiteDesc"])) config.SiteDesc = reader["SiteDesc"].ToString();
                    if (!Convert.IsDBNull(reader["SiteTitle"])) config.SiteTitle = reader["SiteTitle"].ToString();
                    if (!Convert.IsDBNull(reader["CopyRight"])) config.CopyRight = reader["CopyRight"].ToString();
                    if (!Convert.IsDBNull(reader["KeyWords"])) config.KeyWords = reader["KeyWords"].ToString();
                    if (!Convert.IsDBNull(reader["Description"])) config.Description = reader["Description"].ToString();
                    if (!Convert.IsDBNull(reader["SiteMaster"])) config.SiteMaster = reader["SiteMaster"].ToString();
                    if (!Convert.IsDBNull(reader["Theme"])) config.Theme = reader["Theme"].ToString();
                    if (!Convert.IsDBNull(reader["Style"])) config.Style = reader["Style"].ToString();
                    if (!Convert.IsDBNull(reader["IcpCode"])) config.IcpCode = reader["IcpCode"].ToString();
                    if (!Convert.IsDBNull(reader["ThemeName"])) config.ThemeName = reader["ThemeName"].ToString();
                }

                return config;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on both return and exception, so the reader is closed however the method
                // ends.
                reader.Close();
            }
        }

        public int UpdateConfig(Entities.Config config)
        {
            // No WHERE clause, so every Config row gets these values; the theme columns are left
            // to UpdateTheme.
            string sql = "update Config set SiteUrl=@SiteUrl, SiteName=@SiteName,SiteDesc=@SiteDesc,SiteTitle=@SiteTitle,CopyRight=@CopyRight,KeyWords=@KeyWords,Description=@Description,SiteMaster=@SiteMaster,IcpCode=@IcpCode";
            // The OLE DB provider binds parameters by position, not by name, so this array must
            // stay in the same order as the @ placeholders in sql.
            OleDbParameter[] parameters ={
                                          new OleDbParameter("@SiteUrl",config.SiteUrl),
                                          new OleDbParameter("@SiteName",config.SiteName),
                                          new OleDbParameter("@SiteDesc",config.SiteDesc),
                                          new OleDbParameter("@SiteTitle",config.SiteTitle),
                                          new OleDbParameter("@CopyRight",config.CopyRight),
                                          new OleDbParameter("@KeyWords",config.KeyWords),
                                          new OleDbParameter("@Description",config.Description),
                                          new OleDbParameter("@SiteMaster",config.SiteMaster),
                                          new OleDbParameter("@IcpCode",config.IcpCode)
                                         };

            // Returns whatever AccessDB.ExecuteNonQuery reports for the statement.
            return AccessDB.ExecuteNonQuery(sql, parameters);
        }

        /// <summary>
        /// Reads the same row as GetConfig but only the About and Mes columns; every other property
        /// stays at its default.
        /// </summary>
        public Entities.Config GetWebInfo()
        {
            Entities.Config config = new Entities.Config();

            string strsql = "select top 1 * from Config";

            OleDbDataReader reader = AccessDB.ExecuteReader(strsql, null);

            try
            {

                if (reader.Read())
                {

                    if (!Convert.IsDBNull(reader["AboutName"])) config.AboutName = reader["AboutName"].ToString();
                    if (!Convert.IsDBNull(reader["AboutContent"])) config.AboutContent = reader["AboutContent"].ToString();
                    if (!Convert.IsDBNull(reader["MesName"])) config.MesName = reader["MesName"].ToString();
                    if (!Convert.IsDBNull(reader["MesContent"])) config.MesContent = reader["MesContent"].ToString();
                }

                return config;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                reader.Close();
            }
        }

        public int UpdateAboutInfo(Entities.Config info)
        {
            // Also unfiltered, so it rewrites these two columns on every row.
            string sql = "update Config set AboutName=@AboutName, AboutContent=@AboutContent";
            OleDbParameter[] parameters ={
                                          new OleDbParameter("@AboutName",info.AboutName),
                                          new OleDbParameter("@AboutContent",info.AboutContent),
                                         };

            return AccessDB.ExecuteNonQuery(sql, parameters);
        }

        public int UpdateMesInfo(Entities.Config info)
        {
            // Same pattern for the two Mes columns, again on every row.
            string sql = "update Config set MesName=@MesName, MesContent=@MesContent";
            OleDbParameter[] parameters ={
                                          new OleDbParameter("@MesName",info.MesName),
                                          new OleDbParameter("@MesContent",info.MesContent),
                                         };

            return AccessDB.ExecuteNonQuery(sql, parameters);
        }
        public int UpdateTheme(Entities.Config info)
        {
            // Theme, ThemeName and Style are written together; the array order matches the
            // placeholders.
            string sql = "update Config set Theme=@Theme,ThemeName=@ThemeName,Style=@Style";
            OleDbParameter[] parameters ={
                                          new OleDbParameter("@Theme",info.Theme),
                                          new OleDbParameter("@ThemeName",info.ThemeName),
                                          new OleDbParameter("@Style",info.Style),
                                         };

            return AccessDB.ExecuteNonQuery(sql, parameters);
        }
    }
}
