/*
 * Contract for front-end page data: site config, language templates, menus by language and type or
 * by code, page-type template names and the template address. It also has a generic paged query
 * whose table, columns, filter and order are all strings. RecordCount goes with the paged query.
 */
using System.Data;
using Comman;

namespace ICreateDA
{
    public interface IUIDA
    {
        int RecordCount { get; }
        DataSet GetTableById(string TableName, int ID);
        DataSet get_T_Config_Template(int LanguageID);
        DataSet get_T_Config_Language_Template(int LanguageID);
        DataSet get_T_SysMenu_Template(int LanguageID, int MenuType);
        string get_T_SysPageType_Template(int PageType);
        DataSet get_T_List(string Table, string ColoumList, int PageSize, int Page, string Filter, string Order);
        DataSet get_T_SysMenu_CateID(int LanguageID, int PageType, string Code);
        string get_Template_Address(int LanguageID);
        DataSet get_T_SysMenu_Template(int LanguageID, string Code);
    }
}
