using System;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.IO;

namespace DBUtility
{
    /// <summary>
    /// Access 数据访问 (System.Data.OleDb, Jet). The connection closes when a reader is closed.
    /// Internal: off Windows the OleDb types it takes are the internal Jet stand-in.
    /// </summary>
    internal static class AccessHelper
    {
        /// <summary>
        /// Web.config connectionStrings "ConnString": the database path relative to the application
        /// base directory, which is the site root under ASP.NET (and the output folder in tests).
        /// </summary>
        public static string ConnString
        {
            get
            {
                string path = ConfigurationManager.ConnectionStrings["ConnString"].ConnectionString;
                return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
            }
        }

        public static int ExecuteNonQuery(string connString, CommandType cmdType, string cmdText, params OleDbParameter[] cmdParms)
        {
            using (OleDbConnection conn = new OleDbConnection(connString))
            {
                OleDbCommand cmd = PrepareCommand(conn, cmdType, cmdText, cmdParms);
                conn.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        public static object ExecuteScalar(string connString, CommandType cmdType, string cmdText, params OleDbParameter[] cmdParms)
        {
            using (OleDbConnection conn = new OleDbConnection(connString))
            {
                OleDbCommand cmd = PrepareCommand(conn, cmdType, cmdText, cmdParms);
                conn.Open();
                return cmd.ExecuteScalar();
            }
        }

        public static OleDbDataReader ExecuteReader(string connString, CommandType cmdType, string cmdText, params OleDbParameter[] cmdParms)
        {
            OleDbConnection conn = new OleDbConnection(connString);
            try
            {
                OleDbCommand cmd = PrepareCommand(conn, cmdType, cmdText, cmdParms);
                conn.Open();
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                conn.Close();
                throw;
            }
        }

        /// <summary>
        /// Fills a DataSet whose one table is named tableName.
        /// </summary>
        public static DataSet FillDataSet(string connString, CommandType cmdType, string cmdText, string tableName, params OleDbParameter[] cmdParms)
        {
            using (OleDbConnection conn = new OleDbConnection(connString))
            {
                DataSet ds = new DataSet();
                new OleDbDataAdapter(PrepareCommand(conn, cmdType, cmdText, cmdParms)).Fill(ds, tableName);
                return ds;
            }
        }

        /// <summary>
        /// As above, but only the rows of page (1-based) at pageSize rows a page.
        /// </summary>
        public static DataSet FillDataSet(string connString, CommandType cmdType, string cmdText, string tableName, int page, int pageSize, params OleDbParameter[] cmdParms)
        {
            using (OleDbConnection conn = new OleDbConnection(connString))
            {
                DataSet ds = new DataSet();
                new OleDbDataAdapter(PrepareCommand(conn, cmdType, cmdText, cmdParms)).Fill(ds, (page - 1) * pageSize, pageSize, tableName);
                return ds;
            }
        }

        static OleDbCommand PrepareCommand(OleDbConnection conn, CommandType cmdType, string cmdText, OleDbParameter[] cmdParms)
        {
            OleDbCommand cmd = new OleDbCommand(cmdText, conn);
            cmd.CommandType = cmdType;
            if (cmdParms != null)
                cmd.Parameters.AddRange(cmdParms);
            return cmd;
        }
    }
}
