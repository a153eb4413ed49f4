/*
 * Writes advertisement records by copying the fields of an AdvManage object into named
 * SqlParameters and running a stored procedure through SQLHelper on SQLHelper.ConnString.
 * insert_Advertisement and update_Advertisement send the same nine fields, and the update adds @ID
 * to choose the row. Both return the integer from SQLHelper.ExecuteNonQuery unchanged. Neither
 * writes anything back into the object passed by ref; it is only read.
 */
using System.Data;
using System.Data.SqlClient;
using DBUtility;
using Comman;
using ICreateDA;

namespace SQLDAL
{
    /// <summary>
    /// Has no fields, so every call builds its own parameter set and calls on one instance share no
    /// state.
    /// </summary>
    public class AdvManageDA:IAdvManageDA
    {
        /// <summary>
        /// Sends Title, AdvPic, AdvUrl and the six flags to S_Insert_T_Advertisement. The ID
        /// property is never read here, so the procedure decides the new row's key.
        /// </summary>
        public int insert_Advertisement(ref Comman.AdvManage objAdvManage)
        {
            int intResult = 0;
            // Size 50 declares the NVarChar length of the parameter and limits the text sent to
            // the server to 50 characters; the same limit applies to AdvPic and AdvUrl below.
            SqlParameter sp_Title = new SqlParameter("@Title", SqlDbType.NVarChar, 50);
            sp_Title.Value = objAdvManage.Title;

            SqlParameter sp_AdvPic = new SqlParameter("@AdvPic", SqlDbType.NVarChar, 50);
            sp_AdvPic.Value = objAdvManage.AdvPic;

            SqlParameter sp_AdvUrl = new SqlParameter("@AdvUrl", SqlDbType.NVarChar, 50);
            sp_AdvUrl.Value = objAdvManage.AdvUrl;

            // Each of the six Bit parameters takes its boolean as it is and is sent whether true
            // or false, so the procedure receives every flag on each call.
            SqlParameter sp_IsHidden = new SqlParameter("@IsHidden", SqlDbType.Bit);
            sp_IsHidden.Value = objAdvManage.IsHidden;


            SqlParameter sp_IsTop = new SqlParameter("@IsTop", SqlDbType.Bit);
            sp_IsTop.Value = objAdvManage.IsTop;


            SqlParameter sp_IsLeft = new SqlParameter("@IsLeft", SqlDbType.Bit);
            sp_IsLeft.Value = objAdvManage.IsLeft;

            SqlParameter sp_IsRight = new SqlParameter("@IsRight", SqlDbType.Bit);
            sp_IsRight.Value = objAdvManage.IsRight;

            SqlParameter sp_IsFloat = new SqlParameter("@IsFloat", SqlDbType.Bit);
            sp_IsFloat.Value = objAdvManage.IsFloat;

            SqlParameter sp_IsPop = new SqlParameter("@IsPop", SqlDbType.Bit);
            sp_IsPop.Value = objAdvManage.IsPop;


            // SqlClient binds stored-procedure parameters by name, so the order of this array does
            // not have to match the procedure's declaration, but each name must exist there.
            SqlParameter[] sp ={
                                           sp_Title,
                                           sp_AdvPic,
                                           sp_AdvUrl,
                                           sp_IsHidden,
                                           sp_IsTop,
                                           sp_IsLeft,
                                           sp_IsRight,
                                           sp_IsFloat,
                                           sp_IsPop
                                   };
            // The integer from ExecuteNonQuery is passed to the caller without any check or
            // translation.
            intResult = SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Insert_T_Advertisement", sp);

            return intResult;
        }

        /// <summary>
        /// Sends the same nine fields as insert_Advertisement plus the row key, to
        /// S_UpDate_T_Advertisement.
        /// </summary>
        public int update_Advertisement(ref Comman.AdvManage objAdvManage)
        {
            int intResult = 0;
            // The key goes as BigInt, read from objAdvManage.ID; it is the only parameter that
            // insert_Advertisement does not send.
            SqlParameter sp_ID = new SqlParameter("@ID", SqlDbType.BigInt);
            sp_ID.Value = objAdvManage.ID;
            SqlParameter sp_Title = new SqlParameter("@Title", SqlDbType.NVarChar, 50);
            sp_Title.Value = objAdvManage.Title;

            SqlParameter sp_AdvPic = new SqlParameter("@AdvPic", SqlDbType.NVarChar, 50);
            sp_AdvPic.Value = objAdvManage.AdvPic;

            SqlParameter sp_AdvUrl = new SqlParameter("@AdvUrl", SqlDbType.NVarChar, 50);
            sp_AdvUrl.Value = objAdvManage.AdvUrl;

            SqlParameter sp_IsHidden = new SqlParameter("@IsHidden", SqlDbType.Bit);
            sp_IsHidden.Value = objAdvManage.IsHidden;

            SqlParameter sp_IsTop = new SqlParameter("@IsTop", SqlDbType.Bit);
            sp_IsTop.Value = objAdvManage.IsTop;

            SqlParameter sp_IsLeft = new SqlParameter("@IsLeft", SqlDbType.Bit);
            sp_IsLeft.Value = objAdvManage.IsLeft;

            SqlParameter sp_IsRight = new SqlParameter("@IsRight", SqlDbType.Bit);
            sp_IsRight.Value = objAdvManage.IsRight;

            SqlParameter sp_IsFloat = new SqlParameter("@IsFloat", SqlDbType.Bit);
            sp_IsFloat.Value = objAdvManage.IsFloat;

            SqlParameter sp_IsPop = new SqlParameter("@IsPop", SqlDbType.Bit);
            sp_IsPop.Value = objAdvManage.IsPop;


            SqlParameter[] sp ={
                                           sp_ID,
                                           sp_Title,
                                           sp_AdvPic,
                                           sp_AdvUrl,
                                           sp_IsHidden,
                                           sp_IsTop,
                                           sp_IsLeft,
                                           sp_IsRight,
                                           sp_IsFloat,
                                           sp_IsPop
                                   };
            // As in the insert, the result of ExecuteNonQuery is returned as it is.
            intResult = SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_UpDate_T_Advertisement", sp);

            return intResult;
        }
    }
}
