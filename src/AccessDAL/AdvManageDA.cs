/*
 * Writes advertisement rows to the T_Advertisement table through AccessHelper: one method inserts
 * a new row and the other updates an existing row by its ID. Both bind the three text fields as
 * OleDb parameters and format the six flag values straight into the SQL text.
 */
using System.Data;
using System.Data.OleDb;
using Comman;
using DBUtility;
using ICreateDA;

namespace AccessDAL
{
    public class AdvManageDA:IAdvManageDA
    {
        /// <summary>
        /// Returns the affected row count from ExecuteNonQuery. OleDb binds by position, not by
        /// name, so the three parameters must stay in the same order as the three ? marks. Null
        /// text fields are stored as empty strings.
        /// </summary>
        public int insert_Advertisement(ref Comman.AdvManage objAdvManage)
        {
            int intReturn = 0;
            string strSql;
            strSql =
                "Insert Into [T_Advertisement]([Title],[AdvPic],[AdvUrl],[IsHidden],[IsTop],[IsLeft],[IsRight],[IsFloat],[IsPop]) "+
                "Values(?,?,?," + objAdvManage.IsHidden + "," + objAdvManage.IsTop + "," + objAdvManage.IsLeft + "," + objAdvManage.IsRight + "," + objAdvManage.IsFloat + "," + objAdvManage.IsPop + ")";
            intReturn = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, strSql,
                new OleDbParameter("@Title", objAdvManage.Title ?? ""), new OleDbParameter("@AdvPic", objAdvManage.AdvPic ?? ""),
                new OleDbParameter("@AdvUrl", objAdvManage.AdvUrl ?? ""));
            return intReturn;
        }
        public int update_Advertisement(ref Comman.AdvManage objAdvManage)
        {
            int intReturn = 0;
            string strSql;
            strSql =
            "UpDate [T_Advertisement] Set [Title] = ?,[AdvPic] = ?,[AdvUrl] = ?,[IsHidden] = " + objAdvManage.IsHidden + ",[IsTop] = " + objAdvManage.IsTop + ",[IsLeft] = " + objAdvManage.IsLeft + ",[IsRight] = " + objAdvManage.IsRight + ",[IsFloat] = " + objAdvManage.IsFloat + ",[IsPop] = " + objAdvManage.IsPop + " Where [ID] = " + objAdvManage.ID;
            intReturn = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, strSql,
                new OleDbParameter("@Title", objAdvManage.Title ?? ""), new OleDbParameter("@AdvPic", objAdvManage.AdvPic ?? ""),
                new OleDbParameter("@AdvUrl", objAdvManage.AdvUrl ?? ""));
            return intReturn;
        }
    }
}
