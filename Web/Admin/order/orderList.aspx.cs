/*
 * Lists orders one page at a time, newest orderTime first, with links to move between pages, a box
 * to jump to a page, a page-size choice, and row commands to delete an order or change its status.
 * Paging state lives in ViewState as CurrentPage, PageSize, PageCount and RecordCount. Each
 * handler changes CurrentPage or PageSize and then calls SetDataBind, which runs BindList to fetch
 * the page and recompute PageCount, then ablePage to enable the links and write the summary. Row
 * commands carry an "ID#status" argument; delete is refused while detail rows exist, and the
 * status command moves 0 to 1 to 2 and back to 0.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using Comman;
using DA;


public partial class Admin_order_orderList : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        //判断是否登陆，没有登录则跳转到登录页
        if ((string)Session["uID"] == null || (string)Session["uID"] == "")
        {
            Response.Redirect("../../Login.aspx");
        }
        if (int.Parse(Session["LanguageID"].ToString()) == 1)
        {
            PageBegin(20);
        }
        else if (int.Parse(Session["LanguageID"].ToString()) == 2)
        {
            PageBegin(21);
        }
        else if (int.Parse(Session["LanguageID"].ToString()) == 26)
        {
            PageBegin(30);
        }

        // The key is kept or dropped according to the return value of the client function
        // JHshNumberText.
        txtToPageNo.Attributes.Add("onKeypress", "return JHshNumberText(event.which);");
        if (!this.Page.IsPostBack)
        {
            // Defaults on first load are page 1 with 20 rows; the dropdown is set to match, so
            // "20" must be one of its items or setting SelectedValue throws.
            ViewState["CurrentPage"] = 1;
            ViewState["PageSize"] = 20;
            ViewState["PageCount"] = 1;
            ViewState["RecordCount"] = 0;
            ddlPageSize.SelectedValue = ViewState["PageSize"].ToString();
            SetDataBind();

        }
    }
    protected void SetDataBind()
    {
        BindList();
        ablePage();
    }
    protected void ablePage()
    {
        // With no records PageCount is 0, so on page 1 all four links are disabled and the summary
        // reads "1/0".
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
        // Shows the record total and the current and total page numbers.
        lblListInfo.Text = "共" + ViewState["RecordCount"].ToString() + "记录，第" + ViewState["CurrentPage"] + "/" + ViewState["PageCount"] + "页";

    }

    protected void lb_Click(object sender, System.EventArgs e)
    {
        LinkButton lb = (LinkButton)sender;
        // The four paging links share this handler and are told apart by ID; an ID outside them
        // leaves CurrentPage as it is and only rebinds.
        switch (lb.ID.ToString())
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

        // An empty box becomes "0", which the check below raises to page 1.
        if (txtToPageNo.Text.Trim().ToString().Length == 0)
        {
            txtToPageNo.Text = "0";
        }

        int PageIndextemp = int.Parse(txtToPageNo.Text.ToString());
        int PageCounttemp = int.Parse(ViewState["PageCount"].ToString());
        // Example: with 5 pages an entry of 9 becomes 5, and 0 or a negative number becomes 1.
        if (PageIndextemp > PageCounttemp)
        {
            PageIndextemp = PageCounttemp;
        }
        if (PageIndextemp < 1) PageIndextemp = 1;
        ViewState["CurrentPage"] = PageIndextemp;
        SetDataBind();
    }

    protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
    {
        int i = 20;
        try
        {
            i = int.Parse((ddlPageSize.SelectedValue.ToString()));
        }
        catch (Exception ex)
        {
            Response.Write(ex);
            Response.End();
        }
        // Goes back to page 1 because the old page number may lie past the end at the new size.
        ViewState["CurrentPage"] = 1;
        // PageSize is stored here as a string, whereas first load stores an int; every reader
        // parses its ToString, so both forms work.
        ViewState["PageSize"] = i.ToString();
        SetDataBind();
    }

    protected void BindList()
    {
        DA.CommanDA da = new DA.CommanDA();
        DataView dl = new DataView();

        try
        {
            // RecordCount is read from the same CommanDA object after get_T_List returns the page
            // for the given number, size, table and sort.
            dl = da.get_T_List(int.Parse(ViewState["CurrentPage"].ToString()), int.Parse(ViewState["PageSize"].ToString()), "T_order", "orderTime desc");
            this.gvList.DataSource = dl;
            this.gvList.DataBind();
            ViewState["RecordCount"] = da.RecordCount;
        }
        catch (Exception ex)
        {

            Response.Write(ex);
            Response.End();
        }

        // PageCount is the rounded-up quotient: 45 records at 20 per page gives 45 / 20 = 2 with
        // remainder 5, so 3 pages, while 40 records give exactly 2.
        if (int.Parse(ViewState["RecordCount"].ToString()) % int.Parse(ViewState["PageSize"].ToString()) == 0)
        {
            ViewState["PageCount"] = int.Parse(ViewState["RecordCount"].ToString()) / int.Parse(ViewState["PageSize"].ToString());
        }
        else
        {
            ViewState["PageCount"] = int.Parse(ViewState["RecordCount"].ToString()) / int.Parse(ViewState["PageSize"].ToString()) + 1;
        }
        // When CurrentPage is past the last page, for example after a page size change or after
        // deleting the last row of the final page, it is set to PageCount and the page is fetched
        // again; PageCount 0 is excluded so an empty table stays on page 1 and no repeat call is
        // made.
        if (int.Parse(ViewState["CurrentPage"].ToString()) > int.Parse(ViewState["PageCount"].ToString())
            && int.Parse(ViewState["PageCount"].ToString()) != 0)
        {
            ViewState["CurrentPage"] = int.Parse(ViewState["PageCount"].ToString());
            BindList();
        }
        // The jump box always shows the page that was actually bound.
        txtToPageNo.Text = ViewState["CurrentPage"].ToString();

    }
    protected void gvList_RowDataBound(object sender, GridViewRowEventArgs e)
    {

        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Numbering continues across pages: on page 3 with 20 rows per page the first row
            // shows 41.
            int pIndex = (int.Parse(ViewState["CurrentPage"].ToString()) - 1) * int.Parse(ViewState["PageSize"].ToString()) +
                e.Row.RowIndex + 1;
            e.Row.Cells[0].Text = pIndex.ToString() + ".";
            e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#f4faff';");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");
            ((LinkButton)e.Row.FindControl("delLB")).Attributes.Add("onclick", "return confirm('确定要删除吗？');");
            ((LinkButton)e.Row.FindControl("appLB")).Attributes.Add("onclick", "return confirm('确实要改变订单状态吗？');");
            #region 设置状态按钮
            // The status link arrives holding the stored code; 0, 1 and 2 are replaced by a label,
            // 1 and 2 also tint the row, and any other value keeps its text.
            if (((LinkButton)e.Row.FindControl("appLB")).Text == "0")
            {
                ((LinkButton)e.Row.FindControl("appLB")).Text = "待处理";
                return;
            }
            if (((LinkButton)e.Row.FindControl("appLB")).Text == "1")
            {
                ((LinkButton)e.Row.FindControl("appLB")).Text = "成交";
                e.Row.Attributes.Add("style", "background-color:#D3F0D4;");
                return;
            }
            if (((LinkButton)e.Row.FindControl("appLB")).Text == "2")
            {
                ((LinkButton)e.Row.FindControl("appLB")).Text = "作废";
                e.Row.Attributes.Add("style", "background-color:#D2D5D5;");
                return;
            }
            #endregion
        }
    }
    protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // Both parts are parsed before the command name is checked, so every command needs an
        // argument with an integer, a '#', and a second integer.
        string tempValue = e.CommandArgument.ToString();
        string[] tmparrys = tempValue.Split('#');
        int ID = int.Parse(tmparrys[0]);
        int appearance = int.Parse(tmparrys[1]);
        int ret = 0;
        bool canDel = false;
        switch (e.CommandName)
        {
            case "del":
                {
                    //先判断是否有订单明细
                    using (CommanDA da = new CommanDA())
                    {
                        DataSet ds = new DataSet();
                        // The order's ID is matched against orderID in T_orderDetail; the order is
                        // deleted only when no detail rows are found, otherwise a script alert is
                        // shown and nothing is removed.
                        ds = da.DynamicSql("select * from T_orderDetail where orderID=" + ID);
                        if (ds.Tables[0].Rows.Count == 0) canDel = true;
                    }
                    if (canDel)
                    {
                        using (DA.Contents bll = new DA.Contents())
                        {
                            try
                            {
                                ret = bll.del_List("T_order", ID.ToString());
                            }
                            catch (Exception ex)
                            {
                                Response.Write(ex.Message);
                                Response.End();
                            }
                        }
                        if (ret != 0)
                            WriteOpt("删除订单!ID是:" + ID);
                    }
                    else
                        Comman.JScript.Alert("请先删除订单明细!", -1);

                    break;
                }
            case "app":
                {
                    // The status steps 0 to 1, 1 to 2 and 2 back to 0; any other value is written
                    // back unchanged.
                    if (appearance == 0)
                    {
                        appearance = 1;
                    }
                    else if (appearance == 1)
                    {
                        appearance = 2;
                    }
                    else if (appearance == 2)
                    {
                        appearance = 0;
                    }
                    using (CommanDA da = new CommanDA())
                    {
                        try
                        {
                            // Both values in the statement come from int.Parse, so only numbers
                            // are joined into the SQL text.
                            da.DynamicExecuteSql("update T_order set Appearance = " + appearance + " where ID=" + ID);
                        }
                        catch (Exception ex)
                        {
                            Response.Write(ex.Message);
                            Response.End();
                        }
                    }
                    break;
                }
            default:
                break;
        }
        // Every command here, including unknown ones, ends with a rebind, so the grid shows the
        // deletion or the new status.
        SetDataBind();
    }
}
