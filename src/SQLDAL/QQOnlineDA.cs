/*
 * Inserts, lists and updates rows through three stored procedures by copying a QQOnline object's
 * fields into parameters. Insert and update send the same five fields, and update adds ID to pick
 * the row. The list call takes no parameters at all.
 */
using System.Data;
using System.Data.SqlClient;
using DBUtility;
using ICreateDA;
using Comman;
namespace SQLDAL
{
	public class QQOnlineDA:IQQOnlineDA
	{
		public int insert_QQOnline(ref QQOnline objQQOnline)
		{
			int sequence=0;
			SqlParameter P_QQ=new SqlParameter("@QQ",SqlDbType.NVarChar,50);
			P_QQ.Value=objQQOnline.QQ;
			SqlParameter P_WebName=new SqlParameter("@WebName",SqlDbType.NVarChar,50);
			P_WebName.Value=objQQOnline.WebName;
			SqlParameter P_Message=new SqlParameter("@Message",SqlDbType.NVarChar,255);
			P_Message.Value=objQQOnline.Message;
			// IsHidden is sent as Bit, so true becomes 1 and false becomes 0.
			SqlParameter P_IsHidden=new SqlParameter("@IsHidden",SqlDbType.Bit);
			P_IsHidden.Value=objQQOnline.IsHidden;
			SqlParameter P_Pic=new SqlParameter("@Pic",SqlDbType.Int);
			P_Pic.Value=objQQOnline.Pic;
			SqlParameter[] sqlp=new SqlParameter[]{P_QQ,P_WebName,P_Message,P_IsHidden,P_Pic};
			sequence=SQLHelper.ExecuteNonQuery(SQLHelper.ConnString,CommandType.StoredProcedure,"S_Insert_T_QQOnline",sqlp);
			return sequence;
		}
		public DataView get_QQOnline()
		{
			DataSet ds=new DataSet();
			// Null is passed for the parameter array because S_Get_T_QQOnline is called without
			// arguments.
			ds=SQLHelper.FillDataSet(SQLHelper.ConnString,CommandType.StoredProcedure,"S_Get_T_QQOnline","T_QQOnline",null);
			// Reads the first table by index rather than by the name T_QQOnline. If the fill
			// returns no table, the indexer throws IndexOutOfRangeException.
			return ds.Tables[0].DefaultView;
		}
		public int update_QQOnline(ref QQOnline objQQOnline)
		{
			int sequence=0;
			// ID is the only value here that insert_QQOnline does not send. It tells
			// S_UpDate_T_QQOnline which row to change.
			SqlParameter P_ID=new SqlParameter("@ID",SqlDbType.BigInt);
			P_ID.Value=objQQOnline.ID;
			SqlParameter P_QQ=new SqlParameter("@QQ",SqlDbType.NVarChar,50);
			P_QQ.Value=objQQOnline.QQ;
			SqlParameter P_WebName=new SqlParameter("@WebName",SqlDbType.NVarChar,50);
			P_WebName.Value=objQQOnline.WebName;
			SqlParameter P_Message=new SqlParameter("@Message",SqlDbType.NVarChar,255);
			P_Message.Value=objQQOnline.Message;
			SqlParameter P_IsHidden=new SqlParameter("@IsHidden",SqlDbType.Bit);
			P_IsHidden.Value=objQQOnline.IsHidden;
			SqlParameter P_Pic=new SqlParameter("@Pic",SqlDbType.Int);
			P_Pic.Value=objQQOnline.Pic;
			SqlParameter[] sqlp=new SqlParameter[]{P_ID,P_QQ,P_WebName,P_Message,P_IsHidden,P_Pic};
			sequence=SQLHelper.ExecuteNonQuery(SQLHelper.ConnString,CommandType.StoredProcedure,"S_UpDate_T_QQOnline",sqlp);
			return sequence;
		}
	}
}
