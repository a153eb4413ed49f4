/*
 * Handles admin accounts and housekeeping: loading a user together with role data, checking a
 * login, writing login and operation log rows, changing a password and asking for a backup. Each
 * method builds named SqlParameters and calls one stored procedure through SQLHelper on
 * SQLHelper.ConnString. Login gets its answers from output parameters, while Get_T_AdminUser reads
 * rows from a data reader. The class keeps no state between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DBUtility;
using ICreateDA;
using Comman;

namespace SQLDAL
{
    public class SecurityDA : ISecurity
    {
        /// <summary>
        /// Runs S_Get_T_AdminUser for the given ID and maps each result row into a new UserDA. No
        /// rows gives an empty list, not null.
        /// </summary>
        public System.Collections.Generic.List<UserDA> Get_T_AdminUser(int uID)
        {
            System.Collections.Generic.List<Comman.UserDA> list = new System.Collections.Generic.List<Comman.UserDA>();
            SqlParameter sp1 = new SqlParameter("@ID", SqlDbType.BigInt);
            sp1.Value = uID;
            SqlDataReader sdr = SQLHelper.ExecuteReader(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Get_T_AdminUser", sp1);
            while (sdr.Read())
            {
                Comman.UserDA objUserDA = new Comman.UserDA();
                // Each column is looked up by name; a name missing from the result set makes the
                // reader's indexer throw IndexOutOfRangeException.
                objUserDA.RoleTitle = sdr["RoleTitle"].ToString();
                // ID is read as text and parsed. A NULL column gives empty text, which makes
                // int.Parse throw FormatException.
                objUserDA.ID = int.Parse(sdr["ID"].ToString());
                objUserDA.UserID = sdr["UserID"].ToString();
                objUserDA.PassWord = sdr["PassWord"].ToString();
                objUserDA.UserName = sdr["UserName"].ToString();
                // These direct casts need non-NULL values. A DBNull in LatestLoginTime, IsLock or
                // IsDelete throws InvalidCastException, while the string columns read with
                // ToString just become empty.
                objUserDA.LatestLoginTime = (DateTime)sdr["LatestLoginTime"];
                objUserDA.LatestLoginIP = sdr["LatestLoginIP"].ToString();
                objUserDA.Power = sdr["Power"].ToString();
                objUserDA.MenuPower = sdr["MenuPower"].ToString();
                objUserDA.IsLock = (bool)sdr["IsLock"];
                objUserDA.IsDelete = (bool)sdr["IsDelete"];
                list.Add(objUserDA);
            }
            // Closes the reader only after the last row has been read and mapped.
            sdr.Close();
            return list;
        }

        /// <summary>
        /// 登录验证
        /// </summary>
        /// <param name="objUserDA"></param>
        /// <returns></returns>
        public string[] Login(Comman.UserDA objUserDA)
        {
            // Result layout: [0] user name, [1] reason text, [2] user ID as text. For example,
            // when the procedure sets @UID to 42, str[2] is "42".
            string[] str = new string[3];
            SqlParameter UserID = new SqlParameter("@UserID", SqlDbType.NVarChar, 50);
            UserID.Value = objUserDA.UserID;
            SqlParameter PassWord = new SqlParameter("@PassWord", SqlDbType.NVarChar, 50);
            PassWord.Value = objUserDA.PassWord;
            SqlParameter IP = new SqlParameter("@IP", SqlDbType.NVarChar, 50);
            IP.Value = objUserDA.LatestLoginIP;
            // @Reason, @UserName and @UID carry no input value and only receive results. String
            // outputs need an explicit Size so that SqlClient can size the returned value, hence
            // the 50.
            SqlParameter ValiReason = new SqlParameter("@Reason", SqlDbType.NVarChar, 50);
            ValiReason.Direction = ParameterDirection.Output;
            SqlParameter sp_UserName = new SqlParameter("@UserName", SqlDbType.NVarChar, 50);
            sp_UserName.Direction = ParameterDirection.Output;
            SqlParameter sp_UID = new SqlParameter("@UID", SqlDbType.BigInt);
            sp_UID.Direction = ParameterDirection.Output;

            SqlParameter[] sp ={
                                           UserID,
                                           PassWord,
                                           IP,
                                           ValiReason,
                                           sp_UserName,
                                           sp_UID
                                   };
            SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Login", sp);
            // The outputs are read only after execution. A NULL output is DBNull, whose ToString
            // is empty, so the caller gets an empty string rather than null.
            str[0] = sp_UserName.Value.ToString();
            str[1] = ValiReason.Value.ToString();
            str[2] = sp_UID.Value.ToString();

            return str;
        }

        /// <summary>
        /// Sends the five values to S_WriteLog as they are and returns nothing. AdminID goes as
        /// Int, unlike the BigInt IDs elsewhere in this class.
        /// </summary>
        public void WriteLog(string UserID, int AdminID, bool Valid, string IP, string Reason)
        {
            SqlParameter sp1 = new SqlParameter("@UserID", SqlDbType.NVarChar, 50);
            sp1.Value = UserID;
            SqlParameter sp2 = new SqlParameter("@AdminID", SqlDbType.Int);
            sp2.Value = AdminID;
            SqlParameter sp3 = new SqlParameter("@Valid", SqlDbType.Bit);
            sp3.Value = Valid;
            SqlParameter sp4 = new SqlParameter("@IP", SqlDbType.NVarChar, 50);
            sp4.Value = IP;
            SqlParameter sp5 = new SqlParameter("@Reason", SqlDbType.NVarChar, 50);
            sp5.Value = Reason;
            SqlParameter[] sp ={sp1, sp2, sp3, sp4, sp5};
            SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_WriteLog", sp);
        }

        /// <summary>
        /// Sends an operation description of up to 50 characters and the acting user's ID to
        /// S_WriteOpt; it returns nothing.
        /// </summary>
        public void WriteOpt(string OptDes, int OptUID)
        {
            SqlParameter sp1 = new SqlParameter("@OptDes", SqlDbType.NVarChar, 50);
            sp1.Value = OptDes;
            SqlParameter sp2 = new SqlParameter("@OptUID", SqlDbType.Int);
            sp2.Value = OptUID;
            SqlParameter[] sp ={sp1, sp2};
            SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_WriteOpt", sp);
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="newPassWord">新密文密码</param>
        /// <returns></returns>
        public int editPassWord(int ID, string newPassWord)
        {
            int intResult = 0;

            SqlParameter id = new SqlParameter("@ID", SqlDbType.BigInt);
            id.Value = ID;

            // The local variable's name differs from its role: it carries newPassWord under
            // @NewPassWord, limited to 50 characters.
            SqlParameter sp_AdvPic = new SqlParameter("@NewPassWord", SqlDbType.NVarChar, 50);
            sp_AdvPic.Value = newPassWord;

            SqlParameter[] sp ={
                                           id,
                                           sp_AdvPic
                                   };
            // The integer from ExecuteNonQuery for S_editPassWord is returned unchanged to the
            // caller.
            intResult = SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_editPassWord", sp);
            return intResult;
        }

        /// <summary>
        /// 数据库备份
        /// </summary>
        /// <param name="DAName">备份名</param>
        /// <param name="BackPath">存储路径名</param>
        public void DABack(string DAName, string BackPath)
        {
            // The backup name and path each go as NVarChar limited to 100 characters. The
            // ExecuteNonQuery result is kept only in this local, and the method returns nothing.
            int intResult = 0;
            SqlParameter sp_DAName = new SqlParameter("@DAName", SqlDbType.NVarChar, 100);
            sp_DAName.Value = DAName;
            SqlParameter sp_BackPath = new SqlParameter("@BackPath", SqlDbType.NVarChar, 100);
            sp_BackPath.Value = BackPath;
            SqlParameter[] sp ={sp_DAName, sp_BackPath};
            intResult = SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_DataBack", sp);
        }
    }
}
