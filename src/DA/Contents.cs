/*
 * Writes content records, including ordering, flags, deletions, links, pictures, downloads,
 * products, configuration, guestbook entries, feedback, Q&A and info lists. Each call is forwarded
 * to one backend object that the factory builds on first use of the type and that all instances
 * share. Nothing is kept per instance. Twelve of the methods take their record by ref, so whatever
 * the backend assigns to that parameter reaches the caller's variable.
 */
using System;
using System.Data.SqlClient;
using ICreateDA;
using DALFactory;
using Comman;


namespace DA
{
	public class Contents:IDisposable
	{
		#region <<実体化(静的変量)>>
		/// <summary>
		/// Static and shared; a factory failure makes every member of Contents fail with a
		/// TypeInitializationException.
		/// </summary>
		static readonly IContents objContents = DALFactory.DALAccess.CreateContents();
		#endregion
		
		#region ■Update_List_Operation(ID, Table, Value, Type)■
		#region ◇説明
		/// <summary>
		/// Value=0時は、処理なし
		/// Value=1時は、上げる
		/// Value=2時は、下げる
		/// </summary>
		/// <param name="ID">ID</param>
		/// <param name="Table">テーブル名</param>
		/// <param name="Value">Value</param>
		/// <param name="Type">IsPass、IsTop、IsStatic等</param>
		#endregion

		#region ●コンストラクタ
		public int Update_List_Operation(int ID,string Table,int Value,string Type)
		{
			// The table name and Type string are forwarded unchanged; for example
			// Update_List_Operation(7, "T", 1, "IsTop") passes those four values as given and
			// returns the backend's integer.
			return(objContents.Update_List_Operation(ID, Table, Value, Type));			
		}
		#endregion
		#endregion
		#region ■del■
		#region ◇説明
		/// <summary>
		/// 任意テーブル、任意IDによってデータを削除
		/// </summary>
		/// <param name="Table">Table</param>
		/// <param name="ID">ID</param>
		#endregion

		#region ●コンストラクタ
		public int del_List(string Table,string ID)
		{
			// The ID is a string here, unlike the integer IDs elsewhere, and is forwarded without
			// parsing.
			return(objContents.del_List(Table, ID));
		}		
		#endregion
		#endregion

		#region ■update_Link(objLinkListDA)■
		#region ◇説明
		/// <summary>
		/// リンクを修正する
		/// </summary>
		/// <param name="objLinkListDA">objLinkListDA</param>
		#endregion

		#region ●コンストラクタ
		public int update_Link(ref LinkListDA objLinkListDA)
		{
			return(objContents.update_Link(ref objLinkListDA));
		}
		#endregion
		#endregion

		#region ■update_Listorder(TableName, ID, OrderID, cateID, ord, IsTop)■
		#region ◇説明
		/// <summary>
		/// 任意テーブルの記録の順番を修正
		/// </summary>
		/// <param name="TableName">テーブル名</param>
		/// <param name="ID">修正IDのデータは</param>
		/// <param name="OrderID">ordの方向の位置</param>
		#endregion
		
		#region ●実体のない処理の定義
		public void update_ListOrder(string TableName,int ID,int OrderID,int cateID,int ord,bool IsTop)
		{
			// Returns nothing, so the caller gets no count of moved rows; IsTop and ord are
			// forwarded as given.
			objContents.update_ListOrder(TableName, ID, OrderID, cateID, ord, IsTop);			
		}
		#endregion
		#endregion

		#region ■画像編集する update_T_25_PicList(objPicList)■
		#region ◇説明
		#endregion
		
		#region ●実体のない処理の定義
		public int update_T_25_PicList(ref PicListDA objPicListDA)
		{
			// The picture record goes by ref, so if the backend assigns a new object to the
			// parameter, the caller's variable points to it afterwards.
			return(objContents.update_T_25_PicList(ref objPicListDA));
		}
		#endregion
		#endregion

		#region ■ファイルダウンロード処理する update_T_30_Download(objloadList)■
		#region ◇説明
		#endregion
		
		#region ●実体のない処理の定義
		public int update_T_30_Download(ref loadListDA objloadListDA)
		{
			return(objContents.update_T_30_Download(ref objloadListDA));
		}
		#endregion
		#endregion

		#region ■Production Edit update_T_20_Product(objProductDA)■Card
		#region ◇説明
		/// <summary>
		/// T_20_Productにデータを修正する
		/// </summary>
		/// <param name="objProductDA">objProductDA</param>
		#endregion
		
