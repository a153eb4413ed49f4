/*
 * Reads, inserts and updates T_QQOnline rows for Comman.QQOnline objects through AccessHelper. The
 * three text fields go through positional '?' parameters. IsHidden, Pic and ID are written
 * straight into the SQL text. The write methods return the affected-row count, and the read
 * returns the whole table as a view.
 */
using System.Data;
using System.Data.OleDb;
using DBUtility;
using ICreateDA;

namespace AccessDAL
{
    public class QQOnlineDA : ICreateDA.IQQOnlineDA
    {
        #region IQQOnlineDA 成员

        public int insert_QQOnline(ref Comman.QQOnline objQQOnline)
        {
            int DataResult = 0;
            string SQLString = "Insert Into [T_QQOnline]([QQ],[WebName],[Message],[IsHidden],[Pic]) Values(?,?,?," + objQQOnline.IsHidden + "," + objQQOnline.Pic + ")";
            // The order must match the three '?' marks (QQ, WebName, Message) because OLE DB binds
            // by position; null fields are stored as empty strings.
            OleDbParameter[] Params = {
                new OleDbParameter("@QQ", objQQOnline.QQ ?? ""),
                new OleDbParameter("@WebName", objQQOnline.WebName ?? ""),
                new OleDbParameter("@Message", objQQOnline.Message ?? "")
            };
            DataResult = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, SQLString, Params);
            return DataResult;
        }

        public DataView get_QQOnline()
        {
            DataSet DataResult = new DataSet();
            string SQLString = "Select * From [T_QQOnline]";
            DataResult = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, SQLString, "T_QQOnline",null);
            // Tables[0] is the table filled under the name T_QQOnline. With no Where clause, its
            // DefaultView covers every row.
            return DataResult.Tables[0].DefaultView;
        }

        public int update_QQOnline(ref Comman.QQOnline objQQOnline)
        {
            int DataResult = 0;
            string SQLString = "UpDate [T_QQOnline] Set [QQ] = ?,[WebName] = ?,[Message] = ?,[IsHidden] = " + objQQOnline.IsHidden + ",[Pic] = " + objQQOnline.Pic + " Where [ID] = " + objQQOnline.ID;
            OleDbParameter[] Params = {
                new OleDbParameter("@QQ", objQQOnline.QQ ?? ""),
                new OleDbParameter("@WebName", objQQOnline.WebName ?? ""),
                new OleDbParameter("@Message", objQQOnline.Message ?? "")
            };
            DataResult = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, SQLString, Params);
            return DataResult;
        }
        #endregion
    }
}
