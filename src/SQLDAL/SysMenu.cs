/*
 * Maintains menu entries with four stored procedures. Insert and update copy the fields of a
 * SysMenuDA into named parameters, move shifts an entry given its code and language, and delete
 * removes one by ID together with a delete mode. Each call goes through SQLHelper.ExecuteNonQuery
 * on SQLHelper.ConnString and returns its integer unchanged. Values are matched to the procedures
 * by parameter name, not by array position, which is why insert and update can list the same
 * fields in different orders.
 */
using System.Data;
using System.Data.SqlClient;
using DBUtility;
using ICreateDA;
using Comman;

namespace SQLDAL
{
    /// <summary>
    /// Has no fields, so each call is independent of the others.
    /// </summary>
    public class SysMenu:ISysMenu
    {
        /// <summary>
        /// 添加菜单信息
        /// </summary>
        /// <param name="objSysMenuDA"></param>
        public int insert_T_SysMenu(ref SysMenuDA objSysMenuDA)
        {
            // The insert sends fourteen fields and no ID, so the key of the new entry is left to
            // S_insert_T_SysMenu.
            int intResult = 0;
            // @Code allows up to 4000 characters, the same size as @strCode in move_T_SysMenu, so
            // a code stored here fits when it is later passed to a move.
            SqlParameter sp_Code = new SqlParameter("@Code", SqlDbType.NVarChar, 4000);
            sp_Code.Value = objSysMenuDA.Code;

            SqlParameter sp_MenuTitle = new SqlParameter("@MenuTitle", SqlDbType.NVarChar, 50);
            sp_MenuTitle.Value = objSysMenuDA.MenuTitle;

            // SqlDbType.Text is given no size, so Description has no length limit on the
            // parameter, unlike the other string fields.
            SqlParameter sp_Description = new SqlParameter("@Description", SqlDbType.Text);
            sp_Description.Value = objSysMenuDA.Description;

            // PageType goes as a plain Int; the code here does not check its value.
            SqlParameter sp_PageType = new SqlParameter("@PageType", SqlDbType.Int);
            sp_PageType.Value = objSysMenuDA.PageType;


            // IsOut and Isin are independent Bit flags; both are sent on every call whatever their
            // values.
            SqlParameter sp_IsOut = new SqlParameter("@IsOut", SqlDbType.Bit);
            sp_IsOut.Value = objSysMenuDA.IsOut;


            SqlParameter sp_Isin = new SqlParameter("@Isin", SqlDbType.Bit);
            sp_Isin.Value = objSysMenuDA.Isin;

            // @inURL is typed BigInt, so InURL has to hold a number, while @OutURL below is text
            // of up to 200 characters.
            SqlParameter sp_inURL = new SqlParameter("@inURL", SqlDbType.BigInt);
            sp_inURL.Value = objSysMenuDA.InURL;


            SqlParameter sp_OutURL = new SqlParameter("@OutURL", SqlDbType.NVarChar, 200);
            sp_OutURL.Value = objSysMenuDA.OutURL;

            // IsEncrypt, IsHidden and IsShowHome are further Bit flags, each sent as is.
            SqlParameter sp_IsEncrypt = new SqlParameter("@IsEncrypt", SqlDbType.Bit);
            sp_IsEncrypt.Value = objSysMenuDA.IsEncrypt;

            // OpenType is text limited to 10 characters.
            SqlParameter sp_OpenType = new SqlParameter("@OpenType", SqlDbType.NVarChar, 10);
            sp_OpenType.Value = objSysMenuDA.OpenType;

            SqlParameter sp_IsHidden = new SqlParameter("@IsHidden", SqlDbType.Bit);
            sp_IsHidden.Value = objSysMenuDA.IsHidden;


            SqlParameter sp_IsShowHome = new SqlParameter("@IsShowHome", SqlDbType.Bit);
            sp_IsShowHome.Value = objSysMenuDA.IsShowHome;

            // LanguageID and MenuType go as Int. The same language value is what move_T_SysMenu
            // takes to place an entry.
            SqlParameter sp_LanguageID = new SqlParameter("@LanguageID", SqlDbType.Int);
            sp_LanguageID.Value = objSysMenuDA.LanguageID;

            SqlParameter sp_MenuType = new SqlParameter("@MenuType", SqlDbType.Int);
            sp_MenuType.Value = objSysMenuDA.MenuType;

            SqlParameter[] sp ={
                                           sp_Code,
                                           sp_MenuTitle,
                                           sp_Description,
                                           sp_PageType,
                                           sp_IsOut, 
                                           sp_Isin,
                                           sp_inURL,
                                           sp_OutURL,
                                           sp_IsEncrypt,
                                           sp_OpenType,
                                           sp_IsHidden,
                                           sp_IsShowHome,
                                           sp_LanguageID,
                                           sp_MenuType
                                   };
            // The result of S_insert_T_SysMenu is returned unchanged, and nothing is written back
            // into objSysMenuDA.
            intResult = SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_insert_T_SysMenu", sp);

            return intResult;
        }

