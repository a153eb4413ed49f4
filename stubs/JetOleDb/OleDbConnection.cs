// Stands in for the Jet OLE DB provider, which Mono lacks (its System.Data.OleDb throws
// NotImplementedException and there is no Jet engine on Linux): the database is a SQLite file,
// opened through Mono.Data.Sqlite.
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>A connection to the SQLite file named by "Data Source=" in a Jet connection string.</summary>
    internal sealed class OleDbConnection : IDisposable
    {
        internal SqliteConnection Sqlite;

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        public ConnectionState State
        {
            get { return Sqlite == null ? ConnectionState.Closed : Sqlite.State; }
        }

        public void Open()
        {
            string file = Regex.Match(ConnectionString, @"Data Source\s*=\s*([^;]+)", RegexOptions.IgnoreCase).Groups[1].Value.Trim();
            // Jet refuses a missing file; SQLite would create an empty one.
            Sqlite = new SqliteConnection("Data Source=" + file + ";Version=3;FailIfMissing=True");
            Sqlite.Open();
            using (SqliteCommand cmd = Sqlite.CreateCommand())
            {
                cmd.CommandText = "PRAGMA busy_timeout = 10000";
                cmd.ExecuteNonQuery();
            }
        }

        public void Close()
        {
            if (Sqlite != null)
                Sqlite.Dispose();
            Sqlite = null;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
