/*
 * Contract for site menu items: insert, update, delete by ID with a delete type, and moving an
 * item identified by Code within one language.
 */
using System.Data;
using Comman;

namespace ICreateDA
{
    public interface ISysMenu
    {
        int insert_T_SysMenu(ref SysMenuDA objSysMenuDA);
        int update_T_SysMenu(ref SysMenuDA objSysMenuDA);
        int move_T_SysMenu(int intMoveType, string strCode, int intLanguageID);
        int del_T_SysMenu(int intID, int intDelType);
    }
}
