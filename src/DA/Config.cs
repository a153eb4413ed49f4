using System.Data.SqlClient;
using ICreateDA;
using DALFactory;
using Comman;

namespace DA
{
	/// <summary>
	/// Summary description for Config.
	/// </summary>
	public class Config
	{
		#region <<実体化(静的変量)>>
		/// <summary>
		/// This is a static backend shared by all Config users. The class is not disposable.
		/// </summary>
		static readonly IConfig objConfig = DALFactory.DALAccess.CreateConfig();
		#endregion

		
		#region ■update_ICP■
		#region ◇説明
		/// <summary>
		/// ICPを修正する
		/// </summary>
		/// <param name="ICP">ICP</param>
		/// <param name="ID">ID</param>
		#endregion
		
		#region ●実体のない処理の定義
		public int update_ICP(string ICP,int ID)
		{
			// The int result is returned unchanged.
			return(objConfig.update_ICP(ICP, ID));
		}
		#endregion
		#endregion
	}
}
