/*
 * Shows the link records of table T_90_Link for one category in a paged grid, with per-row flag
 * toggles, reordering and bulk delete. Page_Load checks the login and the category right, then
 * seeds the paging state in ViewState. SetDataBind runs BindList, which fetches the page, computes
 * PageCount and clamps CurrentPage, and then ablePage, which enables the pager buttons and writes
 * the summary. The pager, go-to, page-size and delete handlers change ViewState["CurrentPage"] or
 * ["PageSize"] and then call SetDataBind. Row commands write to the database and call only
 * BindList. All paging state lives in ViewState across postbacks, so every handler depends on
 * Page_Load having seeded it on the first request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DA;

public partial class Admin_PageType_LinkList : PageBase
{
    /// <summary>
    /// Being static, this value is shared by every request and every user of the page; the handlers
    /// below read the per-request copy in ViewState["cateID"] instead.
    /// </summary>
    public static int cateID;  // 设为静态变量

    protected void Page_Load(object sender, EventArgs e)
    {
        // No logged-in user id in the session sends the browser to the login page;
        // Response.Redirect(string) ends the current response.
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");
        }

        if (!Page.IsPostBack)
        {
            txtToPageNo.Attributes.Add("onKeypress", "return JHshNumberText(event.which);");//只允许输入数字
            btnDelete.Attributes.Add("onclick", "return confirm('确定要删除吗?');");//是否删除之前提示

            try
            {
                // A missing or non-numeric cateID makes int.Parse or ToString throw here, and the
                // catch below writes a parameter-error message and ends the response.
                ViewState["cateID"] = int.Parse(Request.QueryString["cateID"].ToString());
                cateID = int.Parse(Request.QueryString["cateID"].ToString());

                bool iFlag = CheckRight(int.Parse(ViewState["cateID"].ToString()), 1);

                if (!iFlag)
                {
                    Response.Redirect(@"../../noRight.htm");
                }
            }
            catch
            {
                Response.Write("参数错误!");
                Response.End();
            }

            // Seeds the paging state: page 1, 20 rows, 1 page, 0 records. ddlPageSize must contain
            // an item with value "20", or setting SelectedValue throws.
            ViewState["CurrentPage"] = 1;
            ViewState["PageSize"] = 20;
            ViewState["PageCount"] = 1;
            ViewState["RecordCount"] = 0;

            ddlPageSize.SelectedValue = ViewState["PageSize"].ToString();

            // Category 0 skips binding, so the grid stays empty and the pager buttons keep their
            // markup defaults.
            if (int.Parse(ViewState["cateID"].ToString()) != 0)
                SetDataBind();
        }
    }

    /// <summary>
    /// 给空间数据绑定
    /// </summary>
    protected void SetDataBind()
    {
        // Order matters: BindList recomputes PageCount and may lower CurrentPage, and ablePage
        // reads both values.
        BindList();
        ablePage();
    }

    /// <summary>
    /// 客户端分页实现
    /// </summary>
    protected void ablePage()
    {
        // Example: CurrentPage 1 and PageCount 3 disable First and Previous and enable Next and
        // Last. With no records, PageCount is 0, so 1 >= 0 also disables Next and Last.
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
        lblListInfo.Text = "共" + ViewState["RecordCount"].ToString()
            + "记录，第" + ViewState["CurrentPage"] + "/" + ViewState["PageCount"] + "页";
    }
    protected void lb_Click(object sender, EventArgs e)
    {
        // The four pager LinkButtons share this handler and are told apart by control ID. Previous
        // and Next are not bounds-checked here; ablePage disables them at the edges, and BindList
        // pulls a page above PageCount back to the last page.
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
            default:
                break;
        }
        SetDataBind();
    }

    protected void btnGo_Click(object sender, EventArgs e)
    {

        // An empty box is treated as 0 and then clamped to 1. Example with PageCount 5: "9"
        // becomes 5, and "" becomes 0, then 1. Text that is not a number makes int.Parse throw.
        if (txtToPageNo.Text.Trim().ToString().Length == 0)
        {
            txtToPageNo.Text = "0";
        }
        int toPage = int.Parse(txtToPageNo.Text.ToString());
        int pageCount = int.Parse(ViewState["PageCount"].ToString());
        if (toPage > pageCount)
        {
            toPage = pageCount;
        }
        if (toPage < 1)
        {
            toPage = 1;
        }

        ViewState["CurrentPage"] = toPage;
        SetDataBind();
    }
    protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
    {
        // PageSize is stored below as a string, while Page_Load stores an int. Every reader goes
        // through ToString and int.Parse, so either form works.
        int ipageSize = 20;
        try
        {
            ipageSize = int.Parse(ddlPageSize.SelectedValue.ToString());

        }
        catch (Exception ex)
        {
            Response.Write(ex);
            Response.End();
        }
        // The view goes back to page 1 because the old page number may not exist at the new size.
        ViewState["CurrentPage"] = 1;
        ViewState["PageSize"] = ipageSize.ToString();

        SetDataBind();
    }
    /// <summary>
    /// 绑定列表
    /// </summary>
    protected void BindList()
    {
        DataView dv = new DataView();
        using (CommanDA da = new CommanDA())
        {
            try
            {
                // Fetches one page of T_90_Link rows for the category, sorted by IsTop (direction
                // from TranSort), then orderID descending, then ID descending. RecordCount is read
                // from the same data-access object after the call, so it must come after
                // get_T_List.
                dv = da.get_T_List(int.Parse(ViewState["CurrentPage"].ToString()), int.Parse(ViewState["PageSize"].ToString()), "T_90_Link",
                    int.Parse(ViewState["cateID"].ToString()), "IsTop " + da.TranSort("Desc") + ",[orderID] Desc,ID desc");
                gvList.DataSource = dv;
                gvList.DataBind();

                ViewState["RecordCount"] = da.RecordCount;
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
        }
        // Ceiling division for the page count. With size 20, 45 records give 45 % 20 = 5, so 2 + 1
        // = 3 pages; 40 records give exactly 2; 0 records give 0 pages.
        if (int.Parse(ViewState["RecordCount"].ToString()) % int.Parse(ViewState["PageSize"].ToString()) == 0)
        {
            ViewState["PageCount"] = int.Parse(ViewState["RecordCount"].ToString()) / int.Parse(ViewState["PageSize"].ToString());
        }
        else
        {
            ViewState["PageCount"] = int.Parse(ViewState["RecordCount"].ToString()) / int.Parse(ViewState["PageSize"].ToString()) + 1;
        }
        // Example: the view is on page 3 and deletes leave 40 rows, so PageCount is 2. CurrentPage
        // becomes 2 and the list is fetched again. The recursion stops because CurrentPage then
        // equals PageCount. The check on PageCount 0 keeps an empty list from recursing down to
        // page 0.
        if (int.Parse(ViewState["CurrentPage"].ToString()) > int.Parse(ViewState["PageCount"].ToString()) && int.Parse(ViewState["PageCount"].ToString()) != 0)
        {
            ViewState["CurrentPage"] = int.Parse(ViewState["PageCount"].ToString());
            BindList();
        }
        // Keeps the go-to box in step with the page actually shown.
        txtToPageNo.Text = ViewState["CurrentPage"].ToString();
    }
    
    // 行事件 一般也用于自定义列的操作 数据行绑定事件
    protected void gvList_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Header)
        {
            // The header row's select-all checkbox is wired to the client-side CheckAll function.
            CheckBox chk = (CheckBox)e.Row.FindControl("chkAll");
            chk.Attributes.Add("onClick", "CheckAll(event.target);");//绑定全选CheckBox事件JS
        }

        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            //序号
            int index = (int.Parse(ViewState["CurrentPage"].ToString()) - 1) * int.Parse(ViewState["PageSize"].ToString()) + e.Row.RowIndex + 1;
            // Running row number across pages, written into cell 1. Example: page 3, size 20, row
            // index 4 gives (3-1)*20 + 4 + 1 = 45.
            e.Row.Cells[1].Text = index.ToString() + ".";

            //是否置顶
            bool istop = bool.Parse(((HiddenField)e.Row.FindControl("hfIsTop")).Value);
            // The hidden field must hold "true" or "false" in any letter case, or bool.Parse
            // throws. A set flag is shown in red; the IsTop command below flips the flag.
            if (istop)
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
            bool isgood = bool.Parse(((HiddenField)e.Row.Cells[4].FindControl("hfIsGood")).Value);
            // Same pattern for the recommended flag: red when set, gray when not.
            if (isgood)
            {
                ((LinkButton)e.Row.FindControl("btnGood")).Text = "推荐";
                ((LinkButton)e.Row.FindControl("btnGood")).ForeColor = System.Drawing.Color.Red;

            }
            else
            {
                ((LinkButton)e.Row.FindControl("btnGood")).Text = "普通";
                ((LinkButton)e.Row.FindControl("btnGood")).ForeColor = System.Drawing.Color.Gray;
            }
            //是否隐藏
            bool ishidden = bool.Parse(((HiddenField)e.Row.Cells[4].FindControl("hfIsHidden")).Value);
            // Same pattern for the hidden flag: gray when hidden, black when shown.
            if (ishidden)
            {
                ((LinkButton)e.Row.FindControl("btnHidden")).Text = "隐藏";
                ((LinkButton)e.Row.FindControl("btnHidden")).ForeColor = System.Drawing.Color.Gray;

            }
            else
            {
                ((LinkButton)e.Row.FindControl("btnHidden")).Text = "显示";
                ((LinkButton)e.Row.FindControl("btnHidden")).ForeColor = System.Drawing.Color.Black;
            }

            //设置picURL值
            String picURL = ((HtmlImage)e.Row.FindControl("imgpic")).Src;
            // An image source whose last three characters are "swf", in any letter case, is
            // replaced by a static icon so the Flash file is not set as an img source.
            if ((picURL.Length > 0) && (picURL.Substring(picURL.Length - 3, 3).ToLower() == "swf"))
            {
                ((HtmlImage)e.Row.FindControl("imgpic")).Src = @"../Images/Swf.gif";
            }
            // 在javascript中注册事件
            e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#f4faff';");
            // The row's previous background is kept in the page-global JavaScript variable
            // currentcolor and restored on mouse-out.
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");
        }
    }
    

    
    //列绑定事件
    protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // For the flag commands, CommandArgument is "id#currentFlag"; for up and down it is
        // "id#order#bool". The flag commands write the inverse of the current flag. Example:
        // "17#True" calls Update_List_Operation(17, "T_90_Link", 0, "Top").
        String argID = string.Empty;
        String[] argList = new String[2];
        int id = 0;
        int value = 0;
        bool flag = false;

        switch (e.CommandName)
        {
            case "IsTop":
                argID = e.CommandArgument.ToString();
                argList = argID.Split('#');
                id = int.Parse(argList[0]);
                if (bool.Parse(argList[1]))
                {
                    value = 0;
                }
                else
                {
                    value = 1;
                };
                using (Contents d = new Contents())
                {
                    try
                    {
                        d.Update_List_Operation(id, "T_90_Link", value, "Top");
                    }
                    catch (Exception ex)
                    {
                        Response.Write(ex.Message);
                        Response.End();
                    }
                }
                break;
            case "IsGood":
                argID = e.CommandArgument.ToString();
                argList = argID.Split('#');
                id = int.Parse(argList[0]);
                if (bool.Parse(argList[1]))
                {
                    value = 0;
                }
                else
                {
                    value = 1;
                };
                using (Contents d = new Contents())
                {
                    try
                    {
                        d.Update_List_Operation(id, "T_90_Link", value, "Good");
                    }
                    catch (Exception ex)
                    {
                        Response.Write(ex.Message);
                        Response.End();
                    }
                }
                break;
            case "IsHidden":
                argID = e.CommandArgument.ToString();
                argList = argID.Split('#');
                id = int.Parse(argList[0]);
                if (bool.Parse(argList[1]))
                {
                    value = 0;
                }
                else
                {
                    value = 1;
                };
                using (Contents d = new Contents())
                {
                    try
                    {
                        d.Update_List_Operation(id, "T_90_Link", value, "Hidden");
                    }
                    catch (Exception ex)
                    {
                        Response.Write(ex.Message);
                        Response.End();
                    }
                }
                break;
            case "up":
                argID = e.CommandArgument.ToString();
                argList = argID.Split('#');
                id = int.Parse(argList[0]);
                value = int.Parse(argList[1]);
                flag = bool.Parse(argList[2]);

                using (Contents d = new Contents())
                {
                    try
                    {
                        // The direction is passed as 1 for up and 0 for down, together with the
                        // category read from ViewState. The parsed order value and bool are passed
                        // through unchanged.
                        d.update_ListOrder("T_90_Link", id, value, int.Parse(ViewState["cateID"].ToString()), 1, flag);
                    }
                    catch (Exception ex)
                    {
                        Response.Write(ex.Message);
                        Response.End();
                    }
                }
                break;
            case "down":
                argID = e.CommandArgument.ToString();
                argList = argID.Split('#');
                id = int.Parse(argList[0]);
                value = int.Parse(argList[1]);
                flag = bool.Parse(argList[2]);
                using (Contents d = new Contents())
                {
                    try
                    {
                        d.update_ListOrder("T_90_Link", id, value, int.Parse(ViewState["cateID"].ToString()), 0, flag);
                    }
                    catch (Exception ex)
                    {
                        Response.Write(ex.Message);
                        Response.End();
                    }
                }
                break;
            default:
                break;
        }
        // Only the list is rebound. The pager button states and the summary label keep the values
        // they had on the previous postback.
        BindList();
    }

    
    //删除按钮事件
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        // The id list starts with "0", so it is never empty. Checked rows 5 and 9 give "0,5,9",
        // and nothing checked gives "0". Rows whose hidden ID is not an integer are skipped.
        string del_id = "0";
        int num = 0;
        for (int i = 0; i < gvList.Rows.Count; i++)
        {
            if (((CheckBox)gvList.Rows[i].FindControl("chkSelect")).Checked)
            {
                int selectedID;
                if (int.TryParse(((HiddenField)gvList.Rows[i].FindControl("hfID")).Value, out selectedID))
                    del_id = del_id + "," + selectedID;
            }
        }
        using (Contents d = new Contents())
        {
            try
            {
                num = d.del_List("T_90_Link", del_id);
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }

            // The delete is logged only when del_List reports affected rows.
            if (num != 0)
                WriteOpt("删除友情连接列表信息" + del_id);

            // A full SetDataBind runs so BindList can step back if the last page was emptied, and
            // the pager buttons are refreshed.
            SetDataBind();
        }
    }
}
