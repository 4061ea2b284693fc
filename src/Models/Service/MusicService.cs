/*
 * Reads and writes the Music table through AccessDB with OleDb SQL, the same way CategoryService
 * handles categories. A track can be addressed by a string that is either its OtherUrl value or
 * its MusicID. GetIsOtherUrl counts OtherUrl matches first, and ParseID is used only when none
 * match. Rows are copied into Music objects column by column, skipping DBNull values, and each
 * reader is closed in a finally block. GetRandMusic is a static extra outside IMusic that picks
 * one track in a random order.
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
    public class MusicService : IMusic
	{
        #region IMusic 成员
        public List<Music> GetMusicList()
        {
            // No order by clause, so tracks come back in whatever order the database returns them.
            string strsql = "select * from Music";
            List<Music> musiclist = new List<Music>();
            OleDbDataReader dr = AccessDB.ExecuteReader(strsql,null);
            try
            {
                while (dr.Read())
                {
                    Music music = new Music();
                    if (!Convert.IsDBNull(dr["MusicID"]))
                        music.MusicID = Convert.ToInt32(dr["MusicID"]);
                    if (!Convert.IsDBNull(dr["MusicName"]))
                        music.MusicName = dr["MusicName"].ToString();
                    if (!Convert.IsDBNull(dr["MusicUrl"]))
                        music.MusicUrl = dr["MusicUrl"].ToString();
                    if (!Convert.IsDBNull(dr["Artist"]))
                        music.Artist = dr["Artist"].ToString();
                    if (!Convert.IsDBNull(dr["Lyric"]))
                        music.Lyric = dr["Lyric"].ToString();
                    // DBNull.ToString() is empty, so a missing OtherUrl becomes the MusicID as
                    // text. MusicID 3 gets "3", which GetMusic can resolve back through ParseID.
                    if (!string.IsNullOrEmpty(dr["OtherUrl"].ToString()))
                        music.OtherUrl = dr["OtherUrl"].ToString();
                    else
                        music.OtherUrl = music.MusicID.ToString();
                    musiclist.Add(music);
                }
                return musiclist;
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

        public int AddMusic(Music music)
        {
            // OtherUrl is not inserted, so a new track has none until UpdateMusic sets it. Until
            // then GetMusicList and GetRandMusic show its MusicID instead.
            string strsql = "insert into Music(MusicName,MusicUrl,Artist,Lyric) values (@MusicName,@MusicUrl,@Artist,@Lyric)";
            // OleDb binds by position, so this array must match the order of the values list in
            // strsql.
            OleDbParameter[] Parameters ={
                new OleDbParameter("@MusicName",music.MusicName),
                new OleDbParameter("@MusicUrl",music.MusicUrl),
                new OleDbParameter("@Artist",music.Artist),
                new OleDbParameter("@Lyric",music.Lyric)
            };
            return AccessDB.ExecuteNonQuery(strsql, Parameters);
        }

        public Music GetMusic(string value)
        {
            // Returned even when nothing matches, with MusicID 0 and null strings.
            Music music = new Music();
            string strsql;
            OleDbParameter[] Parameters;

            // The OtherUrl match is checked before the ID, so a track whose OtherUrl is "4" is
            // found for "4" instead of MusicID 4.
            if (GetIsOtherUrl(value) > 0)
            {
                strsql = "select * from Music where OtherUrl=@OtherUrl";
                Parameters = new OleDbParameter[] { new OleDbParameter("@OtherUrl", value ?? string.Empty) };
            }
            else
            {
                strsql = "select * from Music where MusicID=@MusicID";
                // A non-numeric value that matches no OtherUrl parses to 0, so the query looks for
                // MusicID 0.
                Parameters = new OleDbParameter[] { new OleDbParameter("@MusicID", ParseID(value)) };
            }
            OleDbDataReader dr = AccessDB.ExecuteReader(strsql,Parameters);
            try
            {
                if (dr.Read())
                {
                    if (!Convert.IsDBNull(dr["MusicID"]))
                        music.MusicID = Convert.ToInt32(dr["MusicID"]);
                    if (!Convert.IsDBNull(dr["MusicName"]))
                        music.MusicName = dr["MusicName"].ToString();
                    if (!Convert.IsDBNull(dr["MusicUrl"]))
                        music.MusicUrl = dr["MusicUrl"].ToString();
                    if (!Convert.IsDBNull(dr["Artist"]))
                        music.Artist = dr["Artist"].ToString();
                    if (!Convert.IsDBNull(dr["Lyric"]))
                        music.Lyric = dr["Lyric"].ToString();
                    // Here an empty OtherUrl stays empty; only the list and random lookups fall
                    // back to the ID.
                    if (!Convert.IsDBNull(dr["OtherUrl"]))
                        music.OtherUrl = dr["OtherUrl"].ToString();
                }
                return music;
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

        public int GetIsOtherUrl(string value)
        {
            string strsql = "select count(*) from Music where OtherUrl=@OtherUrl";
            OleDbParameter[] Parameters ={
                new OleDbParameter("@OtherUrl",value ?? string.Empty)
            };
            return AccessDB.ExecuteScalar(strsql, Parameters);
        }
        


        public int GetMucisIfExist(string value)
        {
            // An OtherUrl match returns 1; otherwise the count of rows with the parsed MusicID is
            // returned.
            if (GetIsOtherUrl(value) > 0)
                return 1;
            else
            {
                string strsql = "select count(*) from Music where MusicID=@MusicID";
                OleDbParameter[] Parameters ={
                    new OleDbParameter("@MusicID",ParseID(value))
                };
                return AccessDB.ExecuteScalar(strsql, Parameters);
            }
        }

        public int UpdateMusic(Music music)
        {
            string strsql = "update Music set MusicName=@MusicName,MusicUrl=@MusicUrl,Artist=@Artist,Lyric=@Lyric,OtherUrl=@OtherUrl where MusicID=@MusicID";
            // Six parameters in the order of the set list and then the where clause; @MusicID must
            // stay last for positional binding.
            OleDbParameter[] Parameters ={
                new OleDbParameter("@MusicName",music.MusicName),
                new OleDbParameter("@MusicUrl",music.MusicUrl),
                new OleDbParameter("@Artist",music.Artist),
                new OleDbParameter("@Lyric",music.Lyric),
                new OleDbParameter("@OtherUrl",music.OtherUrl),
                new OleDbParameter("@MusicID",music.MusicID)
            };
            return AccessDB.ExecuteNonQuery(strsql, Parameters);
        }

        public int DelMusic(int MusicID)
        {
            // The int is written into the SQL text directly, so no parameters are passed.
            string strsql = "delete from Music where MusicID=" + MusicID;
            return AccessDB.ExecuteNonQuery(strsql, null);
        }

        /// <summary>
        /// Static and not declared on IMusic, so it is called on the MusicService class rather than
        /// through Builder.BuildMusic.
        /// </summary>
        public static Music GetRandMusic()
        {
            Music music = new Music();
            // In Access SQL, Rnd with a negative argument returns a value fixed by that argument.
            // Each row's sort key therefore comes from its MusicID times the current time() value,
            // and the order, and so the top row, changes as the time changes.
            string strsql = "select top 1 * from Music order by rnd(-1*MusicID*time())";
            OleDbDataReader dr = AccessDB.ExecuteReader(strsql, null);
            try
            {
                if (dr.Read())
                {
                    if (!Convert.IsDBNull(dr["MusicID"]))
                        music.MusicID = Convert.ToInt32(dr["MusicID"]);
                    if (!Convert.IsDBNull(dr["MusicName"]))
                        music.MusicName = dr["MusicName"].ToString();
                    if (!Convert.IsDBNull(dr["MusicUrl"]))
                        music.MusicUrl = dr["MusicUrl"].ToString();
                    if (!Convert.IsDBNull(dr["Artist"]))
                        music.Artist = dr["Artist"].ToString();
                    if (!Convert.IsDBNull(dr["Lyric"]))
                        music.Lyric = dr["Lyric"].ToString();
                    if (!string.IsNullOrEmpty(dr["OtherUrl"].ToString()))
                        music.OtherUrl = dr["OtherUrl"].ToString();
                    else
                        music.OtherUrl = music.MusicID.ToString();
                }
                // An empty Music table yields a blank Music with MusicID 0 and OtherUrl unset.
                return music;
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

        public int GetMusicCount()
        {
            string strsql = "select count(*) from Music";
            return AccessDB.ExecuteScalar(strsql, null);
        }
        #endregion

        /// <summary>
        /// int.TryParse leaves 0 on failure, so null, text or an out-of-range number all become ID
        /// 0.
        /// </summary>
        private static int ParseID(string value)
        {
            int id;
            int.TryParse(value, out id);
            return id;
        }
    }
}
