/*
 * Manages admin roles in T_AdminRole: it creates a role with a unique title, updates its
 * permission strings and can push them to the role's users, and deletes a role either for good or
 * by flagging it. Inserting checks for a duplicate title first. Both delete paths refuse to act
 * while users in T_AdminUser still point at the role.
 */
using System.Linq;
using Comman;
using DBUtility;
using System.Data;
using System.Data.OleDb;
using ICreateDA;

namespace AccessDAL
{
    public class Roles:IRoles
    {
        /// <summary>
        /// Returns { rows inserted, new role ID }. When a role with the same title already exists,
        /// nothing is inserted and the result is { 0, -1 }. Otherwise element 1 is the largest ID
        /// after the insert, or 0 if that scalar is not an int.
        /// </summary>
        public int[] insert_T_AdminRole(ref Comman.RoleDA objRoleDA)
        {
            int[] intReturn = { 0, 0 };                //存取返回信息
            string strSqlScalar;
            object objScalar;
            int ReturnNum;                              //允许插入标记
            strSqlScalar = "select count(*) as Exp1 from T_AdminRole where RoleTitle = ?";
            objScalar = AccessHelper.ExecuteScalar
                (AccessHelper.ConnString, CommandType.Text, strSqlScalar,
                new OleDbParameter("@RoleTitle", objRoleDA.RoleTitle ?? ""));
            ReturnNum = 0;
            // A non-int scalar leaves the count at 0, which lets the insert go ahead.
            if (objScalar is int) ReturnNum = (int)objScalar;
            if (ReturnNum >= 1)                         //这是一个已经存在的角色
            {
                intReturn[1] = -1;                      //重复的角色ID
            }
            else                                        //数据库中没有此角色,允许插入
            {
                string strSql;
                strSql = "insert into T_AdminRole([Power],MenuPower,RoleTitle)values(?,?,?)";
                intReturn[0] =
                    AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, strSql,
                    new OleDbParameter("@Power", objRoleDA.Power ?? ""), new OleDbParameter("@MenuPower", objRoleDA.MenuPower ?? ""),
                    new OleDbParameter("@RoleTitle", objRoleDA.RoleTitle ?? ""));      //执行插入方法
                strSqlScalar = "select max(id) from T_AdminRole";
                objScalar = AccessHelper.ExecuteScalar
                (AccessHelper.ConnString, CommandType.Text, strSqlScalar);
                if (objScalar is int) intReturn[1] = (int)objScalar;
            }
            return intReturn;
        }

        /// <summary>
        /// Both branches write the same Power, MenuPower, RoleTitle and IsLock to the role chosen
        /// by objRoleDA.ID. When T is true, the new Power and MenuPower are also copied onto every
        /// T_AdminUser row whose RoleID is that ID, so those users' permissions follow the role.
        /// </summary>
        public void update_T_AdminRole(ref Comman.RoleDA objRoleDA, bool T)
        {
            string strSql = string.Empty;
            if (T)
            {
                strSql = "update T_AdminRole set [Power] = ?"
                + ",MenuPower=?,RoleTitle=?"
                + ",IsLock=" + objRoleDA.IsLock
                + " where [ID]=" + objRoleDA.ID;
                AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, strSql,
                    new OleDbParameter("@Power", objRoleDA.Power ?? ""), new OleDbParameter("@MenuPower", objRoleDA.MenuPower ?? ""),
                    new OleDbParameter("@RoleTitle", objRoleDA.RoleTitle ?? ""));

                strSql = "update T_AdminUser set [Power] = ?"
                    + ",MenuPower=?"
                    + " where RoleID = "
                    + objRoleDA.ID;
                AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, strSql,
                    new OleDbParameter("@Power", objRoleDA.Power ?? ""), new OleDbParameter("@MenuPower", objRoleDA.MenuPower ?? ""));
            }
            else
            {
                strSql = "update T_AdminRole set [Power] = ?"
                + ",MenuPower=?,RoleTitle=?"
                + ",IsLock=" + objRoleDA.IsLock
                + " where [ID] = " + objRoleDA.ID;
                AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, strSql,
                    new OleDbParameter("@Power", objRoleDA.Power ?? ""), new OleDbParameter("@MenuPower", objRoleDA.MenuPower ?? ""),
                    new OleDbParameter("@RoleTitle", objRoleDA.RoleTitle ?? ""));
            }
        }

        /// <summary>
        /// With T true, the role row is deleted only if no user at all, deleted or not, has this
        /// RoleID. With T false, the role is only flagged isdelete = true, and only if no undeleted
        /// user still has it. Returns the affected row count, which is 0 when the role is still in
        /// use or no row matches.
        /// </summary>
        public int del_T_AdminRole(bool T,int ID)
        {
            int intReturn = 0;
            string strSql = string.Empty;
            object objScalar;
            int Num;
            if (T)
            {
                strSql = "select count(*) as Exp1 from T_AdminUser where RoleID = " + ID;
                objScalar = AccessHelper.ExecuteScalar
                    (AccessHelper.ConnString, CommandType.Text, strSql);
                Num = 0;
                if (objScalar is int) Num = (int)objScalar;
                if (Num <= 0)
                {
                    strSql = "delete from T_AdminRole where [ID]= " + ID;
                    intReturn = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, strSql);
                }
            }
            else
            {
                strSql = "select count(*) as Exp1 from T_AdminUser where RoleID = " 
                    +ID+" and isdelete = false";
                objScalar = AccessHelper.ExecuteScalar
                    (AccessHelper.ConnString, CommandType.Text, strSql);
                Num = 0;
                if (objScalar is int) Num = (int)objScalar;
                if (Num <= 0)
                {
                    strSql = "update T_AdminRole set isdelete =true where [ID] = " + ID;
                    intReturn = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, strSql);
                }
             }
            return intReturn;
        }
    }
}
