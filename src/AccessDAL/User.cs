/*
 * Stores admin user records in an Access database through AccessHelper and OLE DB. Inserting first
 * checks that the login ID is unused, then copies the chosen role's MenuPower and Power strings
 * from T_AdminRole onto the new row, and finally reads back the highest id. Updating repeats the
 * unused-ID check but leaves out the user's own row. Deleting either removes the row or sets its
 * isdelete flag.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ICreateDA;
using Comman;
using DBUtility;
using System.Data.OleDb;
using AccessDAL;

namespace AccessDAL
{
    /// <summary>
    /// 数据访问类:User
    /// </summary>
    public class User : IUser
    {
        /// <summary>
        /// Returns a two-slot array: slot 0 holds the rows inserted and slot 1 the largest id after
        /// the insert. If the UserID already exists, slot 1 is -1 and slot 0 stays 0.
        /// </summary>
        public int[] insertUser(UserDA objUserDA)
        {
            int[] sign = new int[2];
            string power = string.Empty;
            string MenuPower = string.Empty;
            string SelectSql = "select count(*) as Exp1 from T_AdminUser where UserID = ?";   
            int num = 0;
            object obj = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, SelectSql,
                new OleDbParameter("@UserID", ParamValue(objUserDA.UserID)));
            // The count is used only when the scalar comes back as an Int32; any other result
            // leaves num at 0, so the insert goes ahead.
            if (obj is Int32)
                num = (int)obj;
            if (num >= 1)
            {
                sign[1] = -1;
                return sign;
            }
            //获取角色的菜单权限
            SelectSql = "select MenuPower from T_AdminRole where [ID] = " + objUserDA.RoleID;
            obj = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, SelectSql);
            // A missing role or a non-string MenuPower leaves MenuPower empty, and that empty
            // string is what gets inserted.
            if (obj is string)
                MenuPower = (string)obj;

            SelectSql = "select [Power] from T_AdminRole where [ID] = " + objUserDA.RoleID;
            obj = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, SelectSql);
            if (obj is string)
                power = (string)obj;
            // OLE DB binds the ? markers by position, so the parameter order below must match the
            // column order UserID, UserName, PassWord, Power, MenuPower.
            SelectSql = "insert into T_AdminUser (UserID,UserName,[PassWord],[Power],MenuPower,RoleID)" +
                                   "values(?,?,?,?,?," + objUserDA.RoleID + ")";
            sign[0] = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, SelectSql,
                new OleDbParameter("@UserID", ParamValue(objUserDA.UserID)),
                new OleDbParameter("@UserName", ParamValue(objUserDA.UserName)),
                new OleDbParameter("@PassWord", ParamValue(objUserDA.PassWord)),
                new OleDbParameter("@Power", ParamValue(power)),
                new OleDbParameter("@MenuPower", ParamValue(MenuPower)));
            // The new row's id is taken as the largest id in the table, read after the insert.
            SelectSql = "select max([id]) from T_AdminUser";
            obj = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, SelectSql);
            if (obj is int)
                sign[1] = (int)obj;
            return sign;
        }
        /// <summary>
        /// When T is true the row is deleted; when false it is kept and isdelete is set. Returns
        /// the affected row count, which is 0 when no row has that ID.
        /// </summary>
        public int del_T_AdminUser(bool T, int ID)
        {
            int sign = 0;
            string StrSql = string.Empty;
            if (T)
            {
                StrSql = "delete from T_AdminUser where [ID] = " + ID;
            }
            else
            {
                StrSql = "update T_AdminUser set isdelete = true where [ID] = " + ID;
            }
            sign = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, StrSql);
            return sign;
        }



        public void update_T_AdminUser(ref UserDA objUserDA)
        {
            int num = 0;
            // Counts other rows that use the same UserID; the user's own row is left out so that
            // an unchanged UserID still passes.
            string SelectSql = "select count(*) as Exp1 from T_AdminUser where UserID = ? and [ID] <> " + objUserDA.ID;
            object obj = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, SelectSql,
                new OleDbParameter("@UserID", ParamValue(objUserDA.UserID)));
            if (obj is Int32)
                num = (int)obj;
            // If another row has the UserID, nothing is written and the method returns without
            // changes.
            if (num < 1)
            {
                // The placeholder order UserID, UserName, PassWord, MenuPower, Power must match
                // the parameter order below.
                SelectSql = "update T_AdminUser set UserID=?,UserName = ?,[PassWord]=?,RoleID = " + objUserDA.RoleID + ",MenuPower=?,[Power] = ?,Islock=" + objUserDA.IsLock + " where [ID] = " + objUserDA.ID;
                AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, SelectSql,
                    new OleDbParameter("@UserID", ParamValue(objUserDA.UserID)),
                    new OleDbParameter("@UserName", ParamValue(objUserDA.UserName)),
                    new OleDbParameter("@PassWord", ParamValue(objUserDA.PassWord)),
                    new OleDbParameter("@MenuPower", ParamValue(objUserDA.MenuPower)),
                    new OleDbParameter("@Power", ParamValue(objUserDA.Power)));
            }
        }

        /// <summary>
        /// Replaces null with an empty string so every placeholder gets a value; non-null values
        /// pass through unchanged.
        /// </summary>
        private static object ParamValue(object value)
        {
            return value ?? string.Empty;
        }
    }
}
