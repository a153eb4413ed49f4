/*
 * Reads what the site's pages are built from in the Access database: a row by ID, the first
 * T_Config row with its text columns chosen by language, T_SysMenu items joined to their page URL
 * in T_SysPageType, page URLs, template addresses and paged lists. Most methods put int arguments
 * straight into the SQL text, bind menu code prefixes as positional parameters and fill a DataSet
 * through AccessHelper. get_T_List hands paging to sp_Page and stores its total in pRecordCount,
 * which RecordCount returns until the next get_T_List call on the same instance.
 */
using System;
using System.Data;
using ICreateDA;
using DBUtility;
using System.Data.OleDb;//注意此命名空间
namespace AccessDAL
{
	/// <summary>
	/// UIDA 的摘要说明。
	/// </summary>
	public class UIDA:ICreateDA.IUIDA
	{
        #region IUIDA 成员
        /// <summary>
        /// Written only by get_T_List from sp_Page.Counts; 0 on a new instance.
        /// </summary>
        private int pRecordCount=0;
        #region IUIDA 成员
        /// <summary>
        /// 执行sql语句获取的记录数目,该属性包括SQL语句执行的所有记录数目，而不是读取出来的记录数目。
        /// </summary>
        public int RecordCount
        {
            get { return pRecordCount; }
        }
        #endregion

        /// <summary>
        /// 得到指定表中指定ID的记录
        /// </summary>
        /// <returns></returns>
        public DataSet GetTableById(string TableName,int ID)
        {
            DataSet DataResult = new DataSet();
            // The table name passes through QuoteTableName, while ID is an int written into the
            // text. The whole DataSet is returned, with its table named GetTableById.
            string SQLString = "select * from " + QuoteTableName(TableName) + " where id=" + ID;
            DataResult = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, SQLString, "GetTableById", null);
            return DataResult;
        }

        /// <summary>
        /// 将表名作为 Access 标识符加上方括号
        /// </summary>
        private static string QuoteTableName(string TableName)
        {
            // A null name counts as empty and outer whitespace is dropped. One outer bracket pair
            // is removed so a name that is already bracketed is not wrapped twice; e.g. ' [T_News]
            // ' becomes T_News and then [T_News].
            string name = (TableName ?? "").Trim();
            if (name.Length > 1 && name.StartsWith("[") && name.EndsWith("]"))
                name = name.Substring(1, name.Length - 2);
            // Empty names and names with brackets, dots, '!' or backticks throw ArgumentException,
            // so only one bracketed identifier is returned. E.g. 'a.b' throws, '[]' strips to
            // empty and throws, and '[[x]]' strips to '[x]' and throws.
            if (name.Length == 0 || name.IndexOfAny(new char[] { '[', ']', '.', '!', '`' }) >= 0)
                throw new ArgumentException("TableName");
            return "[" + name + "]";
        }

        /// <summary>
        /// 获取配置文件的内容
        /// </summary>
        /// <param name="LanguageID">语言的类型</param>
        /// <returns></returns>
        public DataSet get_T_Config_Template(int LanguageID)
        {
            DataSet DataResult = new DataSet();
            string SQLString = "";
            if (LanguageID == 0)
                SQLString = "Select Top 1 [LanguageIDList],[CoverState],[CompanyNameCN] As CompanyName,[CompanyShortNameCN] As CompanyShortName,[CompanyAddressCN] As CompanyAddress,[CompanyTel],"+
                            "[CompanyFax],[CompanyEmail],[CompanyHomepage],[CompanyLogo],[CopyrightInfoCN] As CopyrightInfo,[ICP],[PageKeyWordsCN] As PageKeyWords,[PageDescriptionCN] As PageDescription,[CompanyBanner],'UTF-8' As PageCharset,'0' As PagelanguageId,[IsShowPowerBy] From [T_Config]";
            else if (LanguageID == 1)
                SQLString = "Select Top 1 [LanguageIDList],[CoverState],[CompanyName],[CompanyShortName],[CompanyAddress],[CompanyTel],"+
                            "[CompanyFax],[CompanyEmail],[CompanyHomepage],[CompanyLogo],[CopyrightInfo],[ICP],[PageKeyWords],[PageDescription],[CompanyBanner],'UTF-8' As PageCharset,'1' As PagelanguageId,[IsShowPowerBy] From [T_Config]";
            else if (LanguageID == 25)
                SQLString = "Select Top 1 [LanguageIDList],[CoverState],[CompanyNameFN] As CompanyName,[CompanyShortNameFN] As CompanyShortName,[CompanyAddressFN] As CompanyAddress,[CompanyTel],"+
                            "[CompanyFax],[CompanyEmail],[CompanyHomepage],[CompanyLogo],[CopyrightInfoFN] As CopyrightInfo,[ICP],[PageKeyWordsFN] As PageKeyWords,[PageDescriptionFN] As PageDescription,[CompanyBanner],'UTF-8' As PageCharset,'25' As PagelanguageId,[IsShowPowerBy] From [T_Config]";

            DataResult = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, SQLString,"Get_T_Config_Template",null);

