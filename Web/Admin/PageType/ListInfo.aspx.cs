/*
 * Lists the records of one category from the T_10_List table, with first/previous/next/last links,
 * a go-to-page box and a page-size dropdown. Paging state is kept in ViewState as CurrentPage,
 * PageSize, PageCount, RecordCount and cateID. Each navigation handler changes CurrentPage or
 * PageSize and then calls SetDataBind. SetDataBind runs BindList, which fetches, binds, computes
 * PageCount and clamps the page, and then ablePage, which sets the links and the summary label.
 * Row commands toggle the top, recommended and hidden flags, and the delete button removes the
 * checked rows. Page_Load needs a session user and passes CheckRight before anything is bound.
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

public partial class Admin_PageType_ListInfo : PageBase
{
    /// <summary>
    /// Static, so one value is shared by every request in the application rather than held per
    /// page; it is set in Page_Load and not read elsewhere in this class.
    /// </summary>
    public static int cateID;
    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing or empty uID session value sends the user to the login page; Response.Redirect
        // with only a URL also ends the response.
        if (String.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");
        }
        if (!Page.IsPostBack)
        {
            // The keypress handler uses the page's JHshNumberText script to limit what can be
            // typed into the go-to-page box.
            txtToPageNo.Attributes.Add("onKeypress", "return JHshNumberText(event.which);");
            // The browser asks for confirmation first; returning false from the handler cancels
            // the postback.
            btnDelete.Attributes.Add("onClick", "return confirm('真的要删除吗？');");
            //先判断该用户是否有权查看栏目
            try
            {
                // The cateID query value must parse as an int; a missing or non-numeric value
                // throws into the catch, which writes an error message and ends the response.
                ViewState["cateID"] = int.Parse(Request.QueryString["cateID"].ToString());
                cateID = int.Parse(Request.QueryString["cateID"].ToString());
                // Access is decided by PageBase.CheckRight for this category; a false result
                // redirects to noRight.htm.
                bool a = CheckRight((int)ViewState["cateID"], 1);
                if (!a)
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

            // Paging starts on page 1 with 20 rows; PageCount and RecordCount hold these values
            // only until BindList computes them.
            ViewState["CurrentPage"] = 1;
            ViewState["PageSize"] = 20;
            ViewState["PageCount"] = 1;
            ViewState["RecordCount"] = 0;
            // The dropdown needs an item whose value is "20", because setting SelectedValue to a
            // value the list lacks throws.
            ddlPageSize.SelectedValue = ViewState["PageSize"].ToString();

            // A cateID of 0 leaves the grid unbound on first load.
            if (int.Parse(ViewState["cateID"].ToString()) != 0)
            {
                SetDataBind();
            }
        }

    }


    /// <summary>
    /// Order matters: BindList sets RecordCount and PageCount and may lower CurrentPage, and
    /// ablePage reads all three.
    /// </summary>
    protected void SetDataBind()
    {
        this.BindList();
        this.ablePage();
    }

    /// <summary>
    /// 无覆盖分页
    /// </summary>
    protected void ablePage()
    {
        // First and previous are disabled on page 1. Next and last are disabled once CurrentPage
        // reaches PageCount, which covers an empty list where PageCount is 0. With 45 records the
        // label reads as 45 records, page 2/3.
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

    /// <summary>
    /// One handler serves all four link buttons and switches on the sender's ID. Previous and next
    /// move one step; ablePage disables them at the ends, and BindList pulls any page above
    /// PageCount back down.
    /// </summary>
    protected void lb_Click(object sender, EventArgs e)
    {
        switch (((LinkButton)(sender)).ID.ToString())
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
    /// An empty box counts as 0. The value is then clamped to the range 1..PageCount: with 5 pages,
    /// 9 becomes 5 and 0 becomes 1. With 0 pages, the upper clamp gives 0 and the lower clamp then
    /// gives 1.
    /// </summary>
    protected void btnGo_Click(object sender, EventArgs e)
    {
        if (this.txtToPageNo.Text.Trim().ToString().Length == 0)
        {
            this.txtToPageNo.Text = "0";
        }

        int n = int.Parse(this.txtToPageNo.Text.ToString());
        int m = int.Parse(ViewState["PageCount"].ToString());
        if (n > m)
        {
            n = m;
        }
        if (n < 1)
        {
            n = 1;
        }

        ViewState["CurrentPage"] = n;
        SetDataBind();
    }

    /// <summary>
    /// A new page size always returns to page 1. PageSize is stored here as a string but as an int
    /// on first load; every reader calls ToString and then int.Parse, so both forms work.
    /// </summary>
    protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
    {
        int n = 20;
        try
        {
            n = int.Parse(ddlPageSize.SelectedValue.ToString());
        }
        catch (Exception ex)
        {
            Response.Write(ex);
            Response.End();
        }
        ViewState["CurrentPage"] = 1;
        ViewState["PageSize"] = n.ToString();
        SetDataBind();
    }

    /// <summary>
    /// 读取信息
    /// </summary>
    protected void BindList()
    {
        // Fetches one page of the category from CommanDA.get_T_List, sorted by IsTop (direction
        // from TranSort), then addDate and ID descending; the total row count is read from
        // my.RecordCount after the call.
        DataView dv = new DataView();
        using (CommanDA my = new CommanDA())
        {
            try
            {
                dv = my.get_T_List(int.Parse(ViewState["CurrentPage"].ToString()), int.Parse(ViewState["PageSize"].ToString()),
                "T_10_List", int.Parse(ViewState["cateID"].ToString()), "IsTop " + my.TranSort("Desc") + ",addDate Desc,[ID] Desc");
                gvList.DataSource = dv;
                gvList.DataBind();
                ViewState["RecordCount"] = my.RecordCount;

            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
        }

        // PageCount is the ceiling of RecordCount / PageSize. 40 records at 20 per page give 2
        // pages, 45 give 45/20 + 1 = 3, and 0 records give 0.
        if (int.Parse(ViewState["RecordCount"].ToString()) % int.Parse(ViewState["PageSize"].ToString()) == 0)
        {
            ViewState["PageCount"] = int.Parse(ViewState["RecordCount"].ToString()) / int.Parse(ViewState["PageSize"].ToString());
        }
        else
        {
            ViewState["PageCount"] = int.Parse(ViewState["RecordCount"].ToString()) / int.Parse(ViewState["PageSize"].ToString()) + 1;
        }

        // If the current page now lies past the last page, for example after deletes empty it, the
        // page is set to the last one and fetched again. The recursion runs only once, because
        // CurrentPage then equals PageCount. With 0 pages there is no refetch.
        if ((int.Parse(ViewState["CurrentPage"].ToString()) > (int.Parse(ViewState["PageCount"].ToString()))) && (int.Parse(ViewState["PageCount"].ToString()) != 0))
        {
            ViewState["CurrentPage"] = int.Parse(ViewState["PageCount"].ToString());
            BindList();
        }
        //更新页数参考
        this.txtToPageNo.Text = ViewState["CurrentPage"].ToString();
    }

    /// <summary>
    /// 数据绑定
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void gvList_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        //全键刷新绑定
        if (e.Row.RowType == DataControlRowType.Header)
        {
            ((CheckBox)e.Row.FindControl("chkAll")).Attributes.Add
                ("onClick", "CheckAll(event.target);");
        }

        // The running number continues across pages: page 3 at 20 per page, row index 4, gives
        // (3-1)*20 + 4 + 1 = 45.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            //分页计数
            int n = (int.Parse(ViewState["CurrentPage"].ToString()) - 1) * int.Parse(ViewState["PageSize"].ToString()) + e.Row.RowIndex + 1;
            e.Row.Cells[1].Text = n.ToString() + ".";

            //是否顶层
            bool IsTop = bool.Parse(((HiddenField)e.Row.Cells[4].FindControl("hfIsTop")).Value);
            // The hidden fields hfIsTop, hfIsGood and hfIsHidden in column 4 must hold text that
            // bool.Parse accepts ("True"/"False"), or binding throws.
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

            //是否推荐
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

            //是否不显示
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


            // The hover colour saves the row's background in a page-level script variable,
            // currentcolor, which mouseout restores.
            e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#f4faff';");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");
        }
    }
    /// <summary>
    /// CommandArgument is "ID#flag", where the flag is the row's current value. iCount is the
    /// opposite value, so each click toggles it: "17#True" sets record 17 to 0 and "17#False" sets
    /// it to 1.
    /// </summary>
    protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        string strCommandArgument = string.Empty;
        string[] strTmp = new string[2];
        int iID = 0;
        int iCount = 0;
        strCommandArgument = e.CommandArgument.ToString();
        strTmp = strCommandArgument.Split('#');
        iID = int.Parse(strTmp[0]);
        if (bool.Parse(strTmp[1]))
        {
            iCount = 0;
        }
        else
        {
            iCount = 1;
        }

        // The command name picks the keyword passed to Update_List_Operation; any other command
        // name changes nothing but still rebinds.
        switch (e.CommandName)
        {
            case "IsTop":
                using (Contents myIsTop = new Contents())
                {
                    try
                    {
                        myIsTop.Update_List_Operation(iID, "T_10_List", iCount, "Top");
                    }
                    catch (Exception ex)
                    {
                        Response.Write(ex.Message);
                        Response.End();
                    }
                }
                break;
            case "IsGood":
                using (Contents myIsGood = new Contents())
                {
                    try
                    {
                        myIsGood.Update_List_Operation(iID, "T_10_List", iCount, "Good");
                    }
                    catch (Exception ex)
                    {
                        Response.Write(ex.Message);
                        Response.End();
                    }
                }
                break;
            case "IsHidden":
                using (Contents myIsHidden = new Contents())
                {
                    try
                    {
                        myIsHidden.Update_List_Operation(iID, "T_10_List", iCount, "Hidden");
                    }
                    catch (Exception ex)
                    {
                        Response.Write(ex.Message);
                        Response.End();
                    }
                }
                break;
        }
        // Only BindList runs here, so the pager links and the summary label keep their previous
        // state.
        BindList();
    }
    protected void btnDelete_Click(object sender, System.EventArgs e)
    {
        // The list starts at "0" so it is never empty: checking IDs 5 and 9 gives "0,5,9", and
        // checking nothing gives "0".
        string strDelID = "0";
        int i = 0;
        for (int k = 0; k < gvList.Rows.Count; k++)
        {
            if (((CheckBox)gvList.Rows[k].FindControl("chkSelect")).Checked)
            {
                strDelID = strDelID + "," + ((HiddenField)gvList.Rows[k].FindControl("hfID")).Value;
            }
        }

        using (Contents myDel = new Contents())
        {
            try
            {
                i = myDel.del_List("T_10_List", strDelID);
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
            // The log entry is written only when del_List returns nonzero; the grid is rebound
            // either way.
            if (i != 0)
            {
                WriteOpt("删除列表信息" + strDelID);
            }
            SetDataBind();
        }
    }


}
