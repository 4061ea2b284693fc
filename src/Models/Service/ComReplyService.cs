/*
 * Stores and reads comment replies in an Access database through OleDb, using the AccessDB helper.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using Models.Interface;
using Models.Entities;

namespace Models.Service
{
    public class ComReplyService : IComReply
    {
		/// <summary>添加回复</summary>
		public int AddReply(ComReply rep)
		{
            string sqlStrings = "insert into ComReply(ComID,Content) values (@ComID,@Content)";
			// OleDb binds parameters by position, not by name, so the array order must match the
			// placeholders in the SQL.
			OleDbParameter[] parameters = 
			{    
				new OleDbParameter("@ComID",rep.ComID),    
				new OleDbParameter("@Content",rep.Content)
			}; 
			return AccessDB.ExecuteNonQuery(sqlStrings,parameters);
		}   

		/// <summary>获取一个回复实体</summary>
		/// <param name="ComID">评论ID</param>
        public ComReply GetReply(int ComID)
        {
            // If no row matches, the entity keeps its defaults (IDs of -1, empty content), which
            // callers can detect.
            ComReply com = new ComReply();
            string sqlStrings = "select * from ComReply where ComID=" + ComID;
            OleDbDataReader reader = AccessDB.ExecuteReader(sqlStrings, null);
            try
            {
                // When several replies exist for the comment, each row overwrites the previous
                // one, so the last row read wins.
                while (reader.Read())
                {
                    if (!Convert.IsDBNull(reader["RepID"]))
                        com.RepID = Convert.ToInt32(reader["RepID"]);
                    if (!Convert.IsDBNull(reader["ComID"]))
                        com.ComID = Convert.ToInt32(reader["ComID"]);
                    if (!Convert.IsDBNull(reader["Content"]))
                        com.Content = reader["Content"].ToString();
                    if (!Convert.IsDBNull(reader["AddTime"]))
                        com.AddTime = Convert.ToDateTime(reader["AddTime"].ToString());
                }
                return com;
            }
            catch (Exception err)
            {
                throw err;
            }
            finally
            {
                // The reader is closed even when reading throws.
                reader.Close();
            }
        }

		/// <summary>删除一个回复</summary>
		/// <param name="RepID">回复ID</param>
		public int DelReply(int RepID)
		{
            string sqlStrings = "delete from ComReply where RepID=" + RepID;
            return AccessDB.ExecuteNonQuery(sqlStrings, null);
		}

        /// <summary>指定评论是否被回复了</summary>
        /// <param name="ComID">评论ID</param>
        public int GetIsReply(int ComID)
        {
            // Returns the number of replies; any value above 0 means the comment has been
            // answered.
            string sqlStrings = "select count(*) from ComReply where ComID="+ComID;
            return AccessDB.ExecuteScalar(sqlStrings, null);
        }
    }
}
