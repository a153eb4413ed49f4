/*
 * Adds, edits, moves and deletes system menu entries by forwarding to one backend object that the
 * factory builds on first use of the type and every instance shares. Each method returns the
 * backend's integer unchanged, and the dispose methods only set a flag.
 */
using System;
using System.Data.SqlClient;
using ICreateDA;
using DALFactory;
using Comman;

namespace DA
{
	/// <summary>
	/// Summary description for SysMenu.	
	/// </summary>
	public class SysMenu : IDisposable
	{
		#region <<実体化(静的変量)>>
		/// <summary>
		/// Set by the static initializer; if the factory throws, any use of SysMenu fails with a
		/// TypeInitializationException.
		/// </summary>
		static readonly ISysMenu objSysMenu = DALFactory.DALAccess.CreateSysMenu();
		#endregion
		
		#region ■SysMenu insert_T_SysMenu(objSysMenuDA)■
		#region ◇説明
		/// <summary>
		/// T_SysMenuにデータを追加する
		/// </summary>
		/// <param name="objSysMenuDA">objSysMenuDA</param>
		#endregion
		
		#region ●実体のない処理の定義
		public int insert_T_SysMenu(ref SysMenuDA objSysMenuDA)
		{
			// The menu record goes by ref, so a reassignment made by the backend reaches the
			// caller.
			return(objSysMenu.insert_T_SysMenu(ref objSysMenuDA));
		}
		#endregion
		#endregion

		#region ■SysMenu update_T_SysMenu(objSysMenu)■
		#region ◇説明
		/// <summary>
		/// T_SysMenuを修正する
		/// </summary>
		/// <param name="objSysMenuDA">objSysMenuDA</param>
		#endregion
		
		#region ●実体のない処理の定義
		public int update_T_SysMenu(ref SysMenuDA objSysMenuDA)
		{
			return(objSysMenu.update_T_SysMenu(ref objSysMenuDA));
		}
		#endregion
		#endregion

		#region ■SysMenu move_T_SysMenu(objSysMenu)■
		#region ◇説明
		/// <summary>
		/// T_SysMenuを移動させる
		/// </summary>
		/// <param name="intMoveType">intMoveType</param>
		/// <param name="strCode">strCode</param>
		/// <param name="intLanguageID">intLanguageID</param>
		#endregion
		
		#region ●実体のない処理の定義
		public int move_T_SysMenu(int intMoveType, string strCode, int intLanguageID)
		{
			// Moves by code string and language rather than numeric ID; the move type is an
			// integer forwarded as given.
			return(objSysMenu.move_T_SysMenu(intMoveType, strCode, intLanguageID));
		}
		#endregion
		#endregion

		#region ■SysMenu del_T_SysMenu(intID, intDelType)■
		#region ◇説明
		/// <summary>
		/// T_SysMenuからデータを削除する
		/// </summary>
		/// <param name="intID">intID</param>
		/// <param name="intDelType">intDelType</param>
		#endregion

		#region ●実体のない処理の定義
		public int del_T_SysMenu(int intID,int intDelType)
		{
			// intDelType is passed through without checking its value.
			return(objSysMenu.del_T_SysMenu(intID,intDelType));
		}
		#endregion
		#endregion		
				 	
		#region <<基本システム処理>>

		#region ●デストラクタ
		~SysMenu()
		{
			Dispose(false);
		}
		#endregion

		#region ●IDisposable 実装
		private bool disposed = false;
		/// <summary>
		/// Suppresses finalization afterwards, so the finalizer does not run for an explicitly
		/// disposed object.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		public void Dispose(bool disposing)
		{
			if(!disposed)
			{
				if (disposing)
				{
				}
			}
			disposed = true;
		}
		#endregion

		#endregion
	}
}
