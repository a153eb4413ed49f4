/*
 * Forwards template queries and edits to one backend object, which a factory creates on first use
 * and all instances share. The paged query copies the backend's RecordCount into this instance
 * under a lock on that backend, so read RecordCount after calling Get_T_Template. The insert,
 * update and delete calls pass the Template by ref, so whatever the backend assigns to that
 * reference is seen by the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ICreateDA;
using DALFactory;
using Comman;

namespace DA
{

	public class TemplateDA :IDisposable
	{
		#region <<実体化(静的変量)>>
		/// <summary>
		/// Shared by every instance and used as the lock object; a factory failure makes the class
		/// unusable through TypeInitializationException.
		/// </summary>
		static readonly ITemplateDA objTemplateDA = DALFactory.DALAccess.CreateTemplateDA();
		#endregion

		#region <<処理フィールドの定義>>
		private int pRecordCount=0; 
		public int RecordCount
		{
			get{return pRecordCount; }
		}

		#endregion
		#region ■Get_T_Template(PageNo, PageSize, TypeId)■テンプレートの種類を取得
		#region ◇説明
		/// <summary>
		/// TypeId によって、テンプレートの種類を取得する
		/// </summary>
		#endregion

		#region ●実体のない処理の定義
		public DataView Get_T_Template(int CurrentPage,int PageSize,string TypeId)
		{			
			DataView dvtmp;
			lock(objTemplateDA)
			{
				dvtmp=objTemplateDA.Get_T_Template(CurrentPage, PageSize, TypeId);
				// Copied inside the lock so the count is the one this query left, not one from a
				// concurrent Get_T_Template call.
				pRecordCount=objTemplateDA.RecordCount;
			}
			return(dvtmp);
		}
		#endregion
		#endregion
		#region ■update_T_Template(objTemplate)■
		#region ◇説明
		/// <summary>
		/// テンプレートにデータを修正する
		/// </summary>
		/// <param name="objTemplate">objTemplate</param>
		#endregion
		
		#region ●実体のない処理の定義
		public int update_T_Template(ref Template objTemplate)
		{
			return(objTemplateDA.update_T_Template(ref objTemplate));
		}
		#endregion
		#endregion
		#region ■insert_T_Template(objTemplate)■
		#region ◇説明
		/// <summary>
		/// テンプレートにデータを追加する
		/// </summary>
		/// <param name="objTemplate">objTemplate</param>
		#endregion
		
		#region ●実体のない処理の定義
		public int insert_T_Template(ref Template objTemplate)
		{
			return(objTemplateDA.insert_T_Template(ref objTemplate));
		}
		#endregion
		#endregion
		#region ■del_T_Template(objTemplate)■
		#region ◇説明
		/// <summary>
		/// テンプレートにデータを削除する
		/// </summary>
		/// <param name="objTemplate">objTemplate</param>
		#endregion
		
		#region ●実体のない処理の定義
		public int del_T_Template(ref Template objTemplate)
		{
			return(objTemplateDA.del_T_Template(ref objTemplate));
		}
		#endregion
		#endregion

		#region <<基本システム処理>>

		#region ●デストラクタ
		~TemplateDA()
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
