/*
 * Shows a paged admin list of T_20_Product rows for the category given in the query string. Paging
 * state lives in ViewState as CurrentPage, PageSize, PageCount and RecordCount. Each navigation
 * handler changes CurrentPage or PageSize and then calls SetDataBind. SetDataBind runs BindList,
 * which fetches the page and recomputes PageCount, and then ablePage, which enables the navigation
 * buttons and writes the totals. Row commands toggle the top, good and hidden flags or move a row
 * up or down through Contents, and btnDelete sends a comma-joined ID list to del_List.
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
public partial class Admin_PageType_productList : PageBase
{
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
    /// Static, so one value is shared by every request to this page class, and each first load
    /// overwrites it.
    /// </summary>
    public static int cateID;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");
        } 
        if (!Page.IsPostBack)
        {
            // JHshNumberText filters keypresses only in the browser; btnGo_Click still parses the
            // text on the server.
            txtToPageNo.Attributes.Add("onKeypress", "return JHshNumberText(event.which);");
            // If the user cancels the confirm dialog, returning false stops the delete postback.
            btnDelete.Attributes.Add("onclick", "return confirm('确定要删除吗?');");
            try
            {
                ViewState["cateID"] = int.Parse(Request.QueryString["cateID"].ToString());
                cateID = int.Parse(Request.QueryString["cateID"].ToString());
                bool b = CheckRight(int.Parse(ViewState["cateID"].ToString()), 1);
                if (!b)
                {
                    Response.Redirect("../../noRight.htm");
                }
            }
            catch
            { Response.Write("参数错误!"); Response.End(); }
            // Defaults are page 1 and 20 rows. ddlPageSize needs an item with the value 20 for the
            // SelectedValue assignment below.
            ViewState["CurrentPage"] = 1;
            ViewState["PageSize"] = 20;
            ViewState["PageCount"] = 1;
            ViewState["RecordCount"] = 0;
            ddlPageSize.SelectedValue = ViewState["PageSize"].ToString();
            // With cateID 0 nothing is bound, so the grid stays empty and the navigation buttons
            // keep their markup state.
            if (int.Parse(ViewState["cateID"].ToString()) != 0)
            {
                SetDataBind();
            }
        }



    }
    protected void SetDataBind()
    {
        BindList();
        ablePage();

    }
    /// <summary>
    /// Enables navigation from CurrentPage and PageCount. For example, page 1 of 3 disables first
    /// and previous and enables next and last. With no records, PageCount is 0, so 1 &gt;= 0 also
    /// disables next and last.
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

        // Shows, for example, "共45记录，第1/3页".
        lblListInfo.Text = "共" + ViewState["RecordCount"].ToString() + "记录，第" + ViewState["CurrentPage"] + "/" + ViewState["PageCount"] + "页";

    }
    /// <summary>
    /// Shared click handler for the four paging buttons, chosen by control ID. Previous and next
    /// only add or subtract 1; ablePage disables them at the ends, and BindList pulls a page above
    /// PageCount back down.
    /// </summary>
    protected void lb_Click(object sender, EventArgs e)
    {
        string lbID = ((LinkButton)sender).ID.ToString();
        switch (lbID)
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
    /// Jumps to a typed page, clamped into the range 1..PageCount. An empty box becomes 0 and then
    /// page 1; 7 with 3 pages becomes 3.
    /// </summary>
    protected void btnGo_Click(object sender, EventArgs e)
    {

        if (txtToPageNo.Text.Trim().ToString().Length == 0)
        {
            txtToPageNo.Text = "0";
        }
        int pageno = int.Parse(txtToPageNo.Text.ToString());
        int pagecount = int.Parse(ViewState["PageCount"].ToString());
        if (pageno > pagecount)
        {
            pageno = pagecount;
        }
        // Runs after the upper clamp, so with PageCount 0 the result is still page 1.
        if (pageno < 1)
        {
            pageno = 1;
        }
        ViewState["CurrentPage"] = pageno;
        SetDataBind();

    }
    /// <summary>
    /// A new page size always returns to page 1, because the old page number may not exist under
    /// the new size.
    /// </summary>
    protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
    {
        int pageSize = 20;
        try
        {
            pageSize = int.Parse(ddlPageSize.SelectedValue.ToString());
        }
        catch (Exception Ex)
        {
            Response.Write(Ex);
            Response.End();
        }
        ViewState["CurrentPage"] = 1;
        // Stored as a string, while Page_Load stored an int; all readers go through ToString and
        // int.Parse.
        ViewState["PageSize"] = pageSize.ToString();
        SetDataBind();
    }
    /// <summary>
    /// Fetches one page through get_T_List: page number, page size, table, category, and a sort by
    /// IsTop (direction from TranSort("Desc")), then orderID descending, then ID descending.
    /// RecordCount is read from objDA after the call.
    /// </summary>
    protected void BindList()
    {
        DataView dvProduct = new DataView();
        using (CommanDA objDA = new CommanDA())
        {
            try
            {
                dvProduct = objDA.get_T_List(int.Parse(ViewState["CurrentPage"].ToString()), int.Parse(ViewState["PageSize"].ToString()), "T_20_Product", int.Parse(ViewState["cateID"].ToString()), "IsTop " + objDA.TranSort("Desc") + ",[orderID] Desc,[ID] Desc");
                gvList.DataSource = dvProduct;
                gvList.DataBind();
                ViewState["RecordCount"] = objDA.RecordCount;
            }
            catch (Exception Ex)
            {
                Response.Write(Ex.Message);
                Response.End();
            }
        }
        // Ceiling division: 45 records at 20 per page give 45/20 = 2, and the remainder 5 adds 1,
        // so 3 pages. 40 records give exactly 2 pages, and 0 records give 0 pages.
        if (int.Parse(ViewState["RecordCount"].ToString()) % int.Parse(ViewState["PageSize"].ToString()) == 0)
        {
            ViewState["PageCount"] = int.Parse(ViewState["RecordCount"].ToString()) / int.Parse(ViewState["PageSize"].ToString());
        }
        else
        {
            ViewState["PageCount"] = int.Parse(ViewState["RecordCount"].ToString()) / int.Parse(ViewState["PageSize"].ToString()) + 1;
        }
        // If the current page is past the end, for example page 3 when only 40 rows remain at 20
        // per page, it moves to the last page and fetches again once. The second pass stops
        // because the page now equals PageCount. With PageCount 0 it is skipped so the page never
        // becomes 0.
        if (int.Parse(ViewState["CurrentPage"].ToString()) > int.Parse(ViewState["PageCount"].ToString()) && int.Parse(ViewState["PageCount"].ToString()) != 0)
        {
            ViewState["CurrentPage"] = int.Parse(ViewState["PageCount"].ToString());
            BindList();
        }
        // Keeps the go-to box in step with the page actually shown.
        txtToPageNo.Text = ViewState["CurrentPage"].ToString();
    }

    /// <summary>
    /// Header: wires the select-all checkbox. Data rows: set the running number, show the three
    /// flags as coloured text, swap SWF images for an icon, and add a hover highlight.
    /// </summary>
    protected void gvList_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Header)
        {
            //添加全选事件
            ((CheckBox)e.Row.FindControl("chkAll")).Attributes.Add("onClick", "CheckAll(event.target);");
        }
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            //编号
            int i = (int.Parse(ViewState["CurrentPage"].ToString()) - 1) * int.Parse(ViewState["PageSize"].ToString()) + e.Row.RowIndex + 1;
            // i is the running number across pages. For example, page 2 at 20 rows, row index 0,
            // gives (2-1)*20+0+1 = 21.
            e.Row.Cells[1].Text = i.ToString()+".";

            //是否置顶
            bool bIsTop = bool.Parse(((HiddenField)e.Row.FindControl("hfIsTop")).Value);
            // The hidden field text must be parseable by bool.Parse, as True or False.
            if (bIsTop == true)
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
            bool bIsGood = bool.Parse(((HiddenField)e.Row.Cells[4].FindControl("hfIsGood")).Value);
            if (bIsGood == true)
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
            bool bIsHidden = bool.Parse(((HiddenField)e.Row.Cells[4].FindControl("hfIsHidden")).Value);
            if (bIsHidden == true)
            {
                ((LinkButton)e.Row.FindControl("btnHidden")).Text = "隐藏";
                ((LinkButton)e.Row.FindControl("btnHidden")).ForeColor = System.Drawing.Color.Gray;
            }
            else
            {
                ((LinkButton)e.Row.FindControl("btnHidden")).Text = "显示";
                ((LinkButton)e.Row.FindControl("btnHidden")).ForeColor = System.Drawing.Color.Black;
            }

            //判断是否有swf后缀
            string src = ((HtmlImage)e.Row.FindControl("imgpic")).Src;
            // A source ending in swf (any case) shows the fixed Swf.gif icon instead.
            if (src.Length != 0)
            {
                if (src.Substring(src.Length - 3, 3).ToLower() == "swf")
                {
                    ((HtmlImage)e.Row.FindControl("imgpic")).Src = "../Images/Swf.gif";
                }
            }
            //增加背景色
            e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#f4faff';");
            // Restores the colour that onmouseover saved in the page-global currentcolor.
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");


        }
    }
    /// <summary>
    /// The toggle commands carry "ID#currentFlag" and send the opposite flag as the new value; up
    /// and down carry "ID#orderID#bool". Afterwards only BindList runs, so the grid and PageCount
    /// refresh but the navigation buttons and the totals label do not.
    /// </summary>
    protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        string arg = string.Empty;
        string[] argArr = new string[2];
        int ID = 0;
        int orderID = 0;
        bool bln = false;

        switch (e.CommandName)
        {
            case "IsTop":
                arg = e.CommandArgument.ToString();
                argArr = arg.Split('#');
                ID = int.Parse(argArr[0]);
                // Inverts the current state: "12#True" sends 0 for row 12, and "12#False" sends 1.
                if (bool.Parse(argArr[1]) == true)
                {
                    orderID = 0;
                }
                else
                {
                    orderID = 1;
                }
                using (Contents objDA = new Contents())
                {
                    try
                    {
                        objDA.Update_List_Operation(ID, "T_20_Product", orderID, "Top");
                    }
                    catch (Exception Ex)
                    {
                        Response.Write(Ex.Message);
                        Response.End();
                    }
                }

                break;
            // Same inversion as IsTop, applied to the Good flag.
            case "IsGood":
                arg = e.CommandArgument.ToString();
                argArr = arg.Split('#');
                ID = int.Parse(argArr[0]);
                if (bool.Parse(argArr[1]) == true)
                {
                    orderID = 0;
                }
                else
                {
                    orderID = 1;
                }
                using (Contents objDA = new Contents())
                {
                    try
                    {
                        objDA.Update_List_Operation(ID, "T_20_Product", orderID, "Good");
                    }
                    catch (Exception Ex)
                    {
                        Response.Write(Ex.Message);
                        Response.End();
                    }
                }

                break;
            // Same inversion, applied to the Hidden flag.
            case "IsHidden":
                arg = e.CommandArgument.ToString();
                argArr = arg.Split('#');
                ID = int.Parse(argArr[0]);
                if (bool.Parse(argArr[1]) == true)
                {
                    orderID = 0;
                }
                else
                {
                    orderID = 1;
                }
                using (Contents objDA = new Contents())
                {
                    try
                    {
                        objDA.Update_List_Operation(ID, "T_20_Product", orderID, "Hidden");
                    }
                    catch (Exception Ex)
                    {
                        Response.Write(Ex.Message);
                        Response.End();
                    }
                }
                break;
            // Direction 1 means up. The current cateID is passed along with the row's ID, order
            // and flag.
            case "up":
                arg = e.CommandArgument.ToString();
                argArr = arg.Split('#');
                ID = int.Parse(argArr[0]);
                orderID = int.Parse(argArr[1]);
                bln = bool.Parse(argArr[2]);
                using (Contents objDA = new Contents())
                {
                    try
                    {
                        objDA.update_ListOrder("T_20_Product", ID, orderID, int.Parse(ViewState["cateID"].ToString()), 1, bln);
                    }
                    catch (Exception Ex)
                    {
                        Response.Write(Ex.Message);
                        Response.End();
                    }
                }

                break;
            // Direction 0 means down; the other arguments are the same as for up.
            case "down":
                arg = e.CommandArgument.ToString();
                argArr = arg.Split('#');
                ID = int.Parse(argArr[0]);
                orderID = int.Parse(argArr[1]);
                bln = bool.Parse(argArr[2]);
                using (Contents objDA = new Contents())
                {
                    try
                    {
                        objDA.update_ListOrder("T_20_Product", ID, orderID, int.Parse(ViewState["cateID"].ToString()), 0, bln);
                    }
                    catch (Exception Ex)
                    {
                        Response.Write(Ex.Message);
                        Response.End();
                    }
                }
                break;
        }
        BindList();

    }
    /// <summary>
    /// Deletes every checked row in one call. The list starts at "0" so each ID can be appended as
    /// ",id", for example "0,12,15". With nothing checked, only "0" is sent.
    /// </summary>
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        string strSelected = "0";//初始为0,不然下边的","无法合并
        int affect = 0;
        for (int i = 0; i < gvList.Rows.Count; i++)
        {
            if (((CheckBox)gvList.Rows[i].FindControl("chkSelect")).Checked)
            {
                int selectedID;
                // A hidden ID that is not an integer is left out of the list.
                if (int.TryParse(((HiddenField)gvList.Rows[i].FindControl("hfID")).Value, out selectedID))
                {
                    strSelected = strSelected + "," + selectedID.ToString();
                }
            }
        }
        using (Contents objDA = new Contents())
        {
            try
            {
                affect = objDA.del_List("T_20_Product", strSelected);
            }
            catch (Exception Ex)
            {
                Response.Write(Ex.Message);
                Response.End();
            }
            // Only a non-zero affected count is written to the operation log.
            if (affect != 0)
            {
                WriteOpt("删除产品列表信息" + strSelected);
            }
            // Refreshes both the grid and the navigation state; BindList moves to the last page if
            // the deletion emptied the current one.
            SetDataBind();
        }
    }
}
