/*
 * Reads a page of templates for a type, and updates, inserts and deletes template rows through
 * stored procedures. Get_T_Template stores the @Counts output in pRecordCount, which RecordCount
 * exposes. RecordCount is therefore meaningful only after Get_T_Template has run on the same
 * instance, and each later call overwrites it.
 */
using System.Data;
using System.Data.SqlClient;
using DBUtility;
using ICreateDA;
using Comman;
namespace SQLDAL
{
	public class TemplateDA:ITemplateDA
	{
		/// <summary>
		/// Stays 0, the int default, until Get_T_Template first runs.
		/// </summary>
		private int pRecordCount;
		public int RecordCount
		{
			get{return pRecordCount;}	
		}

		public DataView Get_T_Template(int CurrentPage,int PageSize,string TypeId)
		{
			DataSet ds=new DataSet();
			SqlParameter P_CurrentPage=new SqlParameter("@CurrentPage",SqlDbType.Int);
			P_CurrentPage.Value=CurrentPage;
			SqlParameter P_PageSize=new SqlParameter("@PageSize",SqlDbType.Int);
			P_PageSize.Value=PageSize;
			SqlParameter P_TypeId=new SqlParameter("@TypeId",SqlDbType.NVarChar,50);
			P_TypeId.Value=TypeId;
			SqlParameter P_Counts=new SqlParameter("@Counts",SqlDbType.Int);
			P_Counts.Direction=ParameterDirection.Output;
			SqlParameter[] sqlp=new SqlParameter[]{P_CurrentPage,P_PageSize,P_TypeId,P_Counts};
			ds=SQLHelper.FillDataSet(SQLHelper.ConnString,CommandType.StoredProcedure,"S_Get_T_Template","Get_T_Template",sqlp);
			// The output is filled only when the procedure runs, so this read must follow
			// FillDataSet. A DBNull count makes int.Parse throw FormatException.
			pRecordCount=int.Parse(P_Counts.Value.ToString());
			return ds.Tables["Get_T_Template"].DefaultView;
		}

		public int update_T_Template(ref Template objTemplate)
		{
			int Count=0;
			SqlParameter P_ID=new SqlParameter("@ID",SqlDbType.BigInt);
			P_ID.Value=objTemplate.ID;
			// The three Bit flags are always sent together, so each update must supply all three
			// values for the row named by ID.
			SqlParameter P_TemplateCN=new SqlParameter("@TemplateCN",SqlDbType.Bit);
			P_TemplateCN.Value=objTemplate.TemplateCN;
			SqlParameter P_TemplateEN=new SqlParameter("@TemplateEN",SqlDbType.Bit);
			P_TemplateEN.Value=objTemplate.TemplateEN;
			SqlParameter P_TemplateFN=new SqlParameter("@TemplateFN",SqlDbType.Bit);
			P_TemplateFN.Value=objTemplate.TemplateFN;
			SqlParameter[] sqlp=new SqlParameter[]{P_ID,P_TemplateCN,P_TemplateEN,P_TemplateFN};
			Count=SQLHelper.ExecuteNonQuery(SQLHelper.ConnString,CommandType.StoredProcedure,"S_update_T_Template",sqlp);
			return Count;
		}

		public int insert_T_Template(ref Template objTemplate)
		{
			int Count=0;
			SqlParameter P_TemplateName=new SqlParameter("@TemplateName",SqlDbType.NVarChar,50);
			P_TemplateName.Value=objTemplate.TemplateName;
			SqlParameter P_TypeId=new SqlParameter("@TypeId",SqlDbType.NVarChar,50);
			P_TypeId.Value=objTemplate.TypeId;
			SqlParameter P_Address=new SqlParameter("@Address",SqlDbType.NVarChar,255);
			P_Address.Value=objTemplate.Address;
			// NText is given no size, unlike the NVarChar fields, which are capped at 50 or 255
			// characters.
			SqlParameter P_Explain=new SqlParameter("@Explain",SqlDbType.NText);
			P_Explain.Value=objTemplate.Explain;
			SqlParameter P_Image=new SqlParameter("@Image",SqlDbType.NVarChar,255);
			P_Image.Value=objTemplate.Image;
			SqlParameter P_Preview=new SqlParameter("@Preview",SqlDbType.NVarChar,255);
			P_Preview.Value=objTemplate.Preview;
			SqlParameter[] sqlp=new SqlParameter[]{P_TemplateName,P_TypeId,P_Address,P_Explain,P_Image,P_Preview};
			Count=SQLHelper.ExecuteNonQuery(SQLHelper.ConnString,CommandType.StoredProcedure,"S_Insert_T_Template",sqlp);
			return Count;
		}
		/// <summary>
		/// Only objTemplate.ID is read; the object's other fields are ignored.
		/// </summary>
		public int del_T_Template(ref Template objTemplate)
		{
			int Count=0;
			SqlParameter P_ID=new SqlParameter("@ID",SqlDbType.BigInt);
			P_ID.Value=objTemplate.ID;
			SqlParameter[] sqlp=new SqlParameter[]{P_ID};
			Count=SQLHelper.ExecuteNonQuery(SQLHelper.ConnString,CommandType.StoredProcedure,"S_Del_T_Template",sqlp);
			return Count;
		}
	}
}
