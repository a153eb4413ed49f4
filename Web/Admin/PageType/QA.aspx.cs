/*
 * Lists the records of the T_70_QA table for one category in a paged GridView, and lets an admin
 * pin, hide, reorder and delete them. Page_Load checks the session and the category right, puts
 * the starting paging state into ViewState, and calls SetDataBind. The pager links, the page-size
 * list and the Go button each change ViewState["CurrentPage"] or ViewState["PageSize"] and then
 * call SetDataBind again, which runs BindList and then ablePage. BindList fetches one page and
 * recomputes RecordCount and PageCount. ablePage and the row numbering in gvList_RowDataBound read
 * those values afterwards, so BindList has to run before them.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class Admin_PageType_QA : PageBase
{
    protected HtmlHead Head1;
    protected GridView gvList;
    protected Button btnDelete;
    protected Label lblListInfo;
    protected DropDownList ddlPageSize;
    protected LinkButton lbFirst;
    protected LinkButton lbForward;
    protected LinkButton lbNext;
    protected LinkButton lbLast;
    protected TextBox txtToPageNo;
    protected Button btnGo;
    protected HtmlForm form1;

    /// <summary>
    /// Because it is static, one value is shared by every request in the application. Each first
    /// load of this page overwrites it with the query-string cateID, while the page's own code
    /// reads its per-page copy in ViewState["cateID"].
    /// </summary>
    public static int cateID;       //重要！解决DigitalRights.benginRightBlock不能找到cateID
    /// <summary>
    /// The session check comes first, so a user with no uID is redirected before any query string
    /// is parsed. Setup runs only on the first GET, because ViewState carries the paging state
    /// across postbacks.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");
        }
        if (!Page.IsPostBack)
        {
            // The client handlers are attached once and are kept across postbacks along with the
            // controls' state.
            txtToPageNo.Attributes.Add("onKeypress", "return JHshNumberText(event.which);");
            btnDelete.Attributes.Add("onclick", "return confirm('确定要删除吗?');");
            try
            {
                // A missing cateID makes QueryString return null and ToString throw, and a
                // non-numeric one makes int.Parse throw. Both end in the catch, which writes an
                // error text and ends the response.
                ViewState["cateID"] = int.Parse(Request.QueryString["cateID"].ToString());
                cateID = int.Parse(Request.QueryString["cateID"].ToString());
                bool rightItem = CheckRight((int)ViewState["cateID"], 1); //验证权限
                if (!rightItem)
                {
                    Response.Redirect("../../noRight.htm");
                }
            }
            catch
            {
                Response.Write("参数错误!");
                Response.End();
            }
            // Defaults for a fresh list are page 1 of 1, 20 rows per page and no records. BindList
            // replaces RecordCount and PageCount with real values.
            ViewState["CurrentPage"] = 1;
            ViewState["PageSize"] = 20;
            ViewState["PageCount"] = 1;
            ViewState["RecordCount"] = 0;
            // This assignment needs the drop-down to offer an item whose value is "20".
            ddlPageSize.SelectedValue = ViewState["PageSize"].ToString();
            // With cateID 0 nothing is bound, so the grid stays empty and the pager keeps its
            // markup state.
            if (int.Parse(ViewState["cateID"].ToString()) != 0)
            {
                SetDataBind();
            }
        }
    }

    /// <summary>
    /// The order matters. BindList updates PageCount and may clamp CurrentPage, and ablePage then
    /// enables the links from those new values.
    /// </summary>
    protected void SetDataBind()
    {
        BindList();
        ablePage();
    }

    /// <summary>
    /// First and Previous are enabled only past page 1, and Next and Last only before the last
    /// page. For example, page 2 of 3 enables all four links, and page 3 of 3 disables Next and
    /// Last.
    /// </summary>
    protected void ablePage()
    {
        if (int.Parse(ViewState["CurrentPage"].ToString()) <= 1)    //首页
        {
            lbFirst.Enabled = false;
            lbForward.Enabled = false;
        }
        else
        {
            lbFirst.Enabled = true;
            lbForward.Enabled = true;
        }
        // With no records PageCount is 0, and page 1 >= 0, so Next and Last stay disabled.
        if (int.Parse(ViewState["CurrentPage"].ToString()) >= int.Parse(ViewState["PageCount"].ToString()))  //输入的值大于总页数时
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
    /// One Click handler serves all four pager links and dispatches on the sender's control ID; an
    /// unlisted ID leaves CurrentPage unchanged. Previous and Next do no bounds check of their own,
    /// since ablePage disables them at the ends and BindList pulls a page above PageCount back to
    /// the last page.
    /// </summary>
    protected void lb_Click(object sender, EventArgs e)
    {
        string lb = ((LinkButton)sender).ID.ToString();
        switch (lb)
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
    /// Clamps the typed page into 1..PageCount before binding. With PageCount 3, input 7 gives 3.
    /// Blank input becomes "0" and then 1. With PageCount 0, input 5 is first cut to 0 and then
    /// raised to 1.
    /// </summary>
    protected void btnGo_Click(object sender, EventArgs e)
    {
        if (txtToPageNo.Text.Trim().ToString().Length == 0)
        {
            txtToPageNo.Text = "0";
        }
        int i = int.Parse(txtToPageNo.Text.ToString());
        int j = int.Parse(ViewState["PageCount"].ToString());
        if (i > j)      //输入>总页数时
        {
            i = j;
        }
        if (i < 1)      //输入<1时
        {
            i = 1;
        }
        ViewState["CurrentPage"] = i;
        SetDataBind();
    }

    /// <summary>
    /// A new page size restarts at page 1, because the old page number may not exist under the new
    /// size.
    /// </summary>
    protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
    {
        int i = 20;
        try
        {
            // On a parse failure the exception is written and the response ends, so the default 20
            // is never used to bind.
            i = int.Parse(ddlPageSize.SelectedValue.ToString());
        }
        catch (Exception ex)
        {
            Response.Write(ex);
            Response.End();
        }
        ViewState["CurrentPage"] = 1;
        // PageSize is stored as a string here and as an int elsewhere; both work because every
        // reader goes through ToString and int.Parse.
        ViewState["PageSize"] = i.ToString();
        SetDataBind();
    }

    /// <summary>
    /// Fetches only the current page of the category's rows. The order clause puts IsTop first (its
    /// direction comes from TranSort), then orderID and ID descending. RecordCount is taken from
    /// the data object after the fetch, and any error writes its message and ends the response.
    /// </summary>
    protected void BindList()
    {
        DataView dv = new DataView();
        using (DA.CommanDA command = new DA.CommanDA())
        {
            try
            {
                dv = command.get_T_List(int.Parse(ViewState["CurrentPage"].ToString()), int.Parse(ViewState["PageSize"].ToString()),
                    "T_70_QA", int.Parse(ViewState["cateID"].ToString()), ("IsTop " + command.TranSort("Desc") + ",[orderID] Desc,[ID] Desc"));
                gvList.DataSource = dv;
                gvList.DataBind();
                ViewState["RecordCount"] = command.RecordCount;
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
        }
        // PageCount is RecordCount / PageSize rounded up. For example, 45 records at 20 per page
        // gives 45 % 20 = 5, so the result is 45 / 20 + 1 = 3. 40 records gives exactly 2, and 0
        // records gives 0.
        if (int.Parse(ViewState["RecordCount"].ToString()) % int.Parse(ViewState["PageSize"].ToString()) == 0)
        {
            ViewState["PageCount"] = int.Parse(ViewState["RecordCount"].ToString()) / int.Parse(ViewState["PageSize"].ToString());
        }
        else
        {
            ViewState["PageCount"] = int.Parse(ViewState["RecordCount"].ToString()) / int.Parse(ViewState["PageSize"].ToString()) + 1;
        }
        // If the current page now lies past the end, for instance after the last rows of the final
        // page were deleted, it moves to the last page and the fetch repeats. The repeat clamps no
        // further as long as the record count is unchanged, because CurrentPage then equals
        // PageCount. With no records, PageCount is 0 and no clamping is done.
        if (int.Parse(ViewState["CurrentPage"].ToString()) > int.Parse(ViewState["PageCount"].ToString()) && int.Parse(ViewState["PageCount"].ToString()) != 0)
        {
            ViewState["CurrentPage"] = int.Parse(ViewState["PageCount"].ToString());
            BindList();
        }
        // Keeps the Go box showing the page actually displayed.
        txtToPageNo.Text = ViewState["CurrentPage"].ToString();
    }

    protected void gvList_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // The header's select-all check box gets its client handler here, because that control
        // exists only once the header row is built.
        if (e.Row.RowType == DataControlRowType.Header)
        {
            ((CheckBox)e.Row.FindControl("chkAll")).Attributes.Add("onClick", "CheckAll(event.target);");
        }
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            //修改序号
            int id = (int.Parse(ViewState["CurrentPage"].ToString()) - 1) * int.Parse(ViewState["PageSize"].ToString()) + e.Row.RowIndex + 1;
            // Column 1 shows a running number across pages instead of the per-page index. For
            // example, page 3 at 20 per page with RowIndex 4 gives (3 - 1) * 20 + 4 + 1 = 45.
            e.Row.Cells[1].Text = id.ToString() + ".";
            // The hfIsTop value must be text that bool.Parse accepts, such as "True" or "False".
            // The pin button then shows 是 in red or 否 in black.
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
            // The hide button is labelled from the hfIsHidden field in cell 4: true shows 隐藏 in
            // gray, and false shows 显示 in black.
            bool Isopen = bool.Parse(((HiddenField)e.Row.Cells[4].FindControl("hfIsHidden")).Value);
            if (Isopen)
            {
                ((LinkButton)e.Row.FindControl("btnHidden")).Text = "隐藏";
                ((LinkButton)e.Row.FindControl("btnHidden")).ForeColor = System.Drawing.Color.Gray;
            }
            else
            {
                ((LinkButton)e.Row.FindControl("btnHidden")).Text = "显示";
                ((LinkButton)e.Row.FindControl("btnHidden")).ForeColor = System.Drawing.Color.Black;
            }
            //设定移动行底色  
            e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#f4faff';");
            // onmouseover saves the row's background in the page-global currentcolor variable
            // before highlighting the row, and onmouseout restores it from there.
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");
        }
    }

    /// <summary>
    /// Each command argument is a '#'-separated string built by the grid markup. Any other command
    /// name only rebinds.
    /// </summary>
    protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        string Lid = string.Empty;
        string[] tempList = new string[2];
        int ID = 0;
        int Sort = 0;
        bool IsTop = false;
        switch (e.CommandName)
        {
            case "IsTop":
                Lid = e.CommandArgument.ToString();
                // The IsTop argument is "ID#flag", where the flag is the current state, so Sort
                // gets its inverse as 0 or 1. For example, "12#True" sends ID 12 with 0 to
                // Update_List_Operation with "Top".
                tempList = Lid.Split('#');
                ID = int.Parse(tempList[0]);
                if (bool.Parse(tempList[1]))
                {
                    Sort = 0;
                }
                else
                {
                    Sort = 1;
                }
                using (DA.Contents command = new DA.Contents())
                {
                    try
                    {
                        command.Update_List_Operation(ID, "T_70_QA", Sort, "Top");
                    }
                    catch (Exception ex)
                    {
                        Response.Write(ex.Message);
                        Response.End();
                    }
                }
                break;
            // Works the same way as the IsTop case, but the inverted flag is passed with "Hidden".
            case "IsHidden":
                Lid = e.CommandArgument.ToString();
                tempList = Lid.Split('#');
                ID = int.Parse(tempList[0]);
                if (bool.Parse(tempList[1]))
                {
                    Sort = 0;
                }
                else
                {
                    Sort = 1;
                }
                using (DA.Contents command = new DA.Contents())
                {
                    try
                    {
                        command.Update_List_Operation(ID, "T_70_QA", Sort, "Hidden");
                    }
                    catch (Exception ex)
                    {
                        Response.Write(ex.Message);
                        Response.End();
                    }
                }
                break;
            case "up":
                Lid = e.CommandArgument.ToString();
                // The up and down commands take "ID#sort#isTop". Both call update_ListOrder with
                // the category from ViewState and differ only in the direction argument: 1 for up,
                // 0 for down.
                tempList = Lid.Split('#');
                ID = int.Parse(tempList[0]);
                Sort = int.Parse(tempList[1]);
                IsTop = bool.Parse(tempList[2]);
                using (DA.Contents command = new DA.Contents())
                {
                    try
                    {
                        command.update_ListOrder("T_70_QA", ID, Sort, int.Parse(ViewState["cateID"].ToString()), 1, IsTop);
                    }
                    catch (Exception ex)
                    {
                        Response.Write(ex.Message);
                        Response.End();
                    }
                }
                break;
            case "down":
                Lid = e.CommandArgument.ToString();
                tempList = Lid.Split('#');
                ID = int.Parse(tempList[0]);
                Sort = int.Parse(tempList[1]);
                IsTop = bool.Parse(tempList[2]);
                using (DA.Contents command = new DA.Contents())
                {
                    try
                    {
                        command.update_ListOrder("T_70_QA", ID, Sort, int.Parse(ViewState["cateID"].ToString()), 0, IsTop);
                    }
                    catch (Exception ex)
                    {
                        Response.Write(ex.Message);
                        Response.End();
                    }
                }
                break;
        }
        // Only BindList runs after a command, so the pager links and lblListInfo keep the state
        // from the last SetDataBind.
        BindList();
    }

    protected void btnDelete_Click(object sender, EventArgs e)
    {
        // The list starts with "0", so it is never empty. Checking rows 12 and 15 yields
        // "0,12,15", and checking none yields just "0". Rows whose hfID is not an integer are
        // skipped.
        string ID = "0";
        int i = 0;
        for (int j = 0; j < gvList.Rows.Count; j++)
        {
            if (((CheckBox)gvList.Rows[j].FindControl("chkSelect")).Checked == true)
            {
                int rowID;
                if (int.TryParse(((HiddenField)gvList.Rows[j].FindControl("hfID")).Value, out rowID))
                {
                    ID = ID + "," + rowID.ToString();
                }
            }
        }
        using (DA.Contents command = new DA.Contents())
        {
            try
            {
                i = command.del_List("T_70_QA", ID);
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
            // The operation log entry is written only when del_List returns nonzero, and it
            // records the whole ID list.
            if (i != 0)
            {
                WriteOpt("删除问题解答信息" + ID);
            }
            // This calls SetDataBind rather than BindList, so PageCount, the clamp to the last
            // page and the pager links all reflect the removed rows.
            SetDataBind();
        }
    }
}
