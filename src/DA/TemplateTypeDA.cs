/*
 * Reads template types and pages of templates through one backend object that the factory builds
 * on first use of the type and every instance shares. Only the parameterless Get_T_TemplateType
 * copies the backend's record count into RecordCount; the ref overload, Get_T_Template and the
 * list property leave it unchanged.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ICreateDA;
using DALFactory;
using Comman;

namespace DA
{
	public class TemplateTypeDA:IDisposable
	{
		#region <<実体化(静的変量)>>
		static readonly ITemplateTypeDA objTemplateTypeDA = DALAccess.CreateTemplateTypeDA();
		#endregion
		
		#region <<処理フィールドの定義>>
		/// <summary>
		/// Default 0 until Get_T_TemplateType() has run on this instance.
		/// </summary>
		private int pRecordCount=0; 
		public int RecordCount
		{
			get{return pRecordCount; }
		}

		#endregion

		#region ■Get_T_TemplateType()■テンプレートの種類を取得
		#region ◇説明
		/// <summary>
		/// テンプレートの種類を取得する
		/// </summary>
		#endregion
		
		#region ●実体のない処理の定義
		public DataView Get_T_TemplateType()
		{			
			// Get_T_TemplateType() binds here, while passing a TemplateType by ref selects the
			// other overload.
			DataView dvtmp=objTemplateTypeDA.Get_T_TemplateType();
			pRecordCount=objTemplateTypeDA.RecordCount;
			return(dvtmp);
		}
		#endregion
		#endregion

		#region ■Get_T_TemplateType(objTemplateType)■テンプレートの種類を取得
		#region ◇説明
		/// <summary>
		/// objTemplateTypeによって、異なるテンプレートの種類を取得する
		/// </summary>
		#endregion
		
		#region ●実体のない処理の定義
		public DataView Get_T_TemplateType(ref TemplateType objTemplateType)
		{			
			DataView dvtmp=objTemplateTypeDA.Get_T_TemplateType(ref objTemplateType);
			return(dvtmp);
		}
		#endregion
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
			// Although paged, this method does not refresh RecordCount, so the count afterwards
			// still belongs to the last Get_T_TemplateType() call.
			DataView dvtmp=objTemplateTypeDA.Get_T_Template(CurrentPage, PageSize, TypeId);
			return(dvtmp);
		}
		#endregion
		#endregion
		
	
		#region ■DataView get_T_TemplateType_List■
		#region ◇説明
		#endregion
		
		#region ●実体のない処理の定義
		/// <summary>
		/// Each read of this property queries the backend again.
		/// </summary>
		public DataView T_TemplateType_List
		{ get {
			// This is a plain read of the backend's get_T_TemplateType_List(). No count is kept.
			DataView tmpDataView=objTemplateTypeDA.get_T_TemplateType_List();
			return(tmpDataView);
		} }
	
		#endregion
		#endregion
		
		#region <<基本システム処理>>

		#region ●デストラクタ
		~TemplateTypeDA()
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
