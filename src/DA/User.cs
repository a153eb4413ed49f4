/*
 * Adds, deletes and updates admin users through one static backend object built by the factory on
 * first use of the type. The class holds no state and does not implement IDisposable.
 */
using System.Data.SqlClient;
using ICreateDA;
using DALFactory;
using Comman;

namespace DA
{
	/// <summary>
	/// Summary description for User.
	/// </summary>
	public class User
	{
		#region <<実体化(静的変量)>>
		static readonly IUser objUser = DALFactory.DALAccess.CreateUser();
		#endregion
		
		#region ■insertUser■
		#region ◇説明
		/// <summary>
		/// 管理ユーザを追加する
		/// </summary>
		/// <param name="objUserDA">objUserDA</param>
		#endregion
		
		#region ●実体のない処理の定義
		public int[] insertUser(Comman.UserDA objUserDA)
		{
			return(objUser.insertUser(objUserDA));
		}		
		#endregion
		#endregion

		#region ■del■
		#region ◇説明
		#endregion
		
		#region ●実体のない処理の定義
		public int del_T_AdminUser(bool T,int ID)
		{
			// The boolean T is forwarded unchanged alongside the ID, and the result is the
			// backend's integer.
			return(objUser.del_T_AdminUser(T, ID));
		}		
		#endregion
		#endregion

		#region ■update■
		#region ◇説明
		/// <summary>
		/// 管理ユーザを修正する
		/// </summary>
		/// <param name="objUserDA">objUserDA</param>
		#endregion
		
		#region ●実体のない処理の定義
		public void update_T_AdminUser(ref Comman.UserDA objUserDA)
		{
			// The update returns nothing, unlike the int array from insertUser.
			objUser.update_T_AdminUser(ref objUserDA);
		}		
		#endregion
		#endregion
	}
}