            return DataResult;
        }

        /// <summary>
        /// 得到语言支持的列表
        /// </summary>
        /// <param name="LanguageID">语言的类型</param>
        /// <returns>语言支持的列表</returns>
        public DataSet get_T_Config_Language_Template(int LanguageID)
        {
            DataSet DataResult = new DataSet();
            // LanguageID is not used; every language gets LanguageIDList from the same first
            // T_Config row.
            string SQLString = "Select Top 1 [LanguageIDList] From [T_Config]";
            DataResult = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, SQLString, "S_Get_T_Config_Language_Template",null);
            return DataResult;
        }

        /// <summary>
        /// 得到导航菜单 DataSet 格式
        /// </summary>
        /// <param name="LanguageID">语言类别</param>
        /// <param name="MenuType">项目类型0：上部菜单 1：左部菜单 2:右部菜单 3：下部菜单 4：中间菜单  </param>
        /// <returns></returns>
        public DataSet get_T_SysMenu_Template(int LanguageID, int MenuType)
        {
            DataSet DataResult = new DataSet();
            // The Left Join keeps menu items whose PageType has no T_SysPageType row, with PageURL
            // then null. Deleted and hidden items are left out, and the rest come back in Code
            // order.
            string SQLString = "Select [T_SysMenu].[ID] As ID,[T_SysMenu].[Code] As Code,[T_SysMenu].[MenuTitle] As MenuTitle,[T_SysMenu].[PageType] As PageType,[T_SysMenu].[IsOut] As IsOut,[T_SysMenu].[OutURL] As OutURL,[T_SysMenu].[OpenType] As OpenType,[T_SysMenu].[IsEncrypt] As IsEncrypt,[T_SysMenu].[IsShowHome] As IsShowHome,[T_SysPageType].[PageURL] As PageURL,[T_SysMenu].[Isin] As Isin,[T_SysMenu].[inURL] As inURL From [T_SysMenu] Left Join [T_SysPageType] On [T_SysPageType].[ID] = [T_SysMenu].[PageType] Where [T_SysMenu].[IsDelete] = false And [T_SysMenu].[IsHidden] = false And [T_SysMenu].[LanguageID] = " + LanguageID + " And [T_SysMenu].[MenuType] = " + MenuType + " Order By [T_SysMenu].[Code]";

            DataResult = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, SQLString, "S_Get_T_SysMenu_Template",null);
            return DataResult;
        }

        /// <summary>
        /// 得到指定页面类型的页面地址
        /// </summary>
        /// <param name="PageType">指定的页面类型</param>
        /// <returns></returns>
        public string get_T_SysPageType_Template(int PageType)
        {

            string DataResult = string.Empty;
            DataSet ds = new DataSet();
            string SQLString = "Select Top 1 [PageURL] From [T_SysPageType] Where [ID] = " + PageType;
            ds = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, SQLString, "T_SysPageType_Template",null);
            // An unknown PageType leaves string.Empty, and a null PageURL also gives an empty
            // string because DBNull.ToString returns one.
            if (ds.Tables[0].Rows.Count > 0)
                DataResult = ds.Tables[0].Rows[0]["PageURL"].ToString();

            return DataResult;
        }

        /// <summary>
        /// 得到每个页面的内容 用于填充首页
        /// </summary>
        /// <param name="Table"></param>
        /// <param name="ColoumList"></param>
        /// <param name="PageSize"></param>
        /// <param name="Page"></param>
        /// <returns></returns>
        public DataSet get_T_List(String Table, String ColoumList, int PageSize, int Page, String Filter, String Order)
        {
            DataSet DataResult = new DataSet();
            sp_Page pg = new sp_Page();
            // The sort is fixed as descending on [ID]. Filter and Order go to sp_Page unchanged,
            // and the result table is named T_List.
            String Sortd = " Desc ";
            
            DataResult = pg.S_page(Table, "[ID]", Sortd, Page, PageSize, ColoumList, Filter, Order, "T_List");
            // Copied after the call so RecordCount reports this query's total, not just the rows
            // on the page.
            pRecordCount = pg.Counts;

            return DataResult;
        }
          /// <summary>
        /// 得到指定栏目的内容 
        /// </summary>
        /// <param name="PageType">替换的文体的名称 用于区分是文章发布还是产品发布还是供应信息发布</param>
        /// <param name="Code">内容的栏目代码</param>
        /// <returns></returns>
        public DataSet get_T_SysMenu_CateID(int LanguageID, int PageType,string Code)
        {
            DataSet DataResult = new DataSet();
            string SQLString = "";
            OleDbParameter[] Params = null;
            // The code '0000' selects every home-shown item of the page type. Any other code
            // limits them to codes starting with it through a bound Like prefix; e.g. '0102' binds
            // '0102%', and null binds '%'.
            if (Code == "0000")
                SQLString = "Select [ID] From [T_SysMenu] Where [PageType] = " + PageType + " And [IsDelete] = false And [IsShowHome] = true And [LanguageID] = " + LanguageID;
            else
            {
                SQLString = "Select [ID] From [T_SysMenu] Where [PageType] = " + PageType + " And [IsDelete] = false And [IsShowHome] = true And [LanguageID] = " + LanguageID + " And [Code] Like ?";
                Params = new OleDbParameter[] { new OleDbParameter("@Code", (Code ?? "") + "%") };
            }

            DataResult = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, SQLString, "T_SysMenu_Home",Params);
            return DataResult;

        }

        /// <summary>
        /// 得到指定语言的模板的地址
        /// </summary>
        /// <param name="LanguageID">语言的类型</param>
        /// <returns>返回模板的地址</returns>
        public string get_Template_Address(int LanguageID)
        {
            string DataResult = string.Empty;
            DataSet ds = new DataSet();
            string SQLString = "";
            // Each language reads the address of the first template with its flag set: TemplateCN
            // for 0, TemplateEN for 1 and TemplateFN for 25. update_T_Template keeps each flag on
            // at most one row.
            if (LanguageID == 0)
                SQLString = "Select Top 1 [Address] From [T_Template] Where [TemplateCN] = true";
            else if (LanguageID == 1)
                SQLString = "Select Top 1 [Address] From [T_Template] Where [TemplateEN] = true";
            else if (LanguageID == 25)
                SQLString = "Select Top 1 [Address] From [T_Template] Where [TemplateFN] = true";

            ds = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, SQLString, "Template_Address",null);
            // When no template holds the flag, the empty string is returned.
            if (ds.Tables[0].Rows.Count > 0)
                DataResult = ds.Tables[0].Rows[0]["Address"].ToString();

            return DataResult;

        }



        /// <summary>
        /// 得到在构造页面的时候使用的菜单
        /// </summary>
        /// <param name="LanguageID">语言类别</param>
        /// <param name="Code">代码</param>
        /// <returns></returns>
        public DataSet get_T_SysMenu_Template(int LanguageID, string Code)
        {
            DataSet DataResult = new DataSet();
            // Same columns, join and filters as the MenuType overload, but items are chosen by
            // Code prefix instead of MenuType, so every item whose Code starts with the given one
            // is returned in Code order.
            string SQLString = "Select [T_SysMenu].[ID] As ID,[T_SysMenu].[Code] As Code, [T_SysMenu].[MenuTitle] As MenuTitle,[T_SysMenu].[PageType] As PageType,[T_SysMenu].[IsOut] As IsOut,[T_SysMenu].[OutURL] As OutURL,[T_SysMenu].[OpenType] As OpenType,[T_SysMenu].[IsEncrypt] As IsEncrypt,[T_SysMenu].[IsShowHome] As IsShowHome,[T_SysPageType].[PageURL] As PageURL,[T_SysMenu].[Isin] As Isin,[T_SysMenu].[inURL] As inURL From [T_SysMenu] Left Join [T_SysPageType] On	[T_SysPageType].[ID] = [T_SysMenu].[PageType] Where [T_SysMenu].[IsDelete] = false And [T_SysMenu].[IsHidden] = false And [T_SysMenu].[LanguageID] = " + LanguageID + " And [T_SysMenu].[Code] Like ? Order By [T_SysMenu].[Code]";
            // A null Code binds the pattern '%', which matches every non-null code.
            OleDbParameter[] Params = { new OleDbParameter("@Code", (Code ?? "") + "%") };
            DataResult = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, SQLString, "T_SysMenu_SubMenu",Params);
            return DataResult;

        }
        #endregion
    }
}
