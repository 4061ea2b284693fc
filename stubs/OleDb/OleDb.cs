// Stand-in for System.Data.OleDb and the Access (Jet) engine, which Mono does not implement and
// Linux does not have. It offers only the members that Models.AccessDB calls, and runs the
// services' Jet SQL on SQLite through Mono.Data.Sqlite, on the file that the connection string's
// Data Source names (|DataDirectory| is the application's App_Data folder).
// What Jet has and SQLite lacks is supplied here: "select top N" becomes a LIMIT; parameters bind
// by position; Now(), Format(date, 'yyyy-mm'), Rnd(n) and Len(s) exist; Yes/No columns (declared
// YESNO) read back as True or False, and the text True or False binds as a Yes/No value.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : IDisposable
    {
        internal readonly SqliteConnection Inner;

        static OleDbConnection()
        {
            SqliteFunction.RegisterFunction(typeof(NowFunction));
            SqliteFunction.RegisterFunction(typeof(FormatFunction));
            SqliteFunction.RegisterFunction(typeof(RndFunction));
            SqliteFunction.RegisterFunction(typeof(LenFunction));
        }

        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            string file = builder["Data Source"].ToString();
            string dataDir = AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? "";
            if (dataDir.Length > 0 && !dataDir.EndsWith("/")) dataDir += "/";
            file = file.Replace("|DataDirectory|", dataDir);
            Inner = new SqliteConnection("Data Source=" + file + ";Version=3;FailIfMissing=True");
        }

        public void Open() { Inner.Open(); }
        public void Close() { Inner.Close(); }
        public void Dispose() { Inner.Dispose(); }
    }

    public sealed class OleDbParameter
    {
        public OleDbParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }

        public string ParameterName { get; set; }
        public object Value { get; set; }
    }

    public sealed class OleDbParameterCollection
    {
        internal readonly List<OleDbParameter> Items = new List<OleDbParameter>();

        public OleDbParameter Add(OleDbParameter parameter)
        {
            Items.Add(parameter);
            return parameter;
        }
    }

    public sealed class OleDbCommand
    {
        static readonly Regex Top = new Regex(@"^\s*select\s+top\s+(\d+)\s+", RegexOptions.IgnoreCase);
        static readonly Regex Placeholder = new Regex(@"'[^']*'|@\w+");

        readonly OleDbConnection connection;
        readonly string sql;
        readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbCommand(string sql, OleDbConnection connection)
        {
            this.sql = sql;
            this.connection = connection;
        }

        public OleDbParameterCollection Parameters { get { return parameters; } }

        SqliteCommand Build()
        {
            string text = sql;
            Match top = Top.Match(text);
            if (top.Success)
                text = "select " + text.Substring(top.Length) + " limit " + top.Groups[1].Value;
            // Jet binds by position whatever the names, so every @name becomes a positional '?'.
            text = Placeholder.Replace(text, m => m.Value.StartsWith("@") ? "?" : m.Value);
            SqliteCommand cmd = new SqliteCommand(text, connection.Inner);
            foreach (OleDbParameter p in parameters.Items)
                cmd.Parameters.Add(new SqliteParameter { Value = ToSqlite(p.Value) });
            return cmd;
        }

        static object ToSqlite(object value)
        {
            if (value == null) return DBNull.Value;
            if (value is DateTime) return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            string s = value as string;
            if (s != null && s.Equals("True", StringComparison.OrdinalIgnoreCase)) return 1;
            if (s != null && s.Equals("False", StringComparison.OrdinalIgnoreCase)) return 0;
            return value;
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = Build()) return cmd.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand cmd = Build()) return cmd.ExecuteScalar();
        }

        public OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            return new OleDbDataReader(Build().ExecuteReader(behavior));
        }
    }

    public sealed class OleDbDataReader : IDisposable
    {
        readonly SqliteDataReader inner;

        internal OleDbDataReader(SqliteDataReader inner) { this.inner = inner; }

        public bool Read() { return inner.Read(); }

        public object this[string name]
        {
            get
            {
                int i = inner.GetOrdinal(name);
                object value = inner.GetValue(i);
                if (value is DBNull) return value;
                if (string.Equals(inner.GetDataTypeName(i), "YESNO", StringComparison.OrdinalIgnoreCase))
                    return Convert.ToInt64(value) != 0;
                return value;
            }
        }

        public void Close() { inner.Close(); }
        public void Dispose() { inner.Dispose(); }
    }

    [SqliteFunction(Name = "Now", Arguments = 0, FuncType = FunctionType.Scalar)]
    class NowFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>Jet's Format(date, pattern): m is the month, n the minute, h the hour.</summary>
    [SqliteFunction(Name = "Format", Arguments = 2, FuncType = FunctionType.Scalar)]
    class FormatFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[0] is DBNull) return null;
            DateTime date = args[0] is DateTime ? (DateTime)args[0]
                : DateTime.Parse(args[0].ToString(), CultureInfo.InvariantCulture);
            string pattern = args[1].ToString().Replace('m', 'M').Replace('n', 'm').Replace('h', 'H');
            return date.ToString(pattern, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>Jet's Rnd(n): a negative n always gives the same number for the same n.</summary>
    [SqliteFunction(Name = "Rnd", Arguments = 1, FuncType = FunctionType.Scalar)]
    class RndFunction : SqliteFunction
    {
        static readonly Random Shared = new Random();

        public override object Invoke(object[] args)
        {
            double n = args[0] == null || args[0] is DBNull ? 1 : Convert.ToDouble(args[0], CultureInfo.InvariantCulture);
            if (n < 0) return new Random((int)(long)n).NextDouble();
            lock (Shared) return Shared.NextDouble();
        }
    }

    [SqliteFunction(Name = "Len", Arguments = 1, FuncType = FunctionType.Scalar)]
    class LenFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[0] is DBNull) return null;
            return Convert.ToString(args[0], CultureInfo.InvariantCulture).Length;
        }
    }
}
