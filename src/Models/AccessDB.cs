extern alias sysdata;
using System;
using System.Configuration;
using System.Data.OleDb;

namespace Models
{
    /// <summary>
    /// 数据库访问类：每次调用打开一个连接，连接字符串取自Web.config的connectionStrings["AccessDB"]
    /// </summary>
    public static class AccessDB
    {
        private static string ConnectionString
        {
            // The indexer gives null when Web.config has no "AccessDB" entry, so this line then
            // throws a NullReferenceException.
            get { return ConfigurationManager.ConnectionStrings["AccessDB"].ConnectionString; }
        }

        private static OleDbCommand CreateCommand(OleDbConnection conn, string sql, OleDbParameter[] paras)
        {
            OleDbCommand cmd = new OleDbCommand(sql, conn);
            // A call with no parameters passes an empty array, and an explicit null is also
            // allowed, so both add nothing.
            if (paras != null)
            {
                foreach (OleDbParameter p in paras)
                    cmd.Parameters.Add(p);
            }
            return cmd;
        }

        /// <summary>执行SQL，返回受影响的行数</summary>
        public static int ExecuteNonQuery(string sql, params OleDbParameter[] paras)
        {
            using (OleDbConnection conn = new OleDbConnection(ConnectionString))
            {
                conn.Open();
                return CreateCommand(conn, sql, paras).ExecuteNonQuery();
            }
        }

        /// <summary>执行SQL，返回第一行第一列的整数值（无结果时为0）</summary>
        public static int ExecuteScalar(string sql, params OleDbParameter[] paras)
        {
            using (OleDbConnection conn = new OleDbConnection(ConnectionString))
            {
                conn.Open();
                object obj = CreateCommand(conn, sql, paras).ExecuteScalar();
                // No rows gives null and a NULL column gives DBNull. Both come back as 0, so
                // callers cannot tell them from a real 0.
                if (obj == null || Convert.IsDBNull(obj)) return 0;
                return Convert.ToInt32(obj);
            }
        }

        /// <summary>执行查询，返回的DataReader关闭时释放连接</summary>
        public static OleDbDataReader ExecuteReader(string sql, params OleDbParameter[] paras)
        {
            // There is no using block here because CloseConnection hands the connection to the
            // reader, and the caller must close the reader to free it.
            OleDbConnection conn = new OleDbConnection(ConnectionString);
            try
            {
                conn.Open();
                return CreateCommand(conn, sql, paras).ExecuteReader(sysdata::System.Data.CommandBehavior.CloseConnection);
            }
            catch
            {
                // No reader owns the connection if Open or ExecuteReader fails, so it is closed
                // here before rethrowing.
                conn.Close();
                throw;
            }
        }
    }
}
