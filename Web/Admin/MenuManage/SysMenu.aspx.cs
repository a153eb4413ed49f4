/*
 * Adds a new system menu entry under a chosen parent for the current language. On first load it
 * keeps the session language minus one in ViewState and builds the parent dropdown, a table of
 * page-type radio buttons with extra inputs, and the menu-type radio list. Client script handlers
 * attached to these controls are expected to copy the choices into hidden text boxes, which
 * Button1_Click reads. Button1_Click derives the next free child code from the parent dropdown,
 * fills a SysMenuDA from the form, resolves an internal link's ID, inserts the record, logs it and
 * reloads the frames.
 */
using System;
using DA;
using BLL;
using Comman;

public partial class Admin_MenuManage_SysMenu : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (String.IsNullOrEmpty((string)Session["uID"]))
            Response.Redirect("../../Login.aspx");
        if (((string)Session["uID"]) == String.Empty || ((string)Session["uID"]) == "")
            Response.Redirect("../../Login.aspx");
        // Languages 1, 2 and 26 map to page function IDs 6, 9 and 27; any other value redirects to
        // login.
        if (int.Parse(Session["LanguageID"].ToString()) == 1)
            base.PageBegin(6);
        else if (int.Parse(Session["LanguageID"].ToString()) == 2)
            base.PageBegin(9);
        else if (int.Parse(Session["LanguageID"].ToString()) == 26)
            base.PageBegin(27);
        else
            Response.Redirect("~/Login.aspx");
        if (!Page.IsPostBack)
        {
            txtMenuTitle.Focus();
            // These four boxes are hidden only by style, so their values still post back;
            // Button1_Click reads page type, outer URL and inner link code from them.
            txtOutURLHid.Attributes.Add("style", "display:none;");
            txtPageTypeHid.Attributes.Add("style", "display:none;");
            txtMenuTypeHid.Attributes.Add("style", "display:none;");
            txtInURLHid.Attributes.Add("style", "display:none;");
            // Stores 0, 1 or 25 for languages 1, 2 and 26; this offset value is what ends up in
            // SysMenuDA.LanguageID. The cast needs a boxed int in session.
            ViewState["LanguageID"] = (int)Session["LanguageID"] - 1;
            Bind_T_SysMenu();
            BindPageType();
            BindMenuType();
        }
    }

    protected void Bind_T_SysMenu()
    {
        CommanDA objComman = new CommanDA();
        System.Data.DataView dv = new System.Data.DataView();
        try
        {
            // Maps the ViewState value back to language 1, 2 or 26 for the query; any other value
            // leaves dv empty.
            if (int.Parse(ViewState["LanguageID"].ToString()) == 0)
            {
                dv = objComman.Get_T_SysMenu(1);
            }
            if (int.Parse(ViewState["LanguageID"].ToString()) == 1)
            {
                dv = objComman.Get_T_SysMenu(2);
            }
            if (int.Parse(ViewState["LanguageID"].ToString()) == 25)
            {
                dv = objComman.Get_T_SysMenu(26);
            }
            ddlfType.DataSource = dv;
            ddlfType.DataBind();
            // The root entry has an empty value; choosing it makes the new menu top-level with a
            // four-digit code.
            ddlfType.Items.Insert(0, new System.Web.UI.WebControls.ListItem("系统栏目", "", true));
            for (int i = 0; i < ddlfType.Items.Count; i++)
            {
                string space = "|-";
                // One dash per code character: the root item gets "|-", a four-digit code
                // "|-----", an eight-digit code "|-" plus eight dashes.
                for (int j = 0; j < ddlfType.Items[i].Value.Length; j++)
                {
                    space += "-";
                }
                ddlfType.Items[i].Text = space + ddlfType.Items[i].Text;
            }

        }
        catch (Exception err)
        {
            Response.Write(err);
            Response.End();
        }
    }

    protected void BindPageType()
    {
        CommanDA objComman = new CommanDA();
        System.Data.DataView dv = new System.Data.DataView();
        try
        {
            dv = objComman.Get_T_SysPageType();

            // Each page-type row becomes one table row: a radio button in the first cell and, in
            // the second, a description label, or an input for the last two rows.
            for (int i = 0; i < dv.Table.Rows.Count; i++)
            {
                System.Web.UI.WebControls.TableCell tableCell1 = new System.Web.UI.WebControls.TableCell();

                System.Web.UI.WebControls.TableCell tableCell2 = new System.Web.UI.WebControls.TableCell();

                System.Web.UI.WebControls.RadioButton RBPageType = new System.Web.UI.WebControls.RadioButton();
                // The radio ID ends with column 0 of the row; column 2 supplies its text and
                // column 3 its description.
                RBPageType.ID = "RBPageType" + dv.Table.Rows[i].ItemArray[0].ToString();
                RBPageType.GroupName = "PageType";
                RBPageType.Text = dv.Table.Rows[i].ItemArray[2].ToString();
                RBPageType.InputAttributes.Add("onClick", "GetPageType(event.target)");
                // Preselects the first page type.
                if (i == 0)
                {
                    RBPageType.Checked = true;
                }
                tableCell1.Controls.Add(RBPageType);
                //最后一行为外部链接输入框，倒数第二行为内部栏目下拉框
                if (i == dv.Table.Rows.Count - 1)
                {
                    System.Web.UI.WebControls.TextBox txtOutURL = new System.Web.UI.WebControls.TextBox();
                    txtOutURL.ID = "txtOutURL";
                    txtOutURL.Attributes.Add("onPropertyChange", "GetOutURL();");
                    txtOutURL.Text = "http://";
                    txtOutURL.MaxLength = 200;
                    txtOutURL.Columns = 50;
                    tableCell2.Controls.Add(txtOutURL);
                }
                else if (i == dv.Table.Rows.Count - 2)
                {
                    // Lists every menu of the current language by title with Code as value,
                    // indented the same way as ddlfType.
                    System.Web.UI.WebControls.DropDownList objDropDownList = new System.Web.UI.WebControls.DropDownList();
                    objDropDownList.ID = "objDropDownList";
                    System.Data.DataView dv1 = new System.Data.DataView();
                    try
                    {
                        if (int.Parse(ViewState["LanguageID"].ToString()) == 0)
                        {
                            dv1 = objComman.Get_T_SysMenu(1);
                        }
                        if (int.Parse(ViewState["LanguageID"].ToString()) == 1)
                        {
                            dv1 = objComman.Get_T_SysMenu(2);
                        }
                        if (int.Parse(ViewState["LanguageID"].ToString()) == 25)
                        {
                            dv1 = objComman.Get_T_SysMenu(26);
                        }
                        objDropDownList.DataTextField = "MenuTitle";
                        objDropDownList.DataValueField = "Code";
                        objDropDownList.DataSource = dv1;
                        objDropDownList.DataBind();
                        objDropDownList.Attributes.Add("onchange", "getMenuId(event.target);");
                        objDropDownList.Items.Insert(0, new System.Web.UI.WebControls.ListItem("系统栏目", "", true));
                        for (int j = 0; j < objDropDownList.Items.Count; j++)
                        {
                            string space = "|-";
                            for (int k = 0; k < objDropDownList.Items[j].Value.Length; k++)
                            {
                                space += "-";
                            }
                            objDropDownList.Items[j].Text = space + objDropDownList.Items[j].Text;
                        }
                    }
                    catch (Exception err)
                    {
                        Response.Write(err.Message);
                        Response.End();
                    }
                    tableCell2.Controls.Add(objDropDownList);
                }
                else
                {
                    System.Web.UI.WebControls.Label lblDescription = new System.Web.UI.WebControls.Label();
                    lblDescription.ID = "lblDescription" + i;
                    lblDescription.Text = dv.Table.Rows[i].ItemArray[3].ToString();
                    tableCell2.Controls.Add(lblDescription);
                }
                tableCell1.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Bottom;

                tableCell2.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Bottom;

                System.Web.UI.WebControls.TableRow tableRow1 = new System.Web.UI.WebControls.TableRow();

                tableRow1.Cells.Add(tableCell1);
                tableRow1.Cells.Add(tableCell2);

                Table1.Rows.Add(tableRow1);
            }
        }
        catch (Exception err)
        {
            Response.Write(err);
            Response.End();
        }

    }

    protected void BindMenuType()
    {

        CommanDA objComman = new CommanDA();
        System.Data.DataView dv = new System.Data.DataView();
        try
        {
            dv = objComman.Get_T_SysMenuType();
           
            RBLMenuType.DataSource = dv;
            RBLMenuType.DataBind();
            // Preselects the first menu type; with no rows, Items[0] throws and the catch writes
            // the error.
            RBLMenuType.Items[0].Selected = true;
            for (int i = 0; i < RBLMenuType.Items.Count; i++)
            {
                RBLMenuType.Items[i].Attributes.Add("onclick", "GetMenuType(event.target);");
            }
        }
        catch (Exception err)
        {
            Response.Write(err);
            Response.End();
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        Comman.SysMenuDA objSysMenuDA = new Comman.SysMenuDA();
        SysMenu objcSysMenu = new SysMenu();

        string code = string.Empty;
        bool flag = true;
        // Looks for direct children of the selected code: items that start with it and are exactly
        // four characters longer. Each match overwrites code, so the last match in list order
        // decides: parent "0001" with children "00010001" then "00010003" gives "00010004".
        for (int i = 0; i < ddlfType.Items.Count; i++)
        {
            if (ddlfType.Items[i].Value.StartsWith(ddlfType.SelectedValue) && ddlfType.SelectedValue.Length + 4 == ddlfType.Items[i].Value.Length)
            {
                string mincode = ddlfType.Items[i].Value.Substring(ddlfType.Items[i].Value.Length - 4, 4);
                int maxcode = int.Parse(mincode) + 1;
                // The "0000" format keeps four digits, e.g. 9 becomes "0009"; a value past 9999
                // yields five.
                mincode = maxcode.ToString("0000");
                code = ddlfType.SelectedValue + mincode;
                flag = false;
            }
        }
        // With no child found the suffix is "0001", so the root "" gives "0001".
        if (flag)
        {
            string mincode = "0001";
            code = ddlfType.SelectedValue + mincode;
        }

        objSysMenuDA.Code = code;
        objSysMenuDA.MenuTitle = txtMenuTitle.Text.Trim();
        objSysMenuDA.Description = txtDescription.Text.Trim();
        try
        {
            // A page type that does not parse writes a message and ends the request.
            objSysMenuDA.PageType = int.Parse(txtPageTypeHid.Text.Trim());
        }
        catch
        {
            Response.Write("取不到栏目类型!");
            Response.End();

        }

        // Value 99 sets IsOut and 95 sets Isin; the two flags are set independently from the same
        // text.
        if (txtPageTypeHid.Text.Trim() == "99")
        {
            objSysMenuDA.IsOut = true;
        }
        else
        {
            objSysMenuDA.IsOut = false;
        }
        if (txtPageTypeHid.Text.Trim() == "95")
        {
            objSysMenuDA.Isin = true;
        }
        else
        {
            objSysMenuDA.Isin = false;
        }
        objSysMenuDA.OutURL = txtOutURLHid.Text.Trim();
        objSysMenuDA.OpenType = ddlOpenType.SelectedValue;
        // IsHidden is stored as the inverse of the checkbox state.
        objSysMenuDA.IsHidden = !CBIsHidden.Checked;
        objSysMenuDA.IsShowHome = CBIsShowHome.Checked;
        // Uses the offset ViewState language (0, 1 or 25), not the session value.
        objSysMenuDA.LanguageID = int.Parse(ViewState["LanguageID"].ToString()); ;
        objSysMenuDA.MenuType = int.Parse(RBLMenuType.SelectedValue);
        objSysMenuDA.IsEncrypt = CBIsEncrypt.Checked;

        // An empty inner link stores 0; otherwise the ID of the T_SysMenu row whose Code matches
        // is looked up, with single quotes in the entered code doubled inside the SQL literal and
        // the condition extended to this language.
        if (txtInURLHid.Text.Trim().Length == 0)
        {
            objSysMenuDA.InURL = 0;
        }
        else
        {
            using (DA.CommanDA objComman = new CommanDA())
            {
                try
                {
                    objSysMenuDA.InURL = int.Parse(objComman.DynamicSql("T_SysMenu", "ID", "Code",
                    "'" + txtInURLHid.Text.Trim().Replace("'", "''") + "' and LanguageID =" + ViewState["LanguageID"]));
                }
                catch (Exception err)
                {
                    Response.Write(err);
                    Response.End();
                }

            }
        }

        {
            int insertFlag = 0;
            try
            {
                // insert_T_SysMenu takes objSysMenuDA by ref; only a result of 1 is logged through
                // WriteOpt.
                insertFlag = objcSysMenu.insert_T_SysMenu(ref objSysMenuDA);
            }
            catch (Exception err)
            {
                Response.Write(err);
                Response.End();
            }

            if (insertFlag == 1)
            {
                WriteOpt("添加栏目,名称是:" + objSysMenuDA.MenuTitle);
            }
            // The frames reload whether or not the insert returned 1.
            Response.Write("<script language='javascript'>" +
                "parent.leftFrame.location.href='../left.aspx?LanguageID=" + (int)Session["LanguageID"] + "';" +
                "parent.main.location.href='?';" +
                "</script>");
        }

    }

}
