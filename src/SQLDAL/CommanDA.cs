/*
 * Implements the shared data-access contract over SQL Server. It hands stored-procedure names or
 * SQL text, plus SqlParameter arrays, to SQLHelper and reshapes what comes back. Most reads fill a
 * DataSet under a chosen table name and return that table's DefaultView; Get_T_Config instead
 * walks a data reader into a list of configDA. The get_T_List overloads and the two log readers
 * also copy an @Counts output parameter into pRecordCount, the only state the instance keeps. The
 * remaining members run raw SQL text, delete log rows, and turn bools, 0/1 ints and sort words
 * into text for hand-built SQL.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using DBUtility;
using ICreateDA;
using System.Collections.Generic;
using Comman;

namespace SQLDAL
{
    public class CommanDA : ICommanDA
    {
        /// <summary>
        /// Total row count from the last paged call on this instance: any get_T_List overload,
        /// Get_T_AdminLogInfo or Get_T_AdminOptInfo. Each of these overwrites it, so read
        /// RecordCount straight after the call it belongs to. It is 0 until one of them runs.
        /// </summary>
        private int pRecordCount;
        public int RecordCount
        {
            get { return pRecordCount; }
        }

        #region 读取后台管理栏目数据
        /// <summary>
        /// 获取后台表
        /// </summary>
        /// <returns>DataView</returns>
        public DataView Get_T_AdminMenu()
        {
            DataSet ds = new DataSet();
            // The fourth argument is the name the result table is stored under. Here and in the
            // methods below, the returned view is looked up by that same name.
            ds = SQLHelper.FillDataSet(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Get_T_AdminMenu", "T_AdminMenu", null);
            return ds.Tables["T_AdminMenu"].DefaultView;
        }
        #endregion

        #region 读取后台菜单角色数据

        /// <summary>
        /// 获取后台菜单角色表
        /// </summary>
        /// <returns>DataView</returns>
        public DataView Get_T_AdminRole(int ID)
        {
            // The procedure's @ID is declared BigInt, and the int ID widens into it without loss.
            SqlParameter Menu_ID = new SqlParameter("@ID", SqlDbType.BigInt);
            Menu_ID.Value = ID;
            DataSet ds = new DataSet();
            SqlParameter[] parameters = { Menu_ID };
            ds = SQLHelper.FillDataSet(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Get_T_AdminRole", "Get_T_AdminRole", parameters);
            return ds.Tables["Get_T_AdminRole"].DefaultView;
        }
        #endregion

        #region 读取栏目数据

        /// <summary>
        /// 获取栏目列表
        /// </summary>
        /// <returns>DataView</returns>
        public DataView Get_T_SysMenu(int SelectType)
        {
            DataSet ds = new DataSet();
            SqlParameter TypeN = new SqlParameter("@SelectType", SqlDbType.Int);
            TypeN.Value = SelectType;
            SqlParameter[] parameters = { TypeN };
            // Every branch runs the same procedure with the same parameter and differs only in the
            // result table's name; for example, SelectType 5 gives "Get_T_SysMenuN". The return
            // reads Tables[0], so that name does not change what comes back.
            if (SelectType == 0) ds = SQLHelper.FillDataSet(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Get_T_SysMenu", "Get_T_SysMenu0", parameters);
            else if (SelectType == 1) ds = SQLHelper.FillDataSet(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Get_T_SysMenu", "Get_T_SysMenu1", parameters);
            else if (SelectType == 2) ds = SQLHelper.FillDataSet(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Get_T_SysMenu", "Get_T_SysMenu2", parameters);
            else ds = SQLHelper.FillDataSet(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Get_T_SysMenu", "Get_T_SysMenuN", parameters);

            return ds.Tables[0].DefaultView;
        }

        /// <summary>
        /// 获取栏目某条记录
        /// </summary>
        /// <param name="ID">要获取记录的ID </param>
        /// <returns>DataView</returns>
        public DataView Get_T_SysMenuByID(int ID)
        {
            DataSet ds = new DataSet();
            // ID is an int, so the text built here only ever holds a number; for example, 12 gives
            // "select * from T_SysMenu where [ID] = 12".
            string strSql = "select * from T_SysMenu where [ID] = " + ID;
            ds = SQLHelper.FillDataSet(SQLHelper.ConnString, CommandType.Text, strSql, "Get_T_SysMenuByID", null);
            return ds.Tables["Get_T_SysMenuByID"].DefaultView;
        }
        #endregion

        #region 读取后台用户表

        /// <summary>
        /// 获取后台用户
        /// </summary>
        /// <param name="ID">要获取记录的ID </param>
        /// <returns>DataView</returns>
        public DataView Get_T_AdminUser(int ID)
        {
            DataSet ds = new DataSet();
            // Same single-parameter pattern as Get_T_AdminRole: a BigInt @ID, one result table,
            // and its default view returned.
            SqlParameter _ID = new SqlParameter("@ID", SqlDbType.BigInt);
            _ID.Value = ID;
            SqlParameter[] parameters = { _ID };
            ds = SQLHelper.FillDataSet(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Get_T_AdminUser", "Get_T_AdminUser", parameters);
            return ds.Tables["Get_T_AdminUser"].DefaultView;
        }
        #endregion

        #region 读取网站配置
        /// <summary>
        ///  获取网站配置信息
        /// </summary>
        /// <returns></returns>
        public List<configDA> Get_T_Config()
        {
             List<configDA> Info = new List<configDA>();
             configDA InfoEntity = new configDA();

            // Columns are read by name below. A name missing from the procedure's result makes the
            // reader's indexer throw IndexOutOfRangeException.
            SqlDataReader odr = SQLHelper.ExecuteReader(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Get_T_Config", null);
            while (odr.Read())
            {
                // int.Parse works on the text form, so a NULL DefaultLanguageID (DBNull, which
                // prints as an empty string) throws FormatException. The same holds for ID further
                // down.
                InfoEntity.DefaultLanguageID = int.Parse(odr["DefaultLanguageID"].ToString());
                InfoEntity.CompanyAddress = odr["CompanyAddress"].ToString();
                InfoEntity.CompanyAddressCn = odr["CompanyAddressCn"].ToString();
                InfoEntity.CompanyAddressFn = odr["CompanyAddressFn"].ToString();
                InfoEntity.CompanyBanner = odr["CompanyBanner"].ToString();
                InfoEntity.CompanyEmail = odr["CompanyEmail"].ToString();
                InfoEntity.CompanyFax = odr["CompanyFax"].ToString();
                InfoEntity.CompanyHomepage = odr["CompanyHomepage"].ToString();
                InfoEntity.CompanyLogo = odr["CompanyLogo"].ToString();
                InfoEntity.CompanyName = odr["CompanyName"].ToString();
                InfoEntity.CompanyNameCN = odr["CompanyNameCN"].ToString();
                InfoEntity.CompanyNameFN = odr["CompanyNameFN"].ToString();
                InfoEntity.CompanyShortName = odr["CompanyShortName"].ToString();
                InfoEntity.CompanyShortNameCN = odr["CompanyShortNameCN"].ToString();
                InfoEntity.CompanyShortNameFN = odr["CompanyShortNameFN"].ToString();
                InfoEntity.CompanyTel = odr["CompanyTel"].ToString();
                InfoEntity.CopyrightInfo = odr["CopyrightInfo"].ToString();
                InfoEntity.CopyrightInfoCN = odr["CopyrightInfoCN"].ToString();
                InfoEntity.CopyrightInfoFN = odr["CopyrightInfoFN"].ToString();
                // The direct (bool) casts here and for IsShowPowerBy and Member need a bit column
                // holding a value. A NULL arrives as DBNull and the cast throws
                // InvalidCastException.
                InfoEntity.CoverState = (bool)odr["CoverState"];
                InfoEntity.ICP = odr["ICP"].ToString();
                InfoEntity.ID = int.Parse(odr["ID"].ToString());
                InfoEntity.IsShowPowerBy = (bool)odr["IsShowPowerBy"];
                InfoEntity.LanguageIDList = odr["LanguageIDList"].ToString();
                InfoEntity.Member = (bool)odr["Member"];
                InfoEntity.PageDescription = odr["PageDescription"].ToString();
                InfoEntity.PageDescriptionCN = odr["PageDescriptionCN"].ToString();
                InfoEntity.PageDescriptionFN = odr["PageDescriptionFN"].ToString();
                InfoEntity.PageKeyWords = odr["PageKeyWords"].ToString();
                InfoEntity.PageKeyWordsCN = odr["PageKeyWordsCN"].ToString();
                InfoEntity.PageKeyWordsFN = odr["PageKeyWordsFN"].ToString();
                InfoEntity.TemplateCN = odr["TemplateCN"].ToString();
                InfoEntity.TemplateEN = odr["TemplateEN"].ToString();
                InfoEntity.TemplateFN = odr["TemplateFN"].ToString();
                // One entry is added per row read, so a result with no rows gives an empty list
                // rather than null.
                Info.Add(InfoEntity);
            }
            odr.Close();

            return Info;
        }
        #endregion

        #region 取得系统参数

        /// <summary>
        /// 获取栏目类型
        /// </summary>
        /// <returns></returns>
        public DataView Get_T_SysPageType()
        {
            DataSet ds = new DataSet();
            // Takes no parameters, so it passes null in place of a parameter array.
            ds = SQLHelper.FillDataSet(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Get_T_SysPageType", "Get_T_SysPageType", null);
            return ds.Tables["Get_T_SysPageType"].DefaultView;

        }

        /// <summary>
        /// 取得栏目模式列表
        /// </summary>
        /// <returns></returns>
        public DataView Get_T_SysMenuType()
        {
            DataSet ds = new DataSet();
            ds = SQLHelper.FillDataSet(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Get_T_SysMenuType", "Get_T_SysMenuType", null);
            return ds.Tables["Get_T_SysMenuType"].DefaultView;
        }
        #endregion

        #region 数据列表

        public DataView get_T_List(int intPage, int intPageSize, string TableName, int cateID, string ord)//分页 返回dataView
        {
            DataSet ds = new DataSet();
            // NVarChar(50): a table name or sort text longer than 50 characters is cut to its
            // first 50 when sent.
            SqlParameter tableName = new SqlParameter("@TableName", SqlDbType.NVarChar, 50);
            tableName.Value = TableName;
            SqlParameter Ord = new SqlParameter("@Ord", SqlDbType.NVarChar, 50);
            Ord.Value = ord;
            SqlParameter cateid = new SqlParameter("@cateID", SqlDbType.BigInt);
            cateid.Value = cateID;
            // An output parameter. Its Value is filled only once the command has run, which is why
            // it is read after FillDataSet.
            SqlParameter count = new SqlParameter("@Counts", SqlDbType.Int);
            count.Direction = ParameterDirection.Output;
            SqlParameter[] parameters = { tableName, Ord, cateid, count };

            // Page number and page size go to the helper's paging overload, not to the procedure,
            // which sees only the table name and the filters.
            ds = SQLHelper.FillDataSet(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Get_T_List", "Get_T_List", intPage, intPageSize, parameters);
            // If the procedure leaves @Counts unset, its Value is DBNull, which prints as an empty
            // string, so int.Parse throws FormatException and pRecordCount keeps its previous
            // value.
            pRecordCount = int.Parse(count.Value.ToString());
            return ds.Tables["Get_T_List"].DefaultView;
        }

        public DataView get_T_List(int intPage, int intPageSize, string TableName, string ord)//分页 返回dataView
        {
            DataSet ds = new DataSet();
            SqlParameter tableName = new SqlParameter("@TableName", SqlDbType.NVarChar, 50);
            tableName.Value = TableName;
            SqlParameter Ord = new SqlParameter("@Ord", SqlDbType.NVarChar, 50);
            Ord.Value = ord;
            SqlParameter count = new SqlParameter("@Counts", SqlDbType.Int);
            count.Direction = ParameterDirection.Output;
            SqlParameter[] parameters = { tableName, Ord,count };

            // Same flow as the first overload with @cateID dropped, so only the sort text narrows
            // the call.
            ds = SQLHelper.FillDataSet(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Get_T_List4", "Get_T_List", intPage, intPageSize, parameters);
            pRecordCount = int.Parse(count.Value.ToString());
            return ds.Tables["Get_T_List"].DefaultView;
        }

        public DataView get_T_List(int intPage, int intPageSize, string TableName, int cateID)//分页 返回dataView
        {
            DataSet ds = new DataSet();
            SqlParameter tableName = new SqlParameter("@TableName", SqlDbType.NVarChar, 50);
            tableName.Value = TableName;
            SqlParameter cateid = new SqlParameter("@cateID", SqlDbType.BigInt);
            cateid.Value = cateID;
            SqlParameter count = new SqlParameter("@Counts", SqlDbType.Int);
            count.Direction = ParameterDirection.Output;
            SqlParameter[] parameters = { tableName, cateid,count };

            // Same flow as the first overload with @Ord dropped, so the procedure decides the
            // order.
            ds = SQLHelper.FillDataSet(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Get_T_List2", "Get_T_List", intPage, intPageSize, parameters);
            pRecordCount = int.Parse(count.Value.ToString());
            return ds.Tables["Get_T_List"].DefaultView;
        }

        public DataView get_T_List(int intPage, int intPageSize, string TableName)//分页 返回dataView
        {
            DataSet ds = new DataSet();
            SqlParameter tableName = new SqlParameter("@TableName", SqlDbType.NVarChar, 50);
            tableName.Value = TableName;
            SqlParameter count = new SqlParameter("@Counts", SqlDbType.Int);
            count.Direction = ParameterDirection.Output;
            SqlParameter[] parameters = { tableName,count };

            // Neither filter is sent; only the table name and the @Counts output reach the
            // procedure.
            ds = SQLHelper.FillDataSet(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Get_T_List3", "Get_T_List", intPage, intPageSize, parameters);
            pRecordCount = int.Parse(count.Value.ToString());
            return ds.Tables["Get_T_List"].DefaultView;
        }

        #endregion

        #region 查看单个文章

        /// <summary>
        /// 查看单个文章
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public DataView get_T_10_List(int ID)
        {
            DataSet ds = new DataSet();
            SqlParameter M_ID = new SqlParameter("@ID", SqlDbType.BigInt);
            M_ID.Value = ID;
            SqlParameter[] parameters = { M_ID };
            // Returns the detail for one article ID as a view. Callers should check its Count
            // before reading row 0.
            ds = SQLHelper.FillDataSet(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Get_T_10_ListDetail", "Get_T_10_ListDetail", parameters);
            return ds.Tables["Get_T_10_ListDetail"].DefaultView;

        }
        #endregion

        #region 根据栏目ID读取简介

        /// <summary>
        /// 获取栏目简介
        /// </summary>
        /// <param name="cateID"></param>
        /// <returns></returns>
        public DataView Get_T_00_Info(int cateID)
        {
            DataSet ds = new DataSet();
            SqlParameter cateid = new SqlParameter("@cateID", SqlDbType.BigInt);
            cateid.Value = cateID;
            SqlParameter[] parameters = { cateid };
            // Looks up by category ID, not by record ID, matching InfoDA, which has no key of its
            // own besides CateID.
            ds = SQLHelper.FillDataSet(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Get_T_00_Info", "Get_T_00_Info", parameters);
            return ds.Tables["Get_T_00_Info"].DefaultView;
        }
        #endregion

        #region 获取留言详情
        /// <summary>
        /// 获取留言详情
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public DataView get_T_80_gBook(int ID)
        {
            DataSet ds = new DataSet();
            SqlParameter M_ID = new SqlParameter("@ID", SqlDbType.BigInt);
            M_ID.Value = ID;
            SqlParameter[] parameters = { M_ID };
            // Single-record read for the guestbook, shaped like get_T_10_List: a BigInt @ID and
            // one named result table.
            ds = SQLHelper.FillDataSet(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Get_T_80_gBookDetail", "Get_T_80_gBookDetail", parameters);
            return ds.Tables["Get_T_80_gBookDetail"].DefaultView;

        }
        #endregion

        #region 按ID读取表记录

        /// <summary>
        /// 按表名和ID获取记录
        /// </summary>
        /// <returns></returns>
        public DataView GetTableById(string TableName, int ID)
        {
            DataSet ds = new DataSet();
            SqlParameter iD = new SqlParameter("@ID", SqlDbType.BigInt);
            iD.Value = ID;
            SqlParameter tableName = new SqlParameter("@TableName", SqlDbType.NVarChar, 50);
            tableName.Value = TableName;
            // With a stored-procedure command, parameters bind by name, so their order in this
            // array does not matter.
            SqlParameter[] parameters = { iD, tableName };

            ds = SQLHelper.FillDataSet(SQLHelper.ConnString, CommandType.StoredProcedure, "S_GetTableById", "GetTableById", parameters);
            return ds.Tables["GetTableById"].DefaultView;
        }
        #endregion

        #region 会员登录验证表

        /// <summary>
        /// 验证会员登录
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="PassWord"></param>
        /// <returns></returns>
        public int memberLogin(string UserName, string PassWord)
        {
            // The result is the procedure's @return output as a number. The meaning of each code
            // is decided inside S_memberLogin, and an unset output makes int.Parse throw.
            int Error = 0;
            SqlParameter B_UserName = new SqlParameter("@UserName", SqlDbType.NVarChar, 50);
            B_UserName.Value = UserName;
            SqlParameter B_Password = new SqlParameter("@pass", SqlDbType.NVarChar, 50);
            B_Password.Value = PassWord;
            SqlParameter B_ErrorState = new SqlParameter("@return", SqlDbType.Int);
            B_ErrorState.Direction = ParameterDirection.Output;
            SqlParameter[] parameters ={B_UserName,
                                        B_Password,
                                        B_ErrorState
									  };
            // The affected-row count is ignored; only the output parameter carries the answer.
            SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_memberLogin", parameters);
            Error = int.Parse(B_ErrorState.Value.ToString());
            return Error;
        }
        #endregion

        #region 动态读取表
        /// <summary>
        /// DynamicSql
        /// </summary>
        /// <param name="SqlStr"></param>
        /// <returns></returns>
        public DataSet DynamicSql(string SqlStr)
        {
            DataSet ds = new DataSet();
            // SqlStr runs exactly as given, so any quoting of values inside it is the caller's
            // job.
            ds = SQLHelper.FillDataSet(SQLHelper.ConnString, CommandType.Text, SqlStr, "DynamicTable", null);
            return ds;
        }

        /// <summary>
        /// 从某表中的某个字段获得相应字段的值
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="ReturnStr">所需要的字段</param>
        /// <param name="SelectStr">查询字段</param>
        /// <param name="value">值</param>
        /// <returns></returns>
        public string DynamicSql(string TableName,string ReturnStr,string SelectStr,string value)
        {
            DataSet ds = new DataSet();
            // Only TableName is bracketed; ReturnStr, SelectStr and value go in as given, so a
            // text value must arrive already quoted. For example, ("T_SysMenu", "MenuTitle", "ID",
            // "3") builds "select MenuTitle from [T_SysMenu] where ID= 3".
            string SqlStr = "select " + ReturnStr + " from " + QuoteIdentifier(TableName) + " where " + SelectStr + "= " + value;
            ds = SQLHelper.FillDataSet(SQLHelper.ConnString, CommandType.Text, SqlStr, "DynamicTable", null);
            // Takes the first column of the first row. No rows gives "", and a NULL cell also
            // gives "" because DBNull prints as empty.
            if (ds.Tables[0].Rows.Count > 0)
                return ds.Tables[0].Rows[0].ItemArray[0].ToString();
            else
                return "";
        }

        /// <summary>
        /// Brackets each dot-separated part of a possibly qualified name, so "dbo.T_List" becomes
        /// "[dbo].[T_List]". A null name becomes "[]".
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            string[] parts = (name ?? "").Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i].Trim();
                // A part already in brackets is unwrapped, and its doubled ]] undone, before being
                // wrapped again, so "[T_List]" is not wrapped twice. For example, "[a]]b]" becomes
                // a]b and then "[a]]b]" again.
                if (part.Length >= 2 && part.StartsWith("[") && part.EndsWith("]"))
                    part = part.Substring(1, part.Length - 2).Replace("]]", "]");
                // Doubling each ] keeps it inside the identifier instead of letting it close the
                // bracket.
                parts[i] = "[" + part.Replace("]", "]]") + "]";
            }
            return string.Join(".", parts);
        }

        public DataSet DynamicSql(string SqlStr,int intPage,int intPageSize)
        {
            DataSet ds = new DataSet();
            // Paging is done by the helper's paged overload. Unlike get_T_List, no total is
            // produced, and RecordCount is left as it was.
            ds = SQLHelper.FillDataSet(SQLHelper.ConnString, CommandType.Text, SqlStr, "DynamicTable", intPage, intPageSize, null);
            return ds;
        }

        /// <summary>
        /// 运行动态Sql
        /// </summary>
        /// <param name="SqlStr"></param>
        public void DynamicExecuteSql(string SqlStr)
        {
            // The affected-row count is discarded, so a statement that changes nothing looks the
            // same to the caller as one that does.
            SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.Text, SqlStr, null);
        }

        #endregion

        #region 读取后台信息记录日志

        /// <summary>
        /// 读取日志
        /// </summary>
        /// <param name="CurrentPage"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataView Get_T_AdminLogInfo(int CurrentPage, int PageSize)
        {

            DataSet ds = new DataSet();
            // Here the procedure pages the rows itself through @CurrentPage and @PageSize, unlike
            // get_T_List, where the helper does the paging.
            SqlParameter _CurrentPage = new SqlParameter("@CurrentPage", SqlDbType.Int);
            _CurrentPage.Value = CurrentPage;
            SqlParameter _PageSize = new SqlParameter("@PageSize", SqlDbType.Int);
            _PageSize.Value = PageSize;
            SqlParameter Counts = new SqlParameter("@Counts", SqlDbType.Int);
            Counts.Direction = ParameterDirection.Output;
            SqlParameter[] parameters = { _CurrentPage, _PageSize, Counts };
            ds = SQLHelper.FillDataSet(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Get_T_AdminLogInfo", "Get_T_AdminLogInfo", parameters);
            // Overwrites the same total that the get_T_List overloads set.
            pRecordCount = int.Parse(Counts.Value.ToString());

            return ds.Tables["Get_T_AdminLogInfo"].DefaultView;
        }

        /// <summary>
        /// 删除读取日志
        /// </summary>
        /// <param name="DelAll"></param>
        /// <param name="AdminID"></param>
        /// <param name="ArrID"></param>
        /// <returns></returns>
        public bool Del_T_AdminLogInfo(bool DelAll, long AdminID, string ArrID)
        {
            int Error = 0;
            SqlParameter _DelAll = new SqlParameter("@DelAll", SqlDbType.Bit);
            _DelAll.Value = DelAll;
            SqlParameter _AdminID = new SqlParameter("@AdminID", SqlDbType.BigInt);
            _AdminID.Value = AdminID;
            // NVarChar with no size, so the size is taken from the value and a long ID list is
            // sent whole.
            SqlParameter _ArrID = new SqlParameter("@ArrID", SqlDbType.NVarChar);
            _ArrID.Value = ArrID;
            SqlParameter[] parameters = { _DelAll, _AdminID, _ArrID };
            Error = SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Del_AdminLogInfo", parameters);
            // ExecuteNonQuery returns the rows affected, or -1 when the procedure turns row
            // counting off. So only 0 gives false, and -1 reads as success.
            if (Error == 0)
                return false;
            else
                return true;
        }
        #endregion

        #region 读取后台操作记录日志

        /// <summary>
        /// 读取后台操作记录日志
        /// </summary>
        /// <param name="CurrentPage"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataView Get_T_AdminOptInfo(int CurrentPage, int PageSize)
        {

            DataSet ds = new DataSet();
            SqlParameter _CurrentPage = new SqlParameter("@CurrentPage", SqlDbType.Int);
            _CurrentPage.Value = CurrentPage;
            SqlParameter _PageSize = new SqlParameter("@PageSize", SqlDbType.Int);
            _PageSize.Value = PageSize;
            SqlParameter Counts = new SqlParameter("@Counts", SqlDbType.Int);
            Counts.Direction = ParameterDirection.Output;
            SqlParameter[] parameters = { _CurrentPage, _PageSize, Counts };
            // Procedure and result table share the name S_Get_T_AdminOpt, which is the key read
            // back below.
            ds = SQLHelper.FillDataSet(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Get_T_AdminOpt", "S_Get_T_AdminOpt", parameters);
            pRecordCount = int.Parse(Counts.Value.ToString());

            return ds.Tables["S_Get_T_AdminOpt"].DefaultView;
        }

        /// <summary>
        /// 删除后台操作记录
        /// </summary>
        /// <param name="DelAll"></param>
        /// <param name="ArrID"></param>
        /// <returns></returns>
        public bool Del_T_AdminOpt(bool DelAll, string ArrID)
        {
            int Error = 0;
            SqlParameter _DelAll = new SqlParameter("@DelAll", SqlDbType.Bit);
            _DelAll.Value = DelAll;
            SqlParameter _ArrID = new SqlParameter("@ArrID", SqlDbType.NVarChar);
            _ArrID.Value = ArrID;
            SqlParameter[] parameters = { _DelAll, _ArrID };
            // Same 0-means-false rule as Del_T_AdminLogInfo. There is no admin filter here, only
            // DelAll and the ID list.
            Error = SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Del_AdminOpt", parameters);
            if (Error == 0)
                return false;
            else
                return true;
        }
        #endregion

        #region 将带布尔值的参数转化为1或0

        /// <summary>
        /// 将带布尔值的参数转化为1或0
        /// </summary>
        /// <param name="SqliIf">转化布尔型参数</param>
        /// <returns>1或0</returns>
        public string SqlAdatpter(bool SqliIf)
        {
            // true gives "1" and false gives "0", ready to paste into SQL text as a bit literal.
            if (SqliIf == true) return "1";
            else if (SqliIf == false) return "0";
            else throw new Exception("转化类型必须为True或False");
        }

        /// <summary>
        /// 将带布尔值的参数转化为1或0
        /// </summary>
        /// <param name="SqliIf">转化布尔型参数</param>
        /// <returns>1或0</returns>
        public string SqlAdatpter(int SqliIf)
        {
            // Only 1 and 0 pass through; any other number, for example 2 or -1, throws before it
            // can reach the SQL text.
            if (SqliIf == 1) return "1";
            else if (SqliIf == 0) return "0";
            else throw new Exception("转化类型必须为1或0");
        }

        #endregion

        #region 转义排序功能用

        /// <summary>
        /// 将排序信息字符串智能转化为降序“desc”或者升序“asc”
        /// </summary>
        /// <param name="Sorting">排序信息</param>
        /// <returns>desc或者asc</returns>
        public string TranSort(string Sorting)
        {
            // The match ignores case and the result is always lower case, so "DESC" gives "desc".
            // Anything else, such as "descending" or "", throws, and a null Sorting throws
            // NullReferenceException at ToLower.
            if (Sorting.ToLower() == "desc" || Sorting.ToLower() == "asc")
            {
                return Sorting.ToLower();
            }
            else
            {
                throw new Exception("字符必须是 desc 或 asc");
            }
        }
        #endregion
    }
}
