/*
 * Reads template categories and templates for display as DataViews. Categories form a tree through
 * FatherClassId, with 0 marking the top level. Templates are paged through sp_Page and filtered by
 * a text match on TypeId.
 */
using System;
using System.Data;
using System.Data.OleDb;
using ICreateDA;
using Comman;
using DBUtility;

namespace AccessDAL
{
    public class TemplateTypeDA : ITemplateTypeDA
    {
        private int pRecordCount;                   //查询的记录数
        public int RecordCount
        {
            get { return pRecordCount; }
        }
        public DataView Get_T_TemplateType()
        {
            DataSet dstemp = new DataSet();
            string strSql = "Select [ID],[TypeName] From [T_TemplateType] Where [FatherClassId] = 0";
            dstemp = AccessHelper.FillDataSet(
                AccessHelper.ConnString, CommandType.Text, strSql, "T_TemplateType_Main");
            return dstemp.Tables["T_TemplateType_Main"].DefaultView;
        }
        /// <summary>
        /// Returns the child categories of objTemplateType.FatherClassId, one level only.
        /// </summary>
        public DataView Get_T_TemplateType(ref Comman.TemplateType objTemplateType)
        {
            DataSet dstemp = new DataSet();
            string strSql = "Select [ID],[TypeName] From [T_TemplateType] Where [FatherClassId] = " + objTemplateType.FatherClassId;
            dstemp = AccessHelper.FillDataSet(
                AccessHelper.ConnString, CommandType.Text, strSql, "T_TemplateType_Son");
            return dstemp.Tables["T_TemplateType_Son"].DefaultView;
        }
        /// <summary>
        /// A TypeId of ",0," means no filter. Any other value is matched as a substring of
        /// [TypeId], with single quotes doubled; for example, ",5," finds templates whose TypeId
        /// text contains ",5,". Rows come back in ascending ID order, PageSize per page, with
        /// CurrentPage counted from 1.
        /// </summary>
        public DataView Get_T_Template(int CurrentPage, int PageSize,string TypeId)
        {
            DataSet dstemp = new DataSet();
            string strSql = string.Empty;
            string strCondition="";
            if(TypeId!=",0,") 
                strCondition = " [TypeId] Like '%" + (TypeId ?? "").Replace("'", "''") + "%' ";
            sp_Page objsp_page = new sp_Page();
            dstemp = objsp_page.sp_page(
                "[T_Template]", "[ID]", 0, false,
                "[ID],[TemplateName],[Address],[Explain],[Image],[Preview],[TemplateCN],[TemplateEN],[TemplateFN]", PageSize, CurrentPage, strCondition, "Get_T_Template");
            return dstemp.Tables["Get_T_Template"].DefaultView;
        }
        /// <summary>
        /// Returns every category together with its FatherClassId, so the whole tree is in one
        /// view.
        /// </summary>
        public DataView get_T_TemplateType_List()
        {
            DataSet dstemp = new DataSet();
            string strSql = "Select [ID],[TypeName],[FatherClassId] From [T_TemplateType]";
            dstemp = AccessHelper.FillDataSet(
                AccessHelper.ConnString, CommandType.Text, strSql, "T_TemplateType_List");
            return dstemp.Tables["T_TemplateType_List"].DefaultView;
        }
    }
}
