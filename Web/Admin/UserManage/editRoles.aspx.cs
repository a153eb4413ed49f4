/*
 * Edits one admin role, chosen by the query-string ID: its title, its lock state and two
 * comma-separated permission lists. On every request, postbacks included, Get_dv reloads the role
 * row and splits its permission columns into Power and MenuPower. BindPwer and the three
 * BindMenuPower methods then rebuild checkbox trees in Table1 to Table4, ticking boxes found in
 * those arrays and registering each box in al and ht. Button1_Click turns the IDs posted in txtHid
 * into menu ID strings through GetPower and saves them with Roles.update_T_AdminRole. The Bind
 * methods must run before GetPower, because it only matches boxes registered in al and ht.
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
using DA;
public partial class Admin_UserManage_editRoles : PageBase
{
    /// <summary>
    /// Holds every dynamically created checkbox ID across all four tables, in creation order.
    /// GetPower scans it to resolve posted IDs.
    /// </summary>
    private ArrayList al = new ArrayList();
    /// <summary>
    /// Maps each checkbox ID to the column 0 value of its menu row, which is the value saved in the
    /// permission strings. Hashtable.Add throws on a repeated key, so the same ID must not be
    /// registered twice.
    /// </summary>
    private Hashtable ht = new Hashtable();
    /// <summary>
    /// Holds the edited role's row: column 1 is the title, 2 the function permissions, 3 the menu
    /// permissions and 4 the lock flag.
    /// </summary>
    DataView dv = new DataView();
    /// <summary>
    /// Column 2 of the role row, split on commas; Table1 boxes are ticked from it.
    /// </summary>
    private string[] Power;
    /// <summary>
    /// Column 3 of the role row, split on commas; boxes in Table2 to Table4 are ticked from it.
    /// </summary>
    private string[] MenuPower;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");
        }
        PageBegin(4);//权限
        if (!Page.IsPostBack)
        {
            txtRoleTitle.Focus();
            // txtHid carries the posted checkbox ID list but is hidden from view.
            txtHid.Attributes.Add("style", "display:none;");
            try
            {
                // The ID is kept in ViewState because Get_dv and Button1_Click read it from there
                // on postbacks.
                ViewState["ID"] = int.Parse(Request.QueryString["ID"].ToString());
            }
            catch
            {
                Comman.JScript.Alert("参数错误!", -1);//参数错误!
            }
            if (int.Parse(ViewState["ID"].ToString()) == 1)//系统管理员不允许修改！
            {
                Response.Write("参数错误");
                Response.End();
            }
        }
        // These calls run on every request, not only the first. The checkboxes are created in
        // code, so they must be rebuilt before postback events for al and ht to be filled when
        // Button1_Click calls GetPower.
        Get_dv();
        BindPwer();//功能权限
        BindMenuPowerC();
        BindMenuPowerE();
        BindMenuPowerF();
        if (!Page.IsPostBack)
        {
            // Filling the title and radio buttons only on the first load keeps the user's edits
            // across postbacks.
            BindAdminRole();
        }
    }

    //获取dv
    protected void Get_dv()
    {
        CommanDA cd = new CommanDA();
        try
        {
            dv = cd.Get_T_AdminRole(int.Parse(ViewState["ID"].ToString()));
        }
        catch (Exception E)
        {
            Response.Write(E.Message);
            Response.End();
        }
        try
        {
            // Both permission columns are split on commas. Any exception, such as a missing row,
            // ends the response with its message.
            this.Power = Comman.strValid.ToSplit(dv.Table.Rows[0].ItemArray[2].ToString(), ',');
            this.MenuPower = Comman.strValid.ToSplit(dv.Table.Rows[0].ItemArray[3].ToString(), ',');
        }
        catch (Exception E)
        {
            Response.Write(E.Message);
            Response.End();
        }
    }
    protected void BindAdminRole()//绑定角色信息
    {
        txtRoleTitle.Text = dv.Table.Rows[0].ItemArray[1].ToString();
        string ss = dv.Table.Rows[0].ItemArray[4].ToString();
        // Any value other than the text "False" selects RB2, which Button1_Click saves as IsLock
        // true.
        if (dv.Table.Rows[0].ItemArray[4].ToString() == "False")
        {
            RB1.Checked = true;
        }
        else
        {
            RB2.Checked = true;
        }
    }
    //绑定功能权限
    protected void BindPwer()
    {
        CommanDA cd = new CommanDA();
        // This local dv shadows the field, so the role view held in the field is left intact.
        DataView dv = new DataView();
        try
        {
            dv = cd.Get_T_AdminMenu();
        }
        catch (Exception E)
        {
            Response.Write(E.Message);
            Response.End();
        }
        // The loop runs Count + 1 times. Pass 0 adds the select-all row, and pass i builds the row
        // for menu row i - 1.
        for (int i = 0; i <= dv.Table.Rows.Count; i++)
        {
            if (i == 0)
            {
                TableRow tr = new TableRow();
                TableCell tc = new TableCell();
                tc.ColumnSpan = 50;
                CheckBox cb0 = new CheckBox();
                cb0.ID = "CheckBox0";
                cb0.Attributes.Add("onclick", "return CheckAll(event.target);");
                cb0.Text = "全选";
                tc.Controls.Add(cb0);
                tr.Cells.Add(tc);
                Table1.Rows.Add(tr);
            }
            else
            {
                TableRow tr = new TableRow();
                // The menu code in column 1, divided into 4-character groups, sets the row's cell
                // count and so its depth. For example, a code of 8 characters gives 2 cells: the
                // first is left empty as an indent and the second holds the checkbox.
                for (int j = 0; j < dv.Table.Rows[i - 1].ItemArray[1].ToString().Length / 4; j++)
                {
                    TableCell tc = new TableCell();
                    // This is true only on the last pass, where j equals Length / 4 - 1, so every
                    // earlier cell stays empty.
                    if (j > dv.Table.Rows[i - 1].ItemArray[1].ToString().Length / 4 - 2)
                    {
                        tc.ColumnSpan = 50;
                        CheckBox cb = new CheckBox();
                        // The ID is "CheckBox" followed by the code. GetPower later trims posted
                        // IDs 4 characters at a time to reach parent boxes built the same way.
                        cb.ID = "CheckBox" + dv.Table.Rows[i - 1].ItemArray[1].ToString();
                        cb.Attributes.Add("onclick", "return CheckAll(event.target);");
                        cb.Text = dv.Table.Rows[i - 1].ItemArray[2].ToString();
                        // The box is ticked when the menu's ID (column 0) appears in the role's
                        // Power list.
                        cb.Checked = Get_Power(dv.Table.Rows[i - 1].ItemArray[0].ToString(), Power);
                        al.Add(cb.ID);
                        ht.Add(cb.ID, dv.Table.Rows[i - 1].ItemArray[0].ToString());
                        tc.Controls.Add(cb);
                    }
                    tr.Cells.Add(tc);
                }
                Table1.Rows.Add(tr);
            }
        }
    }

    //菜单权限
    public void BindMenuPowerC()
    {
        // Uses the same layout as BindPwer, but for the list from Get_T_SysMenu(1) in Table2. IDs
        // take the prefix "CheckBoxC" and boxes are checked against MenuPower.
        CommanDA cd = new CommanDA();
        DataView dv = new DataView();
        try
        {
            dv = cd.Get_T_SysMenu(1);
        }
        catch (Exception E)
        {
            Response.Write(E.Message);
            Response.End();
        }
        for (int i = 0; i <= dv.Table.Rows.Count; i++)
        {
            if (i == 0)
            {
                TableRow tr = new TableRow();
                TableCell tc = new TableCell();
                tc.ColumnSpan = 50;
                CheckBox cb0 = new CheckBox();
                cb0.ID = "CheckBoxC";
                cb0.Attributes.Add("onclick", "return CheckAll(event.target);");
                cb0.Text = "全选";
                tc.Controls.Add(cb0);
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
                        CheckBox cb = new CheckBox();
                        cb.ID = "CheckBoxC" + dv.Table.Rows[i - 1].ItemArray[1].ToString();
                        cb.Attributes.Add("onclick", "return CheckAll(event.target);");
                        cb.Text = dv.Table.Rows[i - 1].ItemArray[2].ToString();
                        cb.Checked = Get_Power(dv.Table.Rows[i - 1].ItemArray[0].ToString(), MenuPower);
                        al.Add(cb.ID);
                        ht.Add(cb.ID, dv.Table.Rows[i - 1].ItemArray[0].ToString());
                        tc.Controls.Add(cb);
                    }
                    tr.Cells.Add(tc);
                }
                Table2.Rows.Add(tr);
            }
        }
    }
    /// <summary>
    /// Same as BindMenuPowerC, but for Get_T_SysMenu(2), Table3 and the prefix "CheckBoxE"; its
    /// boxes also feed MenuPower.
    /// </summary>
    public void BindMenuPowerE()
    {
        CommanDA cd = new CommanDA();
        DataView dv = new DataView();
        try
        {
            dv = cd.Get_T_SysMenu(2);
        }
        catch (Exception E)
        {
            Response.Write(E.Message);
            Response.End();
        }
        for (int i = 0; i <= dv.Table.Rows.Count; i++)
        {
            if (i == 0)
            {
                TableRow tr = new TableRow();
                TableCell tc = new TableCell();
                tc.ColumnSpan = 50;
                CheckBox cb0 = new CheckBox();
                cb0.ID = "CheckBoxE";
                cb0.Attributes.Add("onclick", "return CheckAll(event.target);");
                cb0.Text = "全选";
                tc.Controls.Add(cb0);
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
                        CheckBox cb = new CheckBox();
                        cb.ID = "CheckBoxE" + dv.Table.Rows[i - 1].ItemArray[1].ToString();
                        cb.Attributes.Add("onclick", "return CheckAll(event.target);");
                        cb.Text = dv.Table.Rows[i - 1].ItemArray[2].ToString();
                        cb.Checked = Get_Power(dv.Table.Rows[i - 1].ItemArray[0].ToString(), MenuPower);
                        al.Add(cb.ID);
                        ht.Add(cb.ID, dv.Table.Rows[i - 1].ItemArray[0].ToString());
                        tc.Controls.Add(cb);
                    }
                    tr.Cells.Add(tc);
                }
                Table3.Rows.Add(tr);
            }
        }
    }
    /// <summary>
    /// Same as BindMenuPowerC, but for Get_T_SysMenu(26), Table4 and the prefix "CheckBoxF".
    /// </summary>
    public void BindMenuPowerF()
    {
        CommanDA cd = new CommanDA();
        DataView dv = new DataView();
        try
        {
            dv = cd.Get_T_SysMenu(26);
        }
        catch (Exception E)
        {
            Response.Write(E.Message);
            Response.End();
        }
        for (int i = 0; i <= dv.Table.Rows.Count; i++)
        {
            if (i == 0)
            {
                TableRow tr = new TableRow();
                TableCell tc = new TableCell();
                tc.ColumnSpan = 50;
                CheckBox cb0 = new CheckBox();
                cb0.ID = "CheckBoxF";
                cb0.Attributes.Add("onclick", "return CheckAll(event.target);");
                cb0.Text = "全选";

                tc.Controls.Add(cb0);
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
                        CheckBox cb = new CheckBox();
                        cb.ID = "CheckBoxF" + dv.Table.Rows[i - 1].ItemArray[1].ToString();
                        cb.Attributes.Add("onclick", "return CheckAll(event.target);");
                        cb.Text = dv.Table.Rows[i - 1].ItemArray[2].ToString();
                        cb.Checked = Get_Power(dv.Table.Rows[i - 1].ItemArray[0].ToString(), MenuPower);
                        al.Add(cb.ID);
                        ht.Add(cb.ID, dv.Table.Rows[i - 1].ItemArray[0].ToString());
                        tc.Controls.Add(cb);
                    }
                    tr.Cells.Add(tc);
                }
                Table4.Rows.Add(tr);
            }
        }
    }
    //取得选中的权利
    public string GetPower(int i)
    {
        //1.全选框
        string mystring = string.Empty;
        // txtHid holds posted checkbox IDs separated by commas. The loops below stop one short of
        // the array's end, so the last piece is never read.
        string[] ss = Comman.strValid.ToSplit(txtHid.Text.Trim(), ',');
        // When i is 0, the function list is built from entries starting with "CheckBox0". Any
        // other i builds the menu list from all remaining entries.
        if (i == 0)
        {
            for (int j = 0; j < ss.Length - 1; j++)//读取选中框
            {
                if (ss[j].StartsWith("CheckBox0"))
                {
                    for (int k = 0; k < al.Count; k++)//读取所有框
                    {
                        // Each pass cuts 0, 4, 8 and so on characters off the entry, Length / 4 -
                        // 2 passes in all, so the entry and its ancestors can match. For example,
                        // "CheckBox00010002" (16 characters) gives 2 passes, trying itself and
                        // then "CheckBox0001".
                        for (int l = 0; l < ss[j].ToString().Length / 4 - 2; l++)
                        {
                            string s2 = ss[j].ToString().Substring(0, ss[j].ToString().Length - l * 4);
                            // StartsWith together with a length no greater than s2 holds only when
                            // al[k] equals s2 exactly.
                            if (al[k].ToString().StartsWith(s2) && al[k].ToString().Length <= s2.Length)
                            {
                                string[] ss2 = Comman.strValid.ToSplit(mystring, ',');
                                int flag = 0;
                                // Menu IDs already appended are skipped, so a parent reached from
                                // several children is written once. The result ends with a
                                // trailing comma.
                                for (int kk = 0; kk < ss2.Length - 1; kk++)
                                {
                                    if (ss2[kk].ToString() == ht[al[k].ToString()].ToString())
                                    {
                                        flag = 1;
                                        break;
                                    }
                                }
                                if (flag == 0)
                                {
                                    mystring = mystring + ht[al[k].ToString()].ToString() + ",";
                                }

                            }
                        }
                    }
                }
            }
        }
        else
        {
            for (int j = 0; j < ss.Length - 1; j++)//读取选中框
            {
                // This mirrors the branch above for every entry outside the "CheckBox0" group.
                if (!ss[j].StartsWith("CheckBox0"))
                {
                    for (int k = 0; k < al.Count; k++)//读取所有框
                    {
                        for (int l = 0; l < ss[j].ToString().Length / 4 - 2; l++)
                        {
                            string s2 = ss[j].ToString().Substring(0, ss[j].ToString().Length - l * 4);
                            if (al[k].ToString().StartsWith(s2) && al[k].ToString().Length <= s2.Length)
                            {
                                string[] ss2 = Comman.strValid.ToSplit(mystring, ',');
                                int flag = 0;
                                for (int kk = 0; kk < ss2.Length - 1; kk++)
                                {
                                    if (ss2[kk].ToString() == ht[al[k].ToString()].ToString())
                                    {
                                        flag = 1;
                                        break;
                                    }
                                }
                                if (flag == 0)
                                {
                                    mystring = mystring + ht[al[k].ToString()].ToString() + ",";
                                }
                            }
                        }
                    }
                }
            }
        }
        return mystring;
    }
    /// <summary>
    /// Returns true when s equals an element of Ar, comparing every element except the last.
    /// </summary>
    protected bool Get_Power(string s, string[] Ar)
    {
        bool PowerValue = false;
        for (int i = 0; i < Ar.Length - 1; i++)
        {
            if (s == Ar[i].ToString())
            {
                PowerValue = true;
                break;
            }
        }
        return PowerValue;
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Comman.RoleDA Addr = new Comman.RoleDA();
        DA.Roles r = new DA.Roles();
        bool CheckUp;
        Addr.RoleTitle = txtRoleTitle.Text.Trim();
        // GetPower(0) gives the function list for Power, and GetPower(1) gives the menu list for
        // MenuPower.
        Addr.Power = GetPower(0);
        Addr.MenuPower = GetPower(1);
        // RB2 means locked, matching BindAdminRole, which checks RB2 unless column 4 is "False".
        Addr.IsLock = RB2.Checked;
        Addr.ID = int.Parse(ViewState["ID"].ToString());

        // CheckBoxUp's state is passed straight to update_T_AdminRole as its second argument.
        if (CheckBoxUp.Checked)
        {
            CheckUp = true;
        }
        else
        {
            CheckUp = false;
        }
        try
        {
            // Addr is passed by ref, so update_T_AdminRole may change it. The log entry and the
            // redirect to the role list follow only if no exception is thrown.
            r.update_T_AdminRole(ref Addr, CheckUp);
            WriteOpt("修改角色,角色ID是：" + ViewState["ID"].ToString());
            Response.Redirect("RolesList.aspx");
        }
        catch (Exception E)
        {
            Response.Write(E.Message);
            Response.End();
        }
    }
}
