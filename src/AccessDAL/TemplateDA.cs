/*
 * Reads and writes template records in an Access database through AccessHelper and the sp_Page
 * pager. Get_T_Template returns one page of templates and stores the total row count, which
 * RecordCount exposes afterwards, so RecordCount is only meaningful after that call.
 * update_T_Template moves each requested TemplateCN/EN/FN flag onto one template.
 * insert_T_Template adds a template plus its T_Home rows, and del_T_Template removes an unflagged
 * template together with its T_Home rows.
 */
using System;
using System.Data;
using System.Data.SqlClient ;
using System.Data.OleDb;
using DBUtility;
using Comman;
using ICreateDA;


namespace AccessDAL
{
	/// <summary>
	/// TemplateDA 的摘要说明。
	/// </summary>
	public  class TemplateDA : ITemplateDA
	{
        /// <summary>
        /// Set only by Get_T_Template. It is 0 on a new instance and afterwards holds the total
        /// reported by the latest paging call, not the number of rows in the returned page.
        /// </summary>
        private int pRecordCount;

        /// <summary>
        /// 实际的记录
        /// </summary>
        public int RecordCount
        {
            get
            {
                return pRecordCount;
            }
        }

        #region 模板的操作


        /// <summary>
        /// 得到模板的信息
        /// </summary>
        /// <returns></returns>
        public DataView Get_T_Template(int CurrentPage, int PageSize, string TypeId)
        {
            DataSet DataResult = new DataSet();
            string SQLString = String.Empty;

            // An empty condition leaves the page unfiltered; ",0," is the value that asks for
            // that.
            string W = "";

            // The pattern has a leading % only, so it matches stored TypeId values ending in the
            // given text: ",3," matches ",1,3," but not ",3,5,". Single quotes are doubled so the
            // value stays inside the SQL literal.
            if (TypeId != ",0,")
                W = "[TypeId] Like '%" + (TypeId ?? "").Replace("'", "''") + "'";


            sp_Page pg = new sp_Page();
            DataResult = pg.sp_page("[T_Template]", "[ID]", 0, false,"[ID],[TemplateName],[Address],[Explain],[Image],[Preview],[TemplateCN],[TemplateEN],[TemplateFN]", PageSize, CurrentPage, W, "Get_T_Template");
            // Counts belongs to this pager call, so it is copied here before the method returns.
            pRecordCount = pg.Counts;
            // The table name must match the last argument given to sp_page above.
            return DataResult.Tables["Get_T_Template"].DefaultView;
        }

