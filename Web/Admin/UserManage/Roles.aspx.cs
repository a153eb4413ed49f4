/*
 * Builds a role-creation form whose four tables of nested checkboxes come from one admin menu list
 * and three system menu lists, and saves the ticked items as a new role. Each request rebuilds
 * every table and refills the shared fields al and ht with the ID and column-0 value of each item
 * checkbox. The hidden text box txtHid posts back a comma-separated list of checkbox IDs. When the
 * button is clicked, GetPower turns that list into two comma-terminated value lists, one for the
 * admin table and one for the menu tables, and stores them with the role title.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Comman;
using DA;

public partial class Admin_UserManage_Roles : PageBase
{
    /// <summary>
    /// IDs of the item checkboxes from all four tables, in build order; the select-all boxes are
    /// never added.
    /// </summary>
    ArrayList al = new ArrayList();
    /// <summary>
    /// Maps each item checkbox ID to column 0 of its row; Hashtable.Add throws if two rows produce
    /// the same ID.
    /// </summary>
    Hashtable ht =new Hashtable();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");
        }
        PageBegin(4);
        if (!Page.IsPostBack)
        {
            txtRoleTitle.Focus();
            txtHid.Attributes.Add("style", "display:none;");
        }

        // The tables are rebuilt on every request, postbacks included, because the checkboxes are
        // dynamic controls and al/ht are per-instance fields; Button1_Click runs after Page_Load,
        // so GetPower finds them filled.
        BindPwer();
        BindMenuPowerC();
        BindMenuPowerE();
        BindMenuPowerF();
    }
    protected void BindPwer()
    {
        #region 绑定模块权限表格

        CommanDA CDA = new CommanDA();

        DataView dv = new DataView();
        try
        {
            dv = CDA.Get_T_AdminMenu();
        }
        catch (Exception e)
        {
            Response.Write(e.Message);
            Response.End();
        }

        // The bound is inclusive because pass 0 is the extra select-all row and pass i shows data
        // row i-1; with 3 rows the loop runs 4 times.
        for (int i = 0; i <= dv.Table.Rows.Count; i++)
        {
            if (i == 0)
            {
                TableRow tr = new TableRow();
                TableCell tc = new TableCell();

                tc.ColumnSpan = 50;
                CheckBox ck = new CheckBox();
                ck.ID = "CheckBox0";
                ck.Attributes.Add("onclick", "CheckAll(event.target);");
                ck.Text = "全选";

                tc.Controls.Add(ck);

                tr.Cells.Add(tc);

                Table1.Rows.Add(tr);
            }
            else
            {
                TableRow tr = new TableRow();
                // Column 1 is read as a code in groups of four characters, and its group count
                // sets the indent depth; a code shorter than 4 characters yields an empty row.
                for (int j = 0; j < dv.Table.Rows[i - 1].ItemArray[1].ToString().Length / 4; j++)
                {
                    TableCell tc = new TableCell();
                    // Only the last cell gets the checkbox, and the earlier cells stay blank as
                    // indentation; for a 12-character code, j runs 0..2 and the checkbox lands at
                    // j=2, where 2 > 3-2.
                    if (j > dv.Table.Rows[i - 1].ItemArray[1].ToString().Length / 4 - 2)
                    {
                        tc.ColumnSpan = 50;
                        CheckBox ck = new CheckBox();
                        ck.ID = "CheckBox" + dv.Table.Rows[i - 1].ItemArray[1].ToString();
                        ck.Attributes.Add("onclick", "CheckAll(event.target);");
                        ck.Text = dv.Table.Rows[i - 1].ItemArray[2].ToString();
                        // The ID is recorded here so that GetPower can later map a posted ID back
                        // to this row's column-0 value through ht.
                        al.Add(ck.ID);
                        ht.Add(ck.ID, dv.Table.Rows[i - 1].ItemArray[0].ToString());
                        tc.Controls.Add(ck);
                    }
                    tr.Cells.Add(tc);
                }
                Table1.Rows.Add(tr);
            }
        }
        #endregion
    }
    public void BindMenuPowerC()
    {
        #region 绑定前台模块权限表格

        CommanDA CDA = new CommanDA();

        DataView dv = new DataView();

        try
        {
            dv = CDA.Get_T_SysMenu(1);
        }
        catch (Exception e)
        {
            Response.Write(e.Message);
            Response.End();
        }

        // Same layout as BindPwer, but on Table2 with the "CheckBoxC" prefix; the prefix keeps
        // these IDs apart from the other tables' IDs in the shared al/ht.
        for (int i = 0; i <= dv.Table.Rows.Count; i++)
        {
            if (i == 0)
            {
                TableRow tr = new TableRow();
                TableCell tc = new TableCell();

                tc.ColumnSpan = 50;
                CheckBox ck = new CheckBox();
                ck.ID = "CheckBoxC";
                ck.Attributes.Add("onclick", "CheckAll(event.target);");
                ck.Text = "全选";

                tc.Controls.Add(ck);

                tr.Cells.Add(tc);

                Table2.Rows.Add(tr);
            }
            else
            {
                TableRow tr = new TableRow();
                for (int j = 0; j < dv.Table.Rows[i - 1].ItemArray[1].ToString().Length / 4; j++)
                {
                    TableCell tc = new TableCell();
                    if (j > dv.Table.Rows[i - 1].ItemArray[1].ToString().Length / 4 - 2)
                    {
                        tc.ColumnSpan = 50;
                        CheckBox ck = new CheckBox();
                        ck.ID = "CheckBoxC" + dv.Table.Rows[i - 1].ItemArray[1].ToString();
                        ck.Attributes.Add("onclick", "CheckAll(event.target);");
                        ck.Text = dv.Table.Rows[i - 1].ItemArray[2].ToString();
                        al.Add(ck.ID);
                        ht.Add(ck.ID, dv.Table.Rows[i - 1].ItemArray[0].ToString());
                        tc.Controls.Add(ck);
                    }
                    tr.Cells.Add(tc);
                }
                Table2.Rows.Add(tr);
            }
        }
        #endregion
    }
    public void BindMenuPowerE()
    {
        #region 绑定企业模块权限表格

        CommanDA CDA = new CommanDA();

        DataView dv = new DataView();

        try
        {
            dv = CDA.Get_T_SysMenu(2);
        }
        catch (Exception e)
        {
            Response.Write(e.Message);
            Response.End();
        }

        // Same layout as BindPwer, but on Table3 with the "CheckBoxE" prefix.
        for (int i = 0; i <= dv.Table.Rows.Count; i++)
        {
            if (i == 0)
            {
                TableRow tr = new TableRow();
                TableCell tc = new TableCell();

                tc.ColumnSpan = 50;
                CheckBox ck = new CheckBox();
                ck.ID = "CheckBoxE";
                ck.Attributes.Add("onclick", "CheckAll(event.target);");
                ck.Text = "全选";

                tc.Controls.Add(ck);

                tr.Cells.Add(tc);

                Table3.Rows.Add(tr);
            }
            else
            {
                TableRow tr = new TableRow();
                for (int j = 0; j < dv.Table.Rows[i - 1].ItemArray[1].ToString().Length / 4; j++)
                {
                    TableCell tc = new TableCell();
                    if (j > dv.Table.Rows[i - 1].ItemArray[1].ToString().Length / 4 - 2)
                    {
                        tc.ColumnSpan = 50;
                        CheckBox ck = new CheckBox();
                        ck.ID = "CheckBoxE" + dv.Table.Rows[i - 1].ItemArray[1].ToString();
                        ck.Attributes.Add("onclick", "CheckAll(event.target);");
                        ck.Text = dv.Table.Rows[i - 1].ItemArray[2].ToString();
                        al.Add(ck.ID);
                        ht.Add(ck.ID, dv.Table.Rows[i - 1].ItemArray[0].ToString());
                        tc.Controls.Add(ck);
                    }
                    tr.Cells.Add(tc);
                }
                Table3.Rows.Add(tr);
            }
        }
        #endregion
    }
    public void BindMenuPowerF()
    {
        #region 绑定文章模块权限表格

        CommanDA CDA = new CommanDA();

        DataView dv = new DataView();

        try
        {
            dv = CDA.Get_T_SysMenu(26);
        }
        catch (Exception e)
        {
            Response.Write(e.Message);
            Response.End();
        }

        // Same layout as BindPwer, but on Table4 with the "CheckBoxF" prefix.
        for (int i = 0; i <= dv.Table.Rows.Count; i++)
        {
            if (i == 0)
            {
                TableRow tr = new TableRow();
                TableCell tc = new TableCell();

                tc.ColumnSpan = 50;
                CheckBox ck = new CheckBox();
                ck.ID = "CheckBoxF";
                ck.Attributes.Add("onclick", "CheckAll(event.target);");
                ck.Text = "全选";

                tc.Controls.Add(ck);

                tr.Cells.Add(tc);

                Table4.Rows.Add(tr);
            }
            else
            {
                TableRow tr = new TableRow();
                for (int j = 0; j < dv.Table.Rows[i - 1].ItemArray[1].ToString().Length / 4; j++)
                {
                    TableCell tc = new TableCell();
                    if (j > dv.Table.Rows[i - 1].ItemArray[1].ToString().Length / 4 - 2)
                    {
                        tc.ColumnSpan = 50;
                        CheckBox ck = new CheckBox();
                        ck.ID = "CheckBoxF" + dv.Table.Rows[i - 1].ItemArray[1].ToString();
                        ck.Attributes.Add("onclick", "CheckAll(event.target);");
                        ck.Text = dv.Table.Rows[i - 1].ItemArray[2].ToString();
                        al.Add(ck.ID);
                        ht.Add(ck.ID, dv.Table.Rows[i - 1].ItemArray[0].ToString());
                        tc.Controls.Add(ck);
                    }
                    tr.Cells.Add(tc);
                }
                Table4.Rows.Add(tr);
            }
        }
        #endregion
    }
    /// <summary>
    /// Returns the column-0 values of the ticked checkboxes, each followed by a comma (e.g.
    /// "5,12,"). With i == 0 it reads only posted IDs that start with "CheckBox0"; with any other i
    /// it reads all the rest. al and ht must already be filled by the Bind methods.
    /// </summary>
    public string GetPower(int i)
    {
        string Power = string.Empty;
        string[] strPower = strValid.ToSplit(txtHid.Text.Trim(), ',');//获得模块复选框值
        if (i == 0)
        {
            #region 获得后台模块权限
            // The loop stops one element before the end of the split array.
            for (int t = 0; t < strPower.Length - 1; t++)
            {
                if (strPower[t].StartsWith("CheckBox0"))
                {
                    for (int i4 = 0; i4 < al.Count; i4++)
                    {
                        // Cuts 4 characters at a time off the posted ID to reach its ancestors;
                        // the "- 2" keeps the cut from reaching the 8-character "CheckBox" prefix.
                        // For "CheckBoxC00010002" (17 chars), the loop tests the full ID and
                        // "CheckBoxC0001". For "CheckBoxC" (9 chars), 9/4-2 = 0, so a select-all
                        // box adds nothing.
                        for (int i5 = 0; i5 < strPower[t].ToString().Length / 4 - 2; i5++)
                        {
                            string strType = strPower[t].ToString().Substring(0, strPower[t].ToString().Length - i5 * 4);
                            // StartsWith plus a length no greater than strType means exact
                            // equality, so only the ticked box and its ancestors that exist in al
                            // match.
                            if (al[i4].ToString().StartsWith(strType) && al[i4].ToString().Length <= strType.Length)
                            {
                                // Rescans the values gathered so far and appends only unseen ones,
                                // so an ancestor shared by several ticked children appears once.
                                string[] str = strValid.ToSplit(Power, ',');
                                int key = 0;
                                for (int i1 = 0; i1 < str.Length - 1; i1++)
                                {
                                    if (str[i1].ToString() == ht[al[i4].ToString()].ToString())
                                    {
                                        key = 1;
                                        break;
                                    }
                                }
                                if (key == 0)
                                {
                                    Power = Power + ht[al[i4].ToString()].ToString() + ",";
                                }
                            }
                        }
                    }
                }
            }
            #endregion
        }
        else
        {
            #region 以下为菜单权限
            for (int t = 0; t < strPower.Length - 1; t++)
            {
                // Every posted ID not starting with "CheckBox0" lands here, so the C, E and F
                // tables all feed one combined menu list.
                if (!strPower[t].StartsWith("CheckBox0"))
                {
                    for (int i2 = 0; i2 < al.Count; i2++)
                    {
                        for (int i3 = 0; i3 < strPower[t].ToString().Length / 4 - 2; i3++)
                        {
                            string strType = strPower[t].ToString().Substring(0, strPower[t].ToString().Length - i3 * 4);
                            if (al[i2].ToString().StartsWith(strType) && al[i2].ToString().Length <= strType.Length)
                            {
                                string[] str = strValid.ToSplit(Power, ',');
                                int key = 0;
                                for (int i1 = 0; i1 < str.Length - 1; i1++)
                                {
                                    if (str[i1].ToString() == ht[al[i2].ToString()].ToString())
                                    {
                                        key = 1;
                                        break;
                                    }
                                }
                                if (key == 0)
                                {
                                    Power = Power + ht[al[i2].ToString()].ToString() + ",";
                                }
                            }
                        }
                    }
                }
            }
            #endregion
        }
        return Power;
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Comman.RoleDA rDA = new Comman.RoleDA();
        rDA.RoleTitle = txtRoleTitle.Text.Trim();
        // Argument 0 selects the admin-table list; any other argument selects the menu-table list.
        rDA.Power = GetPower(0);
        rDA.MenuPower = GetPower(1);
        DA.Roles roles = new DA.Roles();
        int[] result = new int[2]; 
        try
        {
            // If the insert throws, the message is written and Response.End stops the request
            // before result is read.
            result = roles.insert_T_AdminRole(ref rDA);
        }
        catch (Exception ex)
        {
            Response.Write(ex.Message);
            Response.End();
        }
        // A first element of 1 means the insert succeeded and the second element holds the new
        // role's ID, which goes into the operation log. Any other value shows the alert and leaves
        // the form for another try.
        if (result[0] == 1)
        {
            WriteOpt("添加角色,角色ID是：" + result[1]);
            Response.Redirect("RolesList.aspx");
        }
        else
        {
            Comman.JScript.Alert("角色名称不能重复!");
        }

    }
}
