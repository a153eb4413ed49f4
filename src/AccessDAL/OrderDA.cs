/*
 * Reads product data from an Access database and writes orders and their detail rows, all through
 * AccessHelper and its shared connection string. intsert_Order inserts an order header and returns
 * its new id, which can then be passed as OrderID to intsert_Product. intsert_Product copies the
 * product's current title and price into a detail row. Text values go in as positional OleDb
 * parameters, while numeric values are concatenated into the SQL.
 */
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Comman;
using DBUtility;
using ICreateDA;

namespace AccessDAL
{
    public class OrderDA:IOrderDA
    {
        public DataSet get_Product_Price(int ProductID)
        {
            DataSet dstemp = new DataSet();
            string strSql = "Select Top 1 [Price] From [T_20_Product] Where [ID] = " + ProductID;
            dstemp = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, strSql, "T_20_Product_Price");
            return dstemp;
        }
        /// <summary>
        /// Returns two values: the number of rows the insert affected, and the new order's id. The
        /// id is found as the highest id with the same OrderID and UserID, so the newest matching
        /// header wins.
        /// </summary>
        public int[] intsert_Order(string RealName, string Address, string Tel, string Email, string OrderID, decimal AllPrice, int UserID)
        {
            int[] intReturn = { 0, 0 };
            string strSql;
            object objScalar;
            strSql = "Insert Into [T_Order]([RealName],[Address],[Tel],[Email],[OrderID],[AllPrice],[UserID]) "+
                     "Values(?,?,?,?,?," + AllPrice + "," + UserID + ")";
            // OleDb binds each ? placeholder by position rather than by name, so these parameters
            // must stay in column order. A null string is stored as an empty string.
            intReturn[0] = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, strSql,
                new OleDbParameter("@RealName", RealName ?? ""), new OleDbParameter("@Address", Address ?? ""),
                new OleDbParameter("@Tel", Tel ?? ""), new OleDbParameter("@Email", Email ?? ""),
                new OleDbParameter("@OrderID", OrderID ?? ""));
            strSql = "select max([id]) from [T_Order] where [OrderID] = ? and [UserID] = " + UserID;
            objScalar = AccessHelper.ExecuteScalar(
                      AccessHelper.ConnString, CommandType.Text, strSql,
                      new OleDbParameter("@OrderID", OrderID ?? ""));
            // When no row matches, the scalar is not an int, so the id slot stays 0.
            if (objScalar is int) intReturn[1] = (int)objScalar;
            return intReturn;
        }
        /// <summary>
        /// Copies the product's title and price at the time of ordering into the detail row, so
        /// later product edits do not change past orders.
        /// </summary>
        public int intsert_Product(int OrderID, int Num,int ProductID)
        {
            int intReturn = 0;
            string ProductName="";
            decimal Price=0;
            string strSql = "Select Top 1 [Title] From [T_20_Product] Where [ID] = " + ProductID;
            object objScalar = AccessHelper.ExecuteScalar(
                      AccessHelper.ConnString, CommandType.Text, strSql);
            // If the product does not exist, the name stays empty and the price stays 0, yet the
            // detail row is still inserted.
            if (objScalar is string) ProductName = (string)objScalar;

            strSql = "Select Top 1 [Price] From [T_20_Product] Where [ID] = " + ProductID;
            objScalar = AccessHelper.ExecuteScalar(
                      AccessHelper.ConnString, CommandType.Text, strSql);
            if (objScalar is decimal) Price = (decimal)objScalar;
            strSql = "insert Into [T_OrderDetail]([OrderID],[ProductName],[Num],[Price]) "+
                     "Values("+OrderID+",?,"+Num+","+Price+")";
            intReturn = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, strSql,
                new OleDbParameter("@ProductName", ProductName));
            return intReturn;
        }
    }
}
