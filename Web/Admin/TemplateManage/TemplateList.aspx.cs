/*
 * Lists templates page by page, filtered by a comma-wrapped type id, beside a menu tree of
 * template types. All paging state is kept in ViewState: CurrentPage, PageSize, PageCount,
 * RecordCount and TypeId. Every page change, page-size change or menu click updates ViewState and
 * then calls SetDataBind. SetDataBind runs BindList, which fetches the page and recomputes
 * PageCount, and then ablePage, which reads PageCount to set the buttons and status text. Item
 * commands either mark a template for the session language, delete it, or redirect to the edit
 * page, and then rebind the list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DA;
using Comman;

public partial class Admin_TemplateManage_TemplateList : PageBase
{
    /// <summary>
    /// Response.Redirect(string) ends the response, so a request with no uID never reaches the
    /// binding below.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        //判断是否登录
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");
        }
        base.PageBegin(18);
        if (!Page.IsPostBack)
        {
            // Wraps the query-string type id in commas, so TypeId=5 becomes ",5,". This is the
            // same comma-delimited form that the add and edit pages store, for example ",3,5,".
            // The query string must carry TypeId, because ToString is called on it directly.
            this.ViewState["TypeId"] = "," + Request.QueryString["TypeId"].ToString() + ",";

            // The menu is built only on the first load; later postbacks rely on the Menu control's
            // own state.
            BindMainMenu();

            ViewState["CurrentPage"] = 1;
            ViewState["PageSize"] = 20;
            ViewState["PageCount"] = 1;
            ViewState["RecordCount"] = 0;
            // ddlPageSize must contain an item with value "20", because setting SelectedValue to a
            // value not in the list throws.
            ddlPageSize.SelectedValue = ViewState["PageSize"].ToString();
            SetDataBind();
        }
    }
    /// <summary>
    /// 分页控件的函数集合
    /// </summary>
    /// <returns></returns>
    public void SetDataBind()
    {
        // Order matters: ablePage reads the PageCount and RecordCount that BindList has just
        // written.
        BindList();
        ablePage();
    }
    /// <summary>
    /// 判断是否能点击
    /// </summary>
    public void ablePage()
    {
        // First and previous are disabled on page 1, so lb_Click never has to guard against going
        // below 1.
        if (int.Parse(ViewState["CurrentPage"].ToString()) <= 1)
        {
            lbFirst.Enabled = false;
            lbForward.Enabled = false;
        }
        else
        {
            lbFirst.Enabled = true;
            lbForward.Enabled = true;
        }

        // With no records PageCount is 0, and CurrentPage 1 >= 0, so next and last are disabled
        // too.
        if (int.Parse(ViewState["CurrentPage"].ToString()) >= int.Parse(ViewState["PageCount"].ToString()))
        {
            lbNext.Enabled = false;
            lbLast.Enabled = false;
        }
        else
        {
            lbNext.Enabled = true;
            lbLast.Enabled = true;
        }
        // For 45 records on page 2 of 3 the label reads "共45记录，第2/3页".
        lblListInfo.Text = "共" + ViewState["RecordCount"].ToString() + "记录，第" + ViewState["CurrentPage"] + "/" + ViewState["PageCount"] + "页";
    }
    /// <summary>
    /// 分页控件可用翻页按钮的共通click事件(首页，上一页，下一页，尾页)
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void lb_Click(object sender, EventArgs e)
    {
        // All four paging buttons share this handler and are told apart by control ID. Previous
        // and next do not clamp here; they rely on ablePage having disabled the buttons at either
        // end.
        switch (((LinkButton)sender).ID.ToString())
        {
            case "lbFirst":
                ViewState["CurrentPage"] = 1;
                break;
            case "lbForward":
                ViewState["CurrentPage"] = int.Parse(ViewState["CurrentPage"].ToString()) - 1;
                break;
            case "lbNext":
                ViewState["CurrentPage"] = int.Parse(ViewState["CurrentPage"].ToString()) + 1;
                break;
            case "lbLast":
                ViewState["CurrentPage"] = int.Parse(ViewState["PageCount"].ToString());
                break;
        }
        SetDataBind();
    }
    /// <summary>
    /// 跳转按钮的click事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnGo_Click(object sender, EventArgs e)
    {
        // An empty box is treated as 0, which the clamp below raises to page 1. Non-numeric text
        // makes int.Parse throw.
        if (txtToPageNo.Text.Trim().ToString().Length == 0) { txtToPageNo.Text = "0"; }
        int ToPageNo = int.Parse(txtToPageNo.Text.ToString());
        int PageCount = int.Parse(ViewState["PageCount"].ToString());
        // The clamp runs upper bound first, then lower. Input 9 with PageCount 3 gives 3. When
        // PageCount is 0, any input becomes 0 and then 1.
        if (ToPageNo > PageCount)
        {
            ToPageNo = PageCount;
        }
        if (ToPageNo < 1)
        {
            ToPageNo = 1;
        }
        ViewState["CurrentPage"] = ToPageNo;
        SetDataBind();
    }
    /// <summary>
    /// 每页显示记录数变更
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
    {
        int pagesize = 20;
        try
        {
            // If parsing fails, the catch writes the exception and ends the response.
            pagesize = int.Parse(ddlPageSize.SelectedValue.ToString());
        }
        catch (Exception ex)
        {
            Response.Write(ex);
            Response.End();
        }

        // Returns to page 1 because the old page number may exceed the page count under the new
        // size. PageSize is stored as a string here but as an int elsewhere; every reader goes
        // through ToString and int.Parse, so both forms work.
        ViewState["CurrentPage"] = 1;
        ViewState["PageSize"] = pagesize.ToString();

        SetDataBind();
    }
    public void BindList()
    {
        DataView dv = new DataView();

        using (TemplateDA da = new TemplateDA())
        {
            try
            {
                // Passes the page number, page size and comma-wrapped type filter. RecordCount is
                // read from the DA object only after this call.
                dv = da.Get_T_Template(int.Parse(ViewState["CurrentPage"].ToString()), int.Parse(ViewState["PageSize"].ToString()), ViewState["TypeId"].ToString());
                dlTemp.DataSource = dv;
                dlTemp.DataBind();
                ViewState["RecordCount"] = da.RecordCount;
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
        }
        // This is ceiling division. For 45 records and size 20, 45 % 20 = 5, so 45 / 20 + 1 = 3
        // pages. For 40 records the result is exactly 2. For 0 records it is 0.
        if (int.Parse(ViewState["RecordCount"].ToString()) % int.Parse(ViewState["PageSize"].ToString()) == 0)
        {
            this.ViewState["PageCount"] = int.Parse(ViewState["RecordCount"].ToString()) / int.Parse(ViewState["PageSize"].ToString());
        }
        else
        {
            this.ViewState["PageCount"] = int.Parse(ViewState["RecordCount"].ToString()) / int.Parse(ViewState["PageSize"].ToString()) + 1;
        }
        // Keeps the jump box showing the page just bound.
        txtToPageNo.Text = ViewState["CurrentPage"].ToString();
    }
    /// <summary>
    /// 绑定主菜单
    /// </summary>
    protected void BindMainMenu()
    {
        //Add the home button
        MenuItem itmHome = new MenuItem("模版", "0");
        // The root item has value "0", so clicking it sets TypeId to ",0,", the same filter the
        // add and edit pages redirect with.
        menu.Items.Add(itmHome);

        using (TemplateTypeDA da = new TemplateTypeDA())
        {
            try
            {
                // Columns are read by position: column 0 is the type id and column 1 is its
                // display name.
                DataView dv = da.Get_T_TemplateType();
                if (dv.Table.Rows.Count > 0)
                {
                    //make the sub items
                    foreach (DataRow dr in dv.Table.Rows)
                    {
                        MenuItem itmSon = new MenuItem(dr[1].ToString().Trim(), dr[0].ToString().Trim());
                        // Builds the whole subtree of this type before attaching it. Each level
                        // opens its own TemplateTypeDA.
                        BindSonMenu(itmSon, int.Parse(dr[0].ToString().Trim()));
                        //add the items
                        itmHome.ChildItems.Add(itmSon);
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
    /// 绑定次级菜单
    /// </summary>
    protected void BindSonMenu(MenuItem objMenu, int FatherClassId)
    {
        // The FatherClassId filter restricts the query to the direct children of the given type.
        Comman.TemplateType TT = new Comman.TemplateType();
        TT.FatherClassId = FatherClassId;

        using (TemplateTypeDA da = new TemplateTypeDA())
        {
            try
            {
                DataView dv = da.Get_T_TemplateType(ref TT);
                if (dv.Table.Rows.Count > 0)
                {
                    //make the sub items
                    foreach (DataRow dr in dv.Table.Rows)
                    {
                        MenuItem itmSon = new MenuItem();
                        itmSon.Text = dr[1].ToString().Trim();
                        itmSon.Value = dr[0].ToString().Trim();
                        // Recursion stops only when a type returns no child rows.
                        BindSonMenu(itmSon, int.Parse(dr[0].ToString().Trim()));
                        //add the items
                        objMenu.ChildItems.Add(itmSon);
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
    /// CommandArgument carries the template ID for all three commands.
    /// </summary>
    protected void dlTemp_ItemCommand(object source, DataListCommandEventArgs e)
    {
        Comman.Template template = new Comman.Template();
        if (e.CommandName == "Use")
        {
            using (TemplateDA da = new TemplateDA())
            {
                try
                {
                    int result = 0;
                    // Session must hold LanguageID. The value 1 sets the CN flag, 2 sets EN, 26
                    // sets FN, and 3 sets all three. Any other value sets no flag but still calls
                    // the update.
                    int LanId = int.Parse(Session["LanguageID"].ToString());
                    template.ID = int.Parse(e.CommandArgument.ToString());
                    if (LanId == 1)
                    {
                        template.TemplateCN = true;
                    }
                    else if (LanId == 2)
                    {
                        template.TemplateEN = true;
                    }
                    else if (LanId == 26)
                    {
                        template.TemplateFN = true;
                    }
                    else if (LanId == 3)
                    {
                        template.TemplateCN = true;
                        template.TemplateEN = true;
                        template.TemplateFN = true;
                    }
                    // The log entry is written only when at least one row was updated.
                    result = da.update_T_Template(ref template);
                    if (result > 0)
                    {
                        WriteOpt("更新模版");
                    }
                }
                catch (Exception ex)
                {
                    Response.Write(ex.Message);
                    Response.End();
                }
            }
        }
        else if (e.CommandName == "Delete")
        {
            using (TemplateDA da = new TemplateDA())
            {
                try
                {
                    int result = 0;
                    template.ID = int.Parse(e.CommandArgument.ToString());
                    // A result of 0 is taken to mean the template is in use, and an alert is
                    // shown.
                    result = da.del_T_Template(ref template);
                    if (result > 0)
                    {
                        WriteOpt("删除模版");
                    }
                    else
                    {
                        Comman.JScript.Alert("对不起！该模版正被使用，无法删除。");
                    }
                }
                catch (Exception ex)
                {
                    Response.Write(ex.Message);
                    Response.End();
                }
            }
        }
        else if (e.CommandName == "Edit")
        {
            // Redirect ends the response, so the BindList below is not reached for Edit.
            Response.Redirect("editTemplate.aspx?id=" + e.CommandArgument.ToString());
        }
        // Only BindList runs here. PageCount is recomputed, but the button states and lblListInfo
        // keep their earlier values until the next SetDataBind.
        BindList();
    }
    protected void dlTemp_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            // Each hidden field must hold "True" or "False", or bool.Parse throws.
            bool CN = bool.Parse(((HiddenField)e.Item.FindControl("hfTemplateCN")).Value.ToString());
            bool EN = bool.Parse(((HiddenField)e.Item.FindControl("hfTemplateEN")).Value.ToString());
            bool FN = bool.Parse(((HiddenField)e.Item.FindControl("hfTemplateFN")).Value.ToString());
            // The conditions are checked from most to least flags: all three, then the pairs
            // CN+FN, EN+FN and CN+EN, then single flags. `!= false` is the same as the flag
            // itself. For example, CN and EN true with FN false falls through to the fourth
            // branch. With no flag set, the table keeps its default color.
            if (CN && EN != false && FN != false)
            {
                ((HtmlTable)e.Item.FindControl("tbT")).BgColor = "#DDCCDD";
            }
            else if (CN && FN != false)
            {
                ((HtmlTable)e.Item.FindControl("tbT")).BgColor = "#FFCCFF";
            }
            else if (EN && FN != false)
            {
                ((HtmlTable)e.Item.FindControl("tbT")).BgColor = "#BBCCBB";
            }
            else if (CN && EN != false)
            {
                ((HtmlTable)e.Item.FindControl("tbT")).BgColor = "#51EDAD";
            }
            else if (CN)
            {
                ((HtmlTable)e.Item.FindControl("tbT")).BgColor = "#F76E60";
            }
            else if (EN)
            {
                ((HtmlTable)e.Item.FindControl("tbT")).BgColor = "#6EB0EA";
            }
            else if (FN)
            {
                ((HtmlTable)e.Item.FindControl("tbT")).BgColor = "#FF00FF";
            }

            ((ImageButton)e.Item.FindControl("btnDelete")).Attributes.Add("onclick", "javascript:return confirm('你确定要删除该模版吗？');");
        }
    }
    /// <summary>
    /// The menu item value becomes the comma-wrapped filter. CurrentPage is left as it was.
    /// </summary>
    protected void menu_MenuItemClick(object sender, MenuEventArgs e)
    {
        this.ViewState["TypeId"] = "," + e.Item.Value.ToString() + ",";
        SetDataBind();
    }
}
