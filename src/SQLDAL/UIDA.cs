/*
 * Reads UI data such as templates, menus, page URLs and paged lists, each through a stored
 * procedure. Each method builds typed SqlParameters, calls SQLHelper.FillDataSet with the shared
 * connection string, and returns the DataSet. Two methods instead return one string taken from the
 * first row. get_T_List also copies the total count from an output parameter into pRecordCount,
 * which RecordCount exposes. RecordCount therefore reflects only the latest get_T_List call on
 * that instance and should be read after it.
 */
using System.Data;
using System.Data.SqlClient;
using DBUtility;
namespace SQLDAL
{
    public class UIDA:ICreateDA.IUIDA
    {
        /// <summary>
        /// Only get_T_List sets this field. It stays 0 until that method runs, and each UIDA
        /// instance keeps its own count.
        /// </summary>
        private int pRecordCount=0;
        public int RecordCount
        {
            get { return pRecordCount; }
        
        }
        public DataSet GetTableById(string TableName, int ID)
        {
            DataSet ds=new DataSet();
            // @ID is declared BigInt while the argument is int, so every int value fits.
            SqlParameter parm1 = new SqlParameter("@ID", SqlDbType.BigInt);
            parm1.Value = ID;
            SqlParameter parm2 = new SqlParameter("@TableName", SqlDbType.NVarChar,50);
            parm2.Value = TableName;
            SqlParameter[] parm ={ parm1, parm2 };
             ds = SQLHelper.FillDataSet(SQLHelper.ConnString, CommandType.StoredProcedure, "S_GetTableById", "GetTableById", parm);
            return ds;
        }

