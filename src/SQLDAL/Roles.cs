/*
 * Stores admin roles through three stored procedures, each fed named parameters built from a
 * RoleDA or from plain arguments and run with SQLHelper.ExecuteNonQuery on SQLHelper.ConnString.
 * insert_T_AdminRole also reads back the key that its procedure assigns. update and delete forward
 * the caller's flag T as the @T bit without interpreting it.
 */
using System.Data;
using System.Data.SqlClient;
using DBUtility;
using Comman;
using ICreateDA;

namespace SQLDAL
{
    /// <summary>
    /// 角色类
    /// </summary>
    public class Roles : IRoles
    {
        /// <summary>
        /// 添加角色
        /// </summary>
        /// <param name="objRoleDA">角色</param>
        public int[] insert_T_AdminRole(ref RoleDA objRoleDA)
        {
            // Two slots: [0] holds the ExecuteNonQuery result and [1] the role ID read back from
            // @RoleID.
            int[] intReturn = new int[2];

            // Power and MenuPower go as NVarChar limited to 2000 characters, and RoleTitle as
            // NVarChar limited to 50.
            SqlParameter sp_Power = new SqlParameter("@Power", SqlDbType.NVarChar, 2000);
            sp_Power.Value = objRoleDA.Power;

            SqlParameter sp_MenuPower = new SqlParameter("@MenuPower", SqlDbType.NVarChar, 2000);
            sp_MenuPower.Value = objRoleDA.MenuPower;

            SqlParameter sp_RoleTitle = new SqlParameter("@RoleTitle", SqlDbType.NVarChar, 50);
            sp_RoleTitle.Value = objRoleDA.RoleTitle;

            // Output-only and given no input value. SqlClient fills its Value once the procedure
            // has run, which is why it is read only after ExecuteNonQuery.
            SqlParameter sp_RoleID = new SqlParameter("@RoleID", SqlDbType.BigInt);
            sp_RoleID.Direction = ParameterDirection.Output;
            SqlParameter[] sp ={
                                           sp_Power,
                                           sp_MenuPower,
                                           sp_RoleTitle,
                                           sp_RoleID
                                   };
            intReturn[0] = SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_insert_T_AdminRole", sp);

            // The BigInt output is turned into text and parsed as int. For example, if the
            // procedure sets @RoleID to 17, the caller gets {result, 17}. If it is left NULL,
            // Value is DBNull, whose text is empty, so int.Parse throws FormatException; a key
            // above int.MaxValue throws OverflowException.
            intReturn[1] = int.Parse(sp_RoleID.Value.ToString());

            return intReturn;
        }

        /// <summary>
        /// 修改角色
        /// </summary>
        /// <param name="objRoleDA"></param>
        /// <param name="T"></param>
        public void update_T_AdminRole(ref RoleDA objRoleDA,bool T)
        {

            // The caller's boolean is passed straight to @T. The update returns nothing, so the
            // ExecuteNonQuery result is discarded and a caller cannot see it.
            SqlParameter sp_T = new SqlParameter("@T", SqlDbType.Bit);
            sp_T.Value = T;

            SqlParameter sp_Power = new SqlParameter("@Power", SqlDbType.NVarChar, 2000);
            sp_Power.Value = objRoleDA.Power;

            SqlParameter sp_MenuPower = new SqlParameter("@MenuPower", SqlDbType.NVarChar, 2000);
            sp_MenuPower.Value = objRoleDA.MenuPower;

            SqlParameter sp_RoleTitle = new SqlParameter("@RoleTitle", SqlDbType.NVarChar, 50);
            sp_RoleTitle.Value = objRoleDA.RoleTitle;

            SqlParameter sp_IsLock = new SqlParameter("@IsLock", SqlDbType.Bit);
            sp_IsLock.Value = objRoleDA.IsLock;

            // objRoleDA.ID, sent as BigInt, picks the role row. IsLock is sent here but not by
            // insert_T_AdminRole.
            SqlParameter sp_ID = new SqlParameter("@ID", SqlDbType.BigInt);
            sp_ID.Value = objRoleDA.ID;
            SqlParameter[] sp ={
                                           sp_T,
                                           sp_Power,
                                           sp_MenuPower,
                                           sp_RoleTitle,
                                           sp_IsLock,
                                           sp_ID
                                   };
            SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_update_T_AdminRole", sp);
        }

        /// <summary>
        /// 删除角色
        /// </summary>
        /// <param name="T"></param>
        /// <param name="ID"></param>
        public int del_T_AdminRole(bool T, int ID)
        {
            // Takes the key and the T flag as plain arguments and returns the ExecuteNonQuery
            // result unchanged. ID is an int here, although it is sent as BigInt.
            int intResult = 0;
            SqlParameter sp_ID = new SqlParameter("@ID", SqlDbType.BigInt);
            sp_ID.Value = ID;

            SqlParameter sp_T = new SqlParameter("@T", SqlDbType.Bit);
            sp_T.Value = T;

            SqlParameter[] sp ={
                                           sp_ID,
                                           sp_T
                                   };
            intResult = SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_del_T_AdminRole", sp);
            return intResult;
        }

    }
}
