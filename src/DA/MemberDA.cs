/*
 * Adds, reads and updates member records through one backend object made by the factory on first
 * use of the type and shared by all instances. No per-instance state exists, so disposal only sets
 * a flag.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ICreateDA;
using DALFactory;
using Comman;

namespace DA
{
	/// <summary>
	/// Summary description for MemberDA.
	/// </summary>
	public class MemberDA:IDisposable
	{
		#region <<実体化(静的変量)>>
		static readonly IMemberDA objMemberDA = DALFactory.DALAccess.CreateMemberDA();
		#endregion
		
		#region ■insert_Member(objMember)■
		#region ◇説明
		/// <summary>
		/// 会員データを追加する
		/// </summary>
		/// <param name="objMember">objMember</param>
		#endregion
		
		#region ●実体のない処理の定義
		public int[] insert_Member(ref Member objMember)
		{
			// Returns an int array from the backend instead of a single count, and the member goes
			// by ref.
			return(objMemberDA.insert_Member(ref objMember));
		}
		#endregion
		#endregion

		#region ■Get_T_Member(ID)■メンバー情報修正
		#region ◇説明
		/// <summary>
		/// IDによって、ユーザ情報を取得する
		/// </summary>
		/// <param name="ID">ID</param>
		#endregion
		
		#region ●実体のない処理の定義
		public DataView  Get_T_Member(int ID)
		{
			DataView dvtmp=objMemberDA.Get_T_Member(ID);
			return(dvtmp);
		}		
		#endregion
		#endregion

		#region ■update_T_Member(objMember)■
		#region ◇説明
		/// <summary>
		/// ユーザ情報を修正する
		/// </summary>
		/// <param name="objMember">objMember</param>
		#endregion
		
		#region ●実体のない処理の定義
		public int update_T_Member(ref Member objMember)
		{
			return(objMemberDA.update_T_Member(ref objMember));
		}		
		#endregion
		#endregion

		#region ■update_T_Member_Appearance(objMember)■
		#region ◇説明
		#endregion
		
		#region ●実体のない処理の定義
		/// <summary>
		/// A separate update from update_T_Member; both take the same Member by ref and forward to
		/// distinctly named backend methods.
		/// </summary>
		public int update_T_Member_Appearance(ref Member objMember)
		{
			return(objMemberDA.update_T_Member_Appearance(ref objMember));
		}		
		#endregion
		#endregion
		
		#region <<基本システム処理>>

		#region ●デストラクタ
		~MemberDA()
		{
			Dispose(false);
		}
		#endregion

		#region ●IDisposable 実装
		private bool disposed = false;
		/// <summary>
		/// Suppresses finalization after disposing, so the finalizer does not repeat the work.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Nothing is released in either branch.
		/// </summary>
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
