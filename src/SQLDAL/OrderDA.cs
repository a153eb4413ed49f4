/*
 * Wraps three stored procedures: one reads a product's price rows, one inserts an order record and
 * hands back its new ID, and one inserts a single order-detail line. The methods share no state.
 * Each builds its parameters, calls SQLHelper and returns the result directly.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DBUtility;
using ICreateDA;
using Comman;
namespace SQLDAL
{
	public class OrderDA:IOrderDA
	{
		/// <summary>
		/// Returns the whole DataSet rather than a view. The rows sit in a table named
		/// T_20_Product_Price, the name passed to FillDataSet.
		/// </summary>
		public DataSet get_Product_Price(int  ProductID)
		{
			DataSet ds=new DataSet();
			SqlParameter P_ProductID=new SqlParameter("@ProductID",SqlDbType.BigInt);
			P_ProductID.Value=ProductID;
			SqlParameter[] sqlp=new SqlParameter[]{P_ProductID};
			ds=SQLHelper.FillDataSet(SQLHelper.ConnString,CommandType.StoredProcedure,"S_Get_T_20_Product_Price","T_20_Product_Price",sqlp);
			return ds;
		}

		public int[] intsert_Order(string RealName,String Address,string Tel,string Email,string OrderID,decimal AllPrice,int UserID)
		{
            int[] Result=new int[2];
			SqlParameter P_RealName=new SqlParameter("@RealName",SqlDbType.NVarChar,50);
			P_RealName.Value=RealName;
			SqlParameter P_Address=new SqlParameter("@Address",SqlDbType.NVarChar,100);
			P_Address.Value=Address;
			SqlParameter P_Tel=new SqlParameter("@Tel",SqlDbType.NVarChar,50);
			P_Tel.Value=Tel;
			SqlParameter P_Email=new SqlParameter("@Email",SqlDbType.NVarChar,100);
			P_Email.Value=Email;
			SqlParameter P_OrderID=new SqlParameter("@OrderID",SqlDbType.NVarChar,50);
			P_OrderID.Value=OrderID;
			SqlParameter P_AllPrice=new SqlParameter("@AllPrice",SqlDbType.Money);
			P_AllPrice.Value=AllPrice;
			SqlParameter P_UserID=new SqlParameter("@UserID",SqlDbType.Int);
			P_UserID.Value=UserID;
			SqlParameter P_ID=new SqlParameter("@ID",SqlDbType.BigInt);
			P_ID.Direction=ParameterDirection.Output;
			SqlParameter[] sqlp=new SqlParameter[]{P_RealName,P_Address,P_Tel,P_Email,P_OrderID,P_AllPrice,P_UserID,P_ID};
            Result[0] = SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Insert_T_Order", sqlp);
            // This is read only after execution, because the procedure fills @ID. A DBNull value,
            // or an ID beyond the int range, makes int.Parse throw.
            Result[1] = int.Parse(P_ID.Value.ToString());
            return Result;
		}

        /// <summary>
        /// Inserts one detail line per call. OrderID is sent as BigInt, while Num and ProductID are
        /// sent as Int.
        /// </summary>
        public int intsert_Product(int OrderID,int Num,int ProductID)
		{
			int Status=0;
			SqlParameter P_OrderID=new SqlParameter("@OrderID",SqlDbType.BigInt);
			P_OrderID.Value=OrderID;
			SqlParameter P_Num=new SqlParameter("@Num",SqlDbType.Int);
			P_Num.Value=Num;
			SqlParameter P_ProductID=new SqlParameter("@ProductID",SqlDbType.Int);
			P_ProductID.Value=ProductID;
			SqlParameter[] sqlp=new SqlParameter[]{P_OrderID,P_Num,P_ProductID};
			Status=SQLHelper.ExecuteNonQuery(SQLHelper.ConnString,CommandType.StoredProcedure,"S_Insert_T_OrderDetail",sqlp);
			return Status;
		}
	}
}
