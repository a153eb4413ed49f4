/*
 * Contract for the shared reads and helpers that CommanDA implements: menu, role, user, config and
 * list lookups, raw SQL runners, log paging and deletion, and converters for bools and sort words.
 * RecordCount carries the total from the latest paged call on the same instance.
 */
using System.Data;
using System.Collections.Generic;
using Comman;

namespace ICreateDA
{
    public interface ICommanDA
    {
        /// <summary>
        /// Meaningful only right after a paged read on the same instance, because each such read
        /// overwrites it.
        /// </summary>
        int RecordCount { get; }
        DataView Get_T_AdminMenu();
        DataView Get_T_AdminRole(int ID);
        DataView Get_T_SysMenu(int SelectType);
        DataView Get_T_SysMenuByID(int ID);
        DataView Get_T_AdminUser(int ID);
        List<configDA> Get_T_Config();
        DataView Get_T_SysPageType();
        DataView Get_T_SysMenuType();
        /// <summary>
        /// The four overloads differ only in which of cateID and ord they send, and each reaches
        /// its own stored procedure.
        /// </summary>
        DataView get_T_List(int intPage, int intPageSize, string TableName, int cateID, string ord);
        DataView get_T_List(int intPage, int intPageSize, string TableName, string ord);
        DataView get_T_List(int intPage, int intPageSize, string TableName, int cateID);
        DataView get_T_List(int intPage, int intPageSize, string TableName);
        DataView get_T_10_List(int ID);
        DataView Get_T_00_Info(int cateID);
        DataView get_T_80_gBook(int ID);
        DataView GetTableById(string TableName, int ID);
        int memberLogin(string UserName, string PassWord);
        /// <summary>
        /// Three forms: run a full statement, fetch a single value by field match, and run a
        /// statement paged.
        /// </summary>
        DataSet DynamicSql(string SqlStr);
        string DynamicSql(string TableName, string ReturnStr, string SelectStr, string value);
        DataSet DynamicSql(string SqlStr, int intPage, int intPageSize);
        void DynamicExecuteSql(string SqlStr);
        DataView Get_T_AdminLogInfo(int CurrentPage, int PageSize);
        bool Del_T_AdminLogInfo(bool DelAll, long AdminID, string ArrID);
        DataView Get_T_AdminOptInfo(int CurrentPage, int PageSize);
        bool Del_T_AdminOpt(bool DelAll, string ArrID);
        /// <summary>
        /// Turn a bool or a 0/1 int into the text "1" or "0", for assembling SQL strings.
        /// </summary>
        string SqlAdatpter(bool SqliIf);
        string SqlAdatpter(int SqliIf);
        string TranSort(string Sorting);
    }
}
