/*
 * Reads and writes the Message table through the AccessDB helper, which runs the SQL and returns
 * row counts, scalar counts or an open OleDbDataReader. Inserts pass values as OLE DB parameters,
 * while deletes and single-row reads put an integer id into the SQL text. Reading methods copy
 * each non-null column onto a Message and leave null columns at their defaults. They close the
 * reader in a finally block, so it is released whether mapping succeeds or throws.
 */
using Models.Entities;
using Models.Interface;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;

namespace Models.Service
{
    public class MessageService : IMessage
    {
        public int AddMessage(Message mes)
        {
            // MesID and AddTime are not part of the insert. OLE DB binds parameters by position,
            // not by name, so the array below must list them in the same order as the
            // placeholders.
            string sqlstring = "insert into Message(NickName,Email,SiteUrl,QQ,Content) values (@NickName,@Email,@SiteUrl,@QQ,@Content)";
            OleDbParameter[] paras = new OleDbParameter[]
                                         {
                                         new OleDbParameter("@NickName",mes.NickName),
                                         new OleDbParameter("@Email",mes.Email),
                                         new OleDbParameter("@SiteUrl",mes.SiteUrl),
                                         new OleDbParameter("@QQ",mes.QQ),
                                         new OleDbParameter("@Content",mes.Content)
                                         };
            return AccessDB.ExecuteNonQuery(sqlstring, paras);
        }

        public List<Message> GetMesList(int TopCount)
        {
            // A TopCount of zero or less means no limit. For example, TopCount 5 builds "select
            // top 5 * from Message order by AddTime desc", newest first.
            string sqlstring = "select";
            if (TopCount > 0)
                sqlstring += " top " + TopCount;
            sqlstring += " * from Message order by AddTime desc";

            List<Message> messages = new List<Message>();
            // The reader stays open while rows are mapped and is closed only in the finally block.
            OleDbDataReader objReader = AccessDB.ExecuteReader(sqlstring);
            try
            {
                while (objReader.Read())
                {
                    Message message = new Message();
                    if (!Convert.IsDBNull(objReader["MesID"]))
                        message.MesID = Convert.ToInt32(objReader["MesID"]);

                    if (!Convert.IsDBNull(objReader["NickName"]))
                        message.NickName = objReader["NickName"].ToString();

                    if (!Convert.IsDBNull(objReader["Email"]))
                        message.Email = objReader["Email"].ToString();

                    if (!Convert.IsDBNull(objReader["QQ"]))
                        message.QQ = objReader["QQ"].ToString();

                    // A SiteUrl that is present but empty is replaced by the configured site
                    // SiteUrl. A DBNull SiteUrl leaves the property null.
                    if (!Convert.IsDBNull(objReader["SiteUrl"]))
                    {
                        if (string.IsNullOrEmpty(objReader["SiteUrl"].ToString()))
                            message.SiteUrl = Builder.BuildConfig().GetConfig().SiteUrl;
                        else
                            message.SiteUrl = objReader["SiteUrl"].ToString();
                    }

                    if (!Convert.IsDBNull(objReader["Content"]))
                        message.Content = objReader["Content"].ToString();

                    // AddTime passes through a string and Convert.ToDateTime, so it is parsed with
                    // the current culture's date format.
                    if (!Convert.IsDBNull(objReader["AddTime"]))
                        message.AddTime = Convert.ToDateTime(objReader["AddTime"].ToString());

                    messages.Add(message);
                }
                return messages;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objReader.Close();
            }
        }

        public int GetMesCount()
        {
            string sqlstring = "select count(*) from Message";

            // Counts all message rows, as the int that AccessDB.ExecuteScalar returns.
            return AccessDB.ExecuteScalar(sqlstring);
        }

        public int DelMes(int MesID)
        {
            // Deletes only the message row. MesReply rows that carry this MesID are not touched
            // here.
            string sqlstring = "delete from Message where MesID=" + MesID;
            return AccessDB.ExecuteNonQuery(sqlstring);
        }

        /// <summary>
        /// Returns a Message even when no row has this MesID, with MesID 0 and null strings, so
        /// callers must test MesID rather than null. Unlike GetMesList, it keeps an empty SiteUrl
        /// as stored.
        /// </summary>
        public Message GetMes(int MesID)
        {
            Message message = new Message();
            string sqlstring = "select * from Message where MesID=" + MesID;

            OleDbDataReader objReader = AccessDB.ExecuteReader(sqlstring);
            try
            {
                if (objReader.Read())
                {
                    if (!Convert.IsDBNull(objReader["MesID"]))
                        message.MesID = Convert.ToInt32(objReader["MesID"]);

                    if (!Convert.IsDBNull(objReader["NickName"]))
                        message.NickName = objReader["NickName"].ToString();

                    if (!Convert.IsDBNull(objReader["Email"]))
                        message.Email = objReader["Email"].ToString();

                    if (!Convert.IsDBNull(objReader["QQ"]))
                        message.QQ = objReader["QQ"].ToString();

                    if (!Convert.IsDBNull(objReader["SiteUrl"]))
                        message.SiteUrl = objReader["SiteUrl"].ToString();

                    if (!Convert.IsDBNull(objReader["Content"]))
                        message.Content = objReader["Content"].ToString();

                    if (!Convert.IsDBNull(objReader["AddTime"]))
                        message.AddTime = Convert.ToDateTime(objReader["AddTime"].ToString());
                }
                return message;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objReader.Close();
            }
        }
    }
}
