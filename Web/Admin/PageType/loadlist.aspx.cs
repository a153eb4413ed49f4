/*
 * Manages the T_30_Download rows of one category in a paged grid: paging, deleting checked rows,
 * toggling three flags on each row and moving rows up or down. Page_Load checks the session and
 * the category right, seeds the paging state in ViewState and calls SetDataBind, which runs
 * BindList and then ablePage. Row buttons send a command whose argument packs the row ID and
 * current values, separated by '#'. gvList_RowCommand decodes that argument, writes the change
 * through DA.Contents and rebinds. gvList_RowDataBound turns each row's hidden flag fields into
 * button captions and colors.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class Admin_PageType_loadlist : PageBase
{
    public static int cateID = 0;
    protected void Page_Load(object sender, EventArgs e)
    {
        // A session without a user id goes to the login page; Response.Redirect with one argument
        // ends the response here.
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");
        }
        if (!Page.IsPostBack)
        {
            // Client script for the page-number box and a confirm prompt for the delete button;
            // WebControl attributes persist in view state, so the first load is enough.
            txtToPageNo.Attributes.Add("onKeypress", "return JHshNumberText(event.which);");
            btnDelete.Attributes.Add("onclick", "return confirm('确定要删除吗?');");
            try
            {
                // A missing or non-numeric cateID query value throws, and the catch writes an
                // error and ends the response.
                ViewState["cateID"] = int.Parse(Request.QueryString["cateID"].ToString());
                // Static, so shared by every request to this page class; the methods below read
                // the ViewState copy.
                cateID = int.Parse(Request.QueryString["cateID"].ToString());
                // When CheckRight returns false the user is sent to the no-right page.
                bool res = this.CheckRight(int.Parse(ViewState["cateID"].ToString()), 1);
                if (!res)
                {
                    Response.Redirect("../../noRight.htm");
                }
            }
            catch
            {
                Response.Write("参数错误!");
                Response.End();
            }
            // Paging state kept in ViewState across postbacks: page 1, 20 rows per page, and
            // counts that BindList overwrites.
            ViewState["CurrentPage"] = 1;
            ViewState["PageSize"] = 20;
            ViewState["PageCount"] = 1;
            ViewState["RecordCount"] = 0;
            // The page-size list needs an item whose value is 20 for this assignment.
            this.ddlPageSize.SelectedValue = this.ViewState["PageSize"].ToString();
            // Only a non-zero category is queried.
            if (int.Parse(ViewState["cateID"].ToString()) != 0)
                SetDataBind();
        }
    }

    /// <summary>
    /// 绑定所有数据
    /// </summary>
    protected void SetDataBind()
    {
        // BindList must run first: it sets RecordCount and PageCount and may move CurrentPage, and
        // ablePage reads all three.
        BindList();
        ablePage();
    }

    /// <summary>
    /// 设置页码的状态
    /// </summary>
    protected void ablePage()
    {
        // First and Previous are disabled on page 1 or below.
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

        // With no records PageCount is 0, so Next and Last are disabled on page 1 and the label
        // reads 1/0.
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
        // Shared handler for the four pager links. Previous and Next need no range check because
        // ablePage disables them at the ends, and BindList clamps a page that is too high.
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
        // Empty input becomes 0, which the clamps raise to page 1.
        if (this.txtToPageNo.Text.Trim().ToString().Length == 0)
            this.txtToPageNo.Text = "0";

        int CurrentPage = int.Parse(txtToPageNo.Text.ToString());
        int PageCount = int.Parse(this.ViewState["PageCount"].ToString());

        // Keeps the page within 1..PageCount: 7 with 4 pages gives 4; with PageCount 0 the result
        // is still 1.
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
            // A non-numeric selection writes the exception and ends the response.
            PageSize = int.Parse(ddlPageSize.SelectedValue.ToString());
        }
        catch (Exception ex)
        {
            Response.Write(ex);
            Response.End();
        }
        // Back to page 1, since the old page may not exist at the new size. The string stored here
        // is read back through ToString and int.Parse like the int values.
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
                // Fetches one page of this category, sorted first by IsTop in the direction
                // TranSort returns for "Desc", then by orderID and ID, both descending;
                // RecordCount is read afterwards for paging.
                dv = _cda.get_T_List(int.Parse(ViewState["CurrentPage"].ToString()), int.Parse(ViewState["PageSize"].ToString()), "T_30_Download", int.Parse(this.ViewState["cateID"].ToString()), "IsTop " + _cda.TranSort("Desc") + ",[orderID] Desc,ID desc");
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

        // Rounds the page count up: 41 records at 20 per page give 41 / 20 + 1 = 3, 60 give 3, and
        // 0 give 0.
        if (int.Parse(this.ViewState["RecordCount"].ToString()) % int.Parse(this.ViewState["PageSize"].ToString()) == 0)
        {
            ViewState["PageCount"] = int.Parse(this.ViewState["RecordCount"].ToString()) / int.Parse(this.ViewState["PageSize"].ToString());
        }
        else
        {
            ViewState["PageCount"] = int.Parse(this.ViewState["RecordCount"].ToString()) / int.Parse(this.ViewState["PageSize"].ToString()) + 1;
        }
        // When the page is past the end, for example page 3 after a delete leaves 40 records, it
        // moves to page 2 and BindList fetches again; with PageCount 0 nothing moves.
        if (int.Parse(this.ViewState["CurrentPage"].ToString()) > int.Parse(this.ViewState["PageCount"].ToString()) && int.Parse(this.ViewState["PageCount"].ToString()) != 0)
        {
            this.ViewState["CurrentPage"] = int.Parse(this.ViewState["PageCount"].ToString());
            this.BindList();
        }
        // The go-to box shows the page actually bound.
        txtToPageNo.Text = ViewState["CurrentPage"].ToString();
    }

    protected void gvList_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // The header's select-all check box calls the client function CheckAll.
        if (e.Row.RowType == DataControlRowType.Header)
        {
            ((CheckBox)e.Row.FindControl("chkAll")).Attributes.Add("onClick", "CheckAll(event.target);");
        }
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Continuous numbering: on page 2 at 50 per page, row index 0 gives (2 - 1) * 50 + 0 +
            // 1 = 51.
            int intRow = (int.Parse(this.ViewState["CurrentPage"].ToString()) - 1) * int.Parse(this.ViewState["PageSize"].ToString()) + e.Row.RowIndex + 1;
            e.Row.Cells[1].Text = intRow.ToString() + ".";

            // bool.Parse needs the hidden field to hold "True" or "False" in any case, or the bind
            // throws. A top row gets a red caption, others black.
            bool IsTop = bool.Parse(((HiddenField)e.Row.FindControl("hfIsTop")).Value);
            if (IsTop)
            {
                ((LinkButton)e.Row.FindControl("btnTop")).Text = "是";
                ((LinkButton)e.Row.FindControl("btnTop")).ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                ((LinkButton)e.Row.FindControl("btnTop")).Text = "否";
                ((LinkButton)e.Row.FindControl("btnTop")).ForeColor = System.Drawing.Color.Black;
            }
            // Recommended rows get a red caption, ordinary ones gray.
            bool IsGood = bool.Parse(((HiddenField)e.Row.Cells[4].FindControl("hfIsGood")).Value);
            if (IsGood)
            {
                ((LinkButton)e.Row.FindControl("btnGood")).Text = "推荐";
                ((LinkButton)e.Row.FindControl("btnGood")).ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                ((LinkButton)e.Row.FindControl("btnGood")).Text = "普通";
                ((LinkButton)e.Row.FindControl("btnGood")).ForeColor = System.Drawing.Color.Gray;
            }
            // Hidden rows get a gray caption, shown rows black.
            bool IsHidden = bool.Parse(((HiddenField)e.Row.Cells[4].FindControl("hfIsHidden")).Value);
            if (IsHidden)
            {
                ((LinkButton)e.Row.FindControl("btnHidden")).Text = "隐藏";
                ((LinkButton)e.Row.FindControl("btnHidden")).ForeColor = System.Drawing.Color.Gray;
            }
            else
            {
                ((LinkButton)e.Row.FindControl("btnHidden")).Text = "显示";
                ((LinkButton)e.Row.FindControl("btnHidden")).ForeColor = System.Drawing.Color.Black;
            }

            // Hover highlight: the row's color is saved in the page-wide script variable
            // currentcolor and restored on mouse-out.
            e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#f4faff';");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");
        }
    }

    protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // These locals are reused by every case below.
        string inputSource = string.Empty;
        string[] strLinkInformation = new string[2];
        int ID = 0;
        int Operation = 0;
        bool CanValue = false;
        switch (e.CommandName)
        {
            // The argument is "ID#flag", where flag is the row's current value, and Operation is
            // its opposite: "17#False" calls Update_List_Operation(17, "T_30_Download", 1, "Top"),
            // and "17#True" sends 0.
            case "IsTop":
                inputSource = e.CommandArgument.ToString();
                strLinkInformation = inputSource.Split('#');
                ID = int.Parse(strLinkInformation[0]);
                if (!bool.Parse(strLinkInformation[1]))
                {
                    Operation = 1;
                }
                else
                {
                    Operation = 0;
                }
                using (DA.Contents _con = new DA.Contents())
                {
                    try
                    {
                        // A thrown exception writes its message and ends the response.
                        _con.Update_List_Operation(ID, "T_30_Download", Operation, "Top");
                    }
                    catch (Exception ex)
                    {
                        Response.Write(ex.Message);
                        Response.End();
                    }
                }
                break;
            // Same toggle for the Good flag: a current value of False sends 1, True sends 0.
            case "IsGood":
                inputSource = e.CommandArgument.ToString();
                strLinkInformation = inputSource.Split('#');
                ID = int.Parse(strLinkInformation[0]);
                if (!bool.Parse(strLinkInformation[1]))
                {
                    Operation = 1;
                }
                else
                {
                    Operation = 0;
                }
                using (DA.Contents _con = new DA.Contents())
                {
                    try
                    {
                        _con.Update_List_Operation(ID, "T_30_Download", Operation, "Good");
                    }
                    catch (Exception ex)
                    {
                        Response.Write(ex.Message);
                        Response.End();
                    }
                }
                break;
            // Same toggle for the Hidden flag.
            case "IsHidden":
                inputSource = e.CommandArgument.ToString();
                strLinkInformation = inputSource.Split('#');
                ID = int.Parse(strLinkInformation[0]);
                if (!bool.Parse(strLinkInformation[1]))
                {
                    Operation = 1;
                }
                else
                {
                    Operation = 0;
                }
                using (DA.Contents _con = new DA.Contents())
                {
                    try
                    {
                        _con.Update_List_Operation(ID, "T_30_Download", Operation, "Hidden");
                    }
                    catch (Exception ex)
                    {
                        Response.Write(ex.Message);
                        Response.End();
                    }
                }
                break;
            // The argument is "ID#number#bool". Its three parts go to update_ListOrder together
            // with the category id and 1 as the fifth argument; the down case passes 0 there.
            case "up":
                inputSource = e.CommandArgument.ToString();
                strLinkInformation = inputSource.Split('#');
                ID = int.Parse(strLinkInformation[0]);
                Operation = int.Parse(strLinkInformation[1]);
                CanValue = bool.Parse(strLinkInformation[2]);
                using (DA.Contents _con = new DA.Contents())
                {
                    try
                    {
                        _con.update_ListOrder("T_30_Download", ID, Operation, int.Parse(this.ViewState["cateID"].ToString()), 1, CanValue);
                    }
                    catch (Exception ex)
                    {
                        Response.Write(ex.Message);
                        Response.End();
                    }
                }
                break;
            // Same decoding as up, with 0 as the fifth argument to update_ListOrder.
            case "down":
                inputSource = e.CommandArgument.ToString();
                strLinkInformation = inputSource.Split('#');
                ID = int.Parse(strLinkInformation[0]);
                Operation = int.Parse(strLinkInformation[1]);
                CanValue = bool.Parse(strLinkInformation[2]);
                using (DA.Contents _con = new DA.Contents())
                {
                    try
                    {
                        _con.update_ListOrder("T_30_Download", ID, Operation, int.Parse(this.ViewState["cateID"].ToString()), 0, CanValue);
                    }
                    catch (Exception ex)
                    {
                        Response.Write(ex.Message);
                        Response.End();
                    }
                }
                break;
            // Any other command name changes nothing but still leads to the rebind below.
            default: break;
        }

        // Rebinds so the changed flag or order shows; only BindList runs, so ablePage is not
        // called and the pager links and label are not updated.
        BindList();
    }

    protected void btnDelete_Click(object sender, EventArgs e)
    {
        // The id list starts as "0", so checked ids 5 and 9 give "0,5,9" and no checked rows give
        // "0". Ids that fail to parse are left out.
        string strID = "0";
        int result = 0;
        for (int i = 0; i < gvList.Rows.Count; i++)
        {
            if (((CheckBox)gvList.Rows[i].FindControl("chkSelect")).Checked)
            {
                int id;
                if (int.TryParse(((HiddenField)(gvList.Rows[i].FindControl("hfID"))).Value, out id))
                {
                    strID += "," + id.ToString();
                }
            }
        }
        using (DA.Contents _con = new DA.Contents())
        {
            try
            {
                result = _con.del_List("T_30_Download", strID);
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
            // WriteOpt is called with the id list only when del_List returns non-zero.
            if (result != 0)
            {
                this.WriteOpt("删除下载列表信息" + strID.ToString() + "");
            }
            // Rebinds the grid and pager; BindList moves back a page if the current one emptied.
            this.SetDataBind();
        }
    }
}
