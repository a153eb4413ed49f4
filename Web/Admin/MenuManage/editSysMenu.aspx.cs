/*
 * Code-behind for the admin page that edits one system menu entry: it loads the entry whose ID is
 * in the query string and submits the changes. Page_Load checks the session, keeps the ID in
 * ViewState and then runs the four Bind methods in a set order. BindSysMenuByID must run first,
 * because the other three read the row it stores in the shared dv field and the LanguageID it puts
 * in ViewState. On submit, Button1_Click rebuilds a SysMenuDA from the form and ViewState. It
 * reads page type, outer URL and inner link from hidden text boxes that client script fills, then
 * calls update_T_SysMenu.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Comman;
using DA;

public partial class Admin_MenuManage_editSysMenu : PageBase
{
    /// <summary>
    /// Holds the menu row loaded by BindSysMenuByID; the later Bind methods read its Rows[0], so it
    /// is only valid after that call.
    /// </summary>
    DataView dv = new DataView();

    #region 页面初始化

    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing or empty uID sends the user to the login page.
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");
        }
        //判断session[LanguageID]是否存在
        if (int.Parse(Session["LanguageID"].ToString()) == 1)
        {
            // The argument passed to PageBegin depends on the session LanguageID (1→6, 2→9,
            // 26→27); any other value redirects to login.
            base.PageBegin(6);
        }
        else if (int.Parse(Session["LanguageID"].ToString()) == 2)
        {
            base.PageBegin(9);
        }
        else if (int.Parse(Session["LanguageID"].ToString()) == 26)
        {
            base.PageBegin(27);
        }
        else
        {
            Response.Redirect("~/Login.aspx");
        }
        // Every control setup and data bind happens only on first load, so the page-type controls
        // built in BindPageType do not exist on postback.
        if (!Page.IsPostBack)
        {
            txtMenuTitle.Focus();
            // These text boxes stay hidden and carry values set by client script back to the
            // server for Button1_Click.
            txtOutURLHid.Attributes.Add("style", "display:none;");
            txtPageTypeHid.Attributes.Add("style", "display:none;");
            txtMenuTypeHid.Attributes.Add("style", "display:none;");
            optionHid.Attributes.Add("style", "display:none;");
            txtInURLHid.Attributes.Add("style", "display:none;");
            Button1.Attributes.Add("onclick", "return confirm('确定要修改吗?');");

            form1.Attributes.Add("onsubmit", "return validfid()");
            try
            {
                // A missing or non-numeric ID query value throws; the message is written and the
                // response ends, so the Bind calls never run without an ID.
                ViewState["ID"] = int.Parse(Request.QueryString["ID"].ToString());
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
            this.BindSysMenuByID();
            this.Bind_T_SysMenu();
            this.BindPageType();
            this.BindMenuType();
        }
    }


    #endregion

    /// <summary>
    /// 根据栏目ID绑定
    /// </summary>
    protected void BindSysMenuByID()
    {
        using (CommanDA da = new CommanDA())
        {
            try
            {
                // An exception writes its message and ends the response. If no row is found, the
                // check below stops the page.
                dv = da.Get_T_SysMenuByID(int.Parse(ViewState["ID"].ToString()));
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
        }
        if (dv.Table.Rows.Count == 0)
        {
            Response.Write("没有查询到相关的数据!");
            Response.End();
            return;
        }
        txtMenuTitle.Text = dv.Table.Rows[0]["MenuTitle"].ToString();
        txtDescription.Text = dv.Table.Rows[0]["Description"].ToString();
        // LanguageID is kept in ViewState so that Bind_T_SysMenu, BindPageType and Button1_Click
        // can use it on this request and on the postback.
        ViewState["LanguageID"] = dv.Table.Rows[0]["LanguageID"].ToString();
        ViewState["code"] = dv.Table.Rows[0]["Code"].ToString();
        ddlOpenType.SelectedValue = dv.Table.Rows[0]["OpenType"].ToString();
        // The checkbox shows the opposite of IsHidden (checked means visible); Button1_Click
        // inverts it back when saving.
        CBIsHidden.Checked = !(bool)dv.Table.Rows[0]["IsHidden"];
        CBIsShowHome.Checked = (bool)dv.Table.Rows[0]["IsShowHome"];
        CBIsEncrypt.Checked = (bool)dv.Table.Rows[0]["IsEncrypt"];


        using (CommanDA da = new CommanDA())
        {
            try
            {
                // The stored inURL is passed to DynamicSql with T_SysMenu, Code and ID, and the
                // result goes into the hidden box; any exception leaves "0" instead.
                txtInURLHid.Text = da.DynamicSql("T_SysMenu", "Code", "ID", dv.Table.Rows[0]["inURL"].ToString());
            }
            catch
            {
                txtInURLHid.Text = "0";
            }
        }

    }

    /// <summary>
    /// 绑定栏目
    /// </summary>
    protected void Bind_T_SysMenu()
    {
        using (CommanDA da = new CommanDA())
        {
            DataView ndv = new DataView();
            try
            {
                // Picks the menu list to load from the row's LanguageID (0→1, 1→2, 25→26); for any
                // other value ndv stays an empty view.
                if (int.Parse(ViewState["LanguageID"].ToString()) == 0)
                {
                    ndv = da.Get_T_SysMenu(1);
                }
                if (int.Parse(ViewState["LanguageID"].ToString()) == 1)
                {
                    ndv = da.Get_T_SysMenu(2);
                }
                if (int.Parse(ViewState["LanguageID"].ToString()) == 25)
                {
                    ndv = da.Get_T_SysMenu(26);
                }
                ddlfType.DataSource = ndv;
                ddlfType.DataBind();
                // Inserted at index 0 with an empty value, so the dash loop below gives it just
                // "|-".
                ddlfType.Items.Insert(0, new ListItem("系统栏目", "", true));
                //前面加一些短线
                int i;
                // Indents each item by its code length, one dash per character: a value of
                // "00010002" becomes "|-" followed by eight dashes, which shows the tree depth.
                for (i = 0; i < ddlfType.Items.Count; i++)
                {
                    string txt = "|-";
                    for (int j = 0; j < ddlfType.Items[i].Value.Length; j++)
                    {
                        txt = txt + "-";
                    }
                    ddlfType.Items[i].Text = txt + ddlfType.Items[i].Text;
                }
                string strCode;
                // Takes the parent code by trimming the last four characters of this menu's code,
                // e.g. "00010002" gives "0001" and a four-character code gives "", the root item;
                // a code shorter than four characters throws and is reported by the catch below.
                strCode = dv.Table.Rows[0].ItemArray[1].ToString().Trim().Substring(0, dv.Table.Rows[0].ItemArray[1].ToString().Trim().Length - 4).Trim();
                ddlfType.SelectedValue = strCode;
                //加样式
                for (i = 1; i < ddlfType.Items.Count; i++)
                {
                    // Starts at 1 to skip the root item. Every entry whose code starts with this
                    // menu's code (the menu itself and its descendants) is greyed and added to the
                    // comma-separated optionHid list for client-side use.
                    if (ddlfType.Items[i].Value.StartsWith(dv.Table.Rows[0].ItemArray[1].ToString().Trim()))
                    {
                        ddlfType.Items[i].Attributes.Add("style", "color:Gray;");
                        optionHid.Text = optionHid.Text + ddlfType.Items[i].Value + ",";
                    }
                }
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
        }
    }

    /// <summary>
    ///绑定页面类型
    /// </summary>
    protected void BindPageType()
    {

        using (CommanDA da = new CommanDA())
        {
            DataView ndv = new DataView();
            try
            {
                // Builds one table row per page type. The position of a row decides its second
                // cell: the last type gets the outer-URL text box, the second-to-last gets the
                // inner-menu drop-down, and all others get a description label.
                ndv = da.Get_T_SysPageType();
                for (int i = 0; i < ndv.Table.Rows.Count; i++)
                {
                    TableCell tc1 = new TableCell();
                    TableCell tc2 = new TableCell();


                    RadioButton rbt = new RadioButton();
                    // The radio's ID comes from column 0 of the page type and its text from column
                    // 2; all share the PageType group, so only one can be checked.
                    rbt.ID = "RBPageType" + ndv.Table.Rows[i].ItemArray[0].ToString();
                    rbt.GroupName = "PageType";
                    rbt.Text = ndv.Table.Rows[i].ItemArray[2].ToString();
                    rbt.InputAttributes.Add("onClick", "GetPageType(event.target)");
                    //判断当前的页面类型
                    if (ndv.Table.Rows[i].ItemArray[0].ToString() == dv.Table.Rows[0].ItemArray[4].ToString())//沿用方法：在绑定当前值val2时转化为string来进行判断
                    {
                        rbt.Checked = true;
                    }
                    tc1.Controls.Add(rbt);
                    if (i == ndv.Table.Rows.Count - 1)//页面是外部时,输入URL
                    {
                        TextBox txt = new TextBox();
                        txt.ID = "txtOutURL";
                        txt.Attributes.Add("onchange", "GetOutURL();");//添加被激发的事件
                        // Column 6 of the menu row fills both the visible box and its hidden copy,
                        // so an unchanged URL still reaches Button1_Click.
                        txt.Text = dv.Table.Rows[0].ItemArray[6].ToString();
                        txtOutURLHid.Text = dv.Table.Rows[0].ItemArray[6].ToString();
                        txt.MaxLength = 200;
                        txt.Columns = 50;
                        tc2.Controls.Add(txt);
                    }
                    else if (i == ndv.Table.Rows.Count - 2)//页面是内部时，显示列表
                    {
                        DropDownList ddl = new DropDownList();
                        ddl.ID = "objDropDownList";
                        DataView dv1 = new DataView();
                        try
                        {
                            // Uses the same LanguageID-to-list mapping as Bind_T_SysMenu, so both
                            // drop-downs list the same menus.
                            if (int.Parse(ViewState["LanguageID"].ToString()) == 0)
                            {
                                dv1 = da.Get_T_SysMenu(1);
                            }
                            if (int.Parse(ViewState["LanguageID"].ToString()) == 1)
                            {
                                dv1 = da.Get_T_SysMenu(2);
                            }
                            if (int.Parse(ViewState["LanguageID"].ToString()) == 25)
                            {
                                dv1 = da.Get_T_SysMenu(26);
                            }
                            ddl.DataTextField = "MenuTitle";
                            ddl.DataValueField = "Code";
                            ddl.DataSource = dv1;
                            ddl.DataBind();
                            ddl.Attributes.Add("onchange", "getMenuId(event.target);");//添加被激发的事件
                            ddl.Items.Insert(0, new ListItem("系统栏目", "", true));
                            for (int j = 0; j < ddl.Items.Count; j++)
                            {
                                string txt = "|-";
                                for (int l = 0; l < ddl.Items[j].Value.Length; l++)
                                {
                                    txt = txt + "-";
                                }
                                ddl.Items[j].Text = txt + ddl.Items[j].Text;
                            }


                            using (CommanDA cda = new CommanDA())
                            {
                                try
                                {
                                    // Preselects the menu whose Code matches the stored inURL
                                    // lookup; if the lookup throws, the root item "" is selected.
                                    ddl.SelectedValue = cda.DynamicSql("T_SysMenu", "Code", "ID", dv.Table.Rows[0]["inURL"].ToString());
                                }
                                catch
                                {
                                    ddl.SelectedValue = "";
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Response.Write(ex.Message);
                            Response.End();
                        }
                        tc2.Controls.Add(ddl);
                    }
                    else
                    {
                        Label Lb = new Label();
                        Lb.ID = "lblDescription" + i.ToString();
                        // Label IDs carry the row index so each is unique within Table1.
                        Lb.Text = ndv.Table.Rows[i].ItemArray[3].ToString();
                        tc2.Controls.Add(Lb);
                    }
                    tc1.VerticalAlign = VerticalAlign.Bottom;
                    tc2.VerticalAlign = VerticalAlign.Bottom;
                    TableRow tr = new TableRow();
                    tr.Cells.Add(tc1);
                    tr.Cells.Add(tc2);
                    Table1.Rows.Add(tr);
                }
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
        }
    }

    /// <summary>
    /// 绑定栏目类型
    /// </summary>
    protected void BindMenuType()
    {
        CommanDA da = new CommanDA();
        DataView ndv = new DataView();
        try
        {
            // Binds the menu types as radio items, attaches the client handler to each, and
            // selects the one whose value equals column 13 of the menu row.
            ndv = da.Get_T_SysMenuType();
            RBLMenuType.DataSource = ndv;
            RBLMenuType.DataBind();
            //添加 判断当前选中项
            for (int i = 0; i < RBLMenuType.Items.Count; i++)
            {
                RBLMenuType.Items[i].Attributes.Add("onclick", "GetMenuType();");
                if (RBLMenuType.Items[i].Value == dv.Table.Rows[0].ItemArray[13].ToString())
                {
                    RBLMenuType.Items[i].Selected = true;
                }
            }
        }
        catch (Exception ex)
        {
            Response.Write(ex.Message);
            Response.End();
        }
    }

    /// <summary>
    /// 修改一个栏目
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // The parent code chosen in ddlfType becomes the new Code value passed to the update.
        SysMenuDA sysMenu = new SysMenuDA();
        string code = ddlfType.SelectedValue;
        sysMenu.Code = code;
        sysMenu.MenuTitle = txtMenuTitle.Text.Trim();
        sysMenu.Description = txtDescription.Text.Trim();

        try
        {
            // A page type that is empty or not numeric ends the response with an error before
            // anything is saved.
            sysMenu.PageType = int.Parse(txtPageTypeHid.Text.Trim());
        }
        catch
        {
            Response.Write("取不到相应的参数!");
            Response.End();
        }
        // Page type 99 marks the entry as an outer link and 95 as an inner link. IsOut and Isin
        // are set separately, so at most one is true.
        if (txtPageTypeHid.Text.Trim() == "99")//判断页面类型是否是外部 
        {
            sysMenu.IsOut = true;
        }
        else
        {
            sysMenu.IsOut = false;
        }
        if (txtPageTypeHid.Text.Trim() == "95")//判断页面类型是否是内部
        {
            sysMenu.Isin = true;
        }
        else
        {
            sysMenu.Isin = false;
        }


        sysMenu.OutURL = txtOutURLHid.Text.Trim();
        sysMenu.OpenType = ddlOpenType.SelectedValue;
        // Inverted because CBIsHidden is shown as a "visible" box (see BindSysMenuByID).
        sysMenu.IsHidden = !CBIsHidden.Checked;
        sysMenu.IsShowHome = CBIsShowHome.Checked;
        sysMenu.LanguageID = int.Parse(ViewState["LanguageID"].ToString());
        sysMenu.MenuType = int.Parse(RBLMenuType.SelectedValue);
        sysMenu.ID = int.Parse(ViewState["ID"].ToString());
        sysMenu.IsEncrypt = CBIsEncrypt.Checked;

        // An empty hidden inner link stores 0; otherwise its code is turned back into a menu ID.
        if (txtInURLHid.Text.Trim().Length == 0)
        {
            sysMenu.InURL = 0;
        }
        else
        {
            using (CommanDA cda = new CommanDA())
            {
                try
                {
                    // Turns the chosen code back into an ID, limited to rows not deleted and in
                    // this entry's language; single quotes are doubled so the code stays one SQL
                    // string literal. An exception or non-numeric result stores 0.
                    sysMenu.InURL = int.Parse(cda.DynamicSql("T_SysMenu", "ID", "Code", "'" + txtInURLHid.Text.Trim().Replace("'", "''") + "' And [IsDelete]=" + cda.SqlAdatpter(0) + " and LanguageID =" + ViewState["LanguageID"].ToString()));

                }
                catch
                {
                    sysMenu.InURL = 0;


                }
            }
        }
        //判断内部接连是否是自己
        int i = 0;
        bool exit = false;
        using (CommanDA cda = new CommanDA())
        {
            try
            {
                // The update runs only when the chosen inner-link code differs from this menu's
                // own code; choosing itself (e.g. code "0001" linking to "0001") leaves exit false
                // and shows the alert below.
                if (txtInURLHid.Text.Trim() != cda.DynamicSql("T_SysMenu", "Code", "ID", ViewState["ID"].ToString()))
                {
                    exit = true;
                }
            }
            catch (Exception cha)
            {
                Response.Write(cha);
                Response.End();
            }
        }
        if (exit)
        {
            using (SysMenu sm = new SysMenu())
            {
                try
                {
                    // update_T_SysMenu returns a count kept in i; the refresh below runs only when
                    // it is exactly 1.
                    i = sm.update_T_SysMenu(ref sysMenu);
                }
                catch (Exception cha)
                {
                    Response.Write(cha);
                    Response.End();
                }
            }
            if (i == 1)
            {
                // Logs the edit, then reloads the parent frames: the left menu for the session
                // language, and the main frame with an empty query.
                WriteOpt("修改栏目,名称是:" + sysMenu.MenuTitle);
                Response.Write("<script language='javascript'>parent.leftFrame.location.href='../left.aspx?LanguageID=" + (Int32)Session["LanguageID"] + "';parent.main.location.href='?';</script>");
            }
        }
        else
        {
            // Shown when the inner link points to the entry being edited; nothing is saved.
            Comman.JScript.Alert("内部连接不能是自己", -1);

        }
    }
}
