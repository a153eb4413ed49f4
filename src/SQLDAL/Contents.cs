/*
 * Writes to SQL Server through named stored procedures, one procedure per method. Each method
 * copies its arguments, or the properties of a passed-in object, into typed SqlParameter objects.
 * It collects them in an array and hands the array to SQLHelper.ExecuteNonQuery along with
 * SQLHelper.ConnString. The class holds no fields, so the methods share no state and can be called
 * in any order. Most methods return the helper's integer unchanged. insert_Info and addInfoList
 * instead return a two-element array that also carries an output @ID read back after execution,
 * and update_ListOrder returns nothing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DBUtility;
using ICreateDA;
using Comman;
namespace SQLDAL
{
	/// <summary>
	/// 对客户端请求数据库的操作封装成类
	/// </summary>
	public class Contents:IContents
	{

		#region 批量操作
		/// <summary>
		/// 批量操作
		/// </summary>
		/// <param name="ID">ID</param>
		/// <param name="Table">表名</param>
		/// <param name="Value">值</param>
		/// <param name="Type">操作类型</param>
		/// <returns></returns>
		public int Update_List_Operation(int ID, string Table, int Value, string Type)
		{

			// Passes the four arguments straight to S_List_Operation, which decides from @Table
			// and @Type what to change. This method adds no checks, so any table name or type
			// string reaches the procedure as given.
			int rtn = 0;
			SqlParameter par = new SqlParameter("@ID", SqlDbType.Int);
			par.Value = ID;
			// The Size arguments cap what is sent. A string longer than 255 characters for @Table,
			// or 30 for @Type, is cut to that length before it reaches the server.
			SqlParameter par1 = new SqlParameter("@Table", SqlDbType.NVarChar, 255);
			par1.Value = Table;
			SqlParameter par2 = new SqlParameter("@Value", SqlDbType.Int);
			par2.Value = Value;
			SqlParameter par3 = new SqlParameter("@Type", SqlDbType.NVarChar, 30);
			par3.Value = Type;
			SqlParameter[] parameter = { par, par1, par2, par3 };

			// With CommandType.StoredProcedure, SqlClient binds parameters by name rather than
			// position. The array order is therefore free, but each name must match the
			// procedure's declaration exactly.
			rtn = SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_List_Operation", parameter);

			// rtn's initial 0 is always overwritten by the helper's result, so a 0 returned here
			// comes from SQLHelper, not from a skipped call.
			return rtn;
		}
		#endregion
		#region 批量删除

		/// <summary>
		/// 批量删除
		/// </summary>
		/// <param name="Table">表名</param>
		/// <param name="ID">ID字符串 </param>
		/// <returns></returns>
		public int del_List(string Table, string ID)
		{

			// @ID carries the whole set of identifiers as one string of up to 4000 characters, and
			// S_Del_List splits it into individual IDs. Anything past 4000 characters is cut off
			// before the procedure sees it.
			int rtn = 0;
			SqlParameter par = new SqlParameter("@ID", SqlDbType.NVarChar, 4000);
			par.Value = ID;
			SqlParameter par1 = new SqlParameter("@Table", SqlDbType.NVarChar, 255);
			par1.Value = Table;

			SqlParameter[] parameter = { par, par1 };

			rtn = SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_Del_List", parameter);

			return rtn;

		}
		#endregion
		#region 更新链接

		/// <summary>
		/// 链接
		/// </summary>
		/// <param name="objLinkListDA"></param>
		/// <returns>0为失败</returns>
		public int update_Link(ref LinkListDA objLinkListDA)
		{

			// Copies every property of the link object into S_update_Link's parameters, with @ID
			// selecting the row. The object is only read, so the ref modifier leaves the caller's
			// reference unchanged after the call.
			int rtn = 0;

			// ID and CateID go out as BigInt. The text fields are capped by their Size: 50
			// characters for Title and 100 for each URL.
			SqlParameter par = new SqlParameter("@ID", SqlDbType.BigInt);
			par.Value = objLinkListDA.ID;
			SqlParameter par1 = new SqlParameter("@cateID", SqlDbType.BigInt);
			par1.Value = objLinkListDA.CateID;
			SqlParameter par2 = new SqlParameter("@Title", SqlDbType.NVarChar, 50);
			// If a string property is null, ADO.NET treats the parameter as not supplied rather
			// than as SQL NULL. The procedure then uses its declared default or fails, because
			// DBNull.Value is what passes a NULL.
			par2.Value = objLinkListDA.Title;
			SqlParameter par3 = new SqlParameter("@Url", SqlDbType.NVarChar, 100);
			par3.Value = objLinkListDA.Url;
			SqlParameter par4 = new SqlParameter("@picUrl", SqlDbType.NVarChar, 100);
			par4.Value = objLinkListDA.PicUrl;
			// The three flags are typed Bit, so each bool arrives at the procedure as 1 for true
			// and 0 for false.
			SqlParameter par5 = new SqlParameter("@IsGood", SqlDbType.Bit);
			par5.Value = objLinkListDA.IsGood;
			SqlParameter par6 = new SqlParameter("@IsHidden", SqlDbType.Bit);
			par6.Value = objLinkListDA.IsHidden;
			SqlParameter par7 = new SqlParameter("@IsTop", SqlDbType.Bit);
			par7.Value = objLinkListDA.IsTop;
			SqlParameter par8 = new SqlParameter("@orderID", SqlDbType.Int);
			par8.Value = objLinkListDA.OrderID;
			SqlParameter par9 = new SqlParameter("@TypeID", SqlDbType.Int);
			par9.Value = objLinkListDA.TypeID;
			// Content uses the Text type, so unlike the NVarChar fields above it is not given a
			// Size cap here.
			SqlParameter par10 = new SqlParameter("@Content", SqlDbType.Text);
			par10.Value = objLinkListDA.Content;
			// Eleven parameters are built and all eleven are listed. A parameter created but left
			// out of this array would never be sent.
			SqlParameter[] parameter = { par, par1, par2, par3, par4, par5, par6, par7, par8, par9, par10 };
			rtn = SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_update_Link", parameter);

			return rtn;

		}
		#endregion
		#region 更新OrderID

		/// <summary>
		/// 更新OrderID
		/// </summary>
		/// <param name="TableName">表名</param>
		/// <param name="ID">对象ID</param>
		/// <param name="OrderID">新的OrderID</param>
		/// <param name="cateID">类别ID</param>
		/// <param name="ord">等级排序ID</param>
		/// <param name="IsTop">是否置顶</param>
		public void update_ListOrder(string TableName, int ID, int OrderID, int cateID, int ord, bool IsTop)
		{

			// Hands one row's new position to S_update_LinkOrder. The call carries the table name,
			// row ID, category, OrderID, grade order @ord and the IsTop flag, and the procedure
			// does the reordering with them.
			SqlParameter par = new SqlParameter("@orderID", SqlDbType.Int);
			par.Value = OrderID;
			SqlParameter par1 = new SqlParameter("@ord", SqlDbType.Int);
			par1.Value = ord;
			// ID and cateID arrive as int but are declared BigInt, which holds every int value, so
			// nothing is narrowed on the way out.
			SqlParameter par2 = new SqlParameter("@ID", SqlDbType.BigInt);
			par2.Value = ID;
			SqlParameter par3 = new SqlParameter("@cateID", SqlDbType.BigInt);
			par3.Value = cateID;
			// @TableName allows 50 characters here, while the other methods give their table-name
			// parameters 255.
			SqlParameter par4 = new SqlParameter("@TableName", SqlDbType.NVarChar, 50);
			par4.Value = TableName;
			SqlParameter par5 = new SqlParameter("@IsTop", SqlDbType.Bit);
			par5.Value = IsTop;
			SqlParameter[] parameter = { par, par1, par2, par3, par4, par5 };

			// The helper's return value is discarded, so callers cannot learn from this method how
			// many rows changed. An exception thrown by the helper still reaches the caller.
			SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_update_LinkOrder", parameter);
		}
		#endregion
		#region 更新图片列表信息

		/// <summary>
		/// 图片列表
		/// </summary>
		/// <param name="objPicListDA"></param>
		/// <returns>返回值</returns>
		public int update_T_25_PicList(ref PicListDA objPicListDA)
		{

			// Sends one picture entry to S_update_T_25_PicList, keyed by @ID. SPicUrl and PicUrl
			// each go out as NVarChar(100), and the description and Parameter properties go out as
			// Text.
			int rtn = 0;

			SqlParameter par = new SqlParameter("@ID", SqlDbType.BigInt);
			par.Value = objPicListDA.ID;
			SqlParameter par1 = new SqlParameter("@cateID", SqlDbType.BigInt);
			par1.Value = objPicListDA.CateID;
			SqlParameter par2 = new SqlParameter("@Title", SqlDbType.NVarChar, 50);
			par2.Value = objPicListDA.Title;
			SqlParameter par3 = new SqlParameter("@sPicUrl", SqlDbType.NVarChar, 100);
			par3.Value = objPicListDA.SPicUrl;
			SqlParameter par4 = new SqlParameter("@PicUrl", SqlDbType.NVarChar, 100);
			par4.Value = objPicListDA.PicUrl;
			// The parameter is spelled @Discription. Because binding is by name, it must stay
			// exactly as the procedure declares it, or the call fails with a missing-parameter
			// error.
			SqlParameter par5 = new SqlParameter("@Discription", SqlDbType.Text);
			par5.Value = objPicListDA.Discription;
			SqlParameter par6 = new SqlParameter("@IsTop", SqlDbType.Bit);
			par6.Value = objPicListDA.IsTop;
			SqlParameter par7 = new SqlParameter("@IsHidden", SqlDbType.Bit);
			par7.Value = objPicListDA.IsHidden;
			SqlParameter par8 = new SqlParameter("@IsGood", SqlDbType.Bit);
			par8.Value = objPicListDA.IsGood;
			// @Parameter is Text, so its content, whatever format the caller uses, is sent whole
			// and left to the procedure to store.
			SqlParameter par9 = new SqlParameter("@Parameter", SqlDbType.Text);
			par9.Value = objPicListDA.Parameter;
			SqlParameter[] parameter = { par, par1, par2, par3, par4, par5, par6, par7, par8, par9 };
			rtn = SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_update_T_25_PicList", parameter);

			return rtn;

		}
		#endregion
		#region 更新下载列表信息

		/// <summary>
		/// 下载列表
		/// </summary>
		/// <param name="objloadListDA"></param>
		/// <returns>0 失败</returns>
		public int update_T_30_Download(ref loadListDA objloadListDA)
		{

			// Sends fourteen properties of the download entry to S_update_T_30_Download, with @ID
			// selecting the row. Score is the only numeric field besides the keys and flags.
			int rtn = 0;

			SqlParameter par = new SqlParameter("@ID", SqlDbType.BigInt);
			par.Value = objloadListDA.ID;
			SqlParameter par1 = new SqlParameter("@cateID", SqlDbType.BigInt);
			par1.Value = objloadListDA.CateID;
			SqlParameter par2 = new SqlParameter("@Title", SqlDbType.NVarChar, 50);
			par2.Value = objloadListDA.Title;
			SqlParameter par3 = new SqlParameter("@PicUrl", SqlDbType.NVarChar, 100);
			par3.Value = objloadListDA.PicUrl;
			SqlParameter par4 = new SqlParameter("@loadUrl", SqlDbType.NVarChar, 100);
			par4.Value = objloadListDA.LoadUrl;
			SqlParameter par5 = new SqlParameter("@IsTop", SqlDbType.Bit);
			par5.Value = objloadListDA.IsTop;
			SqlParameter par6 = new SqlParameter("@IsHidden", SqlDbType.Bit);
			par6.Value = objloadListDA.IsHidden;
			SqlParameter par7 = new SqlParameter("@IsGood", SqlDbType.Bit);
			par7.Value = objloadListDA.IsGood;
			SqlParameter par8 = new SqlParameter("@Parameter", SqlDbType.Text);
			par8.Value = objloadListDA.Parameter;
			SqlParameter par9 = new SqlParameter("@Discription", SqlDbType.Text);
			par9.Value = objloadListDA.Discription;
			// Score goes as Int, so the property's value must fit a 32-bit integer.
			SqlParameter par10 = new SqlParameter("@score", SqlDbType.Int);
			par10.Value = objloadListDA.Score;
			SqlParameter par11 = new SqlParameter("@os", SqlDbType.NVarChar, 100);
			par11.Value = objloadListDA.Os;
			// The name @viesion must match the procedure's parameter name exactly, for the same
			// by-name binding reason as the other parameters.
			SqlParameter par12 = new SqlParameter("@viesion", SqlDbType.NVarChar, 50);
			par12.Value = objloadListDA.Viesion;
			// Filesize is sent as NVarChar(50), so the size arrives as text in whatever form the
			// object holds it, not as a number the database can compare.
			SqlParameter par13 = new SqlParameter("@filesize", SqlDbType.NVarChar, 50);
			par13.Value = objloadListDA.Filesize;

			SqlParameter[] parameter = { par, par1, par2, par3, par4, par5, par6, par7, par8, par9, par10, par11, par12, par13 };
			rtn = SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_update_T_30_Download", parameter);

			return rtn;

		}
		#endregion
		#region 产品列表

		/// <summary>
		/// 产品列表
		/// </summary>
		/// <param name="objProductDA"></param>
		/// <returns></returns>
		public int update_T_20_Product(ref ProductDA objProductDA)
		{
			// Sends fifteen product properties to S_update_T_20_Product, keyed by @ID. This is the
			// only method here that passes a currency value and a stock count.
			int rtn = 0;
			SqlParameter par = new SqlParameter("@ID", SqlDbType.BigInt);
			par.Value = objProductDA.ID;
			SqlParameter par1 = new SqlParameter("@cateID", SqlDbType.BigInt);
			par1.Value = objProductDA.CateID;
			SqlParameter par2 = new SqlParameter("@Title", SqlDbType.NVarChar, 50);
			par2.Value = objProductDA.Title;
			SqlParameter par3 = new SqlParameter("@partNumber", SqlDbType.NVarChar, 100);
			par3.Value = objProductDA.PartNumber;
			SqlParameter par4 = new SqlParameter("@unit", SqlDbType.NVarChar, 50);
			par4.Value = objProductDA.Unit;
			// @price is typed Money, SQL Server's fixed-point type with four decimal places. The
			// provider converts the Price property's value to it when the command runs.
			SqlParameter par5 = new SqlParameter("@price", SqlDbType.Money);
			par5.Value = objProductDA.Price;
			SqlParameter par6 = new SqlParameter("@isBuy", SqlDbType.Bit);
			par6.Value = objProductDA.IsBuy;
			// @Quanlity is spelled as the procedure expects, and the count goes out as a 32-bit
			// Int.
			SqlParameter par7 = new SqlParameter("@Quanlity", SqlDbType.Int);
			par7.Value = objProductDA.Quanlity;
			SqlParameter par8 = new SqlParameter("@PicUrl", SqlDbType.NVarChar, 100);
			par8.Value = objProductDA.PicUrl;
			SqlParameter par9 = new SqlParameter("@sPicUrl", SqlDbType.NVarChar, 100);
			par9.Value = objProductDA.SpicUrl;
			SqlParameter par10 = new SqlParameter("@IsTop", SqlDbType.Bit);
			par10.Value = objProductDA.IsTop;
			SqlParameter par11 = new SqlParameter("@IsHidden", SqlDbType.Bit);
			par11.Value = objProductDA.IsHidden;
			SqlParameter par12 = new SqlParameter("@IsGood", SqlDbType.Bit);
			par12.Value = objProductDA.IsGood;
			SqlParameter par13 = new SqlParameter("@Parameter", SqlDbType.Text);
			par13.Value = objProductDA.Parameter;
			SqlParameter par14 = new SqlParameter("@Description", SqlDbType.Text);
			par14.Value = objProductDA.Description;

			SqlParameter[] parameter = { par, par1, par2, par3, par4, par5, par6, par7, par8, par9, par10, par11, par12, par13, par14 };
			rtn = SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_update_T_20_Product", parameter);
			return rtn;
		}
		#endregion
		#region 更新网站基本信息
		/// <summary>
		/// 网站基本信息
		/// </summary>
		/// <param name="objconfigDA"></param>
		/// <returns>0为失败</returns>
		public int update_T_Config(ref configDA objconfigDA)
		{

			// Sends the site's configuration row to S_update_T_Config as 29 parameters keyed by
			// @ID. Most text settings come in three variants, the plain name plus CN and FN
			// suffixes, and all variants travel in the same call whichever language the caller
			// edited.
			int rtn = 0;

			SqlParameter par = new SqlParameter("@ID", SqlDbType.BigInt);
			par.Value = objconfigDA.ID;
			SqlParameter par1 = new SqlParameter("@DefaultLanguageID", SqlDbType.Int);
			par1.Value = objconfigDA.DefaultLanguageID;
			// LanguageIDList travels as one NVarChar(50) string, and the procedure interprets its
			// contents. DefaultLanguageID is a separate Int.
			SqlParameter par2 = new SqlParameter("@LanguageIDList", SqlDbType.NVarChar, 50);
			par2.Value = objconfigDA.LanguageIDList;
			SqlParameter par3 = new SqlParameter("@CompanyName", SqlDbType.NVarChar, 200);
			par3.Value = objconfigDA.CompanyName;
			SqlParameter par4 = new SqlParameter("@CompanyNameCN", SqlDbType.NVarChar, 200);
			par4.Value = objconfigDA.CompanyNameCN;
			SqlParameter par5 = new SqlParameter("@CompanyNameFN", SqlDbType.NVarChar, 200);
			par5.Value = objconfigDA.CompanyNameFN;
			SqlParameter par6 = new SqlParameter("@CompanyShortName", SqlDbType.NVarChar, 100);
			par6.Value = objconfigDA.CompanyShortName;
			SqlParameter par7 = new SqlParameter("@CompanyShortNameCN", SqlDbType.NVarChar, 100);
			par7.Value = objconfigDA.CompanyShortNameCN;
			SqlParameter par8 = new SqlParameter("@CompanyShortNameFN", SqlDbType.NVarChar, 100);
			par8.Value = objconfigDA.CompanyShortNameFN;
			SqlParameter par9 = new SqlParameter("@CompanyAddress", SqlDbType.NVarChar, 200);
			par9.Value = objconfigDA.CompanyAddress;
			SqlParameter par10 = new SqlParameter("@CompanyAddressCn", SqlDbType.NVarChar, 200);
			par10.Value = objconfigDA.CompanyAddressCn;
			SqlParameter par11 = new SqlParameter("@CompanyAddressFn", SqlDbType.NVarChar, 200);
			par11.Value = objconfigDA.CompanyAddressFn;
			SqlParameter par12 = new SqlParameter("@CompanyTel", SqlDbType.NVarChar, 50);
			par12.Value = objconfigDA.CompanyTel;
			SqlParameter par13 = new SqlParameter("@CompanyFax", SqlDbType.NVarChar, 50);
			par13.Value = objconfigDA.CompanyFax;
			SqlParameter par14 = new SqlParameter("@CompanyEmail", SqlDbType.NVarChar, 100);
			par14.Value = objconfigDA.CompanyEmail;
			SqlParameter par15 = new SqlParameter("@CompanyHomepage", SqlDbType.NVarChar, 100);
			par15.Value = objconfigDA.CompanyHomepage;
			SqlParameter par16 = new SqlParameter("@CompanyLogo", SqlDbType.NVarChar, 100);
			par16.Value = objconfigDA.CompanyLogo;
			SqlParameter par17 = new SqlParameter("@CompanyBanner", SqlDbType.NVarChar, 100);
			par17.Value = objconfigDA.CompanyBanner;
			SqlParameter par18 = new SqlParameter("@CopyrightInfo", SqlDbType.NVarChar, 1000);
			par18.Value = objconfigDA.CopyrightInfo;
			SqlParameter par19 = new SqlParameter("@CopyrightInfoCN", SqlDbType.NVarChar, 1000);
			par19.Value = objconfigDA.CopyrightInfoCN;
			SqlParameter par20 = new SqlParameter("@CopyrightInfoFN", SqlDbType.NVarChar, 1000);
			par20.Value = objconfigDA.CopyrightInfoFN;
			SqlParameter par21 = new SqlParameter("@PageKeyWords", SqlDbType.NVarChar, 100);
			par21.Value = objconfigDA.PageKeyWords;
			SqlParameter par22 = new SqlParameter("@PageKeyWordsCN", SqlDbType.NVarChar, 100);
			par22.Value = objconfigDA.PageKeyWordsCN;
			SqlParameter par23 = new SqlParameter("@PageKeyWordsFN", SqlDbType.NVarChar, 100);
			par23.Value = objconfigDA.PageKeyWordsFN;
			SqlParameter par24 = new SqlParameter("@PageDescription", SqlDbType.NVarChar, 200);
			par24.Value = objconfigDA.PageDescription;
			SqlParameter par25 = new SqlParameter("@PageDescriptionCN", SqlDbType.NVarChar, 200);
			par25.Value = objconfigDA.PageDescriptionCN;
			SqlParameter par26 = new SqlParameter("@PageDescriptionFN", SqlDbType.NVarChar, 200);
			par26.Value = objconfigDA.PageDescriptionFN;
			// Member and IsShowPowerBy are Bit flags, sent as 1 or 0 from their bool values.
			SqlParameter par27 = new SqlParameter("@Member", SqlDbType.Bit);
			par27.Value = objconfigDA.Member;
			SqlParameter par28 = new SqlParameter("@IsShowPowerBy", SqlDbType.Bit);
			par28.Value = objconfigDA.IsShowPowerBy;
			// The array lists par through par28, twenty-nine entries, matching every parameter
			// built above. Adding a setting needs both a new SqlParameter and an entry here.
			SqlParameter[] parameter = { par, par1, par2, par3, par4, par5, par6, par7, par8, par9, par10, par11, par12, par13, par14, par15, par16, par17, par18, par19, par20, par21, par22, par23, par24, par25, par26, par27, par28 };
			rtn = SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_update_T_Config", parameter);
			return rtn;
		}
		#endregion
		#region 版内留言添加

		/// <summary>
		/// 版内留言
		/// </summary>
		/// <param name="objLeaveWordDA"></param>
		/// <returns>0为失败</returns>
		public int insert_T_80_gBook(ref LeaveWordDA objLeaveWordDA)
		{

			// Inserts a guestbook message through S_insert_T_80_gBook. No @ID is sent because the
			// row is new, and no key is read back, so only the helper's integer is returned.
			int rtn = 0;

			SqlParameter par = new SqlParameter("@cateID", SqlDbType.BigInt);
			par.Value = objLeaveWordDA.CateID;
			// The object's Author property feeds the procedure's @UserName parameter.
			SqlParameter par1 = new SqlParameter("@UserName", SqlDbType.NVarChar, 50);
			par1.Value = objLeaveWordDA.Author;
			SqlParameter par2 = new SqlParameter("@Title", SqlDbType.NVarChar, 50);
			par2.Value = objLeaveWordDA.Title;
			SqlParameter par3 = new SqlParameter("@Email", SqlDbType.NVarChar, 100);
			par3.Value = objLeaveWordDA.Email;
			SqlParameter par4 = new SqlParameter("@Content", SqlDbType.Text);
			par4.Value = objLeaveWordDA.Content;
			SqlParameter par5 = new SqlParameter("@QQ", SqlDbType.NVarChar, 50);
			par5.Value = objLeaveWordDA.QQ;
			SqlParameter par6 = new SqlParameter("@MSN", SqlDbType.NVarChar, 255);
			par6.Value = objLeaveWordDA.MSN;
			SqlParameter par7 = new SqlParameter("@HomePage", SqlDbType.NVarChar, 50);
			par7.Value = objLeaveWordDA.HomePage;
			// The client IP is stored as text of up to 50 characters, enough for dotted IPv4 and
			// most IPv6 forms.
			SqlParameter par8 = new SqlParameter("@IP", SqlDbType.NVarChar, 50);
			par8.Value = objLeaveWordDA.IP;
			SqlParameter par9 = new SqlParameter("@Face", SqlDbType.NVarChar, 50);
			par9.Value = objLeaveWordDA.Face;
			SqlParameter par10 = new SqlParameter("@Source", SqlDbType.NVarChar, 255);
			par10.Value = objLeaveWordDA.Source;
			SqlParameter par11 = new SqlParameter("@Heart", SqlDbType.NVarChar, 50);
			par11.Value = objLeaveWordDA.Heart;
			SqlParameter par12 = new SqlParameter("@Sex", SqlDbType.NVarChar, 10);
			par12.Value = objLeaveWordDA.Sex;
			SqlParameter par13 = new SqlParameter("@Company", SqlDbType.NVarChar, 50);
			par13.Value = objLeaveWordDA.Company;
			SqlParameter par14 = new SqlParameter("@Address", SqlDbType.NVarChar, 50);
			par14.Value = objLeaveWordDA.Address;
			SqlParameter par15 = new SqlParameter("@Fax", SqlDbType.NVarChar, 50);
			par15.Value = objLeaveWordDA.Fax;
			SqlParameter par16 = new SqlParameter("@Tel", SqlDbType.NVarChar, 50);
			par16.Value = objLeaveWordDA.Tel;
			// Seventeen parameters, par through par16, make up this array. The same list appears
			// in insert_T_85_Feedback.
			SqlParameter[] parameter = { par, par1, par2, par3, par4, par5, par6, par7, par8, par9, par10, par11, par12, par13, par14, par15, par16 };
			rtn = SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_insert_T_80_gBook", parameter);
			return rtn;

		}
		#endregion
		#region  意见反馈添加

		/// <summary>
		/// 意见反馈
		/// </summary>
		/// <param name="objLeaveWordDA"></param>
		/// <returns></returns>
		public int insert_T_85_Feedback(ref LeaveWordDA objLeaveWordDA)
		{

			// Builds the same seventeen parameters from a LeaveWordDA as insert_T_80_gBook, and
			// only the procedure name S_insert_T_85_Feedback differs. A change to the field
			// mapping in one method is not picked up by the other.
			int rtn = 0;

			SqlParameter par = new SqlParameter("@cateID", SqlDbType.BigInt);
			par.Value = objLeaveWordDA.CateID;
			SqlParameter par1 = new SqlParameter("@UserName", SqlDbType.NVarChar, 50);
			par1.Value = objLeaveWordDA.Author;
			SqlParameter par2 = new SqlParameter("@Title", SqlDbType.NVarChar, 50);
			par2.Value = objLeaveWordDA.Title;
			SqlParameter par3 = new SqlParameter("@Email", SqlDbType.NVarChar, 100);
			par3.Value = objLeaveWordDA.Email;
			SqlParameter par4 = new SqlParameter("@Content", SqlDbType.Text);
			par4.Value = objLeaveWordDA.Content;
			SqlParameter par5 = new SqlParameter("@QQ", SqlDbType.NVarChar, 50);
			par5.Value = objLeaveWordDA.QQ;
			SqlParameter par6 = new SqlParameter("@MSN", SqlDbType.NVarChar, 255);
			par6.Value = objLeaveWordDA.MSN;
			SqlParameter par7 = new SqlParameter("@HomePage", SqlDbType.NVarChar, 50);
			par7.Value = objLeaveWordDA.HomePage;
			SqlParameter par8 = new SqlParameter("@IP", SqlDbType.NVarChar, 50);
			par8.Value = objLeaveWordDA.IP;
			SqlParameter par9 = new SqlParameter("@Face", SqlDbType.NVarChar, 50);
			par9.Value = objLeaveWordDA.Face;
			SqlParameter par10 = new SqlParameter("@Source", SqlDbType.NVarChar, 255);
			par10.Value = objLeaveWordDA.Source;
			SqlParameter par11 = new SqlParameter("@Heart", SqlDbType.NVarChar, 50);
			par11.Value = objLeaveWordDA.Heart;
			SqlParameter par12 = new SqlParameter("@Sex", SqlDbType.NVarChar, 10);
			par12.Value = objLeaveWordDA.Sex;
			SqlParameter par13 = new SqlParameter("@Company", SqlDbType.NVarChar, 50);
			par13.Value = objLeaveWordDA.Company;
			SqlParameter par14 = new SqlParameter("@Address", SqlDbType.NVarChar, 50);
			par14.Value = objLeaveWordDA.Address;
			SqlParameter par15 = new SqlParameter("@Fax", SqlDbType.NVarChar, 50);
			par15.Value = objLeaveWordDA.Fax;
			SqlParameter par16 = new SqlParameter("@Tel", SqlDbType.NVarChar, 50);
			par16.Value = objLeaveWordDA.Tel;
			SqlParameter[] parameter = { par, par1, par2, par3, par4, par5, par6, par7, par8, par9, par10, par11, par12, par13, par14, par15, par16 };
			// As in the guestbook insert, the result of S_insert_T_85_Feedback is returned
			// unchanged and no new ID is read back.
			rtn = SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_insert_T_85_Feedback", parameter);

			return rtn;

		}
		#endregion
		#region QA添加

		/// <summary>
		/// QA
		/// </summary>
		/// <param name="objQA"></param>
		/// <returns>0为失败</returns>
		public int insert_T_70_QA(ref QA objQA)
		{

			// Adds a question-and-answer entry through S_insert_T_70_QA. The category is sent and
			// the procedure assigns the key, which this method does not read back.
			int rtn = 0;

			// 4000 is the largest fixed Size for NVarChar, so Question and Answer are each cut at
			// 4000 characters.
			SqlParameter par = new SqlParameter("@Question", SqlDbType.NVarChar, 4000);
			par.Value = objQA.Question;
			SqlParameter par1 = new SqlParameter("@Answer", SqlDbType.NVarChar, 4000);
			par1.Value = objQA.Answer;
			SqlParameter par2 = new SqlParameter("@IsTop", SqlDbType.Bit);
			par2.Value = objQA.IsTop;
			SqlParameter par3 = new SqlParameter("@IsHidden", SqlDbType.Bit);
			par3.Value = objQA.IsHidden;
			SqlParameter par4 = new SqlParameter("@CateID", SqlDbType.BigInt);
			par4.Value = objQA.CateID;
			SqlParameter[] parameter = { par, par1, par2, par3, par4 };
			rtn = SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_insert_T_70_QA", parameter);

			return rtn;

		}
		#endregion
		#region 编辑QA信息

		/// <summary>
		/// 编辑QA信息
		/// </summary>
		/// <param name="objQA"></param>
		/// <returns>0为失败</returns>
		public int update_T_70_QA(ref QA objQA)
		{

			// Updates a QA row selected by @ID. Only Question, Answer, IsTop and IsHidden are
			// sent, because this method builds no @CateID parameter.
			int rtn = 0;

			SqlParameter par = new SqlParameter("@ID", SqlDbType.BigInt);
			par.Value = objQA.ID;
			SqlParameter par1 = new SqlParameter("@Question", SqlDbType.NVarChar, 4000);
			par1.Value = objQA.Question;
			SqlParameter par2 = new SqlParameter("@Answer", SqlDbType.NVarChar, 4000);
			par2.Value = objQA.Answer;
			SqlParameter par3 = new SqlParameter("@IsTop", SqlDbType.Bit);
			par3.Value = objQA.IsTop;
			SqlParameter par4 = new SqlParameter("@IsHidden", SqlDbType.Bit);
			par4.Value = objQA.IsHidden;
			SqlParameter[] parameter = { par, par1, par2, par3, par4 };
			rtn = SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_update_T_70_QA", parameter);
			return rtn;
		}
		#endregion
		#region 内容添加

		/// <summary>
		/// 内容
		/// </summary>
		/// <param name="objInfoDA"></param>
		/// <returns>0为失败</returns>
		public int[] insert_Info(ref InfoDA objInfoDA)
		{
			// rtn[0] receives the helper's result and rtn[1] the new row's key taken from the
			// output @ID. For example, a call that inserts one row given ID 57 by the procedure
			// returns the helper's value in slot 0 and 57 in slot 1.
			int[] rtn = new int[2];
			SqlParameter par = new SqlParameter("@CateID", SqlDbType.BigInt);
			par.Value = objInfoDA.CateID;

			// @ID gets no Value. Marking it Output makes the procedure's assignment come back into
			// par1.Value once the command has run.
			SqlParameter par1 = new SqlParameter("@ID", SqlDbType.BigInt);

			par1.Direction = ParameterDirection.Output;
			SqlParameter par2 = new SqlParameter("@Content", SqlDbType.Text);
			par2.Value = objInfoDA.Content;
			SqlParameter[] parameter = { par, par1, par2 };
			rtn[0] = SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_insert_Info", parameter);
			// This read relies on SQLHelper attaching these same SqlParameter objects to its
			// command. A BigInt output arrives as a long and is narrowed by int.Parse, so a key of
			// 2147483648 throws OverflowException. If the procedure never sets @ID, DBNull's empty
			// string throws FormatException.
			rtn[1] = int.Parse(par1.Value.ToString());
			return rtn;

		}
		#endregion
		#region 添加信息列表

		/// <summary>
		/// 信息列表
		/// </summary>
		/// <param name="objInfoListDA"></param>
		/// <returns>0为失败</returns>
		public int[] addInfoList(InfoListDA objInfoListDA)
		{

			// Unlike the other object-taking methods, this one receives InfoListDA without ref.
			// The object is only read, so that changes nothing for the caller. The returned array
			// pairs the helper's result with the new ID, as insert_Info does.
			int[] rtn = new int[2];
			SqlParameter par = new SqlParameter("@cateID", SqlDbType.BigInt);
			par.Value = objInfoListDA.CateID;
			SqlParameter par1 = new SqlParameter("@Title", SqlDbType.NVarChar, 255);
			par1.Value = objInfoListDA.Title;
			SqlParameter par2 = new SqlParameter("@KeyWord", SqlDbType.NVarChar, 100);
			par2.Value = objInfoListDA.KeyWord;
			SqlParameter par3 = new SqlParameter("@Author", SqlDbType.NVarChar, 50);
			par3.Value = objInfoListDA.Author;
			SqlParameter par4 = new SqlParameter("@Source", SqlDbType.NVarChar, 50);
			par4.Value = objInfoListDA.Source;
			// PicURL is capped at 50 characters here, half the 100 that the picture and download
			// methods allow for their URLs.
			SqlParameter par5 = new SqlParameter("@picURL", SqlDbType.NVarChar, 50);
			par5.Value = objInfoListDA.PicURL;
			SqlParameter par6 = new SqlParameter("@IsTop", SqlDbType.Bit);
			par6.Value = objInfoListDA.IsTop;
			SqlParameter par7 = new SqlParameter("@IsGood", SqlDbType.Bit);
			par7.Value = objInfoListDA.IsGood;
			SqlParameter par8 = new SqlParameter("@IsHidden", SqlDbType.Bit);
			par8.Value = objInfoListDA.IsHidden;
			SqlParameter par9 = new SqlParameter("@IsPic", SqlDbType.Bit);
			par9.Value = objInfoListDA.IsPic;
			SqlParameter par10 = new SqlParameter("@Content", SqlDbType.Text);
			par10.Value = objInfoListDA.Content;
			// The output @ID sits last in the array, which is harmless because parameters bind by
			// name, not by position.
			SqlParameter par11 = new SqlParameter("@ID", SqlDbType.BigInt);
			par11.Direction = ParameterDirection.Output;
			SqlParameter[] parameter = { par, par1, par2, par3, par4, par5, par6, par7, par8, par9, par10, par11 };
			rtn[0] = SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_insert_T_10_list", parameter);
			// Same read-back as insert_Info: a key beyond int range throws OverflowException, and
			// an unset @ID throws FormatException from the empty string of DBNull.
			rtn[1] = int.Parse(par11.Value.ToString());
			return rtn;

		}
		#endregion
		#region 编辑信息列表

		/// <summary>
		/// 编辑 信息列表
		/// </summary>
		/// <param name="objInfoListDA"></param>
		/// <returns>0为失败</returns>
		public int updateInfoList(ref InfoListDA objInfoListDA)
		{
			// Sends the same fields as addInfoList plus an input @ID that selects the row, to
			// S_update_T_10_list. Nothing is read back, so only the helper's integer is returned.
			int rtn = 0;

			SqlParameter par = new SqlParameter("@ID", SqlDbType.BigInt);
			par.Value = objInfoListDA.ID;
			SqlParameter par1 = new SqlParameter("@cateID", SqlDbType.BigInt);
			par1.Value = objInfoListDA.CateID;
			SqlParameter par2 = new SqlParameter("@Title", SqlDbType.NVarChar, 255);
			par2.Value = objInfoListDA.Title;
			SqlParameter par3 = new SqlParameter("@KeyWord", SqlDbType.NVarChar, 100);
			par3.Value = objInfoListDA.KeyWord;
			SqlParameter par4 = new SqlParameter("@Author", SqlDbType.NVarChar, 50);
			par4.Value = objInfoListDA.Author;
			SqlParameter par5 = new SqlParameter("@Source", SqlDbType.NVarChar, 50);
			par5.Value = objInfoListDA.Source;
			SqlParameter par6 = new SqlParameter("@picURL", SqlDbType.NVarChar, 50);
			par6.Value = objInfoListDA.PicURL;
			SqlParameter par7 = new SqlParameter("@IsTop", SqlDbType.Bit);
			par7.Value = objInfoListDA.IsTop;
			SqlParameter par8 = new SqlParameter("@IsGood", SqlDbType.Bit);
			par8.Value = objInfoListDA.IsGood;
			SqlParameter par9 = new SqlParameter("@IsHidden", SqlDbType.Bit);
			par9.Value = objInfoListDA.IsHidden;
			SqlParameter par10 = new SqlParameter("@IsPic", SqlDbType.Bit);
			par10.Value = objInfoListDA.IsPic;
			SqlParameter par11 = new SqlParameter("@Content", SqlDbType.Text);
			par11.Value = objInfoListDA.Content;
			SqlParameter[] parameter = { par, par1, par2, par3, par4, par5, par6, par7, par8, par9, par10, par11 };
			rtn = SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_update_T_10_list", parameter);
			return rtn;
		}
		#endregion



		#region   版内留言编辑

		/// <summary>
		/// 编辑版内留言
		/// </summary>
		/// <param name="objLeaveWordDA"></param>
		/// <returns>0:失败</returns>
		public int update_LeaveWord(ref LeaveWordDA objLeaveWordDA)
		{

			// Edits a guestbook message through S_update_gBook, keyed by @ID. Only content, author
			// name, title, add date and Reply are sent, and the contact fields that the insert
			// stores are not sent here.
			int rtn = 0;

			SqlParameter par = new SqlParameter("@ID", SqlDbType.BigInt);
			par.Value = objLeaveWordDA.ID;
			SqlParameter par1 = new SqlParameter("@Content", SqlDbType.Text);
			par1.Value = objLeaveWordDA.Content;
			SqlParameter par2 = new SqlParameter("@UserName", SqlDbType.NVarChar, 50);
			par2.Value = objLeaveWordDA.Author;
			SqlParameter par3 = new SqlParameter("@Title", SqlDbType.NVarChar, 50);
			par3.Value = objLeaveWordDA.Title;
			// AddDate goes out as SQL datetime, whose range starts in 1753. A DateTime.MinValue
			// left in the property makes SqlClient raise an overflow error before the procedure
			// runs.
			SqlParameter par4 = new SqlParameter("@AddDate", SqlDbType.DateTime);
			par4.Value = objLeaveWordDA.AddDate;
			// Reply is Text, so a reply of any length is sent whole to the procedure.
			SqlParameter par5 = new SqlParameter("@Reply", SqlDbType.Text);
			par5.Value = objLeaveWordDA.Reply;
			SqlParameter[] parameter = { par, par1, par2, par3, par4, par5 };
			rtn = SQLHelper.ExecuteNonQuery(SQLHelper.ConnString, CommandType.StoredProcedure, "S_update_gBook", parameter);

			return rtn;
		}
		#endregion


	}
}
