/*
 * Lists admin operation records in a paged grid with checkboxes and deletes the checked ones.
 * Paging runs on ViewState keys for the current page, page size, page count and record count.
 * These are seeded on first load and refreshed by SetDataBind, which runs BindAdminOpt to fetch
 * one page and work out the page count, then ablePage to set the navigation links and summary
 * label. btnDelete_Click gathers the hidden IDs of checked rows into a comma-separated string and
 * passes it to the data layer. Row binding wires the header select-all box and numbers rows across
 * pages.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Comman;
using DA;

public partial class Admin_AdminLog_AdminOpt : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.Redirect with only a URL ends the request, so nothing below runs without a uID.
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("../../Login.aspx"); 
        }
        
        PageBegin(13);

        if (!IsPostBack)
        {
            txtToPageNo.Attributes.Add("onKeypress", "return JHshNumberText(event.which);");
            // A false answer to the confirm dialog cancels the click before any postback reaches
            // btnDelete_Click.
            btnDelete.Attributes.Add("onClick", "return confirm('确定要删除吗?');"); 
            ViewState["CurrentPage"] = 1;
            ViewState["PageSize"] = 20;
            ViewState["PageCount"] = 1;
            ViewState["RecordCount"] = 0;
            ddlPageSize.SelectedValue = ViewState["PageSize"].ToString();
            SetDataBind();
        }
    }

    protected void BindAdminOpt()
    {
        DataView DV=new DataView();
        using (CommanDA ObjCommanDA = new CommanDA())
        {
            try
            {
                // Only the current page is fetched, and RecordCount is read from the same object
                // after the call to size the page count.
                DV = ObjCommanDA.Get_T_AdminOptInfo(int.Parse(ViewState["CurrentPage"].ToString()), int.Parse(ViewState["PageSize"].ToString()));
                gvAdminOpt.DataSource = DV;
                gvAdminOpt.DataBind(); 
                ViewState["RecordCount"] =ObjCommanDA.RecordCount; 
            }
            catch (Exception ex)
            {
                // Response.End stops the request, so the page-count step below is skipped after a
                // failed fetch.
                Response.Write(ex.Message);
                Response.End();
            } 
        }
        // Ceiling division: 21 records at 10 per page give 21 % 10 = 1, so 21 / 10 + 1 = 3 pages.
        // 20 records give 2, and 0 records give 0.
        if (int.Parse(ViewState["RecordCount"].ToString()) % int.Parse(ViewState["PageSize"].ToString()) == 0)
        {
            ViewState["PageCount"] = int.Parse(ViewState["RecordCount"].ToString()) / int.Parse(ViewState["PageSize"].ToString());
        }
        else
        {
            ViewState["PageCount"] = int.Parse(ViewState["RecordCount"].ToString()) / int.Parse(ViewState["PageSize"].ToString()) + 1;
        }
        txtToPageNo.Text = ViewState["CurrentPage"].ToString();
    }

    public void SetDataBind()
    {
        BindAdminOpt();
        ablePage();
    }

    public void ablePage()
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

        // With no records PageCount is 0, and page 1 already meets this test, so next and last
        // stay disabled.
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
        // The switch relies on the link IDs matching these strings. The enabled state set in
        // ablePage is what keeps the page steps in range.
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
        if (txtToPageNo.Text.Trim().ToString().Length == 0)
        {
            txtToPageNo.Text = "0";
        }

        int Tpage = int.Parse(txtToPageNo.Text.ToString());
        int PageCount = int.Parse(ViewState["PageCount"].ToString());
        // The upper bound is applied first and then the lower one. With PageCount 3, an input of 9
        // becomes 3 and an input of 0 becomes 1.
        if (Tpage > PageCount)
        {
            Tpage = PageCount;
        }
        if (Tpage < 1)
        {
            Tpage = 1;
        }
        ViewState["CurrentPage"] = Tpage;
        SetDataBind();
    }

    protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
    {
        int iPageSize = 20;
        try
        {
            iPageSize = int.Parse(ddlPageSize.SelectedValue.ToString());
        }
        catch (Exception ex)
        {
            Response.Write(ex);
            Response.End();
        }
        // Returns to page 1 because the old page number may exceed the page count under the new
        // size.
        ViewState["CurrentPage"] = 1;
        ViewState["PageSize"] = iPageSize.ToString();
        SetDataBind();
    }

    protected void btnDelete_Click(object sender, EventArgs e)
    {
        // Ids starts as "0" so each checked row can be appended with a leading comma. Checking
        // rows with hidden IDs 5 and 9 yields "0,5,9".
        string Ids = "0";
        for (int i = 0; i < gvAdminOpt.Rows.Count; i++)
        {
            // Only data rows carry the ID checkbox and the lblHid label, so header and footer rows
            // are skipped.
            if (gvAdminOpt.Rows[i].RowType == DataControlRowType.DataRow)
            {
                if (((CheckBox)gvAdminOpt.Rows[i].FindControl("ID")).Checked)
                {
                    Ids = Ids + "," + ((Label)gvAdminOpt.Rows[i].FindControl("lblHid")).Text;
                }
            }
        }
        // Ids stays "0" only when no box is checked, and then the data call is skipped.
        if (Ids!="0")
        {
            CommanDA ObjCommanDA = new CommanDA();
            bool Flag = false;
            try
            {
                Flag = ObjCommanDA.Del_T_AdminOpt(false, Ids.ToString());
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            } 
            // Only a true result shows an alert, and a false result returns without any message.
            if (Flag)
            {
                JScript.Alert("删除成功!", "?");
            }
        } 
    } 

    protected void gvAdminOpt_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Header)
        {
            // The header template must hold a CheckBox with ID cb. Otherwise FindControl returns
            // null and the next line throws.
            CheckBox CB = (CheckBox)e.Row.FindControl("cb");
            CB.Attributes.Add("onclick", "return CheckAll(event.target);");
        }
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#f4faff';");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");
            // Uses the same cross-page numbering as the log page but writes to the second cell.
            // Page 2 at 20 per page with row index 0 gives 21.
            int iRecordNo = (int.Parse(ViewState["CurrentPage"].ToString()) - 1) * int.Parse(ViewState["PageSize"].ToString()) + e.Row.RowIndex + 1;
            e.Row.Cells[1].Text = iRecordNo.ToString() + ".";
        }
    }
}
