/*
 * Stores and reads member rows in an Access table through AccessHelper, binding most values as
 * OleDb positional parameters. Insertion first looks the user name up, inserts only if none is
 * found, then reads the new ID back by that name. Updating writes the profile fields and, in a
 * second statement, the password when one is given. Each parameter array must list values in the
 * same order as the "?" placeholders in its statement.
 */
using System;
using System.Data;
using System.Data.OleDb;
using ICreateDA;
using DBUtility;
using Comman;

namespace AccessDAL {
    public class MemberDA: IMemberDA {
        /// <summary>
        /// OleDb matches "?" placeholders by position, not by name; a null value is bound as an
        /// empty string.
        /// </summary>
        private static OleDbParameter Param(object value) {
            return new OleDbParameter("?", value ?? string.Empty);
        }
        /// <summary>
        /// Returns a two-element array: [0] is the inserted row count and [1] is the new ID. For a
        /// user name that already exists, nothing is written and the result stays {0, 0}.
        /// </summary>
        public int[] insert_Member(ref Member objMember) {
            int[] ReturnInt=new int[2];
            int ExistID = 0;
            string strSql = "Select [ID] From [T_Member] Where [UserName] = ?";
            object obj = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, strSql, new OleDbParameter[] { Param(objMember.UserName) });
            // Only an Int32 result counts as a match; when no row is found, ExistID stays 0.
            if (obj is System.Int32) ExistID = (int)obj;
            if (ExistID == 0) {
                // Sex is written into the SQL text, so it has no placeholder; the eleven
                // parameters below follow the remaining columns in order.
                strSql = "Insert Into [T_Member]([UserName],[Pass],[RealName],[Sex],[Nation],[Province],[City],[Address],[Code],[Phone],[Fax],[Email]) Values(?,?,?," + objMember.Sex + ",?,?,?,?,?,?,?,?)";
                OleDbParameter[] parms = new OleDbParameter[] {
                    Param(objMember.UserName),
                    Param(objMember.Pass),
                    Param(objMember.RealName),
                    Param(objMember.Nation),
                    Param(objMember.Province),
                    Param(objMember.City),
                    Param(objMember.Address),
                    Param(objMember.Code),
                    Param(objMember.Phone),
                    Param(objMember.Fax),
                    Param(objMember.Email)
                };
                ReturnInt[0]= AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, strSql, parms);
                // The new ID is read back by the user name just inserted, which was found unused
                // above; this is a separate query run after the insert.
                strSql = "Select Max([ID]) From [T_Member] Where [UserName] = ?";
                obj = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, strSql, new OleDbParameter[] { Param(objMember.UserName) });
                // If the read-back does not yield an Int32, the second slot stays 0.
                if (obj is System.Int32) ReturnInt[1] = (int)obj;
            }
            return ReturnInt;
        }
        /// <summary>
        /// Returns a view over at most one row; an ID with no match gives an empty view.
        /// </summary>
        public DataView Get_T_Member(int ID) {
            DataSet ds = new DataSet();
            string strSql = "Select Top 1 * From [T_Member] Where [ID] = " + ID;
            ds = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, strSql, "T_Member");
            return ds.Tables["T_Member"].DefaultView;
        }
        /// <summary>
        /// Returns the affected count of the last statement run: the password update's count when
        /// Pass is non-empty, otherwise the profile update's.
        /// </summary>
        public int update_T_Member(ref Member objMember) {
            int upload = 0;
            string strSql = "Update [T_Member] Set [Sex] = " + objMember.Sex + ",[RealName] = ?,[Nation] = ?,[Province] = ?,[City] = ?,[Address] = ?,[Code] = ?,[Phone] = ?,[Email] = ?,[Fax] = ? Where [ID] = " + objMember.ID;
            // Email comes before Fax here, unlike in the insert, to match this statement's
            // placeholder order.
            OleDbParameter[] parms = new OleDbParameter[] {
                Param(objMember.RealName),
                Param(objMember.Nation),
                Param(objMember.Province),
                Param(objMember.City),
                Param(objMember.Address),
                Param(objMember.Code),
                Param(objMember.Phone),
                Param(objMember.Email),
                Param(objMember.Fax)
            };
            upload = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, strSql, parms);
            // An empty Pass leaves the stored password unchanged.
            if (objMember.Pass != "") {
                strSql = "Update [T_Member] Set [Pass] = ? Where [ID] = " + objMember.ID;
                upload = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, strSql, new OleDbParameter[] { Param(objMember.Pass) });
            }
            return upload;
        }
        public int update_T_Member_Appearance(ref Member objMember) {
            int upload = 0;
            // Appearance and ID are both written into the SQL text, so no parameters are passed.
            string strSql = "Update [T_Member] Set [Appearance] = " + objMember.Appearance + " Where [ID] = " + objMember.ID;
            upload = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, strSql);
            return upload;
        }
    }
}
