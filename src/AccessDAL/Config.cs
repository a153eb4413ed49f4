/*
 * Updates the ICP column of the T_Config row with the given ID through AccessHelper and returns
 * the affected-row count.
 */
using System.Data;
using System.Data.OleDb;
using DBUtility;
using ICreateDA;


namespace AccessDAL
{
    public  class Config : IConfig
    {
        #region IConfig 成员
        public int update_ICP(string ICP, int ID)
        {
            int DataResult = 0;
            string SQLString = "update T_Config set ICP = ? where ID =" + ID;
            // OLE DB binds '?' marks by position, not by name, and a null ICP is stored as an
            // empty string.
            OleDbParameter[] Params = { new OleDbParameter("@ICP", ICP ?? "") };
            DataResult = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString,CommandType.Text, SQLString, Params);
            return DataResult;
        }
        #endregion
    }
}
