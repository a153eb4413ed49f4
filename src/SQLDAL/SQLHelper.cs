using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace DBUtility
{
    /// <summary>
    /// SQL Server 数据访问 (System.Data.SqlClient). Output parameters can be read once a call
    /// returns, as the callers do.
    /// </summary>
    public static class SQLHelper
    {
        /// <summary>
        /// Web.config connectionStrings "ConnString".
        /// </summary>
        public static string ConnString
        {
            get
            {
                return ConfigurationManager.ConnectionStrings["ConnString"].ConnectionString;
            }
        }

        public static int ExecuteNonQuery(string connString, CommandType cmdType, string cmdText, params SqlParameter[] cmdParms)
        {
            using (SqlConnection conn = new SqlConnection(connString))
            {
                SqlCommand cmd = PrepareCommand(conn, cmdType, cmdText, cmdParms);
                conn.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The connection closes when the reader is closed.
        /// </summary>
        public static SqlDataReader ExecuteReader(string connString, CommandType cmdType, string cmdText, params SqlParameter[] cmdParms)
        {
            SqlConnection conn = new SqlConnection(connString);
            try
            {
                SqlCommand cmd = PrepareCommand(conn, cmdType, cmdText, cmdParms);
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
        public static DataSet FillDataSet(string connString, CommandType cmdType, string cmdText, string tableName, params SqlParameter[] cmdParms)
        {
            using (SqlConnection conn = new SqlConnection(connString))
            {
                DataSet ds = new DataSet();
                new SqlDataAdapter(PrepareCommand(conn, cmdType, cmdText, cmdParms)).Fill(ds, tableName);
                return ds;
            }
        }

        /// <summary>
        /// As above, but only the rows of page (1-based) at pageSize rows a page.
        /// </summary>
        public static DataSet FillDataSet(string connString, CommandType cmdType, string cmdText, string tableName, int page, int pageSize, params SqlParameter[] cmdParms)
        {
            using (SqlConnection conn = new SqlConnection(connString))
            {
                DataSet ds = new DataSet();
                new SqlDataAdapter(PrepareCommand(conn, cmdType, cmdText, cmdParms)).Fill(ds, (page - 1) * pageSize, pageSize, tableName);
                return ds;
            }
        }

        static SqlCommand PrepareCommand(SqlConnection conn, CommandType cmdType, string cmdText, SqlParameter[] cmdParms)
        {
            SqlCommand cmd = new SqlCommand(cmdText, conn);
            cmd.CommandType = cmdType;
            if (cmdParms != null)
                cmd.Parameters.AddRange(cmdParms);
            return cmd;
        }
    }
}
