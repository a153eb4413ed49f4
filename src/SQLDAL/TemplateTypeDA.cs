/*
 * Reads template types in three ways: as top-level entries, as the children of a given
 * FatherClassId, or as one full list. It also offers the same paged template query as TemplateDA.
 * Only Get_T_Template sets pRecordCount, so RecordCount reflects the last paged query and is not
 * changed by the type lookups.
 */
using System.Data;
using System.Data.SqlClient;
using DBUtility;
using ICreateDA;
using Comman;
namespace SQLDAL
{
	public class TemplateTypeDA:ITemplateTypeDA
	{
		private int pRecordCount;
		public int RecordCount
		{
			get{return pRecordCount;}	
		}
		/// <summary>
		/// This parameterless overload calls S_Get_TemplateType_Main. The overload that takes a
		/// TemplateType calls S_Get_TemplateType_Son instead, and each returns a view of its own
		/// named table.
		/// </summary>
		public DataView Get_T_TemplateType()
		{
			DataSet ds=new DataSet();
			ds=SQLHelper.FillDataSet(SQLHelper.ConnString,CommandType.StoredProcedure,"S_Get_TemplateType_Main","T_TemplateType_Main",null);
			return ds.Tables["T_TemplateType_Main"].DefaultView;
		}

        public DataView Get_T_TemplateType(ref TemplateType objTemplateType)
		{
			DataSet ds=new DataSet();
			SqlParameter FatherClassId=new SqlParameter("@FatherClassId",SqlDbType.BigInt);
			// Only FatherClassId is read from the object, and it is sent as BigInt.
			FatherClassId.Value=objTemplateType.FatherClassId;
			SqlParameter[] sqlp=new SqlParameter[]{FatherClassId};
			ds=SQLHelper.FillDataSet(SQLHelper.ConnString,CommandType.StoredProcedure,"S_Get_TemplateType_Son","T_TemplateType_Son",sqlp);
			return ds.Tables["T_TemplateType_Son"].DefaultView;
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
			// This must come after FillDataSet, because @Counts is an output that the procedure
			// fills while it runs.
			pRecordCount=int.Parse(P_Counts.Value.ToString());
			return ds.Tables["Get_T_Template"].DefaultView;
		}

        public DataView get_T_TemplateType_List()
        {
            DataSet ds = new DataSet();
            ds = SQLHelper.FillDataSet(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Get_T_TemplateType", "T_TemplateType_List", null);
            return ds.Tables["T_TemplateType_List"].DefaultView;
        }
	}
}
