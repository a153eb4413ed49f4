/*
 * Runs an admin list page for the guestbook entries in T_80_GBook for one category, with paging
 * and bulk delete. Page_Load validates the session and the cateID query value, seeds CurrentPage,
 * PageSize, PageCount and RecordCount in ViewState, and binds the first page. Pager links, the
 * jump box and the page-size list change those values and call SetDataBind, which runs BindList
 * and then ablePage. Deletes collect the checked row ids, remove them and rebind.
 */
using System;
using System.Data;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DA;

public partial class Admin_PageType_leaveWordList : PageBase
{
    #region 变量
    /// <summary>
    /// Static, so a single value is shared across all requests to this page class.
    /// </summary>
    public static int cateID;
    #endregion

    #region 事件
    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing or empty "uID" redirects to the login page.
        if (string.IsNullOrEmpty((string)this.Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");
        }

        if (!Page.IsPostBack)
        {
            txtToPageNo.Attributes.Add("onKeypress", "return JHshNumberText(event.which);");

            // The client-side confirm cancels the postback when the user declines.
            btnDelete.Attributes.Add("onClick", "return confirm('确定要删除吗？');");
            try
            {
                // A non-numeric or missing cateID lands in the catch, which sets cateID to 0 in
                // ViewState before ending the response.
                ViewState["cateID"] = int.Parse(Request.QueryString["cateID"].ToString());
                cateID = int.Parse(Request.QueryString["cateID"].ToString());
                bool blnRight = CheckRight((int)ViewState["cateID"], 1);
                if (!blnRight)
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
            ViewState["CurrentPage"] = 1;
            ViewState["PageSize"] = 20;
            ViewState["PageCount"] = 1;
            ViewState["RecordCount"] = 0;
            ddlPageSize.SelectedValue = ViewState["PageSize"].ToString();


            // A cateID of 0 skips binding, leaving the grid empty.
            if (int.Parse(ViewState["cateID"].ToString()) != 0)
            {
                SetDataBind();
            }

        }
    }

    /// <summary>
    /// BindList must run first, because ablePage reads the PageCount and CurrentPage it leaves
    /// behind.
    /// </summary>
    protected void SetDataBind()
    {
        BindList();
        ablePage();
    }

    /// <summary>
    /// For example, on page 2 of 3, all four links are enabled; on page 3, Next and Last are
    /// disabled.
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

        lblListInfo.Text = "共" + ViewState["RecordCount"].ToString() + "记录，第" + ViewState["CurrentPage"] + "/" + ViewState["PageCount"] + "页";
    }

    protected void lb_Click(object sender, EventArgs e)
    {
        // The four links are told apart by control ID. Forward and Next are not range-checked here
        // because ablePage disables them at the ends.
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

    protected void btnGo_Click(object sender, EventArgs e)
    {
        // Blank input becomes 0, which the clamps below turn into page 1. Values above PageCount
        // become the last page.
        if (txtToPageNo.Text.Trim().ToString().Length == 0)
        {
            txtToPageNo.Text = "0";
        }
        int page = int.Parse(txtToPageNo.Text.ToString());
        int pageCount = int.Parse(ViewState["PageCount"].ToString());
        if (page > pageCount)
        {
            page = pageCount;
        }
        if (page < 1)
        {
            page = 1;
        }
        ViewState["CurrentPage"] = page;

        SetDataBind();
    }

    protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
    {
        int pagesize = 20;
        try
        {
            pagesize = int.Parse(ddlPageSize.SelectedValue.ToString());
        }
        catch (Exception ex)
        {
            Response.Write(ex);
            Response.End();
        }

        ViewState["CurrentPage"] = 1;
        // Written as a string; readers parse it through ToString, so the int seeded at load and
        // this string both work.
        ViewState["PageSize"] = pagesize.ToString();
        SetDataBind();
    }

    protected void BindList()
    {
        DataView dv = new DataView();
        using (CommanDA obj = new CommanDA())
        {
            try
            {
                // The newest entries come first (AddDate, then ID, both descending). RecordCount
                // is taken from the same CommanDA after the query.
                dv = obj.get_T_List(int.Parse(ViewState["CurrentPage"].ToString()), int.Parse(ViewState["PageSize"].ToString()), "T_80_GBook", Int32.Parse(ViewState["cateID"].ToString()), "[AddDate] Desc,[ID] Desc");
                gvList.DataSource = dv;
                gvList.DataBind();
                ViewState["RecordCount"] = obj.RecordCount;
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
        }
        // Page count rounds up: 21 records at 20 per page gives 21/20+1 = 2 pages.
        if (Int32.Parse(ViewState["RecordCount"].ToString()) % Int32.Parse(ViewState["PageSize"].ToString()) == 0)
        {
            ViewState["PageCount"] = Int32.Parse(ViewState["RecordCount"].ToString()) / Int32.Parse(ViewState["PageSize"].ToString());
        }
        else
        {
            ViewState["PageCount"] = Int32.Parse(ViewState["RecordCount"].ToString()) / Int32.Parse(ViewState["PageSize"].ToString()) + 1;
        }
        // Clamps to the last page and binds once more, for example when a delete removes every row
        // on the final page. With PageCount 0, no rebind happens and CurrentPage stays 1.
        if (Int32.Parse(ViewState["CurrentPage"].ToString()) > Int32.Parse(ViewState["PageCount"].ToString()) && Int32.Parse(ViewState["PageCount"].ToString()) != 0)
        {
            ViewState["CurrentPage"] = Int32.Parse(ViewState["PageCount"].ToString());
            this.BindList();
        }
        txtToPageNo.Text = ViewState["CurrentPage"].ToString();
    }

    protected void gvList_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Header)
        {
            CheckBox cbHeader = (CheckBox)e.Row.FindControl("chkAll");
            cbHeader.Attributes.Add("onClick", "CheckAll(event.target);");
        }

        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Numbers rows continuously across pages: page 2 at size 20 with RowIndex 0 shows 21.
            int cIndex = (int.Parse(ViewState["CurrentPage"].ToString()) - 1) * int.Parse(ViewState["PageSize"].ToString()) + e.Row.RowIndex + 1;
            e.Row.Cells[1].Text = cIndex.ToString() + ".";

            //鼠标移动
            e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#f4faff';");
            // Puts back the colour saved by onmouseover in the shared currentcolor variable.
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");


        }
    }

    protected void btnDelete_Click(object sender, EventArgs e)
    {
        // Seeded with "0" so del_List always gets at least one id. For example, checked ids 3 and
        // 7 give "0,3,7".
        string sqlStr = "0";
        int result = 0;
        for (int i = 0; i < gvList.Rows.Count; i++)
        {

            bool isdel = ((CheckBox)gvList.Rows[i].FindControl("chkSelect")).Checked;
            if (isdel)
            {
                // Values that are not integers are skipped by TryParse, so the list holds only
                // numbers.
                string objid = ((HiddenField)gvList.Rows[i].Cells[0].FindControl("hfID")).Value;
                int idVal;
                if (int.TryParse(objid, out idVal))
                {
                    sqlStr = sqlStr + "," + idVal.ToString();
                }
            }
        }

        using (Contents obj = new Contents())
        {
            try
            {
                result = obj.del_List("T_80_GBook", sqlStr);
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }

            // Logs the deleted id list only when del_List reports a non-zero result.
            if (result != 0)
            {
                WriteOpt("删除留言信息" + sqlStr);
            }
            // Rebinding may move back one page if the current page no longer exists.
            SetDataBind();
        }
    }
    #endregion
}
