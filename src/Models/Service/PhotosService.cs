/*
 * Manages album photos, both as database rows and as plain files in an upload folder. The insert,
 * update, delete, list and count methods work on the Photos table through AccessDB. OleDb readers
 * fill entities column by column, skipping NULL columns, and close the reader in finally. The map
 * album is not in the table: GetMapList and GetMapCount read the files in an upload folder. Its
 * location is resolved from the current request, one level up when site is non-zero.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Web;
using System.IO;

using Models.Interface;
using Models.Entities;

namespace Models.Service
{
    public class PhotosService : IPhotos
    {
		/// <summary>添加图片到相册</summary>
		/// <param name="pho">Photos实体</param>
        public int AddPho(Photos pho)
		{
			string sqlStrings = "insert into Photos(PhoName,PhoUrl,AlbumID) values (@PhoName,@PhoUrl,@AlbumID)";
			// Positional OleDb binding: the order must follow PhoName, PhoUrl, AlbumID as written
			// in the SQL.
			OleDbParameter[] parameters = 
			{    
				new OleDbParameter("@PhoName",pho.PhoName),    
				new OleDbParameter("@PhoUrl",pho.PhoUrl),
				new OleDbParameter("@AlbumID",pho.AlbumID)
			}; 
			return AccessDB.ExecuteNonQuery(sqlStrings,parameters);
		}

        /// <summary>获取相册中图片列表</summary>
        /// <param name="AlbumID">相册ID</param>
        public List<Photos> GetPhotoList(int AlbumID)
        {
            // Rows are returned in whatever order the database yields, since the query has no
            // ORDER BY.
            string sqlStrings = "select * from Photos where AlbumID=" + AlbumID;
            List<Photos> PhosList = new List<Photos>();

            OleDbDataReader reader = AccessDB.ExecuteReader(sqlStrings, null);
            try
            {
                while (reader.Read())
                {
                    Photos Photo = new Photos();
                    if (!Convert.IsDBNull(reader["PhoID"]))
                        Photo.PhoID = Convert.ToInt32(reader["PhoID"]);
                    if (!Convert.IsDBNull(reader["PhoUrl"]))
                        Photo.PhoUrl = reader["PhoUrl"].ToString();
                    if (!Convert.IsDBNull(reader["PhoName"]))
                        Photo.PhoName = reader["PhoName"].ToString();
                    if (!Convert.IsDBNull(reader["AlbumID"]))
                        Photo.AlbumID = Convert.ToInt32(reader["AlbumID"]);
                    if (!Convert.IsDBNull(reader["AddTime"]))
                        Photo.AddTime = Convert.ToDateTime(reader["AddTime"].ToString());

                    PhosList.Add(Photo);
                }
                return PhosList;
            }
            catch (Exception err)
            {
                throw err;
            }
            finally
            {
                reader.Close();
            }
        }

		/// <summary>获取相册中图片的数量</summary>
		/// <param name="AlbumID">相册ID</param>
		public int GetPhotoCount(int AlbumID)
		{
            string sqlStrings = "select count(*) from Photos";
            // An AlbumID of 0 or less counts photos in every album.
            if(AlbumID>0)
                sqlStrings = sqlStrings + " where AlbumID="+AlbumID;
            return AccessDB.ExecuteScalar(sqlStrings, null);
		}

        /// <summary>删除指定相册图片</summary>
        /// <param name="PhoID">相片ID</param>
        public int DelPhoto(int PhoID)
        {
            string sqlStrings;
            sqlStrings = "delete from Photos where PhoID=" + PhoID;
            return AccessDB.ExecuteNonQuery(sqlStrings, null);
        }

		/// <summary>删除相册中的所有图片</summary>
		/// <param name="AlbumID">相册ID</param>
		public int DelPhotoByAlbumID(int AlbumID)
		{
			string sqlStrings;
            sqlStrings = "delete from Photos where AlbumID="+AlbumID;
            return AccessDB.ExecuteNonQuery(sqlStrings, null);
		}

        /// <summary>获取指定的图片实体</summary>
        /// <param name="PhoID">相片ID</param>
        public Photos GetPho(int PhoID)
        {
            Photos pho = new Photos();
            string sqlStrings = "select * from Photos where PhoID=" + PhoID;

            OleDbDataReader reader = AccessDB.ExecuteReader(sqlStrings, null);
            try
            {
                // With no matching row, a new Photos is returned without any column values set.
                if (reader.Read())
                {
                    if (!Convert.IsDBNull(reader["PhoID"]))
                        pho.PhoID = Convert.ToInt32(reader["PhoID"]);
                    if (!Convert.IsDBNull(reader["PhoName"]))
                        pho.PhoName = reader["PhoName"].ToString();
                    if (!Convert.IsDBNull(reader["PhoUrl"]))
                        pho.PhoUrl = reader["PhoUrl"].ToString();
                    if (!Convert.IsDBNull(reader["AlbumID"]))
                        pho.AlbumID = Convert.ToInt32(reader["AlbumID"]);
                    if (!Convert.IsDBNull(reader["AddTime"]))
                        pho.AddTime = Convert.ToDateTime(reader["AddTime"].ToString());
                }
                return pho;
            }
            catch (Exception err)
            {
                throw err;
            }
            finally
            {
                reader.Close();
            }
        }

		/// <summary>修改指定的图片</summary>
		/// <param name="pho">Photos实体</param>
		public int UpdatePho(Photos pho)
		{
			string sqlStrings = "update Photos set PhoName=@PhoName, AlbumID=@AlbumID where PhoID=@PhoID";
			// Parameter order follows the SET list and then the WHERE clause, matching OleDb's
			// positional binding.
			OleDbParameter[] parameters = 
			{    
				new OleDbParameter("@PhoName",pho.PhoName),    
				new OleDbParameter("@AlbumID",pho.AlbumID),    
				new OleDbParameter("@PhoID",pho.PhoID)
			}; 
			return AccessDB.ExecuteNonQuery(sqlStrings,parameters);
		}

        /// <summary>获取贴图相册中图片列表</summary>
        /// <param name="site">调用位置</param>
        public List<Photos> GetMapList(int site)
        {
            List<Photos> PhosList = new List<Photos>();
            string path="";
            // MapPath resolves a relative path against the current request's directory, so site 0
            // suits pages at the site root and other values step up one level.
            if (site == 0)
                path = HttpContext.Current.Server.MapPath("Upload/photos/map/");
            else
                path = HttpContext.Current.Server.MapPath("../Upload/photos/map/");

            if (Directory.Exists(path))
            {
                DirectoryInfo dir = new DirectoryInfo(path);
                FileInfo[] fileinfo = dir.GetFiles();
                // Only PhoUrl is set, to the bare file name; the other fields keep their defaults.
                foreach (FileInfo file in fileinfo)
                {
                    Photos photo = new Photos();
                    photo.PhoUrl = file.Name;
                    PhosList.Add(photo);
                }
            }
            return PhosList;
        }

        /// <summary>获取贴图相册中图片的数量</summary>
        /// <param name="site">调用位置</param>
        public int GetMapCount(int site)
        {
            string path = "";
            if (site == 0)
                path = HttpContext.Current.Server.MapPath("Upload/photos/map/");
            else
                path = HttpContext.Current.Server.MapPath("../Upload/photos/map/");

            // A missing folder counts as 0 rather than throwing.
            if (!Directory.Exists(path)) return 0;
            DirectoryInfo dir = new DirectoryInfo(path);
            return dir.GetFiles().Length;
        }
    }
}
