/*
 * Reads and writes an Access database through AccessHelper and OleDb. It covers admin menus, roles
 * and users, system menus and page types, site configuration, generic paged table listings, member
 * login checks, caller-supplied SQL, and the admin login and operation logs. Most queries fill a
 * new DataSet under a fixed table name and return that table's DefaultView. The paged list methods
 * and the two log getters store a total row count in pRecordCount. RecordCount must therefore be
 * read after the list call on the same instance, and it reflects only the most recent such call.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Comman;
using DBUtility;
using System.Security.Cryptography;
using ICreateDA;
using System.Collections.Generic;
using System.Globalization;

namespace AccessDAL
{
    public class CommanDA : ICommanDA
    {
        /// <summary>
        /// Set by the get_T_List overloads only when their count query returns an Int32, and by the
        /// two log getters from sp_Page.Counts. Otherwise it keeps its previous value, which starts
        /// at 0.
        /// </summary>
        private int pRecordCount;
        public int RecordCount
        {
            get { return pRecordCount; }
        }

        /// <summary>
        /// Returns every admin menu row, deleted or not, sorted by code.
        /// </summary>
        public DataView Get_T_AdminMenu()
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            string SelectSql = "select * from T_AdminMenu order by code";
            ds = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, SelectSql, "T_AdminMenu");
            return ds.Tables["T_AdminMenu"].DefaultView;
        }

        /// <summary>
        /// ID picks the filter. -1 returns every role, including deleted ones. 0 returns all roles
        /// with isdelete false. Any other value returns that one role only if it is not deleted. So
        /// 5 yields at most one row, and a negative ID other than -1 is treated as a specific ID.
        /// </summary>
        public DataView Get_T_AdminRole(int ID)
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            string SelectSql = "";
            if (ID == -1)
            {

                SelectSql = "select * from T_AdminRole";
            }
            else if (ID == 0)
            {
                SelectSql = "select * from T_AdminRole where isdelete = false";
            }
            else
            {
                SelectSql = "select * from T_AdminRole  where [ID] = " + ID + " and isdelete = false";
            }

            ds = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, SelectSql, "Get_T_AdminRole");
            return ds.Tables["Get_T_AdminRole"].DefaultView;
        }

        /// <summary>
        /// SelectType picks one of five fixed queries, all ordered by menu code. Each joins every
        /// menu to its page type's title, description, URL and admin flag. -1 returns all rows, 0
        /// returns non-deleted rows, 1 and 2 return non-deleted rows with LanguageID 0 and 1, and
        /// 26 returns non-deleted rows with LanguageID 25. Any other value leaves SelectSql empty.
        /// </summary>
        public DataView Get_T_SysMenu(int SelectType)
        {
            DataSet ds = new DataSet();
            string SelectSql = "";
            if (SelectType == -1)
                SelectSql = "select T_SysMenu.*,T_SysPageType.PageTypeTitle,T_SysPageType.[Description],T_SysPageType.PageUrl,T_SysPageType.adminPage from T_SysMenu left outer join T_SysPageType on T_SysMenu.PageType = T_SysPageType.[ID] order by T_SysMenu.code";

            else if (SelectType == 0)
                SelectSql = "select T_SysMenu.*,T_SysPageType.PageTypeTitle,T_SysPageType.[Description],T_SysPageType.PageUrl,T_SysPageType.adminPage from T_SysMenu left outer join T_SysPageType on T_SysMenu.PageType = T_SysPageType.[ID] where T_SysMenu.isdelete =false order by T_SysMenu.code";

            else if (SelectType == 1)
                SelectSql = "select T_SysMenu.*,T_SysPageType.PageTypeTitle,T_SysPageType.[Description],T_SysPageType.PageUrl,T_SysPageType.adminPage from T_SysMenu left outer join T_SysPageType on T_SysMenu.PageType = T_SysPageType.[ID] where T_SysMenu.LanguageID=0 and T_SysMenu.isdelete =false order by T_SysMenu.code";

            else if (SelectType == 2)
                SelectSql = "select T_SysMenu.*,T_SysPageType.PageTypeTitle,T_SysPageType.[Description],T_SysPageType.PageUrl,T_SysPageType.adminPage from T_SysMenu left outer join T_SysPageType on T_SysMenu.PageType = T_SysPageType.[ID] where T_SysMenu.LanguageID=1 and T_SysMenu.isdelete =false order by T_SysMenu.code";

            else if (SelectType == 26)
                SelectSql = "select T_SysMenu.*,T_SysPageType.PageTypeTitle,T_SysPageType.[Description],T_SysPageType.PageUrl,T_SysPageType.adminPage from T_SysMenu left outer join T_SysPageType on T_SysMenu.PageType = T_SysPageType.[ID] where T_SysMenu.LanguageID=25 and T_SysMenu.isdelete =false order by T_SysMenu.code";



            // The table name carries SelectType, for example Get_T_SysMenu26, so the result is
            // read back by index 0 rather than by name.
            ds = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, SelectSql, "Get_T_SysMenu" + SelectType);
            return ds.Tables[0].DefaultView;
        }

        public DataView Get_T_SysMenuByID(int ID)
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            string SelectSql = "select * from T_SysMenu where [ID] = " + ID;
            ds = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, SelectSql, "Get_T_SysMenuByID");
            return ds.Tables["Get_T_SysMenuByID"].DefaultView;
        }

        /// <summary>
        /// Uses the same ID convention as Get_T_AdminRole. The left join keeps users whose RoleID
        /// matches no role, and those rows get a null RoleTitle.
        /// </summary>
        public DataView Get_T_AdminUser(int ID)
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            string SelectSql = "";
            if (ID == -1)
            {
                SelectSql = "select T_AdminRole.RoleTitle,T_AdminUser.* from T_AdminUser left outer join T_AdminRole on T_AdminRole.[ID] =  T_AdminUser.RoleID ";
            }
            else if (ID == 0)
            {
                SelectSql = "select T_AdminRole.RoleTitle,T_AdminUser.* from T_AdminUser left outer join T_AdminRole on T_AdminRole.[ID] =  T_AdminUser.RoleID where T_AdminUser.isdelete=false ";
            }
            else
            {
                SelectSql = "select T_AdminRole.RoleTitle,T_AdminUser.* from T_AdminUser left outer join T_AdminRole on T_AdminRole.[ID] =  T_AdminUser.RoleID where T_AdminUser.isdelete=false and T_AdminUser.[ID] = " + ID;
            }

            ds = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, SelectSql, "Get_T_AdminUser");
            return ds.Tables["Get_T_AdminUser"].DefaultView;
        }

        /// <summary>
        /// Reads at most one T_Config row because of Top 1, so the list has zero or one entry.
        /// String columns that are null become empty through DBNull.ToString. A null in
        /// DefaultLanguageID or ID makes int.Parse throw, and a null in CoverState, IsShowPowerBy
        /// or Member makes the bool cast throw.
        /// </summary>
        public List<configDA> Get_T_Config()
        {
            System.Collections.Generic.List<configDA> a = new List<configDA>();
            string SelectSql = "select Top 1 * from T_Config";
            OleDbDataReader reader
                    = AccessHelper.ExecuteReader(AccessHelper.ConnString, CommandType.Text, SelectSql);
            while (reader.Read())
            {
                configDA info;
                info = new configDA();
                info.DefaultLanguageID = int.Parse( reader["DefaultLanguageID"].ToString()) ;
                info.CompanyAddress = reader["CompanyAddress"].ToString();
                info.CompanyAddressCn = reader["CompanyAddressCn"].ToString();
                info.CompanyAddressFn = reader["CompanyAddressFn"].ToString();
                info.CompanyBanner = reader["CompanyBanner"].ToString();
                info.CompanyEmail = reader["CompanyEmail"].ToString();
                info.CompanyFax = reader["CompanyFax"].ToString();
                info.CompanyHomepage = reader["CompanyHomepage"].ToString();
                info.CompanyLogo = reader["CompanyLogo"].ToString();
                info.CompanyName = reader["CompanyName"].ToString();
                info.CompanyNameCN = reader["CompanyNameCN"].ToString();
                info.CompanyNameFN = reader["CompanyNameFN"].ToString();
                info.CompanyShortName = reader["CompanyShortName"].ToString();
                info.CompanyShortNameCN = reader["CompanyShortNameCN"].ToString();
                info.CompanyShortNameFN = reader["CompanyShortNameFN"].ToString();
                info.CompanyTel = reader["CompanyTel"].ToString();
                info.CopyrightInfo = reader["CopyrightInfo"].ToString();
                info.CopyrightInfoCN = reader["CopyrightInfoCN"].ToString();
                info.CopyrightInfoFN = reader["CopyrightInfoFN"].ToString();
                info.CoverState = (bool)reader["CoverState"];
                info.ICP = reader["ICP"].ToString();
                info.ID = int.Parse(reader["ID"].ToString());
                info.IsShowPowerBy = (bool)reader["IsShowPowerBy"];
                info.LanguageIDList = reader["LanguageIDList"].ToString();
                info.Member = (bool)reader["Member"];
                info.PageDescription = reader["PageDescription"].ToString();
                info.PageDescriptionCN = reader["PageDescriptionCN"].ToString();
                info.PageDescriptionFN = reader["PageDescriptionFN"].ToString();
                info.PageKeyWords = reader["PageKeyWords"].ToString();
                info.PageKeyWordsCN = reader["PageKeyWordsCN"].ToString();
                info.PageKeyWordsFN = reader["PageKeyWordsFN"].ToString();
                info.TemplateCN = reader["TemplateCN"].ToString();
                info.TemplateEN = reader["TemplateEN"].ToString();
                info.TemplateFN = reader["TemplateFN"].ToString();
                a.Add(info);
            }
            reader.Close();
            return a;
        }

        /// <summary>
        /// Returns only page types not marked hidden, ordered by ID.
        /// </summary>
        public DataView Get_T_SysPageType()
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            string SelectSql = "select * from T_SysPageType where IsHidden = false  order by [ID]";
            ds = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, SelectSql, "Get_T_SysPageType");
            return ds.Tables["Get_T_SysPageType"].DefaultView;
        }

        public DataView Get_T_SysMenuType()
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            string SelectSql = "select * from T_SysMenuType";
            ds = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, SelectSql, "Get_T_SysMenuType");
            return ds.Tables["Get_T_SysMenuType"].DefaultView;
        }

        #region 获取分类列表

        /// <summary>
        /// Returns one page of a category's rows from the named table, sorted by ord. FillDataSet
        /// receives the page number and page size. A second count(*) query over the same cateID
        /// filter, without ordering, sets RecordCount. TableName and ord are placed into the SQL
        /// text as written, so they must be valid Access table and column expressions.
        /// </summary>
        public DataView get_T_List(int intPage, int intPageSize, string TableName, int cateID, string ord)
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            string SelectSql;
            SelectSql = "select * from " + TableName + " where cateID=" + cateID + " Order By " + ord;

            ds = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, SelectSql, "Get_T_List", intPage, intPageSize);
            SelectSql = "select count(*) as Exp1 from " + TableName + "  where cateID=" + cateID;
            object obj = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, SelectSql);
            // Only an Int32 result updates pRecordCount; any other scalar leaves the count from an
            // earlier call in place.
            if (obj is Int32)
                pRecordCount = (int)obj;
            return ds.Tables["Get_T_List"].DefaultView;
        }


        /// <summary>
        /// Works like the category overload but over the whole table, ordered by ord, so
        /// RecordCount becomes the table's total row count.
        /// </summary>
        public DataView get_T_List(int intPage, int intPageSize, string TableName, string ord)
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            string SelectSql = "select * from " + TableName + " order by " + ord;
            ds = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, SelectSql, "Get_T_List", intPage, intPageSize);
            SelectSql = "select count(*) as Exp1 from " + TableName;
            object obj = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, SelectSql);
            if (obj is Int32)
                pRecordCount = (int)obj;
            return ds.Tables["Get_T_List"].DefaultView;
        }

        /// <summary>
        /// Category overload without ORDER BY, so the page holds rows in whatever order the
        /// database returns them.
        /// </summary>
        public DataView get_T_List(int intPage, int intPageSize, string TableName, int cateID)
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            string SelectSql = "select * from " + TableName + " where cateID=" + cateID;
            ds = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, SelectSql, "Get_T_List", intPage, intPageSize);
            SelectSql = "select count(*) as Exp1 from " + TableName + " where cateID=" + cateID;
            object obj = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, SelectSql);
            if (obj is Int32)
                pRecordCount = (int)obj;
            return ds.Tables["Get_T_List"].DefaultView;
        }

        /// <summary>
        /// Covers the whole table with no filter and no ordering. RecordCount is the table's total
        /// row count.
        /// </summary>
        public DataView get_T_List(int intPage, int intPageSize, string TableName)
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            string SelectSql = "select * from " + TableName;
            ds = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, SelectSql, "Get_T_List", intPage, intPageSize);
            SelectSql = "select count(*) as Exp1 from " + TableName;
            object obj = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, SelectSql);
            if (obj is Int32)
                pRecordCount = (int)obj;
            return ds.Tables["Get_T_List"].DefaultView;
        }

        /// <summary>
        /// Returns the T_10_List row with this ID, or an empty view when there is none.
        /// </summary>
        public DataView get_T_10_List(int ID)
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            string SelectSql = "select * from T_10_List where [ID]=" + ID;
            ds = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, SelectSql, "Get_T_10_ListDetail");
            return ds.Tables["Get_T_10_ListDetail"].DefaultView;
        }

        /// <summary>
        /// Returns the T_80_gBook row with this ID, or an empty view when there is none.
        /// </summary>
        public DataView get_T_80_gBook(int ID)
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            string SelectSql = "select * from [T_80_gBook] where [ID]=" + ID;
            ds = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, SelectSql, "Get_T_80_gBookDetail");
            return ds.Tables["Get_T_80_gBookDetail"].DefaultView;
        }

        /// <summary>
        /// Returns all T_00_Info rows for the category, unpaged and unordered.
        /// </summary>
        public DataView Get_T_00_Info(int cateID)
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            string SelectSql = "select * from T_00_Info where cateID=" + cateID;
            ds = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, SelectSql, "Get_T_00_Info");
            return ds.Tables["Get_T_00_Info"].DefaultView;
        }

        #endregion

        #region 查询公共方法
        /// <summary>
        /// Looks up rows whose id column equals ID in any table that has such a column. TableName
        /// goes into the SQL as written.
        /// </summary>
        public DataView GetTableById(string TableName, int ID)
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            string SelectSql = "select * from " + TableName + " where id=" + ID;
            ds = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, SelectSql, "GetTableById");
            return ds.Tables["GetTableById"].DefaultView;
        }
        #endregion

        #region 会员登陆
        /// <summary>
        /// Returns 0 when a member with Appearance false matches both name and password. Returns 2
        /// when such a member has the name but the password differs, and 1 when no such name
        /// exists. The name-only count runs only after the combined count finds nothing.
        /// </summary>
        public int memberLogin(string UserName, string PassWord)
        {
            int sign = 0;
            string SelectSql;
            SelectSql = "select count(*) as Exp1 from T_member where UserName=? and Pass=? and Appearance = false";
            // OleDb binds each ? by position, so the parameters must follow the order of the
            // markers. Null inputs are sent as empty strings.
            object obj = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, SelectSql,
                new OleDbParameter("@UserName", UserName ?? string.Empty),
                new OleDbParameter("@Pass", PassWord ?? string.Empty));
            // num stays 0 when the scalar is not an Int32, which counts as no match.
            int num = 0;
            if (obj is Int32)
                num = (int)obj;
            if (num >= 1)
            {
                sign = 0;
                return sign;
            }

            SelectSql = " select count(*) as Exp1 from T_member where userName=? and Appearance = false";
            obj = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, SelectSql,
                new OleDbParameter("@UserName", UserName ?? string.Empty));
            if (obj is Int32)
                num = (int)obj;
            if (num >= 1)
                sign = 2;
            else
                sign = 1;
            return sign;
        }
        #endregion

        #region  动态查询SQL语句
        /// <summary>
        /// Runs the caller's complete SQL and returns the whole DataSet, with the result in table
        /// DynamicTable.
        /// </summary>
        public DataSet DynamicSql(string SqlStr)
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            ds = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, SqlStr, "DynamicTable");
            return ds;
        }
        /// <summary>
        /// Builds "select ReturnStr from TableName where SelectStr= value" and returns the first
        /// column of the first row as text. Returns an empty string when no row matches. value is
        /// inserted raw, so text must arrive already quoted: SelectStr "Name" with value "'abc'"
        /// gives where Name= 'abc'.
        /// </summary>
        public string DynamicSql(string TableName, string ReturnStr, string SelectStr, string value)
        {
            System.Data.DataSet ds = new DataSet();
            string SqlStr = "select " + ReturnStr + " from " + TableName + " where " + SelectStr + "= " + value;
            ds = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, SqlStr, "DynamicTable");
            if (ds.Tables[0].Rows.Count > 0)
                return ds.Tables[0].Rows[0].ItemArray[0].ToString();
            else
                return "";
        }

        /// <summary>
        /// Paged form of DynamicSql. It does not update RecordCount.
        /// </summary>
        public DataSet DynamicSql(string SqlStr, int intPage, int intPageSize)
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            ds = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, SqlStr, "DynamicTable", intPage, intPageSize);
            return ds;
        }

        /// <summary>
        /// Runs a statement that returns no rows and discards the affected-row count.
        /// </summary>
        public void DynamicExecuteSql(string SqlStr)
        {
            AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, SqlStr);
        }
        #endregion

        #region 日志操作
        /// <summary>
        /// Fetches one page of admin login log rows through sp_Page. A subquery on AdminID adds
        /// each row's admin username. The total comes from p.Counts and becomes RecordCount.
        /// </summary>
        public DataView Get_T_AdminLogInfo(int CurrentPage, int PageSize)
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            sp_Page p = new sp_Page();
            ds = p.sp_page("[T_AdminLogInfo]", "ID", 0, true, "ID, LoginTime, UserID, AdminID, Valid, IP, Reason,(SELECT username FROM t_adminuser WHERE t_adminuser.id = adminid) AS username", PageSize, CurrentPage, "", "Get_T_AdminLogInfo");
            pRecordCount = p.Counts;
            return ds.Tables["Get_T_AdminLogInfo"].DefaultView;
        }


        /// <summary>
        /// DelAll empties the log. Otherwise a nonzero AdminID deletes that admin's entries and
        /// ignores ArrID, and an AdminID of 0 deletes the IDs listed in ArrID. Returns true only
        /// when at least one row was removed, so clearing an already empty log returns false.
        /// </summary>
        public bool Del_T_AdminLogInfo(bool DelAll, long AdminID, string ArrID)
        {
            int result = 0;
            string Sql = "";
            if (DelAll)
            {
                Sql = "delete from [T_AdminLogInfo]";
            }
            else
            {
                if (AdminID != 0)
                {
                    Sql = "delete from [T_AdminLogInfo] where AdminID = " + AdminID;
                }
                else
                {
                    // ArrID passes through ToIdList first, so each item has been parsed as a long
                    // before it is written into the statement.
                    Sql = "delete from [T_AdminLogInfo] where ID in (" + ToIdList(ArrID) + ")";
                }
            }
            result = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, Sql);
            if (result == 0)
                return false;
            else
                return true;
        }
        #endregion
        #region 管理员操作日志

        /// <summary>
        /// Fetches one page of operation log rows through sp_Page. Subqueries on OptUID add the
        /// admin's username and UserID. p.Counts becomes RecordCount.
        /// </summary>
        public DataView Get_T_AdminOptInfo(int CurrentPage, int PageSize)
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            sp_Page p = new sp_Page();
            ds = p.sp_page("[T_AdminOpt]", "ID", 0, true, "ID, OptTime, OptDes, OptUID, (SELECT username FROM t_adminuser WHERE t_adminuser.id = OptUID) AS username,(SELECT UserID FROM t_adminuser WHERE t_adminuser.id = OptUID) AS userid", PageSize, CurrentPage, "", "S_Get_T_AdminOpt");
            pRecordCount = p.Counts;
            return ds.Tables["S_Get_T_AdminOpt"].DefaultView;
        }


        /// <summary>
        /// DelAll clears the operation log, and otherwise only the IDs in ArrID are deleted.
        /// Returns true when any row was removed.
        /// </summary>
        public bool Del_T_AdminOpt(bool DelAll, string ArrID)
        {
            int result = 0;
            string Sql = "";
            if (DelAll)
            {
                Sql = "delete from [T_AdminOpt]";
            }
            else
            {
                Sql = "delete from [T_AdminOpt] where ID in (" + ToIdList(ArrID) + ")";
            }
            result = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, Sql);
            if (result == 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Splits on commas, trims each piece, skips empty pieces and rewrites each one as an
        /// invariant-culture long. For example, " 3, +17,,-42 " becomes "3,17,-42". A piece such as
        /// "5a", or a value outside the long range, makes long.Parse throw. Null or blank input
        /// gives an empty string.
        /// </summary>
        private static string ToIdList(string ArrID)
        {
            List<string> ids = new List<string>();
            foreach (string part in (ArrID ?? string.Empty).Split(','))
            {
                string item = part.Trim();
                if (item.Length == 0)
                    continue;
                ids.Add(long.Parse(item, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
            }
            return string.Join(",", ids.ToArray());
        }
        #endregion
        #region 友好值转化为SQL字符值
        /// <summary>
        /// Maps 1 to the SQL literal true and 0 to false, and throws for any other number.
        /// </summary>
        public string SqlAdatpter(int SqliIf)
        {
            if (SqliIf == 1) return "true";
            else if (SqliIf == 0) return "false";
            else throw new Exception("转化类型必须为1或0");
        }

        /// <summary>
        /// Returns the SQL literal text for the bool.
        /// </summary>
        public string SqlAdatpter(bool SqliIf)
        {
            if (SqliIf) return "true";
            else if (SqliIf == false) return "false";
            else throw new Exception("转化类型必须为True或False");
        }

        /// <summary>
        /// Returns the opposite sort direction, ignoring case, so "DESC" gives "asc". Any other
        /// text throws, and null throws from ToLower.
        /// </summary>
        public string TranSort(string Sorting)
        {
            if (Sorting.ToLower() == "desc") return "asc";
            else if (Sorting.ToLower() == "asc") return "desc";
            else throw new Exception("字符必须是 desc 或 asc");
        }
        #endregion
    }
}
