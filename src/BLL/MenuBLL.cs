/*
 * Builds the menu tables shown to an administrator, each with ID, code, MenuTitle and URL columns,
 * and limits them to the comma-separated menu ID list stored for that administrator. Each Get_
 * method loads candidate rows, copies the ones that pass its code-length or language test into
 * results, then, unless the constructor got ID 1, copies only rows whose ID is in the list into
 * adminTable. FilerMenuList applies the same ID test to a caller's DataView by deleting rows in
 * place. The ID passed to the constructor is the state that every method reads.
 */
using System;
using System.Data;

namespace BLL
{
    /// <summary>
    /// 分类权限菜单
    /// </summary>
    public class MenuBLL
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ID"></param>
        public MenuBLL(int ID)
        {
            this.ID = ID;

            // ID 1 sets adminT, which makes every method skip the per-administrator list and
            // return all candidate rows.
            if (ID == 1) adminT = true;
        }

        #region 参数

        /// <summary>
        /// 管理员ID
        /// </summary>
        private int ID = 0;

        /// <summary>
        /// 跳过审核
        /// </summary>
        private bool adminT = false;

        #endregion

        #region Get_AdminMenu

        /// <summary>
        /// 获取菜单
        /// </summary>
        /// <returns></returns>
        public DataTable Get_AdminMenu(int codeLen, bool T)
        {
            DataTable results = new DataTable();

            DataTable adminTable = new DataTable();
            adminTable.Columns.Add("ID", typeof(int));
            adminTable.Columns.Add("code", typeof(string));
            adminTable.Columns.Add("MenuTitle", typeof(string));
            adminTable.Columns.Add("URL", typeof(string));

            results.Columns.Add("ID", typeof(int));
            results.Columns.Add("code", typeof(string));
            results.Columns.Add("MenuTitle", typeof(string));
            results.Columns.Add("URL", typeof(string));

            DataView dv = new DataView();
            DataView dv1 = new DataView();

            using (DA.CommanDA configDA = new DA.CommanDA())
            {
                try
                {
                    // Loads every menu row that is not hidden, ordered by orderID descending and
                    // then code ascending; the returned table keeps this order.
                    dv = configDA.DynamicSql("select * from T_AdminMenu where IsHidden = " + configDA.SqlAdatpter(0) + " order by orderID desc,code asc").Tables[0].DefaultView;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            //初始化Menu
            string MenuResults = string.Empty;
            using (DA.CommanDA configDA = new DA.CommanDA())
            {
                try
                {
                    dv1 = configDA.Get_T_AdminUser(ID);

                    // The tenth column of the administrator row is taken as the list of permitted
                    // menu IDs. An ID with no row makes Rows[0] throw, and the exception is
                    // rethrown.
                    MenuResults = dv1.Table.Rows[0].ItemArray[9].ToString();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            //检查有没有删除的
            string[] MenuResultslist = Comman.strValid.ToSplit(MenuResults, ',');

            // T picks the level. True keeps rows whose code (second column) has exactly codeLen
            // characters; false keeps rows of any other length. With codeLen 4, code "0001" passes
            // when T is true, and "00010002" passes when T is false.
            for (int i = 0; i < dv.Table.Rows.Count; i++)
            {
                if (T)
                {
                    //不检测,改用全部权限!
                    if (dv.Table.Rows[i].ItemArray[1].ToString().Length == codeLen)
                    {
                        DataRow dr = (DataRow)results.NewRow();
                        dr["ID"] = int.Parse(dv.Table.Rows[i]["ID"].ToString());
                        dr["code"] = dv.Table.Rows[i]["Code"].ToString();
                        dr["MenuTitle"] = dv.Table.Rows[i]["MenuTitle"].ToString();
                        dr["URL"] = dv.Table.Rows[i]["URL"].ToString();
                        results.Rows.Add(dr);
                    }
                }
                else
                {
                    if (dv.Table.Rows[i].ItemArray[1].ToString().Length != codeLen)
                    {
                        DataRow dr = (DataRow)results.NewRow();
                        dr["ID"] = int.Parse(dv.Table.Rows[i]["ID"].ToString());
                        dr["code"] = dv.Table.Rows[i]["Code"].ToString();
                        dr["MenuTitle"] = dv.Table.Rows[i]["MenuTitle"].ToString();
                        dr["URL"] = dv.Table.Rows[i]["URL"].ToString();
                        results.Rows.Add(dr);
                    }
                }
            }

            if (!adminT)
            {
                //检查
                for (int i = 0; i < results.Rows.Count; i++)
                {
                    // j stops at Length - 1, so the last element of the split list is never
                    // compared. A list therefore needs one extra trailing element for its final ID
                    // to count.
                    for (int j = 0; j < MenuResultslist.Length - 1; j++)
                    {
                        // IDs are compared as text, so "7" matches only "7", not "07" or " 7".
                        if (results.Rows[i].ItemArray[0].ToString() == MenuResultslist[j].ToString())
                        {
                            DataRow dr = (DataRow)adminTable.NewRow();
                            dr["ID"] = int.Parse(results.Rows[i]["ID"].ToString());
                            dr["code"] = results.Rows[i]["Code"].ToString();
                            dr["MenuTitle"] = results.Rows[i]["MenuTitle"].ToString();
                            dr["URL"] = results.Rows[i]["URL"].ToString();
                            adminTable.Rows.Add(dr);
                            // Stopping at the first match adds each row once, even if its ID is
                            // listed twice.
                            break;
                        }
                    }
                }
                // results is disposed only here, because its rows were copied into adminTable; in
                // the other branch results itself is returned.
                results.Dispose();
            }
            else
            {
                adminTable = results;
            }

            return adminTable;
        }

        /// <summary>
        /// 获取菜单
        /// </summary>
        /// <returns></returns>
        public DataTable Get_AdminMenu(int codeLen, bool T, int LanguageID)
        {
            // Works like the two-argument overload but also requires the code to start with a
            // language prefix. Its permission loop has no break after a match.
            DataTable results = new DataTable();

            DataTable adminTable = new DataTable();
            adminTable.Columns.Add("ID", typeof(int));
            adminTable.Columns.Add("code", typeof(string));
            adminTable.Columns.Add("MenuTitle", typeof(string));
            adminTable.Columns.Add("URL", typeof(string));

            results.Columns.Add("ID", typeof(int));
            results.Columns.Add("code", typeof(string));
            results.Columns.Add("MenuTitle", typeof(string));
            results.Columns.Add("URL", typeof(string));

            DataView dv = new DataView();
            DataView dv1 = new DataView();

            using (DA.CommanDA configDA = new DA.CommanDA())
            {
                try
                {
                    dv = configDA.DynamicSql("select * from T_AdminMenu where IsHidden = " + configDA.SqlAdatpter(0) + " order by orderID desc ,code asc").Tables[0].DefaultView;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            //初始化Menu
            string MenuResults = string.Empty;
            using (DA.CommanDA configDA = new DA.CommanDA())
            {
                try
                {
                    dv1 = configDA.Get_T_AdminUser(ID);

                    MenuResults = dv1.Table.Rows[0].ItemArray[9].ToString();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            //检查有没有删除的
            string[] MenuResultslist = Comman.strValid.ToSplit(MenuResults, ',');

            for (int i = 0; i < dv.Table.Rows.Count; i++)
            {
                if (T)
                {
                    string c = string.Empty;

                    // The prefix is "000" followed by the language ID, except that ID 26 maps to
                    // "0005". For example, ID 1 gives "0001", ID 12 gives "00012", and ID 26 gives
                    // "0005".
                    if (LanguageID.ToString() == "26")
                    {
                        c = "0005";
                    }
                    else
                    {
                        c = "000" + LanguageID.ToString();
                    }

                    //不检测,改用全部权限!
                    if (dv.Table.Rows[i].ItemArray[1].ToString().Length == codeLen && dv.Table.Rows[i].ItemArray[1].ToString().StartsWith(c))
                    {
                        DataRow dr = (DataRow)results.NewRow();
                        dr["ID"] = int.Parse(dv.Table.Rows[i]["ID"].ToString());
                        dr["code"] = dv.Table.Rows[i]["Code"].ToString();
                        dr["MenuTitle"] = dv.Table.Rows[i]["MenuTitle"].ToString();
                        dr["URL"] = dv.Table.Rows[i]["URL"].ToString();
                        results.Rows.Add(dr);
                    }
                }
                else
                {
                    string c = string.Empty;

                    if (LanguageID.ToString() == "26")
                    {
                        c = "0005";
                    }
                    else
                    {
                        c = "000" + LanguageID.ToString();
                    }

                    // When T is false, rows are kept if their code length differs from codeLen but
                    // they share the same language prefix.
                    if (dv.Table.Rows[i].ItemArray[1].ToString().Length != codeLen && dv.Table.Rows[i].ItemArray[1].ToString().StartsWith(c))
                    {
                        DataRow dr = (DataRow)results.NewRow();
                        dr["ID"] = int.Parse(dv.Table.Rows[i]["ID"].ToString());
                        dr["code"] = dv.Table.Rows[i]["Code"].ToString();
                        dr["MenuTitle"] = dv.Table.Rows[i]["MenuTitle"].ToString();
                        dr["URL"] = dv.Table.Rows[i]["URL"].ToString();
                        results.Rows.Add(dr);
                    }
                }
            }

            if (!adminT)
            {
                //检查
                for (int i = 0; i < results.Rows.Count; i++)
                {
                    // With no break, a row whose ID appears twice in the list is added to
                    // adminTable twice.
                    for (int j = 0; j < MenuResultslist.Length - 1; j++)
                    {
                        if (results.Rows[i].ItemArray[0].ToString() == MenuResultslist[j].ToString())
                        {
                            DataRow dr = (DataRow)adminTable.NewRow();
                            dr["ID"] = int.Parse(results.Rows[i]["ID"].ToString());
                            dr["code"] = results.Rows[i]["Code"].ToString();
                            dr["MenuTitle"] = results.Rows[i]["MenuTitle"].ToString();
                            dr["URL"] = results.Rows[i]["URL"].ToString();
                            adminTable.Rows.Add(dr);
                        }
                    }
                }

                results.Dispose();
            }
            else
            {
                adminTable = results;
            }

            return adminTable;
        }
        #endregion

        /// <summary>
        /// 获取一级菜單
        /// </summary>
        /// <returns></returns>
        public DataTable Get_SysMenu(int LanguageID)
        {
            // Builds the top-level menu for one language from Get_T_SysMenu, with no code-length
            // test.
            DataTable results = new DataTable();

            DataTable adminTable = new DataTable();
            adminTable.Columns.Add("ID", typeof(int));
            adminTable.Columns.Add("code", typeof(string));
            adminTable.Columns.Add("MenuTitle", typeof(string));
            adminTable.Columns.Add("URL", typeof(string));

            results.Columns.Add("ID", typeof(int));
            results.Columns.Add("code", typeof(string));
            results.Columns.Add("MenuTitle", typeof(string));
            results.Columns.Add("URL", typeof(string));

            DataView dv = new DataView();
            DataView dv1 = new DataView();

            using (DA.CommanDA configDA = new DA.CommanDA())
            {
                try
                {
                    dv = configDA.Get_T_SysMenu(LanguageID);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            //检查Admin是否拥有访问一级菜單权限，如果没有应该过滤掉不显示
            //初始化Menu
            string MenuResults = string.Empty;
            using (DA.CommanDA configDA = new DA.CommanDA())
            {
                try
                {
                    dv1 = configDA.Get_T_AdminUser(ID);

                    // Here the permitted list is read from the MenuPower column by name, not by
                    // position.
                    MenuResults = dv1.Table.Rows[0]["MenuPower"].ToString();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            //检查有没有删除的
            string[] MenuResultslist = Comman.strValid.ToSplit(MenuResults, ',');

            for (int i = 0; i < dv.Table.Rows.Count; i++)
            {
                DataRow dr = (DataRow)results.NewRow();
                dr["ID"] = int.Parse(dv.Table.Rows[i]["ID"].ToString());
                dr["code"] = dv.Table.Rows[i]["Code"].ToString();
                dr["MenuTitle"] = dv.Table.Rows[i]["MenuTitle"].ToString();
                // URL is filled from AdminPage, so the table has the same shape as the one
                // Get_AdminMenu returns.
                dr["URL"] = dv.Table.Rows[i]["AdminPage"].ToString();
                results.Rows.Add(dr);
            }

            if (!adminT)
            {
                //检查
                for (int i = 0; i < results.Rows.Count; i++)
                {
                    // As in Get_AdminMenu, the last list element is skipped and the first match
                    // ends the search.
                    for (int j = 0; j < MenuResultslist.Length - 1; j++)
                    {
                        if (results.Rows[i].ItemArray[0].ToString() == MenuResultslist[j].ToString())
                        {
                            DataRow dr = (DataRow)adminTable.NewRow();
                            dr["ID"] = int.Parse(results.Rows[i]["ID"].ToString());
                            dr["code"] = results.Rows[i]["Code"].ToString();
                            dr["MenuTitle"] = results.Rows[i]["MenuTitle"].ToString();
                            dr["URL"] = results.Rows[i]["URL"].ToString();
                            adminTable.Rows.Add(dr);
                            break;
                        }
                    }
                }

                results.Dispose();
            }
            else
            {
                adminTable = results;
            }

            return adminTable;
        }

        /// <summary>
        /// 过滤菜单
        /// </summary>
        /// <param name="dv"></param>
        /// <returns></returns>
        public DataView FilerMenuList(DataView dv)
        {
            // For the ID 1 administrator the view is returned untouched.
            if (adminT)
            {
            }
            else
            {

                string results = string.Empty;
                using (DA.CommanDA configDA = new DA.CommanDA())
                {
                    try
                    {
                        // Reads the MenuPower value of the T_AdminUser row whose ID matches this
                        // instance's ID.
                        results = configDA.DynamicSql("T_AdminUser", "MenuPower", "ID", ID.ToString());
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }

                //检查有没有删除的
                string[] MenuResultslist = Comman.strValid.ToSplit(results, ',');

                // Loops over the view's underlying table rather than the view's own rows, so
                // deletions change the table itself and every other view built on it.
                for (int i = 0; i < dv.Table.Rows.Count; i++)
                {
                    bool T = false;

                    for (int j = 0; j < MenuResultslist.Length - 1; j++)
                    {
                        if (dv.Table.Rows[i].ItemArray[0].ToString() == MenuResultslist[j].ToString())
                        {
                            T = true;

                            break;
                        }
                    }

                    if (!T)
                    {
                        // Delete followed by AcceptChanges removes the row from Rows at once,
                        // shifting later rows down by one. AcceptChanges also commits any other
                        // pending edits in the table.
                        dv.Table.Rows[i].Delete();
                        dv.Table.AcceptChanges();

                        // Stepping back re-checks the row that moved into this index. For example,
                        // with row IDs 3, 5, 7 and row 5 not listed, row 5 is deleted at i = 1,
                        // row 7 moves to index 1, and i-- then i++ tests index 1 again.
                        i--;
                    }
                }
            }

            // Returns the same DataView that was passed in, now without the rows that are not
            // permitted.
            return dv;
        }
    }
}