        public DataSet get_T_Config_Template(int LanguageID)
        {
            DataSet ds = new DataSet();
            SqlParameter parm = new SqlParameter("@LanguageID", SqlDbType.Int);
            parm.Value = LanguageID;
            SqlParameter[] parms ={parm};
             ds = SQLHelper.FillDataSet(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Get_T_Config_Template", "Get_T_Config_Template", parms);
            return ds;
        }
        public DataSet get_T_Config_Language_Template(int LanguageID)
        {
            DataSet ds = new DataSet();
            SqlParameter parm = new SqlParameter("@LanguageID", SqlDbType.Int);
            parm.Value = LanguageID;
            SqlParameter[] parms ={ parm};
            // The result table here is named after the procedure itself, unlike
            // get_T_Config_Template, which drops the S_ prefix. Callers that look tables up by
            // name must use this exact name.
            ds = SQLHelper.FillDataSet(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Get_T_Config_Language_Template", "S_Get_T_Config_Language_Template", parms);
            return ds;
        }
        /// <summary>
        /// This overload filters by MenuType. The (int, string) overload below calls a different
        /// procedure, S_Get_T_SysMenu_SubMenu.
        /// </summary>
        public DataSet get_T_SysMenu_Template(int LanguageID, int MenuType)
        {
            DataSet ds = new DataSet();
            SqlParameter parm = new SqlParameter("@LanguageID", SqlDbType.Int);
            parm.Value = LanguageID;
            SqlParameter parm1 = new SqlParameter("@MenuType", SqlDbType.Int);
            parm1.Value = MenuType;
            SqlParameter[] parms ={ parm,parm1};
            ds = SQLHelper.FillDataSet(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Get_T_SysMenu_Template", "S_Get_T_SysMenu_Template", parms);
            return ds;
        }

        public string get_T_SysPageType_Template(int PageType)
        {
            string URL = string.Empty;
            DataSet ds = new DataSet();
            SqlParameter parm = new SqlParameter("@PageType", SqlDbType.Int);
            parm.Value = PageType;
            SqlParameter[] parms ={ parm };
            ds = SQLHelper.FillDataSet(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Get_T_SysPageType_Template", "T_SysPageType_Template", parms);
            // Only the first row's PageURL is used, and an empty result gives the empty string. If
            // the DataSet has no table at all, Tables[0] throws.
            if (ds.Tables[0].Rows.Count>0) URL = ds.Tables[0].Rows[0]["PageURL"].ToString();
            
            return URL;
        }
        public DataSet get_T_List(string Table,string ColoumList, int PageSize, int Page, string Filter, string Order)
        {
            DataSet ds = new DataSet();
            SqlParameter parm = new SqlParameter("@Table", SqlDbType.NVarChar,50);
            parm.Value = Table;
            SqlParameter parm0 = new SqlParameter("@ColoumList", SqlDbType.NVarChar, 1000);
            parm0.Value = ColoumList;
            SqlParameter parm1 = new SqlParameter("@PageSize", SqlDbType.Int);
            parm1.Value = PageSize;
            SqlParameter parm2 = new SqlParameter("@Page", SqlDbType.Int);
            parm2.Value = Page;
            SqlParameter parm3 = new SqlParameter("@Filter", SqlDbType.NVarChar,1000);
            parm3.Value = Filter;
            SqlParameter parm4 = new SqlParameter("@Order", SqlDbType.NVarChar,200);
            parm4.Value = Order;
            SqlParameter parm5 = new SqlParameter("@Counts", SqlDbType.Int);
            // @Counts is output-only. Its value is read only after FillDataSet has run the
            // procedure.
            parm5.Direction = ParameterDirection.Output;
            SqlParameter[] parms ={parm,parm0,parm1,parm2,parm3,parm4,parm5};
            ds = SQLHelper.FillDataSet(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Get_T_10_List", "T_List", parms);
            // The count is parsed from its string form, so the procedure must set @Counts. A
            // DBNull becomes an empty string, which int.Parse rejects.
            pRecordCount = int.Parse(parm5.Value.ToString());
            return ds;
        }
        public DataSet get_T_SysMenu_CateID(int LanguageID, int PageType,string Code)
        {
            DataSet ds = new DataSet();
            SqlParameter parm = new SqlParameter("@LanguageID", SqlDbType.Int);
            parm.Value = LanguageID;
            SqlParameter parm1 = new SqlParameter("@PageType", SqlDbType.Int);
            parm1.Value = PageType;
            SqlParameter parm2 = new SqlParameter("@Code", SqlDbType.NVarChar,4000);
            parm2.Value = Code;
            SqlParameter[] parms ={ parm, parm1, parm2 };
            // This calls S_Get_T_SysMenu_Home and names the result table T_SysMenu_Home.
            ds = SQLHelper.FillDataSet(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Get_T_SysMenu_Home", "T_SysMenu_Home", parms);
            return ds;
        }
        public string get_Template_Address(int LanguageID)
        {
            string URL = string.Empty;
            DataSet ds = new DataSet();
            SqlParameter parm = new SqlParameter("@LanguageID", SqlDbType.Int);
            parm.Value = LanguageID;
            SqlParameter[] parms ={ parm};
            ds = SQLHelper.FillDataSet(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Get_Template_Address", "Template_Address", parms);
            // Follows the same first-row rule as get_T_SysPageType_Template, but reads the Address
            // column.
            if (ds.Tables[0].Rows.Count > 0) URL = ds.Tables[0].Rows[0]["Address"].ToString();

            return URL;
        }
        /// <summary>
        /// This overload takes a Code string instead of a MenuType and runs
        /// S_Get_T_SysMenu_SubMenu. The two overloads therefore query different procedures
        /// depending on the argument types.
        /// </summary>
        public DataSet get_T_SysMenu_Template(int LanguageID, string Code)
        {
            DataSet ds = new DataSet();
            SqlParameter parm = new SqlParameter("@LanguageID", SqlDbType.Int);
            parm.Value = LanguageID;
            SqlParameter parm1 = new SqlParameter("@Code", SqlDbType.NVarChar,4000);
            parm1.Value = Code;
            SqlParameter[] parms = { parm, parm1 };
            ds = SQLHelper.FillDataSet(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Get_T_SysMenu_SubMenu", "T_SysMenu_SubMenu", parms);
            return ds;
        }
    }
}