		#region ●実体のない処理の定義
		public int update_T_20_Product(ref ProductDA objProductDA)
		{		
			return(objContents.update_T_20_Product(ref objProductDA));
		}
		#endregion
		#endregion

		#region ■update_T_Config(objconfigDA)■
		#region ◇説明
		/// <summary>
		/// T_Configにデータを修正する
		/// </summary>
		/// <param name="objconfigDA">objconfigDA</param>
		#endregion

		#region ●実体のない処理の定義
		public int update_T_Config(ref configDA objconfigDA)
		{	
			return(objContents.update_T_Config(ref objconfigDA));
		}
		#endregion
		#endregion

		#region ■insert_T_80_gBook(objLeaveWordDA)■
		#region ◇説明
		/// <summary>
		/// T_80_gBookにデータを追加する
		/// </summary>
		/// <param name="objLeaveWordDA">objLeaveWordDA</param>
		#endregion
		
		#region ●実体のない処理の定義
		public int insert_T_80_gBook(ref LeaveWordDA objLeaveWordDA)
		{		
			// Guestbook and feedback inserts take the same LeaveWordDA type and differ only in
			// which backend method receives it.
			return(objContents.insert_T_80_gBook(ref objLeaveWordDA));
		}
		#endregion
		#endregion

		#region ■insert_T_85_Feedback(objLeaveWordDA)■
		#region ◇説明
		/// <summary>
		/// T_85_Feedbackにデータを追加する
		/// </summary>
		/// <param name="objLeaveWordDA">objLeaveWordDA</param>
		#endregion
		
		#region ●実体のない処理の定義
		public int insert_T_85_Feedback(ref LeaveWordDA objLeaveWordDA)
		{		
			return(objContents.insert_T_85_Feedback(ref objLeaveWordDA));
		}
		#endregion
		#endregion
	

		#region ■insert_T_70_QA(objQA)■
		#region ◇説明
		/// <summary>
		/// T_70_QAにデータを追加する
		/// </summary>
		/// <param name="objQA">objQA</param>
		#endregion
		
		#region ●実体のない処理の定義
		public int insert_T_70_QA(ref QA objQA)
		{		
			// Insert and update for Q&A share the QA type, and both return the backend's integer
			// unchanged.
			return(objContents.insert_T_70_QA(ref objQA));
		}
		#endregion
		#endregion
		#region ■update_T_70_QA(objQA)■
		#region ◇説明
		/// <summary>
		/// T_70_QAにデータを修正する
		/// </summary>
		/// <param name="objQA">objQA</param>
		#endregion
		
		#region ●実体のない処理の定義
		public int update_T_70_QA(ref QA objQA)
		{		
			return(objContents.update_T_70_QA(ref objQA));
		}
		#endregion
		#endregion


		#region Dispose
		~Contents()
		{
			Dispose(false);
		}

		private bool disposed = false;
		/// <summary>
		/// Hands off to the shared routine and then suppresses finalization, so a disposed object
		/// skips the finalizer.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Holds no resources; it only marks the object disposed, and repeated calls change nothing
		/// further.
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
		
		#region ■insert_Info■
		#region ◇説明
		/// <summary>
		/// T_00_Infoにデータを追加する
		/// </summary>
		/// <param name="objInfoDA">objInfoDA</param>
		#endregion
		
		#region ●実体のない処理の定義
		public int[] insert_Info( ref InfoDA objInfoDA)
		{
			// Returns an int array from the backend rather than a single value, and the record is
			// passed by ref.
			return(objContents.insert_Info( ref objInfoDA));
		}
		#endregion
		#endregion

		#region ■addInfoList■
		#region ◇説明
		#endregion
		
		#region ●実体のない処理の定義
		public int[] addInfoList(InfoListDA objInfoListDA)
		{
			// Takes the list record by value, unlike updateInfoList below, so a reassignment of
			// the parameter inside the backend does not reach the caller's variable.
			return(objContents.addInfoList(objInfoListDA));
		}
		#endregion
		#endregion

		#region ■updateInfoList■
		#region ◇説明
		#endregion
		
		#region ●実体のない処理の定義
		public int updateInfoList(ref InfoListDA objInfoListDA)
		{
			return(objContents.updateInfoList(ref objInfoListDA));
		}
		#endregion
		#endregion

		#region ■update_gBook■
		#region ◇説明
		#endregion
		
		#region ●実体のない処理の定義
		public int update_LeaveWord(ref LeaveWordDA objLeaveWordDA)
		{
			// Forwards the entry by ref to the backend's update_LeaveWord and returns its integer.
			return(objContents.update_LeaveWord(ref objLeaveWordDA));
		}
		#endregion
		#endregion
	}
}