        /// <summary>
        /// 修改菜单信息
        /// </summary>
        /// <param name="objSysMenuDA"></param>
        public int update_T_SysMenu(ref SysMenuDA objSysMenuDA)
        {
            // The update sends the fourteen insert fields plus @ID, which picks the row to change.
            int intResult = 0;
            // The menu ID goes as Int, where role and advertisement IDs go as BigInt.
            SqlParameter sp_ID = new SqlParameter("@ID", SqlDbType.Int);
            sp_ID.Value = objSysMenuDA.ID;
            SqlParameter sp_Code = new SqlParameter("@Code", SqlDbType.NVarChar, 4000);
            sp_Code.Value = objSysMenuDA.Code;


            SqlParameter sp_Isin = new SqlParameter("@Isin", SqlDbType.Bit);
            sp_Isin.Value = objSysMenuDA.Isin;

            SqlParameter sp_inURL = new SqlParameter("@inURL", SqlDbType.BigInt);
            sp_inURL.Value = objSysMenuDA.InURL;


            SqlParameter sp_MenuTitle = new SqlParameter("@MenuTitle", SqlDbType.NVarChar, 50);
            sp_MenuTitle.Value = objSysMenuDA.MenuTitle;

            SqlParameter sp_Description = new SqlParameter("@Description", SqlDbType.Text);
            sp_Description.Value = objSysMenuDA.Description;

            SqlParameter sp_PageType = new SqlParameter("@PageType", SqlDbType.Int);
            sp_PageType.Value = objSysMenuDA.PageType;


            SqlParameter sp_IsOut = new SqlParameter("@IsOut", SqlDbType.Bit);
            sp_IsOut.Value = objSysMenuDA.IsOut;


            SqlParameter sp_OutURL = new SqlParameter("@OutURL", SqlDbType.NVarChar, 200);
            sp_OutURL.Value = objSysMenuDA.OutURL;

            SqlParameter sp_OpenType = new SqlParameter("@OpenType", SqlDbType.NVarChar, 10);
            sp_OpenType.Value = objSysMenuDA.OpenType;

            SqlParameter sp_IsHidden = new SqlParameter("@IsHidden", SqlDbType.Bit);
            sp_IsHidden.Value = objSysMenuDA.IsHidden;

            SqlParameter sp_IsEncrypt = new SqlParameter("@IsEncrypt", SqlDbType.Bit);
            sp_IsEncrypt.Value = objSysMenuDA.IsEncrypt;

            SqlParameter sp_IsShowHome = new SqlParameter("@IsShowHome", SqlDbType.Bit);
            sp_IsShowHome.Value = objSysMenuDA.IsShowHome;

            SqlParameter sp_LanguageID = new SqlParameter("@LanguageID", SqlDbType.Int);
            sp_LanguageID.Value = objSysMenuDA.LanguageID;

            SqlParameter sp_MenuType = new SqlParameter("@MenuType", SqlDbType.Int);
            sp_MenuType.Value = objSysMenuDA.MenuType;

            // The array holds fifteen entries; any field left out here would not reach
            // S_update_T_SysMenu.
            SqlParameter[] sp={
                                          sp_ID,
                                          sp_Code,
                                          sp_Isin,
                                          sp_inURL,
                                          sp_MenuTitle,
                                          sp_Description,
                                          sp_PageType,
                                          sp_IsOut, 
                                          sp_OutURL,
                                          sp_OpenType,
                                          sp_IsHidden,
                                          sp_IsEncrypt,
                                          sp_IsShowHome,
                                          sp_LanguageID,
                                          sp_MenuType
            };
            // The result of S_update_T_SysMenu is returned as it is.
            intResult = SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_update_T_SysMenu", sp);

            return intResult;
        }

        /// <summary>
        /// 移动菜单顺序
        /// </summary>
        /// <param name="intMoveType"></param>
        /// <param name="strCode"></param>
        /// <param name="intLanguageID"></param>
        /// <returns></returns>
        public int move_T_SysMenu(int intMoveType, string strCode, int intLanguageID)
        {
            // intMoveType, strCode and intLanguageID are passed without checks; what each move
            // type means is decided by S_Move, not here.
            int intResult = 0;
            SqlParameter sp_intMoveType = new SqlParameter("@intMoveType", SqlDbType.Int);
            sp_intMoveType.Value = intMoveType;

            // Limited to 4000 characters, matching @Code in insert and update.
            SqlParameter sp_strCode = new SqlParameter("@strCode", SqlDbType.NVarChar,4000);
            sp_strCode.Value = strCode;

            SqlParameter sp_intLanguageID = new SqlParameter("@intLanguageID", SqlDbType.Int);
            sp_intLanguageID.Value = intLanguageID;

            SqlParameter[] sp={
                                          sp_intMoveType,
                                          sp_strCode,
                                          sp_intLanguageID
            };
            // The integer from S_Move is returned unchanged.
            intResult = SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Move", sp);
            return intResult;
        }

        public int del_T_SysMenu(int intID,int intDelType) 
        {
            int intResult = 0;
            SqlParameter sp_ID = new SqlParameter("@ID",SqlDbType.Int);
            sp_ID.Value = intID;

            SqlParameter sp_DeleteType = new SqlParameter("@DeleteType", SqlDbType.Int);
            sp_DeleteType.Value = intDelType;

            SqlParameter[] sp = { sp_ID, sp_DeleteType };
            // The result of S_Del_SysMenu is returned as it is.
            intResult = SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Del_SysMenu", sp);
            return intResult;
        }
    }

   
}
