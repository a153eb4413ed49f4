/*
 * Edits the permission list and menu-permission list of one admin user, chosen by the ID
 * query-string value. On the first request it loads the user row and role. It then builds four
 * checkbox tables: system permissions in Table1 and menu groups 1, 2 and 26 in Table2 to Table4.
 * Each box is checked when its record ID is in the user's stored lists, and every box ID goes into
 * al with its record ID in ht, both saved to ViewState. The tables are built only then, so a
 * postback restores al and ht from ViewState and reads the chosen box IDs from the comma-separated
 * txtHid text. Button1_Click turns these into two ID lists via GetPower and saves them with the
 * user's other fields unchanged.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using System.Data;

using DA;

public partial class Admin_UserManage_editPower : PageBase
{
    /// <summary>
    /// Holds every generated permission checkbox ID in table order; GetPower walks this list to
    /// match submitted IDs.
    /// </summary>
    ArrayList al = new ArrayList();
    /// <summary>
    /// Maps each generated checkbox ID to column 0 of its source row, the ID that gets saved.
    /// Hashtable.Add throws on a repeated key, so a code may not repeat under the same prefix.
    /// </summary>
    Hashtable ht = new Hashtable();
    //用户所拥有的权限
    String[] Power;
    //用户所拥有的菜单项
    String[] MenuPower;
    //角色权限信息;
    DataView dv = new DataView();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");
        }
        base.PageBegin(5);
        if (!Page.IsPostBack)
        {
            // txtHid is hidden by inline style instead of Visible=false, so it still renders and
            // posts its text back.
            txtHid.Attributes.Add("style", "display:none;");
            al.Clear(); ht.Clear();
            dv.Dispose();
            try
            {
                // The ID is kept in ViewState so that Get_AdminUser and Button1_Click can read it
                // on this and later requests.
                ViewState["ID"] = int.Parse(Request.QueryString["ID"].ToString());
            }
            catch
            {
                Comman.JScript.Alert("参数错误!", -1);
            }
            // Record ID 1 is refused, and the response ends before any table is built.
            if (int.Parse(ViewState["ID"].ToString()) == 1)
            {
                Response.Write("参数错误"); Response.End();
            }
            // Order matters. Get_AdminUser sets RoleID, Power and MenuPower, which Get_dv and the
            // Bind methods read. The Bind methods then fill al and ht before they are saved below.
            Get_AdminUser();
            Get_dv();//获取角色权限
            BindPwer();
            BindMenuPowerC();
            BindMenuPowerE();
            BindMenuPowerF();
            ViewState["CheckBoxIDs"] = al;
            ViewState["CheckBoxPowers"] = ht;
        }
        else
        {
            // On postback the dynamic checkboxes are not rebuilt, so only these saved collections
            // and txtHid carry the state; the ?? fallback leaves them empty when ViewState has no
            // entry.
            al = ViewState["CheckBoxIDs"] as ArrayList ?? new ArrayList();
            ht = ViewState["CheckBoxPowers"] as Hashtable ?? new Hashtable();
        }
    }
    //查询系统用户信息
    public void Get_AdminUser()
    {
        CommanDA da = new CommanDA();
        DataView dv = new DataView();
        try
        {
            // Fields are read by column position: 2 user ID, 3 password, 4 name, 8 role ID, 9 and
            // 10 the comma-separated permission and menu lists, 11 lock flag. An empty result
            // makes Rows[0] throw, which ends the response in the catch.
            dv = da.Get_T_AdminUser(int.Parse(ViewState["ID"].ToString()));
            lblUserID.Text = dv.Table.Rows[0].ItemArray[2].ToString();
            ViewState["UserID"] = dv.Table.Rows[0].ItemArray[2].ToString();
            ViewState["PassWord"] = dv.Table.Rows[0].ItemArray[3].ToString();
            ViewState["UserName"] = dv.Table.Rows[0].ItemArray[4].ToString();
            ViewState["IsLock"] = dv.Table.Rows[0].ItemArray[11].ToString();
            ViewState["RoleID"] = dv.Table.Rows[0].ItemArray[8].ToString();
            Power = Comman.strValid.ToSplit(dv.Table.Rows[0].ItemArray[9].ToString(), ',');
            MenuPower = Comman.strValid.ToSplit(dv.Table.Rows[0].ItemArray[10].ToString(), ',');
        }
        catch (Exception ex)
        {
            Response.Write(ex.Message); Response.End();
        }
    }
    //获取角色信息
    protected void Get_dv()
    {
        CommanDA da = new CommanDA();
        try
        {
            // Fills the field dv, not a local; RoleID must already have been set by Get_AdminUser.
            dv = da.Get_T_AdminRole(int.Parse(ViewState["RoleID"].ToString()));
        }
        catch (Exception ex)
        {
            Response.Write(ex.Message); Response.End();
        }
    }
    //系统用户权限
    protected void BindPwer()
    {
        CommanDA da = new CommanDA();
        DataView dvPower = new DataView();
        try
        {
            dvPower = da.Get_T_AdminMenu();
        }
        catch (Exception ex)
        {
            Response.Write(ex.Message); Response.End();
        }
        // Runs Count+1 times: pass 0 adds the select-all box CheckBox0, and pass i renders data
        // row i-1.
        for (int i = 0; i <= dvPower.Table.Rows.Count; i++)
        {
            if (i == 0)
            {
                TableRow tr = new TableRow();
                TableCell tc = new TableCell();
                tc.ColumnSpan = 50;
                CheckBox cb = new CheckBox();
                cb.ID = "CheckBox0";
                cb.Attributes.Add("onclick", "return CheckAll(event.target);");
                cb.Text = "全选";
                tc.Controls.Add(cb);
                tr.Cells.Add(tc);
                this.Table1.Rows.Add(tr);
            }
            else
            {
                TableRow tr = new TableRow();
                // Column 1 is a code with 4 characters per level, so Length/4 cells are added. For
                // example, a 12-character code gives empty cells j=0 and j=1 as indentation and
                // puts the checkbox in j=2. A code shorter than 4 characters gives an empty row
                // with no checkbox.
                for (int j = 0; j < dvPower.Table.Rows[i - 1].ItemArray[1].ToString().Length / 4; j++)
                {
                    TableCell tc = new TableCell();
                    // True only for the last cell, j == Length/4 - 1.
                    if (j > dvPower.Table.Rows[i - 1].ItemArray[1].ToString().Length / 4 - 2)
                    {
                        tc.ColumnSpan = 50;
                        CheckBox cb = new CheckBox();
                        // The ID is "CheckBox" plus the code. GetPower cuts it back in 4-character
                        // steps and treats this 8-character prefix as two levels it never removes.
                        cb.ID = "CheckBox" + dvPower.Table.Rows[i - 1].ItemArray[1].ToString();
                        cb.Attributes.Add("onclick", "return CheckAll(event.target);");
                        cb.Text = dvPower.Table.Rows[i - 1].ItemArray[2].ToString();
                        // Column 0 is the record ID, and the box starts checked when that ID is
                        // found in Power.
                        cb.Checked = Get_Power(dvPower.Table.Rows[i - 1].ItemArray[0].ToString(), Power);
                        al.Add(cb.ID);
                        ht.Add(cb.ID, dvPower.Table.Rows[i - 1].ItemArray[0].ToString());
                        tc.Controls.Add(cb);
                    }
                    tr.Cells.Add(tc);
                }
                this.Table1.Rows.Add(tr);
            }
        }
    }
    //系统用户菜单权限销售中心
    public void BindMenuPowerC()
    {
        CommanDA da = new CommanDA();
        DataView dvMenuPowerC = new DataView();
        try
        {
            // Same layout as BindPwer for menu group 1, but with the prefix "CheckBoxC" and
            // checked state taken from MenuPower.
            dvMenuPowerC = da.Get_T_SysMenu(1);
        }
        catch (Exception ex)
        {
            Response.Write(ex.Message); Response.End();
        }
        for (int i = 0; i <= dvMenuPowerC.Table.Rows.Count; i++)
        {
            if (i == 0)
            {
                TableRow tr = new TableRow();
                TableCell tc = new TableCell();
                tc.ColumnSpan = 50;
                CheckBox cb = new CheckBox();
                cb.ID = "CheckBoxC";
                cb.Attributes.Add("onclick", "return CheckAll(event.target);");
                cb.Text = "全选";
                tc.Controls.Add(cb);
                tr.Cells.Add(tc);
                this.Table2.Rows.Add(tr);
            }
            else
            {
                TableRow tr = new TableRow();
                for (int j = 0; j < dvMenuPowerC.Table.Rows[i - 1].ItemArray[1].ToString().Length / 4; j++)
                {
                    TableCell tc = new TableCell();
                    if (j > dvMenuPowerC.Table.Rows[i - 1].ItemArray[1].ToString().Length / 4 - 2)
                    {
                        tc.ColumnSpan = 50;
                        CheckBox cb = new CheckBox();
                        // The extra letter makes these IDs one character longer than Table1's.
                        // Integer division by 4 in GetPower absorbs it, so "CheckBoxC0001" (13
                        // characters) still counts as 3 levels.
                        cb.ID = "CheckBoxC" + dvMenuPowerC.Table.Rows[i - 1].ItemArray[1].ToString();
                        cb.Attributes.Add("onclick", "return CheckAll(event.target);");
                        cb.Text = dvMenuPowerC.Table.Rows[i - 1].ItemArray[2].ToString();
                        cb.Checked = Get_Power(dvMenuPowerC.Table.Rows[i - 1].ItemArray[0].ToString(), MenuPower);
                        al.Add(cb.ID);
                        // All four tables share ht, and the different prefixes keep their keys
                        // apart.
                        ht.Add(cb.ID, dvMenuPowerC.Table.Rows[i - 1].ItemArray[0].ToString());
                        tc.Controls.Add(cb);
                    }
                    tr.Cells.Add(tc);
                }
                this.Table2.Rows.Add(tr);
            }
        }
    }
    //系统用户菜单权限后台管理
    public void BindMenuPowerE()
    {
        CommanDA da = new CommanDA();
        DataView dvMenuPowerC = new DataView();
        try
        {
            // Puts menu group 2 into Table3 under the prefix "CheckBoxE"; otherwise it matches
            // BindMenuPowerC.
            dvMenuPowerC = da.Get_T_SysMenu(2);
        }
        catch (Exception ex)
        {
            Response.Write(ex.Message); Response.End();
        }
        for (int i = 0; i <= dvMenuPowerC.Table.Rows.Count; i++)
        {
            if (i == 0)
            {
                TableRow tr = new TableRow();
                TableCell tc = new TableCell();
                tc.ColumnSpan = 50;
                CheckBox cb = new CheckBox();
                cb.ID = "CheckBoxE";
                cb.Attributes.Add("onclick", "return CheckAll(event.target);");
                cb.Text = "全选";
                tc.Controls.Add(cb);
                tr.Cells.Add(tc);
                this.Table3.Rows.Add(tr);
            }
            else
            {
                TableRow tr = new TableRow();
                for (int j = 0; j < dvMenuPowerC.Table.Rows[i - 1].ItemArray[1].ToString().Length / 4; j++)
                {
                    TableCell tc = new TableCell();
                    if (j > dvMenuPowerC.Table.Rows[i - 1].ItemArray[1].ToString().Length / 4 - 2)
                    {
                        tc.ColumnSpan = 50;
                        CheckBox cb = new CheckBox();
                        cb.ID = "CheckBoxE" + dvMenuPowerC.Table.Rows[i - 1].ItemArray[1].ToString();
                        cb.Attributes.Add("onclick", "return CheckAll(event.target);");
                        cb.Text = dvMenuPowerC.Table.Rows[i - 1].ItemArray[2].ToString();
                        cb.Checked = Get_Power(dvMenuPowerC.Table.Rows[i - 1].ItemArray[0].ToString(), MenuPower);
                        al.Add(cb.ID);
                        ht.Add(cb.ID, dvMenuPowerC.Table.Rows[i - 1].ItemArray[0].ToString());
                        tc.Controls.Add(cb);
                    }
                    tr.Cells.Add(tc);
                }
                this.Table3.Rows.Add(tr);
            }
        }
    }
    // 系统用户菜单权限外贸后台
    public void BindMenuPowerF()
    {
        CommanDA da = new CommanDA();
        DataView dvMenuPowerC = new DataView();
        try
        {
            // Puts menu group 26 into Table4 under the prefix "CheckBoxF".
            dvMenuPowerC = da.Get_T_SysMenu(26);
        }
        catch (Exception ex)
        {
            Response.Write(ex.Message); Response.End();
        }
        for (int i = 0; i <= dvMenuPowerC.Table.Rows.Count; i++)
        {
            if (i == 0)
            {
                TableRow tr = new TableRow();
                TableCell tc = new TableCell();
                tc.ColumnSpan = 50;
                CheckBox cb = new CheckBox();
                cb.ID = "CheckBoxF";
                cb.Attributes.Add("onclick", "return CheckAll(event.target);");
                cb.Text = "全选";
                tc.Controls.Add(cb);
                tr.Cells.Add(tc);
                this.Table4.Rows.Add(tr);
            }
            else
            {
                TableRow tr = new TableRow();
                for (int j = 0; j < dvMenuPowerC.Table.Rows[i - 1].ItemArray[1].ToString().Length / 4; j++)
                {
                    TableCell tc = new TableCell();
                    if (j > dvMenuPowerC.Table.Rows[i - 1].ItemArray[1].ToString().Length / 4 - 2)
                    {
                        tc.ColumnSpan = 50;
                        CheckBox cb = new CheckBox();
                        cb.ID = "CheckBoxF" + dvMenuPowerC.Table.Rows[i - 1].ItemArray[1].ToString();
                        cb.Attributes.Add("onclick", "return CheckAll(event.target);");
                        cb.Text = dvMenuPowerC.Table.Rows[i - 1].ItemArray[2].ToString();
                        cb.Checked = Get_Power(dvMenuPowerC.Table.Rows[i - 1].ItemArray[0].ToString(), MenuPower);
                        al.Add(cb.ID);
                        ht.Add(cb.ID, dvMenuPowerC.Table.Rows[i - 1].ItemArray[0].ToString());
                        tc.Controls.Add(cb);
                    }
                    tr.Cells.Add(tc);
                }
                this.Table4.Rows.Add(tr);
            }
        }
    }
    //取得所选权限的ID
    public string GetPower(int i)
    {
        String TemPower = string.Empty;
        // T holds the submitted checkbox IDs. The loops below stop at T.Length - 1, so the last
        // element is never used.
        String[] T = Comman.strValid.ToSplit(txtHid.Text.Trim(), ',');
        // With i == 0, only tokens starting with "CheckBox0" are used for Power: Table1's
        // select-all box and its boxes whose code starts with 0. Any other i uses all remaining
        // tokens for MenuPower.
        if (i == 0)
        {
            for (int k = 0; k < T.Length - 1; k++)
            {
                if (T[k].StartsWith("CheckBox0"))
                {
                    for (int j = 0; j < al.Count; j++)
                    {
                        // Tests the token and each shorter prefix, cut 4 characters at a time, and
                        // stops before the "CheckBox" part. For example, "CheckBox00010002" (16
                        // characters, L = 0 and 1) tests itself and "CheckBox0001", so picking a
                        // child also grants its parent. Select-all IDs such as "CheckBox0" (9
                        // characters) give no passes and add nothing.
                        for (int L = 0; L < T[k].ToString().Length / 4 - 2; L++)
                        {
                            String str = T[k].ToString().Substring(0, T[k].ToString().Length - L * 4);
                            // StartsWith together with a length no greater than str means al[j]
                            // equals str exactly.
                            if (al[j].ToString().StartsWith(str) && al[j].ToString().Length <= str.Length)
                            {
                                // Re-splits the growing result to skip IDs already added, so each
                                // record ID appears once, each followed by a comma, e.g. "3,7,".
                                String[] L2TemPow = Comman.strValid.ToSplit(TemPower, ',');
                                int R1 = 0;
                                for (int i2 = 0; i2 < L2TemPow.Length - 1; i2++)
                                {
                                    if (L2TemPow[i2].ToString() == ht[al[j].ToString()].ToString())
                                    {
                                        R1 = 1;
                                        break;
                                    }
                                }
                                if (R1 == 0)
                                {
                                    TemPower = TemPower + ht[al[j].ToString()].ToString() + ",";
                                }
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // Uses the same prefix matching as above, for the menu tokens.
            for (int k = 0; k < T.Length - 1; k++)
            {
                if (!T[k].StartsWith("CheckBox0"))
                {
                    for (int j = 0; j < al.Count; j++)
                    {
                        for (int L = 0; L < T[k].ToString().Length / 4 - 2; L++)
                        {
                            String str = T[k].ToString().Substring(0, T[k].ToString().Length - L * 4);
                            if (al[j].ToString().StartsWith(str) && al[j].ToString().Length <= str.Length)
                            {
                                String[] L2TemPow = Comman.strValid.ToSplit(TemPower, ',');
                                int R1 = 0;
                                for (int i2 = 0; i2 < L2TemPow.Length - 1; i2++)
                                {
                                    if (L2TemPow[i2].ToString() == ht[al[j].ToString()].ToString())
                                    {
                                        R1 = 1;
                                        break;
                                    }
                                }
                                if (R1 == 0)
                                {
                                    TemPower = TemPower + ht[al[j].ToString()].ToString() + ",";
                                }
                            }
                        }
                    }
                }
            }
        }
        // An empty string comes back when nothing matched.
        return TemPower;
    }
    //取得权限的状态
    protected bool Get_Power(string s, String[] Ar)
    {
        bool b = false;
        // The last element of Ar is left out, so an ID in that position is never reported as
        // granted.
        for (int i = 0; i < Ar.Length - 1; i++)
        {
            if (s == Ar[i].ToString())
            {
                b = true; break;
            }
        }
        return b;
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        User user = new User();
        // User ID, name, role, lock flag and password are written back as loaded into ViewState,
        // so only Power and MenuPower change.
        Comman.UserDA SUser = default(Comman.UserDA);
        SUser.UserID = ViewState["UserID"].ToString();
        SUser.UserName = ViewState["UserName"].ToString();
        SUser.RoleID = int.Parse(ViewState["RoleID"].ToString());
        // bool.Parse accepts only "true" or "false" text, in any letter case, so column 11 must
        // read that way.
        SUser.IsLock = bool.Parse(ViewState["IsLock"].ToString());
        SUser.ID = int.Parse(ViewState["ID"].ToString());
        SUser.PassWord = ViewState["PassWord"].ToString();
        // GetPower(0) gives the Table1 selection and GetPower(1) the menu selection, each as
        // comma-terminated record IDs.
        SUser.Power = GetPower(0);
        SUser.MenuPower = GetPower(1);
        try
        {
            // The log entry and redirect run only if the update does not throw.
            user.update_T_AdminUser(ref SUser);
            base.WriteOpt("修改用户权限,用户ID是：" + SUser.ID);
            Response.Redirect("UserList.aspx");
        }
        catch (Exception ex)
        {
            Response.Write(ex.Message); Response.End();
        }

    }
}
