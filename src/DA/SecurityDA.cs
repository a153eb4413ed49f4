/*
 * Handles admin login, user lookup, login and operation logging, password change and a DABack call
 * by forwarding each to one backend object. The factory builds that object on first use of the
 * type; the class keeps no state and does not implement IDisposable.
 */
using System;
using System.Data.SqlClient;
using ICreateDA;
using DALFactory;

namespace DA
{
	/// <summary>
	/// Summary description for Security.
	/// </summary>
	public class SecurityDA
	{			
		#region <<実体化(静的変量)>>
		/// <summary>
		/// Shared static backend; a failure while creating it surfaces as a
		/// TypeInitializationException.
		/// </summary>
		static readonly ISecurity objSecurity = DALFactory.DALAccess.CreateSecurityDA();

		#endregion
			
		#region ■Get_T_AdminUser■
		#region ◇説明		
		#endregion
		
		#region ●実体のない処理の定義
		public System.Collections.Generic.List<Comman.UserDA> Get_T_AdminUser(int uID)
		{
			return objSecurity.Get_T_AdminUser(uID);
		}	
		#endregion
		#endregion
		
		#region ■String[] Login(objUserDA)■
		#region ◇説明
		#endregion
		
		#region ●実体のない処理の定義
		public string[] Login(Comman.UserDA objUserDA)
		{
			// Returns the backend's string array for the given user record; what each element
			// holds is set by the backend.
			return objSecurity.Login(objUserDA);		
		}
		#endregion
		#endregion

		#region ■WriteLog■
		#region ◇説明
		/// <summary>
		/// ログを書きこむ
		/// </summary>
		/// <param name="UserID">UserID</param>
		/// <param name="AdminID">AdminID</param>
		/// <param name="Valid">有効</param>
		/// <param name="IP">IP</param>
		/// <param name="Reason">Reason</param>
		#endregion
		
		#region ●実体のない処理の定義
		public void WriteLog(string UserID,int AdminID,bool Valid,string IP,string Reason)
		{
			// WriteLog and WriteOpt return nothing, so a logging call gives the caller no result
			// to check.
			objSecurity.WriteLog( UserID, AdminID, Valid, IP, Reason);	
		}
		#endregion
		#endregion
			
		#region ■WriteOpt■
		#region ◇説明
		/// <summary>
		/// ログを書きこむ
		/// </summary>
		/// <param name="OptDes">動作記述</param>
		/// <param name="OptUID">OID</param>
		#endregion
		
		#region ●実体のない処理の定義
		public void WriteOpt(string OptDes,int OptUID)
		{
			objSecurity.WriteOpt( OptDes,OptUID);
		}
		#endregion
		#endregion

		#region ■editPassWord■
		#region ◇説明
		#endregion
		
		#region ●実体のない処理の定義
		public int editPassWord(int ID,string newPassWord)
		{
			// The new password is forwarded unchanged by this method.
			return objSecurity.editPassWord(ID, newPassWord);
		}		
		#endregion
		#endregion

		#region ■DABack■
		#region ◇説明
		#endregion
		
		#region ●実体のない処理の定義
		public void DABack(string DAName,string BackPath)
		{
			objSecurity.DABack(DAName, BackPath);		
		}
		#endregion
		#endregion
	}
}
