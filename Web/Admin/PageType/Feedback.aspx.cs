/*
 * Lists the feedback records of one category in a paged grid and deletes the rows the user checks.
 * Page_Load checks the session and the category right, seeds the paging state in ViewState and
 * calls SetDataBind. SetDataBind runs BindList to query one page and recompute the page count,
 * then ablePage to set the pager links and the count label. The pager links, the go-to box and the
 * page-size list each change CurrentPage or PageSize in ViewState and then rebind. Deleting builds
 * an id list from the checked rows and rebinds, so the current page is pulled back if it has
 * emptied.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class Admin_PageType_Feedback : PageBase
{
    public static int cateID = 0;
    protected void Page_Load(object sender, EventArgs e)
    {
        // A session without a user id is sent to the login page; Response.Redirect with one
        // argument ends the response, so nothing below runs.
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");
        }
        if (!Page.IsPostBack)
        {
            // Adds client script to the page-number box and a confirm prompt to the delete button;
            // WebControl attributes are kept in view state, so setting them on the first load is
            // enough.
            txtToPageNo.Attributes.Add("onKeypress", "return JHshNumberText(event.which);");
            btnDelete.Attributes.Add("onClick", "return confirm('确定要删除吗？');");
            try
            {
                // The category id goes into ViewState so postback handlers can read it; a missing
                // or non-numeric cateID query value throws here and lands in the catch below.
                ViewState["cateID"] = int.Parse(Request.QueryString["cateID"].ToString());
                // Static, so this one value is shared by every request to this page class; the
                // methods here read ViewState["cateID"] instead.
                cateID = int.Parse(Request.QueryString["cateID"].ToString());
                // The unboxing cast works because the line above stored an int. When CheckRight
                // returns false the user is sent to the no-right page.
                bool res = this.CheckRight((int)ViewState["cateID"], 1);
                if (!res)
                {
                    Response.Redirect("../../noRight.htm");
                }
            }
            catch
            {
                ViewState["cateID"] = 0;
                Response.Write("参数错误!");
                Response.End();
            }
            // Paging state lives in ViewState so it survives postbacks: page 1, 20 rows per page,
            // and placeholder counts until BindList sets the real ones.
            ViewState["CurrentPage"] = 1;
            ViewState["PageSize"] = 20;
            ViewState["PageCount"] = 1;
            ViewState["RecordCount"] = 0;
            // Keeps the drop-down in step with the starting page size, so the list needs an item
            // whose value is 20.
            this.ddlPageSize.SelectedValue = this.ViewState["PageSize"].ToString();
            if (int.Parse(ViewState["cateID"].ToString()) != 0)
                SetDataBind();
        }
    }

    /// <summary>
    /// 绑定所有数据
    /// </summary>
    protected void SetDataBind()
    {
        // Order matters: BindList sets RecordCount and PageCount and may move CurrentPage, and
        // ablePage reads all three.
        BindList();
        ablePage();
    }

    /// <summary>
    /// 设置页码的状态
    /// </summary>
    protected void ablePage()
    {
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

        // With no records PageCount is 0, so page 1 also counts as the last page, Next and Last
        // are disabled, and the label reads 1/0.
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

        this.lblListInfo.Text = "共" + ViewState["RecordCount"].ToString() + "记录，第" + ViewState["CurrentPage"] + "/" + ViewState["PageCount"] + "页";
    }

    protected void lb_Click(object sender, EventArgs e)
    {
        // All four pager links share this handler. Previous and Next move by one without a range
        // check because ablePage disables them at the ends, and BindList pulls a page that is too
        // high back to the last one.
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
            default: break;
        }
        SetDataBind();
    }

    protected void btnGo_Click(object sender, EventArgs e)
    {
        // An empty box becomes 0, which the clamps below raise to 1.
        if (this.txtToPageNo.Text.Trim().ToString().Length == 0)
            this.txtToPageNo.Text = "0";

        int CurrentPage = int.Parse(txtToPageNo.Text.ToString());
        int PageCount = int.Parse(this.ViewState["PageCount"].ToString());

        // Clamps the requested page into 1..PageCount: 9 with 3 pages gives 3, and with PageCount
        // 0 the first clamp gives 0 and the second raises it to 1.
        if (CurrentPage > PageCount)
            CurrentPage = PageCount;
        if (CurrentPage < 1)
            CurrentPage = 1;

        this.ViewState["CurrentPage"] = CurrentPage;

        SetDataBind();
    }

    protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
    {
        int PageSize = 20;
        try
        {
            PageSize = int.Parse(ddlPageSize.SelectedValue.ToString());
        }
        catch (Exception ex)
        {
            Response.Write(ex);
            Response.End();
        }
        // Goes back to page 1 because the old page number may not exist at the new size. PageSize
        // is stored as a string here, but every reader converts it with ToString and int.Parse.
        this.ViewState["CurrentPage"] = 1;
        this.ViewState["PageSize"] = PageSize.ToString();
        SetDataBind();

    }

    /// <summary>
    /// 绑定列表
    /// </summary>
    protected void BindList()
    {
        DataView dv = new DataView();
        using (DA.CommanDA _cda = new DA.CommanDA())
        {
            try
            {
                // Queries one page of T_85_Feedback rows for this category, newest AddDate first
                // with ID breaking ties; RecordCount is read from the data object after the call
                // and drives the paging.
                dv = _cda.get_T_List(int.Parse(ViewState["CurrentPage"].ToString()), int.Parse(ViewState["PageSize"].ToString()), "T_85_Feedback", int.Parse(this.ViewState["cateID"].ToString()), "[AddDate] Desc,[ID] Desc");
                this.gvList.DataSource = dv;   
                this.gvList.DataBind();
                ViewState["RecordCount"] = _cda.RecordCount;
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
        }

        // PageCount is RecordCount / PageSize rounded up: 45 records at 20 per page give 45 / 20 +
        // 1 = 3 pages, 40 give exactly 2, and 0 give 0.
        if (int.Parse(this.ViewState["RecordCount"].ToString()) % int.Parse(this.ViewState["PageSize"].ToString()) == 0)
        {
            ViewState["PageCount"] = int.Parse(this.ViewState["RecordCount"].ToString()) / int.Parse(this.ViewState["PageSize"].ToString());
        }
        else
        {
            ViewState["PageCount"] = int.Parse(this.ViewState["RecordCount"].ToString()) / int.Parse(this.ViewState["PageSize"].ToString()) + 1;
        }
        // Past the end, for example on page 3 after deletes left 40 records, the page moves to 2
        // and BindList runs again to fetch it; with PageCount 0 the page stays where it is.
        if (int.Parse(this.ViewState["CurrentPage"].ToString()) > int.Parse(this.ViewState["PageCount"].ToString()) && int.Parse(this.ViewState["PageCount"].ToString()) != 0)
        {
            this.ViewState["CurrentPage"] = int.Parse(this.ViewState["PageCount"].ToString());
            this.BindList();
        }
        txtToPageNo.Text = ViewState["CurrentPage"].ToString();
    }

    protected void gvList_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Header)
        {
            ((CheckBox)e.Row.FindControl("chkAll")).Attributes.Add("onClick", "CheckAll(event.target);");
        }
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Numbers rows across pages: on page 3 at 20 per page, row index 4 gives (3 - 1) * 20
            // + 4 + 1 = 45, written into the second cell.
            int intRow = (int.Parse(this.ViewState["CurrentPage"].ToString()) - 1) * int.Parse(this.ViewState["PageSize"].ToString()) + e.Row.RowIndex + 1;
            e.Row.Cells[1].Text = intRow.ToString() + ".";
            // The hover highlight keeps the row's color in a page-wide script variable,
            // currentcolor, and restores it on mouse-out.
            e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#f4faff';");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");
        }
    }

    protected void btnDelete_Click(object sender, EventArgs e)
    {
        // The id list starts with "0", so it is never empty: checking ids 12 and 15 gives
        // "0,12,15", and checking none passes "0" alone. Rows whose hidden id does not parse are
        // skipped.
        string strID = "0";
        int result = 0;
        for (int i = 0; i < gvList.Rows.Count; i++)
        {
            if (((CheckBox)gvList.Rows[i].FindControl("chkSelect")).Checked)
            {
                int id;
                if (int.TryParse(((HiddenField)(gvList.Rows[i].Cells[0].FindControl("hfID"))).Value, out id))
                {
                    strID += "," + id.ToString();
                }
            }
        }
        using (DA.Contents _con = new DA.Contents())
        {
            try
            {
                result = _con.del_List("T_85_Feedback", strID);
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
            // WriteOpt is called with the id list only when del_List returns a non-zero result.
            if (result != 0)
            {
                this.WriteOpt("删除反馈信息" + strID.ToString() + "");
            }
            // Rebinds so the grid and pager show the deletion, and BindList moves the page back if
            // the last one emptied.
            this.SetDataBind();
        }
    }
}
