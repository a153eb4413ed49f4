// Stands in for the Jet OLE DB provider, which Mono lacks: runs Jet SQL (translated by JetSql)
// on the SQLite connection.
using System.Collections.Generic;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal sealed class OleDbCommand : IDisposable
    {
        readonly List<OleDbParameter> parameters = new List<OleDbParameter>();

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public string CommandText { get; set; }

        public CommandType CommandType { get; set; }

        public OleDbConnection Connection { get; set; }

        public List<OleDbParameter> Parameters
        {
            get { return parameters; }
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = Prepare())
                return cmd.ExecuteNonQuery();
        }

        /// <summary>The first column of the first row, typed as Jet types it; null when there is no row.</summary>
        public object ExecuteScalar()
        {
            using (OleDbDataReader reader = ExecuteReader(CommandBehavior.Default))
                return reader.Read() && reader.FieldCount > 0 ? reader[0] : null;
        }

        public OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            SqliteCommand cmd = Prepare();
            return new OleDbDataReader(cmd, cmd.ExecuteReader(), behavior == CommandBehavior.CloseConnection ? Connection : null);
        }

        SqliteCommand Prepare()
        {
            List<int> order;
            SqliteCommand cmd = Connection.Sqlite.CreateCommand();
            cmd.CommandText = JetSql.Translate(CommandText, out order);
            foreach (int i in order)
                cmd.Parameters.Add(new SqliteParameter { Value = JetValue(parameters[i].Value) });
            return cmd;
        }

        /// <summary>Yes is -1 in Jet; dates are stored as ISO text. Jet makes a date of text bound to a
        /// Date/Time column: text in the form DateTime.ToString() writes is stored as that date.</summary>
        static object JetValue(object value)
        {
            DateTime date;
            if (value == null)
                return DBNull.Value;
            if (value is string && DateTime.TryParseExact((string)value, "G", CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
                value = date;
            if (value is bool)
                return (bool)value ? -1 : 0;
            if (value is DateTime)
                return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            if (value is decimal)
                return ((decimal)value).ToString(CultureInfo.InvariantCulture);
            return value;
        }

        public void Dispose()
        {
        }
    }
}
