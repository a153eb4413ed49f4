/*
 * Maps a Member object onto stored-procedure parameters to insert a member row, read one back by
 * ID, update its profile fields and set its Appearance flag. Each method builds its own
 * SqlParameter array, passes it to SQLHelper with SQLHelper.ConnString, and reads any output
 * parameter only after that call returns. No state is kept between calls, so the methods can be
 * called in any order.
 */
using System.Data;
using System.Data.SqlClient;
using DBUtility;
using ICreateDA;
using Comman;
namespace SQLDAL
{
	public class MemberDA:IMemberDA
	{
		public int[] insert_Member(ref Member objMember)
		{
			int[] arr = new int[2];
			// @ID carries no input value. It is declared Output so the procedure can hand back the
			// generated key, and it can only be read once the procedure has run.
			SqlParameter P_ID = new SqlParameter("@ID", SqlDbType.BigInt);
			P_ID.Direction = ParameterDirection.Output;
			// NVarChar parameters with an explicit size cut longer strings to that size, so a
			// 60-character UserName reaches the procedure as its first 50 characters.
			SqlParameter P_UserName = new SqlParameter("@UserName", SqlDbType.NVarChar, 50);
			P_UserName.Value = objMember.UserName;
			SqlParameter P_Pass = new SqlParameter("@Pass", SqlDbType.NVarChar, 255);
			P_Pass.Value = objMember.Pass;
			SqlParameter P_RealName = new SqlParameter("@RealName", SqlDbType.NVarChar, 50);
			P_RealName.Value = objMember.RealName;
			// TinyInt holds only 0 to 255, so Sex must fall in that range to convert.
			SqlParameter P_Sex = new SqlParameter("@Sex", SqlDbType.TinyInt);
			P_Sex.Value=objMember.Sex;
			SqlParameter P_Nation = new SqlParameter("@Nation", SqlDbType.NVarChar, 50);
			P_Nation.Value = objMember.Nation;
			SqlParameter P_Province = new SqlParameter("@Province", SqlDbType.NVarChar, 50);
			P_Province.Value = objMember.Province;
			SqlParameter P_City = new SqlParameter("@City", SqlDbType.NVarChar, 50);
			P_City.Value = objMember.City;
			SqlParameter P_Address = new SqlParameter("@Address", SqlDbType.NVarChar, 255);
			P_Address.Value = objMember.Address;
			SqlParameter P_Code = new SqlParameter("@Code", SqlDbType.NVarChar, 50);
			P_Code.Value = objMember.Code;
			SqlParameter P_Phone = new SqlParameter("@Phone", SqlDbType.NVarChar, 50);
			P_Phone.Value = objMember.Phone;
			SqlParameter P_Fax = new SqlParameter("@Fax", SqlDbType.NVarChar, 50);
			P_Fax.Value=objMember.Fax;
			SqlParameter P_Email = new SqlParameter("@Email", SqlDbType.NVarChar, 50);
			P_Email.Value = objMember.Email;

			SqlParameter[] sqlp =new SqlParameter[]{
													P_ID,
													P_UserName,
													P_Pass,
													P_RealName,
													P_Sex,
													P_Nation,
													P_Province,
													P_City,
													P_Address,
													P_Code,
													P_Phone,
													P_Fax,
													P_Email};
			arr[0] = SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_insert_Member", sqlp);
			// The BigInt output is parsed as an int. An ID above 2147483647 makes int.Parse throw
			// OverflowException, and a DBNull output makes it throw FormatException.
			arr[1] = int.Parse(P_ID.Value.ToString());
			return arr;
		}

		
		/// <summary>
		/// Fills a DataSet from S_get_T_Member under the table name T_Member and returns that
		/// table's default view, so the caller can sort or filter it without another query.
		/// </summary>
		public DataView Get_T_Member(int ID)
		{
			DataSet ds = new DataSet();
			SqlParameter P_ID = new SqlParameter("@ID", SqlDbType.BigInt);
			P_ID.Value=ID;
			SqlParameter[] sqlp = new SqlParameter[]{
														P_ID
													};
			ds = SQLHelper.FillDataSet(SQLHelper.ConnString, CommandType.StoredProcedure, "S_get_T_Member", "T_Member", sqlp);
			// This name must match the table name given to FillDataSet. If no such table exists,
			// the indexer yields null and reading DefaultView throws NullReferenceException.
			return ds.Tables["T_Member"].DefaultView;
		}

		/// <summary>
		/// UserName is not among the parameters, so this call cannot pass a new login name. The
		/// target row is picked by objMember.ID.
		/// </summary>
		public int update_T_Member(ref Member objMember)
		{
			int sequence=0;
			SqlParameter P_ID = new SqlParameter("@ID", SqlDbType.BigInt);
			P_ID.Value=objMember.ID;
			SqlParameter P_Pass = new SqlParameter("@Pass", SqlDbType.NVarChar, 255);
			P_Pass.Value = objMember.Pass;
			SqlParameter P_RealName = new SqlParameter("@RealName", SqlDbType.NVarChar, 50);
			P_RealName.Value = objMember.RealName;
			SqlParameter P_Sex = new SqlParameter("@Sex", SqlDbType.TinyInt);
			P_Sex.Value=objMember.Sex;
			SqlParameter P_Nation = new SqlParameter("@Nation", SqlDbType.NVarChar, 50);
			P_Nation.Value = objMember.Nation;
			SqlParameter P_Province = new SqlParameter("@Province", SqlDbType.NVarChar, 50);
			P_Province.Value = objMember.Province;
			SqlParameter P_City = new SqlParameter("@City", SqlDbType.NVarChar, 50);
			P_City.Value = objMember.City;
			SqlParameter P_Address = new SqlParameter("@Address", SqlDbType.NVarChar, 255);
			P_Address.Value = objMember.Address;
			SqlParameter P_Code = new SqlParameter("@Code", SqlDbType.NVarChar, 50);
			P_Code.Value = objMember.Code;
			SqlParameter P_Phone = new SqlParameter("@Phone", SqlDbType.NVarChar, 50);
			P_Phone.Value=objMember.Phone;
			SqlParameter P_Fax = new SqlParameter("@Fax", SqlDbType.NVarChar, 50);
			P_Fax.Value = objMember.Fax;
			SqlParameter P_Email = new SqlParameter("@Email", SqlDbType.NVarChar, 50);
			P_Email.Value = objMember.Email;

			SqlParameter[] sqlp =new SqlParameter[]
													{
														P_ID,
														P_Pass,
														P_RealName,
														P_Sex,
														P_Nation,
														P_Province,
														P_City,
														P_Address,
														P_Code,
														P_Phone,
														P_Fax,
														P_Email
													};
			sequence = SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_update_T_Member", sqlp);
			//返回受影响的行数
			return sequence;
		}


        /// <summary>
        /// Sends only ID and the Appearance bit, with true sent as 1 and false as 0. It returns the
        /// count from SQLHelper.ExecuteNonQuery.
        /// </summary>
        public int update_T_Member_Appearance(ref Member objMember)
        {
            int Result = 0;
            SqlParameter P_ID = new SqlParameter("@ID", SqlDbType.BigInt);
            P_ID.Value = objMember.ID;
            SqlParameter P_Appearance = new SqlParameter("@Appearance", SqlDbType.Bit);
            P_Appearance.Value = objMember.Appearance;

            SqlParameter[] SP = new SqlParameter[] {
                                                    P_ID,
                                                    P_Appearance
                                                    };
            Result = SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_update_T_Member_Appearance", SP);
            return Result;
        }
	}
}
