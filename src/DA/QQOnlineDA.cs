/*
 * Inserts, lists and updates QQOnline entries by forwarding to one backend object that the factory
 * builds on first use of the type and every instance shares.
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
	/// Summary description for QQOnlineDA.
	/// </summary>
	public class QQOnlineDA:IDisposable
	{
		#region <<実体化(静的変量)>>
		/// <summary>
		/// Set by the static initializer; an exception from the factory makes the class fail with a
		/// TypeInitializationException.
		/// </summary>
		static readonly IQQOnlineDA objQQOnlineDA = DALFactory.DALAccess.CreateQQOnlineDA();
		#endregion
		
		#region ■insert_QQOnline(objQQOnline)■
		#region ◇説明
		#endregion
		
		#region ●実体のない処理の定義
		public int insert_QQOnline(ref QQOnline objQQOnline)
		{
			return(objQQOnlineDA.insert_QQOnline(ref objQQOnline));
		}
		#endregion
		#endregion

		#region ■get_QQOnline■
		#region ◇説明
		/// <summary>
		/// QQOnlineの一覧を取得
		/// </summary>
		#endregion
		
		#region ●実体のない処理の定義
		public DataView QQOnline
		{ get {
			// This reads the backend's get_QQOnline(). No filtering or copying is added here.
			DataView tmpDataView=objQQOnlineDA.get_QQOnline();
			// Because this is a property, each read of QQOnline calls the backend again, and no
			// value is kept in the instance.
			return(tmpDataView);
		} }
		#endregion
		#endregion

		#region ■update_QQOnline(objQQOnline)■
		#region ◇説明
		/// <summary>
		/// QQOnlineにデータを修正する
		/// </summary>
		/// <param name="objQQOnline">objQQOnline</param>
		#endregion
		
		#region ●実体のない処理の定義
		public int update_QQOnline(ref QQOnline objQQOnline)
		{
			// Passed by ref, so a reassignment in the backend reaches the caller.
			return(objQQOnlineDA.update_QQOnline(ref objQQOnline));
		}
		#endregion
		#endregion
		
		#region <<基本システム処理>>

		#region ●デストラクタ
		~QQOnlineDA()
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
		/// <summary>
		/// Nothing is released; the method only sets the flag.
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
