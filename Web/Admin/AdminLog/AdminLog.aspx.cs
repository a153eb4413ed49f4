/*
 * Shows the admin log as a paged grid and keeps the current page, page size, page count and record
 * count in ViewState across postbacks. Page_Load sends users without a session uID to the login
 * page. On first load it seeds the paging values and calls SetDataBind, which every navigation
 * handler also ends with. SetDataBind fetches one page through BindAdminLogInfo, which also works
 * out the page count, and then ablePage enables or disables the navigation links from those
 * values. Row binding numbers rows across pages and shades rows whose Valid flag is false, and the
 * delete button calls the data layer's log delete and reports the outcome.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing; 
using Comman;
using DA;

public partial class Admin_AdminLog_AdminLog : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {        
            Response.Redirect("../../Login.aspx"); 
        }
        
        PageBegin(12);

        if (!IsPostBack) 
        {
            txtToPageNo.Attributes.Add("onKeypress", "return JHshNumberText(event.which);");
            // The script's return value decides whether the click goes on to post back to
            // btnDelete_Click.
            btnDelete.Attributes.Add("onClick", "return btnDelete_onclick();"); 
            // These are seeded only on the first request and later postbacks read them back from
            // ViewState. Every read goes through ToString and int.Parse, so a value stored as an
            // int or as a string works the same way.
            ViewState["CurrentPage"] = 1;
            ViewState["PageSize"] = 20;
            ViewState["PageCount"] = 1;
            ViewState["RecordCount"] = 0;
            ddlPageSize.SelectedValue = ViewState["PageSize"].ToString();
            SetDataBind();
        }
    }

    public void BindAdminLogInfo()
    {
        DataView DV = new DataView();
        using (CommanDA ObjCommanDA = new CommanDA())
        {
            try
            {
                // Only the current page is fetched. RecordCount is read from the same data-access
                // object after the call and is the total that the page count is derived from.
                DV = ObjCommanDA.Get_T_AdminLogInfo(int.Parse(ViewState["CurrentPage"].ToString()), int.Parse(ViewState["PageSize"].ToString()));
                gvAdminLogin.DataSource = DV;
                gvAdminLogin.DataBind();
                ViewState["RecordCount"] = ObjCommanDA.RecordCount;
            }
            catch (Exception ex)
            {
                // Response.End stops the request here, so the page-count step below never runs
                // after a failed fetch.
                Response.Write(ex.Message);
                Response.End();
            } 
        }
        // Ceiling division: 45 records at 20 per page give 45 % 20 = 5, so 45 / 20 + 1 = 3 pages.
        // 40 records give exactly 2, and 0 records give 0.
        if (int.Parse(ViewState["RecordCount"].ToString()) % int.Parse(ViewState["PageSize"].ToString()) == 0)
        {
            ViewState["PageCount"] = int.Parse(ViewState["RecordCount"].ToString()) / int.Parse(ViewState["PageSize"].ToString());
        }
        else
        {
            ViewState["PageCount"] = int.Parse(ViewState["RecordCount"].ToString()) / int.Parse(ViewState["PageSize"].ToString()) + 1;
        }
        // Writes the page being shown into the jump box, so btnGo starts from it.
        txtToPageNo.Text = ViewState["CurrentPage"].ToString();
    }

    public void SetDataBind()
    {
        BindAdminLogInfo(); 
        ablePage();
    }

    public void ablePage()
    {
        // lb_Click does no bounds check of its own, so disabling the links at the first and last
        // page keeps it inside 1..PageCount.
        if (int.Parse(ViewState["CurrentPage"].ToString()) <= 1)
        {
            lbFirst.Enabled=false;         
            lbForward.Enabled = false;    
          }
        else
        {
            lbFirst.Enabled = true;
            lbForward.Enabled = true;
        }

        // With no records PageCount is 0, and page 1 already meets this test, so next and last are
        // both disabled.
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
        // Dispatches on the clicked link's ID, so all four LinkButtons must share this handler and
        // keep these exact IDs. Any other ID only rebinds the current page.
        switch (((LinkButton)sender).ID.ToString())
        {
            case "lbFirst":
                ViewState["CurrentPage"] = 1;
                break; 
            case "lbForward":
                ViewState["CurrentPage"] = int.Parse(ViewState["CurrentPage"].ToString())-1;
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
        // Blank input becomes 0, which the clamp below turns into page 1.
        if (txtToPageNo.Text.Trim().ToString().Length==0)
        {
            txtToPageNo.Text = "0";
        }

        int Tpage = int.Parse(txtToPageNo.Text.ToString());
        int PageCount = int.Parse(ViewState["PageCount"].ToString());
        // The upper bound is applied first and then the lower one. With PageCount 0, a request for
        // 5 becomes 0 and then 1, so the result is always at least 1.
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
        bool Flag = false;
        CommanDA ObjCommanDA = new CommanDA();
        try
        {
            // Deletion is a single data-layer call with fixed arguments, and no row selection from
            // the grid is read.
            Flag = ObjCommanDA.Del_T_AdminLogInfo(true, 0, "");
        }
        catch (Exception ex)
        {
            Response.Write(ex.Message);
            Response.End();
        } 
        // Flag stays false unless the call returned true, so the failure message is chosen
        // whenever success was not reported.
        if (!Flag)
        {
            JScript.Alert("删除失败!", "AdminLog.aspx");
        }
        else
        {
            JScript.Alert("删除成功!", "AdminLog.aspx");
        }
    }

    protected void gvAdminLogin_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Valid drives both the label text and the silver shading of rows where it is false.
            Boolean Flag = System.Convert.ToBoolean(DataBinder.Eval(e.Row.DataItem, "Valid"));
            if (Flag)
            {
                ((Label)e.Row.FindControl("lblValid")).Text = "是";
            }
            else
            {
                e.Row.BackColor = Color.Silver;
                ((Label)e.Row.FindControl("lblValid")).Text = "否";
            }

            // Mouseover saves the row's current background in a script variable and mouseout
            // restores it, so silver rows go back to silver.
            e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#f4faff';");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");
            // Numbering continues across pages: page 3 at 20 per page with row index 4 gives (3 -
            // 1) * 20 + 4 + 1 = 45.
            int iRecordNo = (int.Parse(ViewState["CurrentPage"].ToString()) - 1) * int.Parse(ViewState["PageSize"].ToString()) + e.Row.RowIndex + 1;
            e.Row.Cells[0].Text = iRecordNo.ToString() + ".";
        }
    }
}
