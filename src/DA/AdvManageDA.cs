/*
 * Adds and edits advertisement records by forwarding each call to one backend object, which the
 * factory builds when the type is first used and which every instance shares. The methods keep no
 * state of their own, so instances are interchangeable and disposing one does not affect the
 * others.
 */
using System;
using System.Data.SqlClient;
using ICreateDA;
using DALFactory;
using Comman;

namespace DA
{
	/// <summary>
	/// Summary description for AdvManageDA.
	/// </summary>
	public class AdvManageDA:IDisposable
	{
		#region <<実体化(静的変量)>>
		/// <summary>
		/// Set once when the type is initialized and shared by all instances; an exception from the
		/// factory surfaces as a TypeInitializationException on first use of the class.
		/// </summary>
		static readonly IAdvManageDA objAdvManageDA = DALFactory.DALAccess.CreateAdvManageDA();
		#endregion
		
		#region ■ insert_Advertisement(objAdvManage)■T_00_ADV
		#region ◇説明
		/// <summary>
		/// 広告データを追加する
		/// </summary>
		/// <param name="objAdvManage">objAdvManage</param>
		#endregion
		
		#region ●実体のない処理の定義
		public int insert_Advertisement(ref AdvManage objAdvManage)
		{
			return(objAdvManageDA.insert_Advertisement(ref objAdvManage));
		}
		#endregion
		#endregion

		#region ■ update_Advertisement(objAdvManage)■T_00_ADV
		#region ◇説明
		/// <summary>
		/// 広告データを修正する
		/// </summary>
		/// <param name="objAdvManage">objAdvManage</param>
		#endregion
		
		#region ●実体のない処理の定義
		public int update_Advertisement(ref AdvManage objAdvManage)
		{			
			return(objAdvManageDA.update_Advertisement(ref objAdvManage));
		}
		#endregion
		#endregion
		
		#region <<基本システム処理>>

		#region ●デストラクタ
		~AdvManageDA()
		{
			Dispose(false);
		}
		#endregion

		#region ●IDisposable 実装
		private bool disposed = false;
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
