/*
 * Reads and updates home page content per language by forwarding to one backend object. The
 * factory creates it on first use of the type, every instance shares it, and instances keep no
 * state.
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
	/// Summary description for HomeManageDA.
	/// </summary>
	public class HomeManageDA:IDisposable
	{
		#region <<実体化(静的変量)>>
		/// <summary>
		/// Built once by the static initializer; a failure there surfaces as a
		/// TypeInitializationException.
		/// </summary>
		static readonly IHomeManageDA objHomeManageDA = DALFactory.DALAccess.CreateHomeManageDA();
		#endregion
		
		#region ■T_Home Get_Home(LanguageID)■
		#region ◇説明
		/// <summary>
		/// 指定の言語のHomeのデータを返す
		/// </summary>
		/// <param name="LanguageID">LanguageID</param>
		#endregion

		#region ●コンストラクタ
		public  DataView  Get_Home(int LanguageID)
		{
			// Get_Home selects by language and returns a DataView, while get_Home_Info selects by
			// record ID and returns a DataSet.
			DataView dvtmp=objHomeManageDA.Get_Home(LanguageID);
			return(dvtmp);
		}		
		#endregion
		#endregion
			
		#region ■get_Home_Info■
		/// <summary>
		/// IDによって、指の言語のHomeを読み取る
		/// </summary>
		/// <param name="ID">ID</param>

		#region ●コンストラクタ
		public DataSet get_Home_Info(int ID)
		{
			DataSet dstmp=new DataSet();
			dstmp=objHomeManageDA.get_Home_Info(ID);
			return(dstmp);
		}
		#endregion
		#endregion

		#region ■update_T_Home■
		#region ◇説明
		/// <summary>
		/// Homeを修正する
		/// </summary>
		/// <param name="objHomeManage">objHomeManage</param>
		#endregion
		
		#region ●実体のない処理の定義
		public int update_T_Home(ref HomeManage objHomeManage)
		{
			// The home record is passed by ref, so any reassignment by the backend reaches the
			// caller.
			return(objHomeManageDA.update_T_Home(ref objHomeManage));
		}		
		#endregion
		#endregion
		
		#region <<基本システム処理>>

		#region ●デストラクタ
		~HomeManageDA()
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