        /// <summary>
        /// 更新模板指定种的状态
        /// </summary>
        /// <param name="objTemplate">模板对象</param>
        /// <returns></returns>
        public int update_T_Template(ref Template objTemplate)
        {
            // Holds the count from whichever statement ran last. It stays 0 when no flag is set,
            // otherwise it is the rows touched by the final assignment.
            int DataResult = 0;
            string SQLString = "";
            // All clearing runs before any setting. Reversed, a clear would wipe the flag just
            // given to this template, so afterwards a set flag remains only on rows with this ID.
            if (objTemplate.TemplateCN == true)
            {
                SQLString = "update [T_Template] Set [TemplateCN] = false Where [TemplateCN] = true";
                DataResult = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, SQLString, null);
            }
            if (objTemplate.TemplateEN == true)
            {
                SQLString = "update [T_Template] Set [TemplateEN] = false Where [TemplateEN] = true";
                DataResult = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, SQLString, null);
            }
            if (objTemplate.TemplateFN == true)
            {
                SQLString = "update [T_Template] Set [TemplateFN] = false Where [TemplateFN] = true";
                DataResult = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, SQLString, null);
            }

            if (objTemplate.TemplateCN == true)
            {
                SQLString = "update [T_Template] Set [TemplateCN] = true Where [id] = " + objTemplate.ID;
                DataResult = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, SQLString, null);
            }

            if (objTemplate.TemplateEN == true)
            {
                SQLString = "update [T_Template] Set [TemplateEN] = true Where [id] = " + objTemplate.ID;
                DataResult = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, SQLString, null);
            }

            if (objTemplate.TemplateFN == true)
            {
                SQLString = "update [T_Template] Set [TemplateFN] = true Where [id] = " + objTemplate.ID;
                DataResult = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, SQLString, null);
            }

            return DataResult;

        }

        /// <summary>
        /// 添加一个新的模板，并添加该模板对应的首页模板
        /// </summary>
        /// <param name="objTemplate"></param>
        public int insert_T_Template(ref Template objTemplate)
        {
            int DataResult = 0;
            string SQLString = String.Empty;
            int MaxID = 0;  // 新插入的模板的ID 值

            //插入模板信息
            SQLString = "Insert Into [T_Template]([TemplateName],[TypeId],[Address],[Explain],[Image],[Preview]) Values(?,?,?,?,?,?)";
            OleDbParameter[] Params = {
                new OleDbParameter("@TemplateName", objTemplate.TemplateName ?? ""),
                new OleDbParameter("@TypeId", objTemplate.TypeId ?? ""),
                new OleDbParameter("@Address", objTemplate.Address ?? ""),
                new OleDbParameter("@Explain", objTemplate.Explain ?? ""),
                new OleDbParameter("@Image", objTemplate.Image ?? ""),
                new OleDbParameter("@Preview", objTemplate.Preview ?? "")
            };
            // OleDb binds ? placeholders by position, so the array must follow the column order in
            // the statement; the parameter names are not used for matching. Null strings are
            // stored as empty strings.
            DataResult = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, SQLString, Params);

            //得到新插入的模板的ID值 ，如果新插入的模板ID > 0 的话，则同时添加该模板的首页
            SQLString = "select max(id) as Exp1 from [T_Template]";
            object obja;
            obja = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, SQLString, null);

            // A non-int result, such as DBNull, leaves MaxID at 0 and skips the T_Home rows.
            if (obja is int) MaxID = (int)obja ;
            if (MaxID > 0)
            {
                //添加模板的相应的栏目
                for (int ID = 1; ID <= 4; ID++)
                {
                    // For each CateID from 1 to 4, one row is added for each LanguageID of 0, 1
                    // and 25. That gives 12 T_Home rows for the new template, and their insert
                    // counts are not added to the result.
                    SQLString = "Insert Into [T_Home]([CateID],[LanguageID],[TemplateID]) Values(" + ID + ",0," + MaxID + ")";
                    AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, SQLString, null);
                    SQLString = "Insert Into [T_Home]([CateID],[LanguageID],[TemplateID]) Values(" + ID + ",1," + MaxID + ")";
                    AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, SQLString, null);
                    SQLString = "Insert Into [T_Home]([CateID],[LanguageID],[TemplateID]) Values(" + ID + ",25," + MaxID + ")";
                    AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, SQLString, null);
                }
            }

            // Returns only the template insert's row count.
            return DataResult;
        }

        /// <summary>
        /// 删除指定的模板
        /// </summary>
        /// <param name="objTemplate"></param>
        public int del_T_Template(ref Template objTemplate)
        {
            int DataResult = 0;
            // A template holding any of the three flags is not deleted, and the call then returns
            // 0, as it does for an ID with no row.
            string SQLString = "Delete from [T_Template] Where [TemplateCN] = false And [TemplateEN] = false And [TemplateFN] = false And [ID] = " + objTemplate.ID;
            DataResult = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, SQLString, null);
            // T_Home rows for this ID go only with the template row above.
            if (DataResult > 0)
            {
                SQLString = "Delete from [T_Home] Where [TemplateID] = " + objTemplate.ID;
                AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, SQLString, null);
            }
            return DataResult;
        }

        #endregion
    }
}
