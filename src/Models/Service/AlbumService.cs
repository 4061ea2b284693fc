using System;
using System.Collections.Generic;
using System.Linq;
using Models.Entities;
using Models.Interface;
using System.Data.OleDb;
using System.Data;

namespace Models.Service
{
    /// <summary>
    /// Reads and writes photo albums in the Album table.
    /// </summary>
    public class AlbumService : IAlbum
    {
        /// <summary>
        /// 获取相册
        /// </summary>
        /// <returns></returns>
        public List<Models.Entities.Album> GetAlbumList(int IsShow)
        {
            string sql = "";
            if (IsShow == 1)
                sql = "select * from Album";
            else
                sql = "select * from Album where IsShow=True";

            List<Models.Entities.Album> albs = new List<Models.Entities.Album>();
            OleDbDataReader dr = AccessDB.ExecuteReader(sql);
            try
            {
                while (dr.Read())
                {
                    Models.Entities.Album alb = new Models.Entities.Album();
                    if (!Convert.IsDBNull(dr["AlbumID"])) alb.AlbumID = Convert.ToInt32(dr["AlbumID"]);
                    if (!Convert.IsDBNull(dr["AlbumName"])) alb.AlbumName = dr["AlbumName"].ToString();
                    if (!Convert.IsDBNull(dr["AlbumPassWord"])) alb.AlbumPassWord = dr["AlbumPassWord"].ToString();
                    if (!Convert.IsDBNull(dr["AddTime"])) alb.AddTime = Convert.ToDateTime(dr["AddTime"].ToString());
                    if (!Convert.IsDBNull(dr["AlbumDesc"])) alb.AlbumDesc = dr["AlbumDesc"].ToString();
                    if (!Convert.IsDBNull(dr["HeadPic"])) alb.HeadPic = dr["HeadPic"].ToString();
                    // Runs one photo count query per album row.
                    alb.PhoCount = Builder.BuildPhotos().GetPhotoCount(alb.AlbumID);
                    albs.Add(alb);
                }
                return albs;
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
        /// 根据相册ID获取相册
        /// </summary>
        public Models.Entities.Album GetAlbum(int AlbumID)
        {
            Models.Entities.Album alb = new Models.Entities.Album();
            string sql = "select * from Album where AlbumID=" + AlbumID;
            OleDbDataReader dr = AccessDB.ExecuteReader(sql);
            try
            {
                if (dr.Read())
                {
                 if (!Convert.IsDBNull(dr["AlbumID"])) alb.AlbumID = Convert.ToInt32(dr["AlbumID"]);
                    if (!Convert.IsDBNull(dr["AlbumName"])) alb.AlbumName = dr["AlbumName"].ToString();
                    if (!Convert.IsDBNull(dr["AlbumPassWord"])) alb.AlbumPassWord = dr["AlbumPassWord"].ToString();
                    if (!Convert.IsDBNull(dr["AddTime"])) alb.AddTime = Convert.ToDateTime(dr["AddTime"].ToString());
                    if (!Convert.IsDBNull(dr["AlbumDesc"])) alb.AlbumDesc = dr["AlbumDesc"].ToString();               
                    if (!Convert.IsDBNull(dr["HeadPic"])) alb.HeadPic = dr["HeadPic"].ToString();
                    alb.PhoCount = Builder.BuildPhotos().GetPhotoCount(alb.AlbumID);
                    if (!Convert.IsDBNull(dr["IsShow"])) alb.IsShow = dr["IsShow"].ToString();
                }
                return alb;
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
        /// 增加相册
        /// </summary>
        /// <param name="album"></param>
        /// <returns></returns>
        public int AddAlbum(Models.Entities.Album album)
        {
            string sql = "insert into Album(AlbumName,AlbumPassWord,IsShow,AlbumDesc,HeadPic) values (@AlbumName,@AlbumPassWord,@IsShow,@AlbumDesc,@HeadPic)";
            OleDbParameter[] para ={
                            new OleDbParameter("@AlbumName",album.AlbumName),
                            new OleDbParameter("@AlbumPassWord",album.AlbumPassWord),
                            new OleDbParameter("@IsShow",album.IsShow),
                            new OleDbParameter("@AlbumDesc",album.AlbumDesc),
                            new OleDbParameter("@HeadPic",album.HeadPic)
                                  };
            return AccessDB.ExecuteNonQuery(sql, para);
        }

        /// <summary>
        /// 根据相册ID删除相册
        /// </summary>
        public int DelAlbum(int AlbumID)
        {
            string sql = "delete from Album where AlbumID=" + AlbumID;
            return AccessDB.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 判断相册是否已经存在
        /// </summary>
        /// <param name="AlbumID"></param>
        /// <returns></returns>
        public int GetAlbumIfExist(int AlbumID)
        {
            string sql = "select count(*) from Album where AlbumID=" + AlbumID;
            return AccessDB.ExecuteScalar(sql);
        }

        /// <summary>
        /// 根据相册ID修改相册
        /// </summary>
        public int UpdateAlbum(Models.Entities.Album album)
        {
            string sql = "update Album set AlbumName=@AlbumName, AddTime=@AddTime, AlbumPassWord=@AlbumPassWord,IsShow=@IsShow,AlbumDesc=@AlbumDesc where AlbumID=@AlbumID";
            OleDbParameter[] para ={
                            new OleDbParameter("@AlbumName",album.AlbumName),
                            new OleDbParameter("@AddTime",album.AddTime),
                            new OleDbParameter("@AlbumPassWord",album.AlbumPassWord),
                            new OleDbParameter("@IsShow",album.IsShow),
                            new OleDbParameter("@AlbumDesc",album.AlbumDesc),
                            new OleDbParameter("@AlbumID",album.AlbumID)                                         

                                  };
            return AccessDB.ExecuteNonQuery(sql, para);
        }

        /// <summary>
        /// 根据相册ID修改封面
        /// </summary>
        public int UpdateHeadPic(string PhoUrl, int AlbumID)
        {
            string sql = "update Album set HeadPic=@HeadPic where AlbumID=" + AlbumID;
            OleDbParameter[] para ={
                            new OleDbParameter("@HeadPic",PhoUrl ?? string.Empty)
                                  };
            return AccessDB.ExecuteNonQuery(sql, para);
        }

        /// <summary>
        /// 统计相册
        /// </summary>
        public int GetAlbumCount()
        {
            string sql = "select count(*) from Album";
            return AccessDB.ExecuteScalar(sql)-1;
        }
    }
}
