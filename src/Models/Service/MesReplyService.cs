using System;
using System.Linq;
using System.Data.OleDb;
using System.Data;
using Models.Entities;
using Models.Interface;
namespace Models.Service
{
    /// <summary>
    /// Stores and reads replies to guestbook messages in the MesReply table.
    /// </summary>
    public class MesReplyService : IMesReply
    {
        /// <summary>
        /// 给留言回复
        /// </summary>
        /// <param name="rep"></param>
        /// <returns></returns>
        public int AddReply(Models.Entities.MesReply rep)
        {
            string sql = "insert into MesReply(MesID,Content) values (@MesID,@Content)";
            OleDbParameter[] para ={
                            new OleDbParameter("@MesID",rep.MesID),
                            new OleDbParameter("@Content",rep.Content)
                                  };
            return AccessDB.ExecuteNonQuery(sql, para);
        }

        /// <summary>
        /// 根据留言编号ID获取留言回复
        /// </summary>      
        public Models.Entities.MesReply GetReply(int MesID)
        {
            // The object is created before the query, so when no reply exists an empty MesReply
            // with default fields is returned rather than null.
            Models.Entities.MesReply rep = new Models.Entities.MesReply();
            string sql = "select * from MesReply where MesID=" + MesID;
            OleDbDataReader dr = AccessDB.ExecuteReader(sql);
            try
            {
                // If several replies share the MesID, each row overwrites the last and only the
                // final row read is returned.
                while (dr.Read())
                {
                    if (!Convert.IsDBNull(dr["RepID"])) rep.RepID = Convert.ToInt32(dr["RepID"]);
                    if (!Convert.IsDBNull(dr["MesID"])) rep.MesID = Convert.ToInt32(dr["MesID"]);
                    if (!Convert.IsDBNull(dr["Content"])) rep.Content = dr["Content"].ToString();
                    if (!Convert.IsDBNull(dr["AddTime"])) rep.AddTime = Convert.ToDateTime(dr["AddTime"].ToString());
                }
                return rep;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                // Closes the reader on both success and failure so the connection behind it is
                // released.
                dr.Close();
            }
        }

        /// <summary>
        /// 删除留言回复
        /// </summary>
        public int DelReply(int RepID)
        {
            string sql = "delete from MesReply where RepID=" + RepID;
            return AccessDB.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 获取对应留言ID已有的回复
        /// </summary>
        /// <returns></returns>
        public int GetIsReply(int MesID)
        {
            string sql = "select count(*) from MesReply where MesID=" + MesID;
            return AccessDB.ExecuteScalar(sql);
        }



    }
}
