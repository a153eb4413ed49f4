/*
 * Passes page and template lookups to one backend object, which a factory creates on first use and
 * all instances share. Most methods return the backend's DataSet or string as is. Only get_T_List
 * pages: it copies the backend's RecordCount into this instance under a lock on the shared
 * backend, so RecordCount reads 0 until that method has run on the instance. Dispose and the
 * finalizer set a disposed flag and release nothing.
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
	/// Summary description for UI.
	/// </summary>
	public class UIDA:IDisposable
	{
		#region <<実体化(静的変量)>>
		/// <summary>
		/// Created during type initialization; also the lock object for get_T_List.
		/// </summary>
		static readonly IUIDA objUIDA = DALFactory.DALAccess.CreateUIDA();
		#endregion
		

		#region ●RecordCount■
		private int pRecordCount=0;
		/// <summary>
		/// Changes only when get_T_List runs on this instance; other methods leave it as it was.
		/// </summary>
		public int RecordCount
		{			
			get{return pRecordCount; }
		}

		#endregion


		#region ■対象テーブルの名前と対象IDによって、対象IDのデータを返す■
		#region ◇説明
		/// <summary>
		/// 対象テーブルの名前と対象IDによって、対象IDのデータを返す。
		/// </summary>
		/// <param name="TableName">TableName</param>
		/// <param name="ID">ID</param>
		#endregion

		#region ●コンストラクタ
		public DataSet GetTableById(string TableName,int ID)
		{
			DataSet dstmp=new DataSet();
			dstmp=objUIDA.GetTableById(TableName, ID);
			return(dstmp);
		}
		#endregion
		#endregion
		#region ■ get_T_Config_Template■
		#region ◇説明
		///<summary>
		/// ajと問い合わせるに基づいて、ページを表示する
		///</summary>
		#endregion

		#region ●実体のない処理の定義
		public DataSet  get_T_Config_Template(int LanguageID)
		{
			DataSet dstmp=new DataSet();
			dstmp=objUIDA.get_T_Config_Template(LanguageID);
			return(dstmp);
		}	
		#endregion
		#endregion
		#region ■ get_T_Config_Language_Template■
		#region ◇説明
		///<summary>
		/// ajと問い合わせるに基づいて、ページを表示する
		///</summary>
		#endregion

		#region ●実体のない処理の定義
		public DataSet  get_T_Config_Language_Template(int LanguageID)
		{
			DataSet dstmp=new DataSet();
			dstmp=objUIDA.get_T_Config_Language_Template(LanguageID);
			return(dstmp);
		}	
		#endregion
		#endregion
		#region ■ get_T_SysMenu_Template■編輯投稿
		#region ◇説明
		///<summary>
		/// ajと問い合わせるに基づいて、ページを表示する
		///</summary>
		#endregion

		#region ●実体のない処理の定義
		public DataSet  get_T_SysMenu_Template(int LanguageID,int MenuType)
		{
			DataSet dstmp=new DataSet();
			dstmp=objUIDA.get_T_SysMenu_Template(LanguageID,MenuType);
			return(dstmp);
		}	
		#endregion
		#endregion
		#region ■ get_T_SysPageType_Template■Title
		#region ◇説明
		///<summary>
		/// ajと問い合わせるに基づいて、ページを表示する
		///</summary>
		#endregion

		#region ●実体のない処理の定義
		public string  get_T_SysPageType_Template(int PageType)
		{
			// Returns a single string for the page type, not a DataSet.
			return(objUIDA.get_T_SysPageType_Template(PageType));
		}	
		#endregion
		#endregion
		#region ■get_T_List(Table, ColoumList, PageSize, Page, Filter, Order)■
		#region ◇説明
		///<summary>
		/// ajと問い合わせるに基づいて、ページを表示する
		///</summary>
		#endregion

		#region ●実体のない処理の定義
		public DataSet  get_T_List(string Table,string ColoumList,int PageSize,int Page,string Filter,string Order)
		{
			DataSet dstmp=new DataSet();
			// The lock keeps another get_T_List call, from any instance, from running between the
			// query and the read of the backend's count, so the value stored here is this call's.
			lock(objUIDA)
			{
				dstmp=objUIDA.get_T_List(Table, ColoumList, PageSize, Page, Filter, Order);
				pRecordCount=objUIDA.RecordCount;
			}
			return(dstmp);
		}	
		#endregion
		#endregion
		#region ■get_T_SysMenu_CateID(LanguageID, PageType, Code)■
		#region ◇説明
		#endregion

		#region ●実体のない処理の定義
		/// <summary>
		/// Takes a page type and a string code, whereas the Code overload of get_T_SysMenu_Template
		/// takes only language and code.
		/// </summary>
		public DataSet  get_T_SysMenu_CateID(int LanguageID,int PageType,string Code)
		{
			DataSet dstmp=new DataSet();
			dstmp=objUIDA.get_T_SysMenu_CateID(LanguageID, PageType, Code);
			return(dstmp);
		}	
		#endregion
		#endregion
		#region ■get_Template_Address(LanguageID)■
		#region ◇説明
		///<summary>
		/// 指定の言語のテンプレートが格納されているパース取得
		///</summary>
		#endregion

		#region ●実体のない処理の定義
		public string get_Template_Address(int LanguageID)
		{
			return(objUIDA.get_Template_Address(LanguageID));
		}	
		#endregion
		#endregion
		#region ■ get_T_SysMenu_Template(Code)■編輯Menu
		#region ◇説明
		#endregion

		#region ●実体のない処理の定義
		/// <summary>
		/// Overload of get_T_SysMenu_Template that is picked when the second argument is a string
		/// rather than the int menu type.
		/// </summary>
		public DataSet  get_T_SysMenu_Template(int LanguageID,string Code)
		{
			DataSet dstmp=new DataSet();
			dstmp=objUIDA.get_T_SysMenu_Template(LanguageID,Code);
			return(dstmp);
		}	
		#endregion
		#endregion
		#region <<基本システム処理>>

		#region ●デストラクタ
		~UIDA()
		{
			Dispose(false);
		}
		#endregion

		#region ●IDisposable 実装
		private bool disposed = false;
		public void Dispose()
		{
			Dispose(true);
			// Stops the finalizer from running after an explicit Dispose.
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
