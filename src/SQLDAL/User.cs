/*
 * Inserts, deletes and updates administrator rows by copying UserDA fields into stored-procedure
 * parameters. insertUser returns both the execution count and the new @UID. del_T_AdminUser
 * returns only the count. update_T_AdminUser returns nothing, so its callers cannot see whether
 * any row was affected.
 */
using System.Data;
using System.Data.SqlClient;
using DBUtility;
using Comman;
using ICreateDA;

namespace SQLDAL
{
    /// <summary>
    /// 用户管理数据库操作
    /// </summary>
    public class User:IUser
    {
		/// <summary>
		/// 增加管理员
		/// </summary>
		/// <param name="objUserDA">用户实体类</param>
		public int[] insertUser(UserDA objUserDA)
		{
			// Element 0 holds the ExecuteNonQuery count and element 1 holds the @UID output, which
			// is read after the call.
			int[] Result=new int[2];
			SqlParameter userId=new SqlParameter("@UserID",SqlDbType.NVarChar,50);
				userId.Value=objUserDA.UserID;
			SqlParameter userName=new SqlParameter("@UserName",SqlDbType.NVarChar,50);
				userName.Value=objUserDA.UserName;
			SqlParameter pass=new SqlParameter("@PassWord",SqlDbType.NVarChar,50);
				pass.Value=objUserDA.PassWord;
			SqlParameter roleId=new SqlParameter("@RoleID",SqlDbType.Int);
				roleId.Value=objUserDA.RoleID;

			SqlParameter UID=new SqlParameter("@UID",SqlDbType.Int);
				// @UID is declared Output with no input value. If it is still DBNull after
				// execution, int.Parse throws FormatException.
				UID.Direction=ParameterDirection.Output;
			SqlParameter[] SqlP=new SqlParameter[]{userId,userName,pass,roleId,UID};
            Result[0] = SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_insert_T_AdminUser", SqlP);
				Result[1] = int.Parse(UID.Value.ToString());
            return Result;
		}

		/// <summary>
		/// 删除管理员
		/// </summary>
		public int del_T_AdminUser(bool T,int ID)
		{
			int UserComplete = 0;
            SqlParameter sqlp_UserID = new SqlParameter("@ID", SqlDbType.BigInt);
            sqlp_UserID.Value = ID;

            // The bool T is sent as the Bit parameter @T alongside @ID. What it changes is decided
            // inside S_del_T_AdminUser.
            SqlParameter sqlp_IsLock = new SqlParameter("@T", SqlDbType.Bit);
			sqlp_IsLock.Value = T;

            SqlParameter[] sqlp = new SqlParameter[] { sqlp_UserID,sqlp_IsLock };

			UserComplete =SQLHelper.ExecuteNonQuery(SQLHelper.ConnString,CommandType.StoredProcedure,"S_del_T_AdminUser",sqlp);
			return UserComplete;
		}
		public void update_T_AdminUser(ref UserDA objUserDA)
		{
			SqlParameter sqlp_UserId=new SqlParameter("@UserID",SqlDbType.NVarChar,50);
				sqlp_UserId.Value=objUserDA.UserID ;
			SqlParameter sqlp_UserName=new SqlParameter("@UserName",SqlDbType.NVarChar,50);
				sqlp_UserName.Value=objUserDA.UserName ; 
			SqlParameter sqlp_PassWord=new SqlParameter("@PassWord",SqlDbType.NVarChar,50);
				sqlp_PassWord.Value=objUserDA.PassWord ; 
			SqlParameter sqlp_RoleID=new SqlParameter("@RoleID",SqlDbType.BigInt);
				sqlp_RoleID.Value=objUserDA.RoleID ;
			// Unlike insertUser, this update also sends IsLock, Power and MenuPower. Power and
			// MenuPower are NVarChar values capped at 2000 characters.
			SqlParameter sqlp_Islock=new SqlParameter("@Islock",SqlDbType.Bit);
				sqlp_Islock.Value=objUserDA.IsLock ; 
			SqlParameter sqlp_Power=new SqlParameter("@Power",SqlDbType.NVarChar,2000);
				sqlp_Power.Value=objUserDA.Power ; 
			SqlParameter sqlp_MenuPower=new SqlParameter("@MenuPower",SqlDbType.NVarChar,2000);
				sqlp_MenuPower.Value=objUserDA.MenuPower;	
			// ID is sent as BigInt and is separate from the NVarChar UserID value sent above.
			SqlParameter sqlp_ID=new SqlParameter("@ID",SqlDbType.BigInt);
				sqlp_ID.Value=objUserDA.ID;

            SqlParameter[] sqlp = new SqlParameter[] { 
								sqlp_UserId,
								sqlp_UserName,
								sqlp_PassWord,
								sqlp_RoleID,
								sqlp_Islock,
								sqlp_Power,
								sqlp_MenuPower,
								sqlp_ID};

            SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_update_T_AdminUser", sqlp);
		}


    }
}
