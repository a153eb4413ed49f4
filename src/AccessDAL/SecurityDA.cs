/*
 * Handles admin accounts in the Access database. It lists admin users with their role titles,
 * checks credentials and records the login, writes login and operation log rows, and changes
 * passwords. User-supplied strings are sent as positional OleDb parameters with null turned into
 * an empty string, while numeric IDs and flags are written into the SQL text. Login runs a count
 * check first and only then updates the login counters and reads the name and ID. Those follow-up
 * statements assume the credentials have just matched.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using ICreateDA;
using Comman;
using DBUtility;

namespace AccessDAL
{
    public class SecurityDA : ISecurity
    {
        public SecurityDA()
        {

        }
        /// <summary>
        /// uID -1 lists all admins, 0 lists non-deleted admins, and any other value returns the
        /// single non-deleted admin with that ID. LatestLoginTime is set only when the column is
        /// not null, but a null IsLock or IsDelete fails the bool cast. The finally block closes
        /// the reader even when mapping a row throws.
        /// </summary>
        public List<UserDA> Get_T_AdminUser(int uID)
        {
            List<UserDA> list = new List<UserDA>();
            string strSql = string.Empty;
            OleDbDataReader dr;
            if (uID == -1)                    //查找所有
            {
                strSql = "select T_AdminRole.RoleTitle,T_AdminUser.* from T_AdminUser left outer join T_AdminRole on T_AdminRole.[ID] =  T_AdminUser.RoleID ";
            }
            else if (uID == 0)                //查找未删除
            {
                strSql = "select T_AdminRole.RoleTitle,T_AdminUser.* from T_AdminUser left outer join T_AdminRole on T_AdminRole.[ID] =  T_AdminUser.RoleID where T_AdminUser.isdelete=0 ";
            }
            else                            //按照id查找
            {
                strSql = "select T_AdminRole.RoleTitle,T_AdminUser.* from T_AdminUser left outer join T_AdminRole on T_AdminRole.[ID] =  T_AdminUser.RoleID where T_AdminUser.isdelete=0 and T_AdminUser.[ID] = "
+ uID;
            }
            dr = AccessHelper.ExecuteReader(AccessHelper.ConnString, CommandType.Text, strSql);
            try
            {
            while (dr.Read())
            {
                UserDA temp = new UserDA();
                temp.RoleTitle = dr["RoleTitle"].ToString();
                temp.ID = int.Parse(dr["ID"].ToString());
                temp.UserID = dr["UserID"].ToString();
                temp.PassWord = dr["PassWord"].ToString();
                temp.UserName = dr["UserName"].ToString();
                if (dr["LatestLoginTime"] != DBNull.Value) temp.LatestLoginTime = (DateTime)dr["LatestLoginTime"];
                temp.LatestLoginIP = dr["LatestLoginIP"].ToString();
                temp.Power = dr["Power"].ToString();
                temp.MenuPower = dr["MenuPower"].ToString();
                temp.IsLock = (bool)dr["IsLock"];
                temp.IsDelete = (bool)dr["IsDelete"];
                list.Add(temp);
            }
            }
            finally
            {
                dr.Close();
            }

            return list;
        }

        /// <summary>
        /// Returns three strings: slot 0 holds the user name, slot 1 a status message, and slot 2
        /// the admin's ID on success or "-1" on failure. Success needs a row that is neither locked
        /// nor deleted and that matches both UserID and PassWord. On failure, slot 1 tells apart a
        /// UserID that exists among active admins from one that does not.
        /// </summary>
        public string[] Login(UserDA objUserDA)
        {
            string[] strReturn = {"", "", ""};
            string strSqlScalar = string.Empty;
            object objScalar;
            int ReturnNum;                                  //预扫描       
            strSqlScalar = "select count(*) as Exp1 from T_AdminUser where UserID = ? and [PassWord] = ? and Islock=0 and IsDelete=0";
            objScalar = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, strSqlScalar,
                new OleDbParameter("@UserID", objUserDA.UserID ?? ""), new OleDbParameter("@PassWord", objUserDA.PassWord ?? ""));
            ReturnNum = 0;
            if (objScalar is int) ReturnNum = (int)objScalar;

            if (ReturnNum >= 1)
            {
                // Increments loginTimes and stamps the current time and the IP on the matched row.
                // The six ? markers bind in order: UserID and PassWord for the derived table, then
                // the IP, then UserID and PassWord for the ID subquery, then PassWord again. That
                // is why the parameter list repeats values.
                strSqlScalar =
                    "update T_AdminUser as a,(select loginTimes " 
                    + " from T_AdminUser where UserID = ? and [PassWord] = ?) as b" 
                    + " set  a.loginTimes = b.loginTimes + 1 ,a.LatestLoginTime = Now(),a.LatestLoginIP = ?"
                    + " where a.[ID] = (select [ID] " 
                    + " from T_AdminUser as c where c.UserID = ? and c.[PassWord] = ?)  "
                    + " and a.[PassWord] = ? and a.Islock=0 and a.IsDelete=0";
                AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, strSqlScalar,
                    new OleDbParameter("@UserID", objUserDA.UserID ?? ""), new OleDbParameter("@PassWord", objUserDA.PassWord ?? ""),
                    new OleDbParameter("@LatestLoginIP", objUserDA.LatestLoginIP ?? ""),
                    new OleDbParameter("@UserID2", objUserDA.UserID ?? ""), new OleDbParameter("@PassWord2", objUserDA.PassWord ?? ""),
                    new OleDbParameter("@PassWord3", objUserDA.PassWord ?? ""));

                strSqlScalar = "select UserName from T_AdminUser where UserID = ? and [PassWord] = ? and Islock=0 and IsDelete=0";
                objScalar = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, strSqlScalar,
                    new OleDbParameter("@UserID", objUserDA.UserID ?? ""), new OleDbParameter("@PassWord", objUserDA.PassWord ?? ""));
                // If the matched UserName is not a string, for example null, slot 0 stays empty.
                if (objScalar is string) strReturn[0] = (string)objScalar;

                strSqlScalar = "select ID from T_AdminUser where UserID = ? and [PassWord] = ? and Islock=0 and IsDelete=0";
                objScalar = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, strSqlScalar,
                    new OleDbParameter("@UserID", objUserDA.UserID ?? ""), new OleDbParameter("@PassWord", objUserDA.PassWord ?? ""));
                // Only an int ID is copied. Otherwise slot 2 stays empty rather than becoming
                // "-1".
                if (objScalar is int) strReturn[2] = objScalar.ToString();


                strReturn[1] = "登录成功!";
            }
            else  //预扫描失败
            {
                strSqlScalar = "select count(*) as Exp2 from T_AdminUser where UserID = ?"
                    + "  and Islock=0 and IsDelete=0";
                // This count is cast directly, unlike the others, so a non-int scalar throws
                // InvalidCastException.
                ReturnNum = (int)AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, strSqlScalar,
                    new OleDbParameter("@UserID", objUserDA.UserID ?? ""));
                if (ReturnNum >= 1)
                {
                    strReturn[0] = "";
                    strReturn[1] = "密码错误!";
                    strReturn[2] = "-1";
                }
                else
                {
                    strReturn[0] = "";
                    strReturn[1] = "用户名错误或被冻结!";
                    strReturn[2] = "-1";
                }
            }
            return strReturn;
        }


        /// <summary>
        /// Inserts a login log row only while the table holds 2000 rows or fewer. Once it reaches
        /// 2001, new attempts are not recorded until entries are deleted. Valid is written as the
        /// True or False text from bool.ToString, and AdminID is written as a number.
        /// </summary>
        public void WriteLog(string UserID, int AdminID, bool Valid, string IP, string Reason)
        {
            string strSql = string.Empty;
            int count = 0;
            strSql = "select count(*) as Exp1 from T_AdminLogInfo";
            object countTemp = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, strSql);
            if (countTemp is int) count = (int)countTemp;

            if (count <= 2000)
            {
                strSql = "insert into T_AdminLogInfo(UserID,AdminID,Valid,IP,Reason) values(?,"
                    + AdminID + "," + Valid + ",?,?)";
                AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, strSql,
                    new OleDbParameter("@UserID", UserID ?? ""), new OleDbParameter("@IP", IP ?? ""), new OleDbParameter("@Reason", Reason ?? ""));
            }
        }

        /// <summary>
        /// Uses the same cap as WriteLog: an operation row is added only while T_AdminOpt has at
        /// most 2000 rows.
        /// </summary>
        public void WriteOpt(string OptDes, int OptUID)
        {
            string strSql = string.Empty;
            int count = 0;
            strSql = "select count(*) as Exp1 from T_AdminOpt";
            object countTemp = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, strSql);
            if (countTemp is int) count = (int)countTemp;

            if (count <= 2000)
            {
                strSql = "insert into T_AdminOpt (OptDes,OptUID) values(?,"
                                    + OptUID + ")";
                AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, strSql,
                    new OleDbParameter("@OptDes", OptDes ?? ""));
            }
        }

        /// <summary>
        /// Stores newPassword as passed for the admin with this ID. Returns the number of rows
        /// updated, which is 0 when the ID does not exist.
        /// </summary>
        public int editPassWord(int ID,string newPassWord)
        {
            int intReturn = 0;
            string strSql;
            strSql = "update T_AdminUser set [PassWord] = ?"
                + " where [ID]=" + ID;
            intReturn = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, strSql,
                new OleDbParameter("@PassWord", newPassWord ?? ""));
            return intReturn;
        }

        public void DABack(string DAPath,string BakPath)
        {
        }
    }
}
