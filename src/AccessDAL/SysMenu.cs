/*
 * Reads and writes the Access table T_SysMenu, where menu items form a tree in which each level
 * adds four characters to the parent's Code. Insert and update pass the parent's hidden flag down
 * to the item, and update can also move a subtree under a new parent by rewriting the Code
 * prefixes. Move swaps an item with its nearest sibling above or below. Delete removes an item
 * only when it has no live children. Every statement runs as its own command through AccessHelper
 * with no enclosing transaction, so a failure partway through a multi-step rewrite leaves the
 * earlier row updates in place.
 */
using System;
using System.Data;
using System.Data.OleDb;

using DBUtility;
using Comman;
using ICreateDA;

namespace AccessDAL
{
    /// <summary>
    /// Implements ISysMenu over OLE DB, and each method opens its own calls through
    /// AccessHelper.ConnString. The numeric and boolean fields are concatenated into the SQL, while
    /// strings go through positional ? parameters.
    /// </summary>
    public class SysMenu : ISysMenu
    {
        #region ISysMenu 成员

        /// <summary>
        /// Returns the number of rows inserted. The caller's object is passed by ref because
        /// IsHidden may be set on it before the insert.
        /// </summary>
        public int insert_T_SysMenu(ref SysMenuDA objSysMenuDA)
        { 
            int intCue = 0;
            string strSQL = string.Empty;
            // A Code of four characters or fewer is a top-level item with no parent to inherit
            // from.
            if (objSysMenuDA.Code.Length > 4)
            {
                // Left(?, Len(?) - 4) gives the parent code, so both parameters carry the same
                // Code. For example, "00020005" gives "0002". This lookup does not filter on
                // IsDelete.
                strSQL = "Select Top 1 [IsHidden] From [T_SysMenu] Where [Code] = Left(?,Len(?) - 4) " + 
                          "And [LanguageID] = " + objSysMenuDA.LanguageID;
                object objIsHidden = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, strSQL,
                    new OleDbParameter[] { CreateParam("@Code", objSysMenuDA.Code), CreateParam("@CodeLen", objSysMenuDA.Code) });
                bool blnIsHidden = false;
                // ExecuteScalar yields no bool when no parent row matches, so the flag stays
                // false. Inheritance only turns hidden on and never clears a hidden flag the
                // caller set.
                if (objIsHidden is bool) blnIsHidden = (bool)objIsHidden;
                if (blnIsHidden) objSysMenuDA.IsHidden = true;
            }
            // OLE DB binds ? placeholders by position, not by name, so the six parameters below
            // must follow the order of the ? marks here: Code, MenuTitle, Description, OutURL,
            // OpenType, InURL.
            strSQL = @"insert into T_SysMenu(Code,MenuTitle,[Description],PageType,IsOut,OutURL,OpenType,IsHidden,IsShowHome,LanguageID,MenuType,IsEncrypt,Isin,inURL)" + 
                     "values (?,?,?," + objSysMenuDA.PageType + "," + 
                     objSysMenuDA.IsOut + ",?,?," + objSysMenuDA.IsHidden + "," + objSysMenuDA.IsShowHome + "," + 
                     objSysMenuDA.LanguageID + "," + objSysMenuDA.MenuType + "," + objSysMenuDA.IsEncrypt + "," + objSysMenuDA.Isin + ",?)";
            intCue = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, strSQL,
                new OleDbParameter[] {
                    CreateParam("@Code", objSysMenuDA.Code),
                    CreateParam("@MenuTitle", objSysMenuDA.MenuTitle),
                    CreateParam("@Description", objSysMenuDA.Description),
                    CreateParam("@OutURL", objSysMenuDA.OutURL),
                    CreateParam("@OpenType", objSysMenuDA.OpenType),
                    CreateParam("@InURL", objSysMenuDA.InURL) });
            return intCue;
        }
         
        /// <summary>
        /// Updates the row found by ID. Here objSysMenuDA.Code is read as the code of the desired
        /// parent, not as the row's own code. When it differs from the current parent, the row and
        /// all its descendants are renumbered under that parent.
        /// </summary>
        public int update_T_SysMenu(ref SysMenuDA objSysMenuDA)
        { 
            int intCue = 0;
            string strSQL = string.Empty;
            string strCodeParent = string.Empty;
            bool blnIsHiddenParent = false;
            // The inner query derives the current parent's code from the code stored for this ID,
            // so the parent is found before any move. Unlike the insert, deleted parents are
            // ignored.
            strSQL = "Select Top 1  [IsHidden] From [T_SysMenu] Where [Code] = (Select Top 1 Left([Code],Len([Code]) -4) From [T_SysMenu] Where [ID] = " + objSysMenuDA.ID + ") " +
                         "And [LanguageID] = " + objSysMenuDA.LanguageID + " And [IsDelete]=0";
            object objIsHiddenParent = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, strSQL, null);               
            if (objIsHiddenParent is bool) blnIsHiddenParent = (bool)objIsHiddenParent;
            if (blnIsHiddenParent) 
                objSysMenuDA.IsHidden = true;

            // strCodeParent holds the row's own stored code and serves as the prefix of its
            // subtree in the steps below.
            strSQL = "select code from T_SysMenu where [ID] = " + objSysMenuDA.ID;
            object objCodeParent = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, strSQL, null); 
            if (objCodeParent is string) strCodeParent = (string)objCodeParent;

            // Code is not changed here. A change of parent is handled by the prefix rewrite
            // further down.
            strSQL = "update T_SysMenu set MenuTitle=?, [Description]=?,PageType=" + objSysMenuDA.PageType + ",IsOut=" + objSysMenuDA.IsOut +
                     ",OutURL=?,OpenType=?,IsHidden=" + objSysMenuDA.IsHidden + ",IsShowHome=" + objSysMenuDA.IsShowHome +
                     ",IsEncrypt=" + objSysMenuDA.IsEncrypt + ",Isin=" + objSysMenuDA.Isin + ",inURL=?,LanguageID=" + objSysMenuDA.LanguageID + ",MenuType=" + objSysMenuDA.MenuType + 
                     " where [ID]=" + objSysMenuDA.ID;
            intCue = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, strSQL,
                new OleDbParameter[] {
                    CreateParam("@MenuTitle", objSysMenuDA.MenuTitle),
                    CreateParam("@Description", objSysMenuDA.Description),
                    CreateParam("@OutURL", objSysMenuDA.OutURL),
                    CreateParam("@OpenType", objSysMenuDA.OpenType),
                    CreateParam("@InURL", objSysMenuDA.InURL) });

            // Hiding cascades to every live row whose code starts with this row's code, including
            // the row itself. Un-hiding is not cascaded.
            if (objSysMenuDA.IsHidden)
            {
                strSQL = @"Update [T_SysMenu],(Select Top 1 [Code] From [T_SysMenu] Where [ID] = " + objSysMenuDA.ID + ") b " + 
                              "Set T_SysMenu.[IsHidden] = " + objSysMenuDA.IsHidden + " Where T_SysMenu.[Code] Like b.[code] + '%' And [IsDelete]=0 And [LanguageID] = " + objSysMenuDA.LanguageID;
                AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, strSQL, null);
            }
            // Strips the last four characters to get the current parent code, so the stored code
            // must be at least four characters long or Substring throws.
            if (strCodeParent.Substring(0, strCodeParent.Length - 4) != objSysMenuDA.Code)
            {
                //存在该代码表值
                string codeTemp = "";

                // Finds the new parent's highest existing child, which is the code exactly four
                // characters longer with the parent as prefix. This query has no language filter.
                strSQL = @"select top 1 code from T_SysMenu where len(code) = len(?)+4 and " +
                           "left(code,len(?))=? order by code desc";
                object objcode = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, strSQL,
                    new OleDbParameter[] {
                        CreateParam("@Code1", objSysMenuDA.Code),
                        CreateParam("@Code2", objSysMenuDA.Code),
                        CreateParam("@Code3", objSysMenuDA.Code) }); 
                if (objcode is string)
                {
                    codeTemp = (string)objcode;
                    // Keeps the last four digits of the highest child. For "00030007", "0007"
                    // parses to 7, and the next sibling number is 8.
                    codeTemp = codeTemp.Substring(codeTemp.Length - 4, 4);
                    //存在该代码表
                    int i = int.Parse(codeTemp) + 1;
                    // Replicate is given 4 minus the digit count, so 8 gets three zeros and
                    // becomes "0008". This assumes the segment fits in four digits.
                    string s = strValid.Replicate("0", (4 - i.ToString().Length));
                    s += i.ToString();
                    codeTemp = s;
                    //按修改后的代码表格式保存
                    DataSet objData = new DataSet();
                    // Selects the moving subtree, which is every row whose code starts with the
                    // row's old code in this language. The old-code parameter is passed twice for
                    // Len(?) and the comparison.
                    strSQL = "select [ID],[Code] from T_SysMenu  where left(code,len(?)) = ? and LanguageID = " + objSysMenuDA.LanguageID;
                    objData = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, strSQL, "0",
                        new OleDbParameter[] { CreateParam("@CodeParent1", strCodeParent), CreateParam("@CodeParent2", strCodeParent) });
                    for (int j = 0; j < objData.Tables["0"].Rows.Count; j++)
                    {
                        string sQL1 = "";
                        string sQL2 = "";
                        // Stuff receives the row's code, start 0, the old code's length and the
                        // new prefix, that is the new parent plus the next number. The result
                        // becomes the row's new code, so descendants keep their own trailing
                        // segments.
                        sQL1 = strValid.Stuff(objData.Tables["0"].Rows[j]["code"].ToString(), 0, strCodeParent.Length, (objSysMenuDA.Code + codeTemp));
                        sQL2 = objData.Tables["0"].Rows[j]["ID"].ToString();
                        strSQL = "update T_SysMenu set code = ? where  ID = " + sQL2;
                        AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, strSQL,
                            new OleDbParameter[] { CreateParam("@Code", sQL1) });
                    }
                }
                else
                {
                    ////不存在该代码表
                    DataSet objData = new DataSet();
                    // The same subtree selection as above, used when the new parent has no
                    // children yet.
                    strSQL = "select [ID],[Code] From T_SysMenu where left(code,len(?)) = ? and LanguageID = " + objSysMenuDA.LanguageID;
                    objData = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, strSQL, "0",
                        new OleDbParameter[] { CreateParam("@CodeParent1", strCodeParent), CreateParam("@CodeParent2", strCodeParent) });
                    for (int j = 0; j < objData.Tables["0"].Rows.Count; j++)
                    {
                        string sQL1 = "";
                        string sQL2 = "";
                        // With no existing children, the moved row becomes the new parent's first
                        // child, numbered "0001".
                        sQL1 = strValid.Stuff(objData.Tables["0"].Rows[j]["code"].ToString(), 0, strCodeParent.Length, (objSysMenuDA.Code + "0001"));
                        sQL2 = objData.Tables["0"].Rows[j]["ID"].ToString();
                        strSQL = "update T_SysMenu set code = ?" + "where id=" + sQL2;
                        AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, strSQL,
                            new OleDbParameter[] { CreateParam("@Code", sQL1) });
                    }
                }
            }
            return intCue;
        }
         
        /// <summary>
        /// intMoveType 0 swaps the item with the previous sibling and 1 with the next; any other
        /// value changes nothing. The return value counts only the rows written in the last of the
        /// three passes.
        /// </summary>
        public int move_T_SysMenu(int intMoveType, string strCode, int intLanguageID)
        { 
            int intCue = 0;
            string strSQL = string.Empty;
            string codeTemp = "";//目标节点
            int codeOldLen = strCode.Length;
            string codeOld = "";//原节点
            // An all-zero code of the same length serves as a temporary prefix. This assumes no
            // live item at that level already has it.
            codeOld = strValid.Replicate("0", codeOldLen);
            if (intMoveType == 0)
            {
                // A sibling has the same length and the same parent prefix, Left(code, len - 4).
                // The nearest smaller code is taken by sorting descending. For a four-character
                // code, the prefix is empty, so all top-level items are siblings.
                strSQL = @"Select Top 1 [Code] From [T_SysMenu] Where [LanguageID] = " + intLanguageID + " And [IsDelete] = 0 And Len([Code]) = " + codeOldLen + " " +
                              "And Left([Code]," + codeOldLen + " - 4) = Left(?," + codeOldLen + " - 4) And [Code] < ? Order By [Code] Desc";//向上
                object objcode = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, strSQL,
                    new OleDbParameter[] { CreateParam("@Code1", strCode), CreateParam("@Code2", strCode) }); 
                if (objcode is string) 
                    codeTemp = (string)objcode;
            }
            else
            {
                if (intMoveType == 1)
                {
                    strSQL = "select Top 1 [Code] From [T_SysMenu] Where [LanguageID] = " + intLanguageID + " And [IsDelete] = 0 And Len([Code]) = " + codeOldLen + " " +
                                  "And Left([Code]," + codeOldLen + " - 4) = Left(?," + codeOldLen + " - 4) And [Code] > ? Order By [Code]";//向下
                    object objcode = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, strSQL,
                        new OleDbParameter[] { CreateParam("@Code1", strCode), CreateParam("@Code2", strCode) }); 
                    if (objcode is string) 
                        codeTemp = (string)objcode;
                }
            }
            // An empty codeTemp means no sibling exists in that direction, so the method returns 0
            // without writing anything.
            if (codeTemp != "")
            {
                string sSQL1 = "";
                string sSQL2 = "";
                DataSet objData = new DataSet();

                // Pass one moves the target sibling's subtree onto the zero prefix. This clears
                // its prefix so the second pass cannot mix the two subtrees.
                strSQL = "select ID,Code from T_SysMenu Where Left([Code]," + codeOldLen + ") = ? And [LanguageID] = " + intLanguageID + " And [IsDelete] = 0";
                objData = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, strSQL, "0",
                    new OleDbParameter[] { CreateParam("@Code", codeTemp) });
                for (int i = 0; i < objData.Tables["0"].Rows.Count; i++)
                {
                    sSQL1 = strValid.Stuff(objData.Tables["0"].Rows[i]["code"].ToString(), 0, codeOldLen, codeOld);
                    sSQL2 = objData.Tables["0"].Rows[i]["ID"].ToString();
                    strSQL = "UpDate [T_SysMenu] Set [Code] = ? Where  id=" + sSQL2;
                    AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, strSQL,
                        new OleDbParameter[] { CreateParam("@Code", sSQL1) });
                }

                // Pass two gives the moving item's subtree the sibling's old prefix. For example,
                // a move up from "00010003" with sibling "00010002" turns "000100030001" into
                // "000100020001".
                strSQL = "select [ID],[Code] from [T_SysMenu]  Where Left([Code]," + codeOldLen + ") = ? And [LanguageID] = " + intLanguageID + " And [IsDelete] = 0";
                objData = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, strSQL, "1",
                    new OleDbParameter[] { CreateParam("@Code", strCode) });
                for (int j = 0; j < objData.Tables["1"].Rows.Count; j++)
                {
                    sSQL1 = strValid.Stuff(objData.Tables["1"].Rows[j]["code"].ToString(), 0, codeOldLen, codeTemp);
                    sSQL2 = objData.Tables["1"].Rows[j]["ID"].ToString();
                    strSQL = "UpDate [T_SysMenu] Set [Code] = ? Where id = " + sSQL2;
                    AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, strSQL,
                        new OleDbParameter[] { CreateParam("@Code", sSQL1) });
                }

                // Pass three moves the parked subtree from the zero prefix to the moving item's
                // former code, which completes the swap. These three passes must run in this
                // order.
                strSQL = "select [ID],[Code] from [T_SysMenu]  Where Left([Code]," + codeOldLen + ") = ? And [LanguageID] = " + intLanguageID + " And [IsDelete] = 0";
                objData = AccessHelper.FillDataSet(AccessHelper.ConnString, CommandType.Text, strSQL, "2",
                    new OleDbParameter[] { CreateParam("@Code", codeOld) });
                for (int k = 0; k < objData.Tables["2"].Rows.Count; k++)
                {
                    sSQL1 = strValid.Stuff(objData.Tables["2"].Rows[k]["code"].ToString(), 0, codeOldLen, strCode);
                    sSQL2 = objData.Tables["2"].Rows[k]["ID"].ToString();
                    strSQL = "UpDate [T_SysMenu] Set [Code] = ? Where ID = " + sSQL2;
                    intCue += AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, strSQL,
                        new OleDbParameter[] { CreateParam("@Code", sSQL1) });
                }
            }
            return intCue;
        }
         
        /// <summary>
        /// intDelType 0 marks the row deleted by setting IsDelete, and any other value removes it.
        /// The method returns the rows affected, which is 0 when the item still has live
        /// descendants.
        /// </summary>
        public int del_T_SysMenu(int intID, int intDelType)
        { 
            int intCue = 0;
            int intDelcount = 0;
            string strSQL = string.Empty;
            string strCode = "";
            int codeOldLen = 0;
            int strLanguage = 0;

            // Code and LanguageID are read separately. A missing ID leaves the code empty and the
            // language 0.
            strSQL = "Select Top 1 [Code] From [T_SysMenu] Where [ID] = " + intID;
            object objCode = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, strSQL, null);
            if (objCode is string) strCode = (string)objCode;

            strSQL = "Select Top 1 [LanguageID] From [T_SysMenu] Where [ID] = " + intID;
            object objLanguage = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, strSQL, null);
            if (objLanguage is int) strLanguage = (int)objLanguage;

            codeOldLen = strCode.Length;

            // The prefix match counts the item itself, so a count of 1 means no live descendants.
            // The count is 0 when the item is already logically deleted.
            strSQL = "Select Count(*) From [T_SysMenu] Where Left([Code]," + codeOldLen + ") = ? And [IsDelete] = 0 And [LanguageID] = " + strLanguage;
            object objDelcount = AccessHelper.ExecuteScalar(AccessHelper.ConnString, CommandType.Text, strSQL,
                new OleDbParameter[] { CreateParam("@Code", strCode) });
            // If the count is not returned as an int, intDelcount stays 0 and the delete goes
            // ahead.
            if (objDelcount is int) intDelcount = (int)objDelcount;
            if (intDelcount <= 1)
            {
                if (intDelType == 0)//逻辑
                {
                    strSQL = "UpDate [T_SysMenu] Set [IsDelete] = 1 Where [ID] = " + intID;
                }
                else
                {
                    strSQL = "Delete From [T_SysMenu] Where [ID] = " + intID;
                }
                intCue = AccessHelper.ExecuteNonQuery(AccessHelper.ConnString, CommandType.Text, strSQL, null);
            }
            return intCue;
        }
        #endregion    

        /// <summary>
        /// Every parameter is sent as a string. A null value becomes an empty string through
        /// Convert.ToString.
        /// </summary>
        private static OleDbParameter CreateParam(string strName, object objValue)
        {
            return new OleDbParameter(strName, Convert.ToString(objValue));
        }
    }
}
