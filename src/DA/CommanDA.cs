/*
 * Each query or command method forwards its call to one backend object. A factory creates that
 * object when the class is first used, and all instances and threads share it. Most methods return
 * the backend's DataView, DataSet, string, int or bool unchanged. The paging methods (the
 * get_T_List overloads, Get_T_AdminLogInfo and Get_T_AdminOptInfo) also copy the backend's
 * RecordCount into this instance under a lock on the shared backend. So callers call a paging
 * method first, then read RecordCount on the same instance. Dispose and the finalizer set a
 * disposed flag and release nothing else.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ICreateDA;
using DALFactory;
using Comman;

namespace DA
{
	public class CommanDA:IDisposable
	{
		#region <<実体化(静的変量)>>
		/// <summary>
		/// Created once during type initialization and shared by every CommanDA instance; if the
		/// factory call throws, any later use of the class fails with TypeInitializationException.
		/// It also serves as the lock object for the paging methods.
		/// </summary>
		static readonly ICommanDA objCommanDA = DALFactory.DALAccess.CreateCommanDA();
		#endregion

		#region <<処理フィールドの定義>>
		/// <summary>
		/// Per-instance copy of the total row count; it stays 0 until a paging method runs on this
		/// instance, and each paging call overwrites it.
		/// </summary>
		private int pRecordCount; 
		/// <summary>
		/// Read this after a paging call on the same instance; methods that do not page leave it
		/// unchanged, so it keeps the count from the last paging call.
		/// </summary>
		public int RecordCount
		{			
			get{return pRecordCount; }
		}
		#endregion
		
		#region ■Get_T_AdminMenu■		
		public DataView Get_T_AdminMenu()
		{
			return(objCommanDA.Get_T_AdminMenu());
		}
		#endregion

		#region ■Get_T_AdminRole■
		public DataView Get_T_AdminRole(int ID)
		{
			return(objCommanDA.Get_T_AdminRole(ID));
		}	
		#endregion

		#region ■Get_T_SysMenu■
		public DataView Get_T_SysMenu(int SelectType)
		{
			return(objCommanDA.Get_T_SysMenu(SelectType));
		}	
		#endregion

		#region ■Get_T_SysMenuByID■
		public DataView Get_T_SysMenuByID(int ID)
		{
			return(objCommanDA.Get_T_SysMenuByID(ID));
		}
		#endregion
				
		#region ■Get_T_AdminUser■
		public DataView Get_T_AdminUser(int ID)
		{
			return(objCommanDA.Get_T_AdminUser(ID));
		}
		#endregion
	
		#region ■GetConfig( )■
		/// <summary>
		/// Returns the backend's typed list directly rather than a DataView.
		/// </summary>
		public System.Collections.Generic.List<configDA> Get_T_Config()
		{
			return(objCommanDA.Get_T_Config());
		}
		#endregion

		#region ■Get_T_SysPageType■ページタイプ取得
		public DataView  Get_T_SysPageType()
		{
			DataView dvtmp=objCommanDA.Get_T_SysPageType();
			return(dvtmp);
		}	
		#endregion

		#region ■DataView Get_T_SysMenuType()■
		public DataView Get_T_SysMenuType()
		{
			DataView tmpDataView=objCommanDA.Get_T_SysMenuType();
			return(tmpDataView);
		}
		#endregion
		#region ■get_T_List■編輯内容一覧　テンプレート管理
		#region ◇説明
		///<summary>
		/// ajと問い合わせるに基づいて、ページを表示する
		///</summary>
		#endregion

		#region ●実体のない処理の定義
		public DataView  get_T_List( int intPage, int intPageSize, string TableName, int cateID, string ord)
		{
			DataView dvtmp;
			// The lock spans both the query and the read of the backend's RecordCount, so no other
			// paging call made through these locked methods, from any instance, can run in between
			// and leave its own count to be copied here.
			lock(objCommanDA)
			{
				dvtmp=objCommanDA.get_T_List( intPage, intPageSize, TableName, cateID, ord);
				// Copying into the instance field lets the caller read the count later without
				// touching the shared backend again.
				pRecordCount=objCommanDA.RecordCount;
			}
			return(dvtmp);
		}	
		#endregion
		#endregion	
		#region ■get_T_List■
		#region ◇説明
		#endregion

		#region ●実体のない処理の定義
		/// <summary>
		/// Same lock-and-copy paging flow as the overload above, without the category argument.
		/// </summary>
		public DataView  get_T_List( int intPage, int intPageSize, string TableName, string ord)
		{
			DataView dvtmp;
			lock(objCommanDA)
			{
				dvtmp=objCommanDA.get_T_List( intPage, intPageSize, TableName, ord);
				pRecordCount=objCommanDA.RecordCount;
			}
			return(dvtmp);
		}	
		#endregion
		#endregion
		#region ■get_T_List■
		#region ◇説明
		#endregion

		#region ●実体のない処理の定義
		/// <summary>
		/// Same paging flow, filtered by category but with no ordering argument.
		/// </summary>
		public DataView  get_T_List( int intPage, int intPageSize, string TableName,int cateID)
		{
			DataView dvtmp;
			lock(objCommanDA)
			{
				dvtmp=objCommanDA.get_T_List( intPage, intPageSize, TableName, cateID);
				pRecordCount=objCommanDA.RecordCount;
			}
			return(dvtmp);
		}	
		#endregion
		#endregion
		#region ■get_T_List■
		#region ◇説明
		#endregion

		#region ●実体のない処理の定義
		/// <summary>
		/// Same paging flow with only page, page size and table.
		/// </summary>
		public DataView  get_T_List( int intPage, int intPageSize, string TableName)
		{
			DataView dvtmp;
			lock(objCommanDA)
			{
				dvtmp=objCommanDA.get_T_List( intPage, intPageSize, TableName);
				pRecordCount=objCommanDA.RecordCount;
			}
			return(dvtmp);
		}	
		#endregion
		#endregion
		#region ■get_T_10_List■
		#region ◇説明
		#endregion

		#region ●実体のない処理の定義
		public DataView  get_T_10_List( int ID)
		{
			DataView dvtmp=objCommanDA.get_T_10_List( ID);
			return(dvtmp);
		}	
		#endregion
		#endregion
		#region ■get_T_80_gBook(ID)■
		#region ◇説明
		#endregion

		#region ●実体のない処理の定義
		public DataView  get_T_80_gBook(int ID)
		{
			DataView dvtmp=objCommanDA.get_T_80_gBook(ID);
			return(dvtmp);
		}	
		#endregion
		#endregion

		#region ■Get_T_00_Info■編輯内容
		#region ◇説明
		/// <summary>
		/// cateIDに基づいて、対象のコンテンツページを取得
		/// </summary>
		/// <param name="cateID">cateID</param>
		#endregion
		
		#region ●実体のない処理の定義
		public DataView Get_T_00_Info(int cateID)
		{
			DataView tmpDataView=objCommanDA.Get_T_00_Info(cateID);
			return(tmpDataView);
		}
		#endregion
		#endregion	
		#region ■GetTableById(TableName,ID)■
		#region ◇説明
		/// <summary>
		/// 返す対象  
		/// </summary>
		/// <param name="TableName">TableName</param>
		/// <param name="ID">対象ID</param>
		#endregion

		#region ●実体のない処理の定義
		public DataView GetTableById(string TableName,int ID)
		{
			// Unlike UIDA.GetTableById, this returns a DataView rather than a DataSet.
			DataView dvtmp=objCommanDA.GetTableById(TableName, ID);
			return(dvtmp);
		}
		#endregion
		#endregion
		#region ■memberLogin(UserName, PassWord)■
		#region ◇説明
		/// <summary>
		/// 会員ログイン
		/// </summary>
		/// <param name="UserName">UserName</param>
		#endregion

		#region ●実体のない処理の定義
		public int memberLogin(string UserName,string PassWord)
		{
			// The integer result is passed back unchanged; its meaning is set by the backend.
			return(objCommanDA.memberLogin(UserName, PassWord));
		}
		#endregion
		#endregion

		#region ■画面単動的なSQL文DynamicSql■
		#region ◇説明
		///<summary>
		/// ajと問い合わせるに基づいて、ページを表示する
		///</summary>
		#endregion

		#region ●実体のない処理の定義
		public DataSet  DynamicSql(string SqlStr)
		{
			DataSet dstmp=new DataSet();
			dstmp=objCommanDA.DynamicSql(SqlStr);
			return(dstmp);
		}
		#endregion
		#endregion
		
		#region ■DynamicSql(TableName, ReturnStr, SelectStr, value)■
		#region ◇説明
		/// <summary>
		/// 取得Returnstrの値
		/// </summary>
		/// <param name="TableName">テーブル名</param>
		/// <param name="ReturnStr">返却値コラム</param>
		/// <param name="SelectStr">条件コラム</param>
		/// <param name="value">条件値</param>
		#endregion

		#region ●コンストラクタ
		public string DynamicSql(string TableName,string ReturnStr,string SelectStr,string value)
		{
			// Returns the backend's string result as is; this overload does not page, so
			// RecordCount is untouched.
			return(objCommanDA.DynamicSql(TableName, ReturnStr, SelectStr, value));
		}
		#endregion
		#endregion

		#region ■動的なSQL文を実行する■
		#region ◇説明
		/// <summary>
		/// 動的なSQL文を実行する
		/// </summary>
		/// <param name="SqlStr">SqlStr</param>
		/// <param name="currentPage">currentPage</param>
		/// <param name="pageSize">pageSize</param>
		#endregion

		#region ●コンストラクタ
		public DataSet DynamicSql(string SqlStr,int currentPage,int pageSize)
		{
			DataSet dstmp=new DataSet();
			dstmp=objCommanDA.DynamicSql(SqlStr, currentPage, pageSize);
			return(dstmp);
		}
		#endregion
		#endregion

		#region ■画面単動的なSQL文DynamicExecuteSql■
		#region ◇説明
		///<summary>
		/// ajと問い合わせるに基づいて、ページを表示する
		///</summary>
		#endregion

		#region ●実体のない処理の定義
		public void DynamicExecuteSql(string SqlStr)
		{
			// Runs the statement through the backend; the caller receives no result value back.
			objCommanDA.DynamicExecuteSql(SqlStr);
		}
		#endregion
		#endregion

		#region ■システムのログを取得する
		#region ◇説明
		/// <summary>
		/// 指定の件数でシステムのログを取得する
		/// </summary>
		/// <param name="CurrentPage">CurrentPage</param>
		/// <param name="PageSize">PageSize</param>
		#endregion

		#region ●コンストラクタ
		public DataView Get_T_AdminLogInfo(int CurrentPage,int PageSize)
		{
			DataView dvtmp;
			lock(objCommanDA)
			{
				// Same lock-and-copy pattern as get_T_List, so RecordCount afterwards holds the
				// backend's count for this log query.
				dvtmp=objCommanDA.Get_T_AdminLogInfo(CurrentPage, PageSize);
				pRecordCount=objCommanDA.RecordCount;
			}
			return(dvtmp);
		}
		#endregion
		#endregion

		#region ■システムのログをおす
		#region ◇説明
		/// <summary>
		/// システムのログを削除する
		/// </summary>
		/// <param name="DelAll">IDすべてfalseは、指定のIDのみ削除true</param>
		/// <param name="AdminID">ログインID</param>
		/// <param name="ArrID">ArrID</param>
		#endregion

		#region ●コンストラクタ
		public bool Del_T_AdminLogInfo(bool DelAll,long AdminID,string ArrID)
		{
			// Passes all three arguments straight through without a lock, since no count is
			// copied.
			return(objCommanDA.Del_T_AdminLogInfo(DelAll,AdminID,ArrID));
		}
		#endregion
		#endregion

		#region ■動作ログを取得する
		#region ◇説明
		/// <summary>
		/// 動作ログを取得する
		/// </summary>
		/// <param name="CurrentPage">CurrentPage</param>
		/// <param name="PageSize">PageSize</param>
		#endregion

		#region ●コンストラクタ
		public DataView Get_T_AdminOptInfo(int CurrentPage,int PageSize)
		{
			DataView dvtmp;
			lock(objCommanDA)
			{
				// Same lock-and-copy pattern, so RecordCount afterwards reflects this query on the
				// operation log.
				dvtmp=objCommanDA.Get_T_AdminOptInfo(CurrentPage, PageSize);
				pRecordCount=objCommanDA.RecordCount;
			}
			return(dvtmp);
		}
		#endregion
		#endregion

		#region ■動作ログをおす
		#region ◇説明
		/// <summary>
		/// 動作ログをおす
		/// </summary>
		/// <param name="DelAll">IDすべてfalseは、指定のIDのみ削除true</param>
		/// <param name="ArrID">ArrID</param>
		#endregion

		#region ●コンストラクタ
		public bool Del_T_AdminOpt(bool DelAll,string ArrID)
		{
			return(objCommanDA.Del_T_AdminOpt(DelAll, ArrID));
		}
		#endregion
		#endregion

		#region ■データベースみたいなを考察する■
		#region ◇説明
		/// <summary>
		/// データベースみたいなを考察する
		/// </summary>
		/// <param name="SqliIf">是非のSqlite(ok).一応、一致しない用</param>
		#endregion

		#region ●コンストラクタ
		public string SqlAdatpter(bool SqliIf)
		{
			// The bool and int overloads both return the backend's string; overload resolution
			// picks one by argument type, so passing true and passing 1 reach different backend
			// methods.
			return(objCommanDA.SqlAdatpter(SqliIf));
		}
		#endregion
		#endregion

		#region ■SqlAdatpter(SqliIf)■
		#region ◇説明
		/// <param name="SqliIf">SqliIf</param>
		#endregion

		#region ●コンストラクタ
		public string SqlAdatpter(int SqliIf)
		{
			return(objCommanDA.SqlAdatpter(SqliIf));
		}
		#endregion
		#endregion

		#region ■整列方式を考察する■
		#region ◇説明
		/// <summary>
		/// 整列方式を考察する
		/// </summary>
		/// <param name="Sorting">Sorting</param>
		#endregion

		#region ●コンストラクタ
		public string TranSort(string Sorting)
		{
			// Returns the backend's string for the given sort text unchanged.
			return(objCommanDA.TranSort(Sorting));
		}
		#endregion
		#endregion

		#region <<基本システム処理>>

		#region ●デストラクタ
		/// <summary>
		/// Runs only if Dispose was not called, since Dispose suppresses finalization; passing
		/// false marks the call as coming from the finalizer.
		/// </summary>
		~CommanDA()
		{
			Dispose(false);
		}
		#endregion

		#region ●IDisposable 実装
		private bool disposed = false;
		public void Dispose()
		{
			Dispose(true);
			// Tells the runtime the finalizer need not run for this instance once it has been
			// disposed explicitly.
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Sets the flag on every call; a second call finds disposed already true and skips the
		/// inner block.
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
