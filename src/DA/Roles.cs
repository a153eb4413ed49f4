/*
 * Inserts, updates and deletes admin roles through one static backend object built by the factory
 * on first use, and does not implement IDisposable.
 */
using System.Data.SqlClient;
using ICreateDA;
using DALFactory;
using Comman;

namespace DA
{
	/// <summary>
	/// Summary description for Roles.
	/// </summary>
	public class Roles
	{
		#region <<実体化(静的変量)>>
		static readonly IRoles objRoles = DALFactory.DALAccess.CreateRoles();
		#endregion
		
		#region ■insert■
		#region ◇説明
		#endregion
		
		#region ●実体のない処理の定義
		public int[] insert_T_AdminRole(ref RoleDA objRoleDA)
		{
			return(objRoles.insert_T_AdminRole(ref objRoleDA));
		}
		#endregion
		#endregion

		#region ■update■
		#region ◇説明
		#endregion
		
		#region ●実体のない処理の定義
		/// <summary>
		/// The boolean T is forwarded unchanged; this update returns nothing, while insert returns
		/// an int array and delete an int.
		/// </summary>
		public void update_T_AdminRole(ref RoleDA objRoleDA,bool T)
		{
			objRoles.update_T_AdminRole(ref objRoleDA, T);
		}
		#endregion
		#endregion

		#region ■del■
		#region ◇説明
		/// <summary>
		/// T_AdminRoleからデータを削除する
		/// </summary>
		/// <param name="T">T</param>
		/// <param name="ID">ID</param>
		#endregion
		
		#region ●実体のない処理の定義
		public int del_T_AdminRole(bool T,int ID)
		{
			return(objRoles.del_T_AdminRole(T, ID));
		}		
		#endregion
		#endregion
	}
}
