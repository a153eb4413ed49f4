/*
 * Reads and updates home-page records through stored procedures. Each method builds its SQL
 * parameters, hands them to SQLHelper with the shared connection string, and returns what the
 * helper produces. Nothing is kept between calls.
 */
using System.Data.SqlClient;
using System.Data;
using ICreateDA;
using Comman;
using DBUtility;

namespace SQLDAL
{
    public class HomeManageDA : IHomeManageDA
    {
        public DataView Get_Home(int LanguageID)
        {
            DataSet objDataSet = new DataSet();
            // The int argument is sent as a BigInt parameter, matching the stored procedure's
            // type.
            SqlParameter con =new SqlParameter("@LanguageID",SqlDbType.BigInt);
            con.Value =LanguageID;
            SqlParameter[] parms = { con };
            objDataSet = SQLHelper.FillDataSet(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Get_T_Home", "Template_Address",parms);
            // This table name must match the one passed to FillDataSet; a missing name makes
            // Tables return null and DefaultView throw.
            return objDataSet.Tables["Template_Address"].DefaultView;
        }
		
		 public DataSet get_Home_Info(int ID)
        {
            DataSet objDataSet = new DataSet();
            SqlParameter con =new SqlParameter("@ID",SqlDbType.BigInt);
            con.Value =ID;
            SqlParameter[] parms = { con };
            objDataSet = SQLHelper.FillDataSet(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Get_T_Home_Info", "T_Home_Info",parms);
            // The whole DataSet is returned, so callers pick the "T_Home_Info" table themselves.
            return objDataSet;
        }
		
		
		
        public int update_T_Home(ref HomeManage objHomeManage)
        {
            int result = 0;
            SqlParameter ID =new SqlParameter("@ID",SqlDbType.BigInt);
            ID.Value=objHomeManage.ID;
            // Title is sized at 255 characters, while Content uses NText.
            SqlParameter Title =new SqlParameter("@Title",SqlDbType.NVarChar,255);
            Title.Value=objHomeManage.Title;
            SqlParameter Content =new SqlParameter("@Content",SqlDbType.NText);
            Content.Value=objHomeManage.Content;
            SqlParameter[] parms = { ID,Title,Content};
            // The result is whatever SQLHelper.ExecuteNonQuery returns for the update.
            result= SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Update_T_Home",parms);
            return result;
        }
    }
}
