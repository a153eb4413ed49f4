/*
 * Writes the ICP value of the T_Config row whose ID matches, through a parameterized UPDATE run by
 * SQLHelper.
 */
using System.Data.SqlClient;
using System.Data;
using ICreateDA;
using DBUtility;

namespace SQLDAL
{
    public class Config:IConfig
    {
        public int update_ICP(string ICP,int ID)
        {

            int result = 0;

            string sql = "update T_Config set ICP = @ICP where ID = @ID";
            SqlParameter parm = new SqlParameter("@ICP", SqlDbType.NVarChar);
            // A null ICP is stored as an empty string rather than as NULL.
            parm.Value = ICP ?? string.Empty;
            SqlParameter parm1 = new SqlParameter("@ID", SqlDbType.Int);
            parm1.Value = ID;
            SqlParameter[] parms = { parm, parm1 };
            result = SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.Text, sql, parms);
            return result;
        }


    }
}
