/*
 * Writes the site's content tables in an Access database through AccessHelper, running each
 * statement against AccessHelper.ConnString. Most save methods share one pattern: an ID of 0 means
 * insert, and any other ID means update that row. New rows in ordered tables get the category's
 * highest orderID plus one. Text fields are bound as positional "?" parameters built by
 * CreateParameter, while numeric and flag fields are concatenated into the SQL text. Table names
 * passed in as arguments go through QuoteTableName first, and methods with several steps make one
 * AccessHelper call per statement.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using DBUtility;
using Comman;
using ICreateDA;

namespace AccessDAL
{
    /// <summary>
    /// Implements IContents with no fields, so each method depends only on its arguments and on
    /// AccessHelper's static members.
    /// </summary>
    public class Contents : IContents
    {
        #region T-list相关后台管理接口实现

        #region Show顶推接口
        /// <summary>
        /// Show顶推接口
        /// </summary>
        /// <param name="ID">ListID</param>
        /// <param name="Table">T-list数据库表名字(不加T-开头)</param>
        /// <param name="Value">操作值，是否顶推（1,0）</param>
        /// <param name="Type">操作类型（top,good,hidden）</param>
        public int Update_List_Operation(int ID, string Table, int Value, string Type)
        {
            int a = 0;
            string sql = string.Empty;
            // QuoteTableName validates and brackets the table name, and it throws
            // ArgumentException before any SQL runs if the name is rejected.
            sql = "UpDate " + QuoteTableName(Table) + " Set";
            // Type chooses which flag column receives Value. It is compared after ToLower, so
            // "Top" and "TOP" both select [IsTop]. Type must not be null, because ToLower is
            // called on it.
            if (Type.ToLower() == "top")
            {
                sql += " [IsTop] =";
            }
            else if (Type.ToLower() == "good")
            {
                sql += " [IsGood] =";
            }
            else if (Type.ToLower() == "hidden")
            {
                sql += " [IsHidden] =";
            }
            // Value and ID are ints and are concatenated directly. For example, ID 12, Type "good"
            // and Value 1 on table T_10_list give: UpDate [T_10_list] Set [IsGood] =1 where
            // [id]=12.
            sql += Value + " where [id]=" + ID;

            // No parameters are passed, because every value is already in the text, and the result
            // of ExecuteNonQuery is returned as is.
            a = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, sql, null);
            return a;
        }
        #endregion
        
        #region Delete接口
        /// <summary>
        /// Delete接口
        /// </summary>
        /// <param name="Table">list数据库表名字(不加T-开头)</param>
        /// <param name="ID">操作的删除的ID列表</param>
        /// <returns>删除数量</returns>
        public int del_List(string Table,string ID)
        {
            int a = 0;
            string sql=string.Empty;
            // ID is a comma-separated list. Each piece is trimmed and kept only if it parses as an
            // int, then rebuilt from the parsed value. For example, "3, x,7 " becomes 3 and 7, so
            // only digits and a sign reach the SQL.
            List<string> idList = new List<string>();
            foreach (string part in (ID ?? string.Empty).Split(','))
            {
                int value;
                if (int.TryParse(part.Trim(), out value))
                {
                    idList.Add(value.ToString());
                }
            }
            // A null, empty or wholly unparseable list returns 0 without touching the database, so
            // no empty IN () list is ever sent.
            if (idList.Count == 0)
            {
                return a;
            }
            // Duplicates are kept: "5,5" becomes in(5,5), which still matches row 5 just once.
            sql = "Delete From " + QuoteTableName(Table) + " where [id] in(" + string.Join(",", idList.ToArray()) + ")";
            a = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, sql, null);
            return a;
        }
        #endregion

        #region 更新或者添加Link接口
        /// <summary>
        /// 更新或者添加Link接口
        /// </summary>
        /// <param name="objLinkListDA">友情链接实体对象</param>
        /// <returns></returns>
        public int update_Link(ref LinkListDA objLinkListDA)
        {
            int a = 0;
            string sql=string.Empty;
            OleDbParameter[] parameters;
            // An ID of 0 marks a new link. Any other ID rewrites the row with that ID.
            if (objLinkListDA.ID == 0)
            {
                int iOrder = 0;
                // A new link goes to the end of its category, taking the highest orderID there
                // plus one. If the scalar is anything other than a boxed Int32 (a NULL maximum,
                // for instance), iOrder stays 0.
                sql = "select max([orderID]) from T_90_Link where cateID=" + objLinkListDA.CateID;
                object obj = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, sql, null);
                if (obj is Int32)
                {
                    // If category 3 holds orders 0 to 4, the maximum is 4 and the new link gets 5.
                    iOrder = (int)obj + 1;
                }
                // The four placeholders take Title, url, picurl and Content, in that order. OLE DB
                // binds "?" parameters by position, so the array below must keep this order.
                sql = "insert into T_90_Link (cateID,Title,url,picurl,isgood,istop,ishidden,orderID,TypeID,[Content]) values ("
                    + objLinkListDA.CateID + ",?,?,?," + objLinkListDA.IsGood + "," + objLinkListDA.IsTop + "," + objLinkListDA.IsHidden
                    + "," + iOrder + "," + objLinkListDA.TypeID + ",?)";
                parameters = new OleDbParameter[] {
                    CreateParameter(objLinkListDA.Title), CreateParameter(objLinkListDA.Url),
                    CreateParameter(objLinkListDA.PicUrl), CreateParameter(objLinkListDA.Content) };
            }
            else
            {
                // Unlike the insert, this update writes OrderID from the object, so the caller
                // must pass the row's current order or the link changes position.
                sql = "update T_90_Link set cateID=" + objLinkListDA.CateID + ",Title=?"
                    + ",url=?,picurl=?"
                    + ",isgood=" + objLinkListDA.IsGood + ",istop=" + objLinkListDA.IsTop + ",ishidden=" + objLinkListDA.IsHidden
                    + ",orderID=" + objLinkListDA.OrderID + ",TypeID=" + objLinkListDA.TypeID + ",[Content]=?"
                    + " where [ID]=" + objLinkListDA.ID;
                parameters = new OleDbParameter[] {
                    CreateParameter(objLinkListDA.Title), CreateParameter(objLinkListDA.Url),
                    CreateParameter(objLinkListDA.PicUrl), CreateParameter(objLinkListDA.Content) };
            }
            // Both branches end here. The ref argument is never reassigned or modified, so the
            // caller's object comes back unchanged.
            a =AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, sql, parameters);
            return a;
        }
        #endregion

        #region T-list changerOrder接口
        /// <summary>
        /// T-list changerOrder接口
        /// </summary>
        /// <param name="TableName">list数据库表名字(不加T-开头)</param>
        /// <param name="ID">ListID</param>
        /// <param name="OrderID">操作的ListOrder</param>
        /// <param name="cateID">CateList</param>
        /// <param name="ord">操作0表示上移不为0表示下移</param>
        /// <param name="IsTop">条件是IsTop</param>
        public void update_ListOrder(string TableName, int ID, int OrderID, int cateID, int ord,bool IsTop)
        {
            string sql = string.Empty;
            int topOrder = 0;
            // The bracketed name is stored back into TableName, so every statement below reuses
            // the checked form.
            TableName = QuoteTableName(TableName);
            //上移
            if (ord == 0)
            {
                // Moving up looks for the nearest smaller orderID in the same category among rows
                // whose isTop matches. The bool is concatenated as True or False, which Access SQL
                // reads as boolean literals.
                sql = "select top 1 orderID from " + TableName + " where cateID=" + cateID + " and orderID < " + OrderID + " and isTop =" + IsTop + " order by orderID desc";
                object obj = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, sql, null);
                // With no neighbour, such as when the row is already first, the lookup is not an
                // Int32 and nothing is changed.
                if (obj is Int32)
                {
                    topOrder = (int)obj;
                    // The swap takes two steps. First the current row takes the neighbour's order,
                    // then the other rows of the category at that order take the old one. For
                    // example, with OrderID 5 and neighbour 3, the current row becomes 3 and the
                    // row that had 3 becomes 5.
                    sql = "update " + TableName + " set orderID = " + topOrder + " where ID = " + ID;//curProductID
                    AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, sql, null);
                    // The "not ID" test stops this update from moving the current row back, since
                    // it now holds topOrder too. The filter is cateID and order only, not isTop.
                    sql = "update " + TableName + " set orderID = " + OrderID + " where orderID = " + topOrder
                        + " and cateID=" + cateID + " and not ID = " + ID;//curProductOrderID
                    AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, sql, null);
                }
            }
            else
            {
                // Any non-zero ord means move down. This mirrors the upward case: it finds the
                // nearest larger orderID in ascending order, then runs the same two-step swap.
                sql = "select top 1 orderID from " + TableName + " where cateID=" + cateID + " and orderID > " + OrderID + " and isTop =" + IsTop + " order by orderID";
                object obj = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, sql, null);
                if (obj is Int32)
                {
                    topOrder = (int)obj;
                    sql = "update " + TableName + " set orderID = " + topOrder + " where ID = " + ID;//curProductID
                    AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, sql, null);
                    sql = "update " + TableName + " set orderID = " + OrderID + " where orderID = " + topOrder
                        + " and cateID=" + cateID + " and not ID = " + ID;//curProductOrderID
                    AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, sql, null);
                }
            }
        }
        #endregion

        #region T-Pic 更新列表PicList接口
        /// <summary>
        /// T-Pic 更新列表PicList接口
        /// </summary>
        /// <param name="objPicListDA">PicList对象</param>
        /// <returns></returns>
        public int update_T_25_PicList(ref PicListDA objPicListDA)
        {
            int i = 0;
            string sql = string.Empty;
            OleDbParameter[] parameters;
            // An ID of 0 inserts the picture at the end of its category. Otherwise the row with
            // that ID is rewritten.
            if (objPicListDA.ID == 0)
            {
                int iOrder = 0;
                sql = "select max([orderID]) from T_25_PicList where cateID=" + objPicListDA.CateID;
                object obj = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, sql, null);
                if (obj is Int32)
                {
                    iOrder = (int)obj + 1;
                }
                // ViewNum starts at 0 for a new picture. The placeholders bind Title, spicUrl,
                // picUrl, Discription and Parameter, in that order.
                sql = "insert into T_25_PicList (cateID,Title,spicUrl,picUrl,Discription," +
                    "orderID,isTop,isGood,ishidden,Parameter,ViewNum) values(" + objPicListDA.CateID
                    + ",?,?,?,?," + iOrder + "," + objPicListDA.IsTop + "," + objPicListDA.IsGood
                    + "," + objPicListDA.IsHidden + ",?,0)";
                parameters = new OleDbParameter[] {
                    CreateParameter(objPicListDA.Title), CreateParameter(objPicListDA.SPicUrl),
                    CreateParameter(objPicListDA.PicUrl), CreateParameter(objPicListDA.Discription),
                    CreateParameter(objPicListDA.Parameter) };
            }
            else
            {
                // The update leaves orderID and ViewNum untouched, so an edit keeps both the
                // picture's position and its view count.
                sql = "update T_25_PicList set cateID=" + objPicListDA.CateID + " ,Title=?"
                    + ",spicUrl=?,picUrl=?,Discription=?"
                    + ",isTop=" + objPicListDA.IsTop + ",isGood=" + objPicListDA.IsGood
                    + ",isHidden=" + objPicListDA.IsHidden + ",parameter=? where [id]=" + objPicListDA.ID;
                parameters = new OleDbParameter[] {
                    CreateParameter(objPicListDA.Title), CreateParameter(objPicListDA.SPicUrl),
                    CreateParameter(objPicListDA.PicUrl), CreateParameter(objPicListDA.Discription),
                    CreateParameter(objPicListDA.Parameter) };
            }
            // Both branches run through this one call, with the parameter array chosen above.
            i = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, sql, parameters);
            return i;
        }
        #endregion

        #region T-Download 更新列表loadList接口
        /// <summary>
        /// T-Download 更新列表loadList接口
        /// </summary>
        /// <param name="objloadListDA">LoadList对象</param>
        /// <returns></returns>
        public int update_T_30_Download(ref loadListDA objloadListDA)
        {
            int i = 0;
            string sql = string.Empty;
            OleDbParameter[] parameters;
            // An ID of 0 inserts a download at the end of its category, and a non-zero ID updates
            // that row.
            if (objloadListDA.ID == 0)
            {
                int iOrder = 0;
                sql = "select max([orderID]) from T_30_Download where cateID=" + objloadListDA.CateID;
                object obj = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, sql, null);
                if (obj is Int32)
                {
                    iOrder = (int)obj + 1;
                }

                // Eight placeholders bind Title, picUrl, loadUrl, Discription, parameter, os,
                // viesion and filesize. Score and the flags are concatenated as numbers, and
                // viewnum starts at 0.
                sql = "insert into T_30_Download (cateID,Title,picUrl,loadUrl,orderID,istop,isgood," +
                    "isHidden,Discription,parameter,score,os,viesion,filesize,viewnum) values ("
                    + objloadListDA.CateID + ",?,?,?," + iOrder + "," + objloadListDA.IsTop + "," + objloadListDA.IsGood + "," +
                    objloadListDA.IsHidden + ",?,?,"
                    + objloadListDA.Score + ",?,?,?,0)";
                parameters = new OleDbParameter[] {
                    CreateParameter(objloadListDA.Title), CreateParameter(objloadListDA.PicUrl),
                    CreateParameter(objloadListDA.LoadUrl), CreateParameter(objloadListDA.Discription),
                    CreateParameter(objloadListDA.Parameter), CreateParameter(objloadListDA.Os),
                    CreateParameter(objloadListDA.Viesion), CreateParameter(objloadListDA.Filesize) };
            }
            else
            {
                // orderID and viewnum are not updated, so the row keeps its place and its count.
                // The parameter array is the same as the insert's because the placeholder order is
                // the same.
                sql = "update T_30_Download  set cateID=" + objloadListDA.CateID + ",Title=?"
                + ",picUrl=?,loadUrl=?,istop=" + objloadListDA.IsTop +
                ",isgood=" + objloadListDA.IsGood + ",isHidden=" + objloadListDA.IsHidden + ",Discription=?" +
                ",parameter=?,score=" +
                objloadListDA.Score + ",os=?,viesion=?" +
                ",filesize=? where [id]=" + objloadListDA.ID;
                parameters = new OleDbParameter[] {
                    CreateParameter(objloadListDA.Title), CreateParameter(objloadListDA.PicUrl),
                    CreateParameter(objloadListDA.LoadUrl), CreateParameter(objloadListDA.Discription),
                    CreateParameter(objloadListDA.Parameter), CreateParameter(objloadListDA.Os),
                    CreateParameter(objloadListDA.Viesion), CreateParameter(objloadListDA.Filesize) };
            }
            // Returns the result of ExecuteNonQuery for whichever statement ran.
            i = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, sql, parameters);
            return i;
        }
        #endregion

        #region T-Product 更新产品列表接口
        /// <summary>
        /// T-Product 更新产品列表接口
        /// </summary>
        /// <param name="objProductDA">ProduceList实体对象</param>
        /// <returns></returns>
        public int update_T_20_Product(ref ProductDA objProductDA)
        {
            int i = 0;
            string sql = string.Empty;
            OleDbParameter[] parameters;
            // An ID of 0 appends a product to its category, and any other ID edits the existing
            // row.
            if (objProductDA.ID == 0)
            {
                int iOrder = 0;
                sql = "select max([orderID]) from T_20_Product where cateID = " + objProductDA.CateID;
                object obj = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, sql, null);
                if (obj is Int32)
                {
                    iOrder = (int)obj + 1;
                }

                // Seven placeholders take the text fields. IsBuy, Quanlity and Price go straight
                // into the SQL text, and viewnum starts at 0.
                sql = "insert into T_20_Product (cateID,Title,picUrl,spicUrl,partNumber,istop,isgood,ishidden," +
                        "[description],parameter,unit,isbuy,quanlity,price,orderID,viewnum)  values (" + objProductDA.CateID
                    + ",?,?,?,?," + objProductDA.IsTop + "," + objProductDA.IsGood + "," + objProductDA.IsHidden +
                    ",?,?,?," +
                    objProductDA.IsBuy + "," + objProductDA.Quanlity + "," + objProductDA.Price + "," + iOrder + ",0)";
                parameters = new OleDbParameter[] {
                    CreateParameter(objProductDA.Title), CreateParameter(objProductDA.PicUrl),
                    CreateParameter(objProductDA.SpicUrl), CreateParameter(objProductDA.PartNumber),
                    CreateParameter(objProductDA.Description), CreateParameter(objProductDA.Parameter),
                    CreateParameter(objProductDA.Unit) };
            }
            else
            {
                // The update keeps orderID and viewnum. Its placeholders run Title, picUrl,
                // spicUrl, partNumber, description, parameter and unit, the same order as the
                // array below.
                sql = "update T_20_Product  set cateID=" + objProductDA.CateID + ",Title=?,picUrl=?" +
                    ",spicUrl=?,partNumber=?,istop=" +
                    objProductDA.IsTop + ",isgood=" + objProductDA.IsGood + ",ishidden=" + objProductDA.IsHidden +
                    ",[description]=?,parameter=?,unit=?" +
                    ",isbuy=" + objProductDA.IsBuy + ",quanlity=" + objProductDA.Quanlity +
                    ",price=" + objProductDA.Price + " where [id]=" + objProductDA.ID;
                parameters = new OleDbParameter[] {
                    CreateParameter(objProductDA.Title), CreateParameter(objProductDA.PicUrl),
                    CreateParameter(objProductDA.SpicUrl), CreateParameter(objProductDA.PartNumber),
                    CreateParameter(objProductDA.Description), CreateParameter(objProductDA.Parameter),
                    CreateParameter(objProductDA.Unit) };
            }
            i = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, sql, parameters);
            return i;
        }
        #endregion

        #region T-Config 更新接口
        /// <summary>
        /// T-Config 更新接口
        /// </summary>
        /// <param name="objconfigDA">T-Config对象</param>
        /// <returns></returns>
        public int update_T_Config(ref configDA objconfigDA)
        {
            int i = 0;
            string sql = string.Empty;
            OleDbParameter[] parameters;
            // T_Config has no orderID, so an insert needs no maximum lookup. An ID of 0 still
            // selects the insert branch.
            if (objconfigDA.ID == 0)
            {
                // DefaultLanguageID and IsShowPowerBy are concatenated. The 25 placeholders
                // between them take the text fields in column order.
                sql = "insert into T_Config (DefaultLanguageID,LanguageIDList,CompanyName,CompanyNameCN,CompanyNameFN," +
                    "CompanyShortName,CompanyShortNameCN,CompanyShortNameFN,CompanyAddress,CompanyAddressCn,CompanyAddressFn," +
                    "CompanyTel,Companyfax,CompanyEmail,CompanyHomePage,CompanyLogo,CompanyBanner,CopyrightInfo," +
                    "CopyrightInfoCN,CopyrightInfoFN,PageKeyWords,PageKeyWordsCN,PageKeyWordsFN,PageDescription,PageDescriptionCN," +
                    "PageDescriptionFN,IsShowPowerBy) values (" + objconfigDA.DefaultLanguageID +
                    ",?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?," +
                    objconfigDA.IsShowPowerBy + ")";
                parameters = new OleDbParameter[] {
                    CreateParameter(objconfigDA.LanguageIDList), CreateParameter(objconfigDA.CompanyName),
                    CreateParameter(objconfigDA.CompanyNameCN), CreateParameter(objconfigDA.CompanyNameFN),
                    CreateParameter(objconfigDA.CompanyShortName), CreateParameter(objconfigDA.CompanyShortNameCN),
                    CreateParameter(objconfigDA.CompanyShortNameFN), CreateParameter(objconfigDA.CompanyAddress),
                    CreateParameter(objconfigDA.CompanyAddressCn), CreateParameter(objconfigDA.CompanyAddressFn),
                    CreateParameter(objconfigDA.CompanyTel), CreateParameter(objconfigDA.CompanyFax),
                    CreateParameter(objconfigDA.CompanyEmail), CreateParameter(objconfigDA.CompanyHomepage),
                    CreateParameter(objconfigDA.CompanyLogo), CreateParameter(objconfigDA.CompanyBanner),
                    CreateParameter(objconfigDA.CopyrightInfo), CreateParameter(objconfigDA.CopyrightInfoCN),
                    CreateParameter(objconfigDA.CopyrightInfoFN), CreateParameter(objconfigDA.PageKeyWords),
                    CreateParameter(objconfigDA.PageKeyWordsCN), CreateParameter(objconfigDA.PageKeyWordsFN),
                    CreateParameter(objconfigDA.PageDescription), CreateParameter(objconfigDA.PageDescriptionCN),
                    CreateParameter(objconfigDA.PageDescriptionFN) };
            }
            else
            {
                // The update also writes Member, which the insert omits. It lists
                // CompanyShortNameFN before CompanyShortNameCN, and the array below follows that
                // same order, so the two lists must change together.
                sql = "update T_Config set DefaultLanguageID=" + objconfigDA.DefaultLanguageID + ",LanguageIDList=?" +
                    ",CompanyName=?" +
                    ",CompanyNameCN=?,CompanyNameFN=?,CompanyShortName=?" +
                    ",CompanyShortNameFN=?,CompanyShortNameCN=?" +
                    ",CompanyAddress=?,CompanyAddressCn=?,CompanyAddressFn=?" +
                    ",CompanyTel=?,Companyfax=?,CompanyEmail=?" +
                    ",CompanyHomePage=?,CompanyLogo=?" +
                    ",CompanyBanner=?,CopyrightInfo=?" +
                    ",CopyrightInfoCN=?,CopyrightInfoFN=?,PageKeyWords=?" +
                    ",PageKeyWordsCN=?,PageKeyWordsFN=?,PageDescription=?" +
                    ",PageDescriptionCN=?,PageDescriptionFN=?" +
                    ",Member=" + objconfigDA.Member + ",IsShowPowerBy = "+objconfigDA.IsShowPowerBy+" where [ID]=" + objconfigDA.ID;
                parameters = new OleDbParameter[] {
                    CreateParameter(objconfigDA.LanguageIDList), CreateParameter(objconfigDA.CompanyName),
                    CreateParameter(objconfigDA.CompanyNameCN), CreateParameter(objconfigDA.CompanyNameFN),
                    CreateParameter(objconfigDA.CompanyShortName), CreateParameter(objconfigDA.CompanyShortNameFN),
                    CreateParameter(objconfigDA.CompanyShortNameCN), CreateParameter(objconfigDA.CompanyAddress),
                    CreateParameter(objconfigDA.CompanyAddressCn), CreateParameter(objconfigDA.CompanyAddressFn),
                    CreateParameter(objconfigDA.CompanyTel), CreateParameter(objconfigDA.CompanyFax),
                    CreateParameter(objconfigDA.CompanyEmail), CreateParameter(objconfigDA.CompanyHomepage),
                    CreateParameter(objconfigDA.CompanyLogo), CreateParameter(objconfigDA.CompanyBanner),
                    CreateParameter(objconfigDA.CopyrightInfo), CreateParameter(objconfigDA.CopyrightInfoCN),
                    CreateParameter(objconfigDA.CopyrightInfoFN), CreateParameter(objconfigDA.PageKeyWords),
                    CreateParameter(objconfigDA.PageKeyWordsCN), CreateParameter(objconfigDA.PageKeyWordsFN),
                    CreateParameter(objconfigDA.PageDescription), CreateParameter(objconfigDA.PageDescriptionCN),
                    CreateParameter(objconfigDA.PageDescriptionFN) };
            }
            // Returns what ExecuteNonQuery reports for the insert or the update.
            i =AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, sql, parameters);
            return i;
        }
        #endregion

        #endregion
        
        #region T-Comtent 插入接口
        /// <summary>
        /// Appends a guestbook entry. cateID is concatenated, and the 16 text columns come from
        /// CreateLeaveWordParameters, whose order matches this column list. UserName is filled from
        /// Author.
        /// </summary>
        public int insert_T_80_gBook(ref LeaveWordDA objLeaveWordDA)
        {
            int i = 0;
            string sql = "insert into T_80_gBook (cateID,UserName,Title,Email,Content," +
                "QQ,MSN,HomePage,IP,Face,Source,Heart,Sex,Company,Address,Fax,Tel) values("
                + objLeaveWordDA.CateID + ",?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";
            OleDbParameter[] parameters = CreateLeaveWordParameters(objLeaveWordDA);
            i =AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, sql, parameters);
            return i;
        }
        #endregion
        
        #region T-Comtent create接口
        /// <summary>
        /// Runs the same insert as insert_T_80_gBook, but against T_85_Feedback, and shares the
        /// same parameter builder. Both column lists must stay in step with that builder.
        /// </summary>
        public int insert_T_85_Feedback(ref LeaveWordDA objLeaveWordDA)
        {
            int i = 0;
            string sql = "insert into T_85_Feedback (cateID,UserName,Title,Email,Content," +
                "QQ,MSN,HomePage,IP,Face,Source,Heart,Sex,Company,Address,Fax,Tel) values("
                + objLeaveWordDA.CateID + ",?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";
            OleDbParameter[] parameters = CreateLeaveWordParameters(objLeaveWordDA);
            i = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, sql, parameters);
            return i;
        }
        #endregion

        #region T-QA createQA接口
        /// <summary>
        /// T-QA createQA接口
        /// </summary>
        /// <param name="objQA">新建的QA实体对象</param>
        /// <returns></returns>
        public int insert_T_70_QA(ref QA objQA)
        {
            int i = 0;
            int iOrder = 0;
            // New questions go to the end of their category. The order is the maximum plus one (a
            // maximum of 2 gives 3), or 0 if the maximum is not an Int32.
            string sql = "Select Max([OrderID])From [T_70_QA] Where [CateID] = " + objQA.CateID;
            object obj = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, sql, null);
            if (obj is Int32)
            {
                iOrder = (int)obj + 1;
            }
            // Only Question and Answer are parameters. OrderID, the flags and CateID are
            // concatenated as numbers.
            sql = "insert into T_70_QA ([Question],[Answer],[OrderID],[IsTop],[IsHidden],[CateID]) values ("
                + "?,?," + iOrder + "," + objQA.IsTop + ","
                + objQA.IsHidden + "," + objQA.CateID + ")";
            OleDbParameter[] parameters = new OleDbParameter[] {
                CreateParameter(objQA.Question), CreateParameter(objQA.Answer) };
            i = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, sql, parameters);
            return i;
        }
        #endregion

        #region T-QA updateQA接口
        /// <summary>
        /// T-QA updateQA接口
        /// </summary>
        /// <param name="objQA">修改后的QA实体对象</param>
        /// <returns></returns>
        public int update_T_70_QA(ref QA objQA)
        {
            int i = 0;
            // The update changes the text and the flags but not OrderID or CateID, so the question
            // keeps its place and its category.
            string sql = "Update [T_70_QA] Set [Question]=?,[Answer]=?" +
                ",[IsTop]=" + objQA.IsTop + ",[IsHidden]=" + objQA.IsHidden + " Where [ID] = " + objQA.ID;
            OleDbParameter[] parameters = new OleDbParameter[] {
                CreateParameter(objQA.Question), CreateParameter(objQA.Answer) };
            i = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, sql, parameters);
            return i;
        }
        #endregion

        #region T-Info 更新Content接口
        /// <summary>
        /// T-Info 更新Content接口
        /// </summary>
        /// <param name="objInfoDA">InfoConten实体对象</param>
        /// <returns>返回一个包含2个元素的数组，分别是操作记录的行数和操作记录的ID</returns>
        public int[] insert_Info(ref InfoDA objInfoDA)
        {
            // Slot 0 receives the affected-row count and slot 1 the record's ID. Slot 1 stays 0
            // when the ID lookup does not return an int.
            int[] iReturn = new int[2];
            // T_00_Info is keyed on cateID here. An existing row for the category is updated,
            // otherwise one is inserted, so repeated calls for one category do not add rows.
            string sql = "select [ID] from T_00_Info where cateID =" + objInfoDA.CateID;
            object obj = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, sql, null);
            if (obj is int)
            {
                //说明已经存在
                int iID = (int)obj;
                // The update matches on cateID, not on the ID just read, so every row of that
                // category receives the new content.
                sql = "update T_00_Info set content=? where cateID = "+objInfoDA.CateID;
                iReturn[0] = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, sql,
                    new OleDbParameter[] { CreateParameter(objInfoDA.Content) });
                // The ID is read again after the update rather than reused from the first query.
                sql = "select id from T_00_Info where cateID = " + objInfoDA.CateID;
                obj = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, sql, null);
                if (obj is int)
                {
                    iReturn[1] = (int)obj;
                }
            }
            else
            {
                sql = "insert into T_00_Info(cateID,content) values(" + objInfoDA.CateID + ",?)";
                iReturn[0] = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, sql,
                    new OleDbParameter[] { CreateParameter(objInfoDA.Content) });
                // The new row's ID is taken as the largest id in the whole table, read in a
                // separate call after the insert.
                sql = "select max(id) from T_00_Info";
                obj = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, sql, null);
                if (obj is Int32)
                {
                    iReturn[1] = (int)obj;
                }
            }
            return iReturn;
        }
        #endregion

        #region T-list 新建List接口
        /// <summary>
        /// T-list 新建List接口
        /// </summary>
        /// <param name="objInfoListDA">List实体对象</param>
        /// <returns>返回一个包含2个元素的数组，分别是操作记录的行数和操作记录的ID</returns>
        public int[] addInfoList(InfoListDA objInfoListDA)
        {
            // Slot 0 holds the insert's row count. Slot 1 holds the largest id in T_10_list read
            // afterwards, or 0 if that lookup is not an Int32.
            int[] iReturn = new int[2];
            // No orderID is written here. Six placeholders bind Title, KeyWord, Author, Source,
            // picURL and Content, matching the array below.
            string sql = "insert into T_10_list (cateID,Title,KeyWord,Author,Source,picURL,IsTop,IsGood,IsHidden,IsPic,Content) values (" +
                        objInfoListDA.CateID + ",?,?,?,?" +
                        ",?," + objInfoListDA.IsTop + "," + objInfoListDA.IsGood + "," + objInfoListDA.IsHidden + "," +
                        objInfoListDA.IsPic + ",?) ";
            OleDbParameter[] parameters = new OleDbParameter[] {
                CreateParameter(objInfoListDA.Title), CreateParameter(objInfoListDA.KeyWord),
                CreateParameter(objInfoListDA.Author), CreateParameter(objInfoListDA.Source),
                CreateParameter(objInfoListDA.PicURL), CreateParameter(objInfoListDA.Content) };
            iReturn[0] = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, sql, parameters);
            sql = "select max(id) from T_10_list";
            object obj = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, sql, null);
            if (obj is Int32)
            {
                iReturn[1] = (int)obj;
            }
            return iReturn;
        }
        #endregion

        #region T-list 更新List接口
        /// <summary>
        /// T-list 更新List接口
        /// </summary>
        /// <param name="objInfoListDA">List实体对象</param>
        /// <returns></returns>
        public int updateInfoList(ref InfoListDA objInfoListDA)
        {
            string sql=string.Empty;
            int i = 0;
            // Rewrites all the columns the insert sets, including cateID, for the row with
            // objInfoListDA.ID.
            sql = "update T_10_list set cateID=" + objInfoListDA.CateID + ",Title=?" +
                ",KeyWord=?, Author=?" +
                ",Source=?,picURL=?,IsTop=" +
                objInfoListDA.IsTop + ",IsGood=" + objInfoListDA.IsGood + ",IsHidden=" + objInfoListDA.IsHidden +
                ",IsPic=" + objInfoListDA.IsPic + ",Content=? where [ID] = " + objInfoListDA.ID;
            OleDbParameter[] parameters = new OleDbParameter[] {
                CreateParameter(objInfoListDA.Title), CreateParameter(objInfoListDA.KeyWord),
                CreateParameter(objInfoListDA.Author), CreateParameter(objInfoListDA.Source),
                CreateParameter(objInfoListDA.PicURL), CreateParameter(objInfoListDA.Content) };
            i = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, sql, parameters);
            return i;
        }
        #endregion

        #region T-Comtent updateLeaveWord接口
        /// <summary>
        /// T-Comtent updateLeaveWord接口
        /// </summary>
        /// <param name="objLeaveWordDA">留言实体对象</param>
        /// <returns></returns>
        public int update_LeaveWord(ref LeaveWordDA objLeaveWordDA)
        {
            int i = 0;
            // Edits only name, content, title, date and reply, and only in T_80_gBook. As in the
            // inserts, UserName takes Author. AddDate, like every other parameter, is bound as the
            // string from Convert.ToString.
            string sql = "UpDate [T_80_gBook] Set [UserName] = ?" +
                ",[Content] = ?,[Title] = ?"
                + ",[AddDate] = ?,[Reply] = ?" +
                " Where [ID] = " + objLeaveWordDA.ID;
            OleDbParameter[] parameters = new OleDbParameter[] {
                CreateParameter(objLeaveWordDA.Author), CreateParameter(objLeaveWordDA.Content),
                CreateParameter(objLeaveWordDA.Title), CreateParameter(objLeaveWordDA.AddDate),
                CreateParameter(objLeaveWordDA.Reply) };
            i = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, sql, parameters);
            return i;
        }
        #endregion

        /// <summary>
        /// Builds the 16 values for both leave-word inserts, in the exact order of their
        /// placeholder lists. Reordering this array changes which column each value lands in.
        /// </summary>
        private static OleDbParameter[] CreateLeaveWordParameters(LeaveWordDA objLeaveWordDA)
        {
            return new OleDbParameter[] {
                CreateParameter(objLeaveWordDA.Author), CreateParameter(objLeaveWordDA.Title),
                CreateParameter(objLeaveWordDA.Email), CreateParameter(objLeaveWordDA.Content),
                CreateParameter(objLeaveWordDA.QQ), CreateParameter(objLeaveWordDA.MSN),
                CreateParameter(objLeaveWordDA.HomePage), CreateParameter(objLeaveWordDA.IP),
                CreateParameter(objLeaveWordDA.Face), CreateParameter(objLeaveWordDA.Source),
                CreateParameter(objLeaveWordDA.Heart), CreateParameter(objLeaveWordDA.Sex),
                CreateParameter(objLeaveWordDA.Company), CreateParameter(objLeaveWordDA.Address),
                CreateParameter(objLeaveWordDA.Fax), CreateParameter(objLeaveWordDA.Tel) };
        }

        /// <summary>
        /// Returns the name wrapped in square brackets. For example, " [T_10_list] " becomes
        /// "[T_10_list]" and "T_25_PicList" becomes "[T_25_PicList]".
        /// </summary>
        private static string QuoteTableName(string name)
        {
            string trimmed = (name ?? string.Empty).Trim();
            // Removes one surrounding pair of brackets so callers may pass either form. "[]" has
            // length 2, is not stripped, and is then rejected for containing brackets.
            if (trimmed.Length > 2 && trimmed.StartsWith("[") && trimmed.EndsWith("]"))
            {
                trimmed = trimmed.Substring(1, trimmed.Length - 2);
            }
            // Rejects an empty name and any name containing brackets, a backtick, "!" or ".". For
            // example, "a.b" throws ArgumentException.
            if (trimmed.Length == 0 || trimmed.IndexOfAny(new char[] { '[', ']', '`', '!', '.' }) >= 0)
            {
                throw new ArgumentException("Invalid table name.", "name");
            }
            foreach (char c in trimmed)
            {
                // A control character anywhere in the name also throws, so tabs or line breaks
                // never reach the SQL text.
                if (char.IsControl(c))
                {
                    throw new ArgumentException("Invalid table name.", "name");
                }
            }
            return "[" + trimmed + "]";
        }

        /// <summary>
        /// Every parameter is named "?" and sent as a string. Convert.ToString turns null into an
        /// empty string and other values into their text form, so no value is sent as null. Binding
        /// is by position, so the name carries no meaning.
        /// </summary>
        private static OleDbParameter CreateParameter(object value)
        {
            return new OleDbParameter("?", (object)Convert.ToString(value));
        }
    }
}
