/*
 * Lists members one page at a time. It supports paging, deleting checked rows and toggling each
 * account's open or frozen flag. Paging state (CurrentPage, PageSize, PageCount, RecordCount)
 * lives in ViewState. Each navigation handler sets CurrentPage or PageSize and then calls
 * SetDataBind. SetDataBind runs BindList to fetch the page and recompute PageCount, then ablePage
 * to enable the links and write the summary. BindList must come first because ablePage reads the
 * counts it stores.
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
public partial class Member_userlist : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            PageBegin(16);
            // Client scripts limit the page-number box to the keys JHshNumberText accepts, and
            // make the delete button ask for confirmation before posting back.
            txtToPageNo.Attributes.Add("onKeypress", "return JHshNumberText(event.which);");
            btnDelete.Attributes.Add("onClick", "return confirm('真的要删除吗？');");
            //页面参数
            this.ViewState["CurrentPage"] = 1;
            this.ViewState["PageSize"] = 20;
            this.ViewState["PageCount"] = 1;
            this.ViewState["RecordCount"] = 0;
            // The drop-down is set to the starting size of 20 so its selection matches ViewState
            // before the first bind.
            ddlPageSize.SelectedValue = this.ViewState["PageSize"].ToString(); 
            SetDataBind();         
        }
    }
    #region 数据绑定
    protected void SetDataBind()
    {        
        //绑定数据
        BindList();       
        ablePage();
    }
    #endregion 
    #region 翻页按钮控制
    /// <summary>
    /// 翻页按钮控制
    /// </summary>
    protected void ablePage()
    {
        // First and previous are disabled on page 1. Next and last are disabled once CurrentPage
        // reaches PageCount, which also covers a PageCount of 0 for an empty list.
        if (int.Parse(this.ViewState["CurrentPage"].ToString()) <= 1)
        {
            lbFirst.Enabled = false;
            lbForward.Enabled = false;
        }
        else
        {
            lbFirst.Enabled = true;
            lbForward.Enabled = true;
        }
        if (int.Parse(this.ViewState["CurrentPage"].ToString()) >= int.Parse(this.ViewState["PageCount"].ToString()))
        {
            lbNext.Enabled = false;
            lbLast.Enabled = false;
        }
        else
        {
            lbNext.Enabled = true;
            lbLast.Enabled = true;
        }
        lblListInfo.Text = "共" + this.ViewState["RecordCount"].ToString() + "记录，第" + this.ViewState["CurrentPage"] + "/" + this.ViewState["PageCount"] + "页";
    }
    #endregion
    #region lb_Click
    /// <summary>
    /// lb_Click 控制分页
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void lb_Click(object sender, EventArgs e)
    {
        string str = ((LinkButton)sender).ID.ToString();
        switch (str)
        {
            case "lbFirst":
                this.ViewState["CurrentPage"] = 1;
                break;
            case "lbForward":
                // Previous and next rely on ablePage having disabled them at the ends, and on
                // BindList pulling an oversized page back, to keep CurrentPage in range.
                this.ViewState["CurrentPage"] = int.Parse(this.ViewState["CurrentPage"].ToString()) - 1;
                break;
            case "lbNext":
                this.ViewState["CurrentPage"] = int.Parse(this.ViewState["CurrentPage"].ToString()) + 1;
                break;
            case "lbLast":
                this.ViewState["CurrentPage"] = int.Parse(this.ViewState["PageCount"].ToString());
                break;
            default:
                break;
        }
        SetDataBind();
    }
    #endregion 
    #region btnGo_Click
    /// <summary>
    /// btnGo_Click 到按钮
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnGo_Click(object sender, EventArgs e)
    {
        // An empty box becomes 0, which the clamp below raises to 1. For example, with 5 pages,
        // entering 9 goes to page 5.
        if (txtToPageNo.Text.Trim().ToString().Length == 0)
        {
            txtToPageNo.Text = "0";
        }
        int iPageNo = int.Parse(txtToPageNo.Text.ToString());
        int iPageCount = int.Parse(this.ViewState["PageCount"].ToString());
        if (iPageNo > iPageCount)
        {
            iPageNo = iPageCount;
        }
        if (iPageNo < 1)
        {
            iPageNo = 1;
        }
        this.ViewState["CurrentPage"] = iPageNo;
        SetDataBind();
    }
    #endregion 
    #region 每页记录数选择切换
    /// <summary>
    /// 每页记录数选择切换
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
    {
        int iPageSize = 20;
        try
        {
            iPageSize = int.Parse(ddlPageSize.SelectedValue.ToString());
        }
        catch (Exception te)
        {
            Response.Write(te);
            Response.End();
        }
        this.ViewState["CurrentPage"] = 1;
        // Changing the size returns to page 1, because the old page may not exist under the new
        // size. The size is stored as a string, which the int.Parse reads elsewhere accept.
        this.ViewState["PageSize"] = iPageSize.ToString();
        SetDataBind();
    }
    #endregion 
    #region 绑定列表
    protected void BindList()
    {
        DataView dv = new DataView();
        using (CommanDA ced = new CommanDA())
        {
            try
            {
                // After the call, the object's RecordCount is stored as the total row count that
                // PageCount is computed from.
                dv = ced.get_T_List(int.Parse(this.ViewState["CurrentPage"].ToString()), int.Parse(this.ViewState["PageSize"].ToString()), "T_Member");
                gvList.DataSource = dv;
                gvList.DataBind();
                this.ViewState["RecordCount"] = ced.RecordCount;
            }
            catch (Exception e)
            {
                Response.Write(e.Message);
                Response.End();
            }
        }
        // PageCount is the ceiling of RecordCount over PageSize. With 45 records at 20 per page,
        // 45 % 20 = 5, so the count is 45 / 20 + 1 = 3 pages; 40 records gives exactly 2.
        if (int.Parse(this.ViewState["RecordCount"].ToString()) % int.Parse(this.ViewState["PageSize"].ToString()) == 0)
        {
            this.ViewState["PageCount"] = int.Parse(this.ViewState["RecordCount"].ToString()) / int.Parse(this.ViewState["PageSize"].ToString());
        }
        else
        {
            this.ViewState["PageCount"] = int.Parse(this.ViewState["RecordCount"].ToString()) / int.Parse(this.ViewState["PageSize"].ToString()) + 1;
        }
        // If a deletion or a larger page size leaves CurrentPage past the end, it is pulled back
        // to the last page and BindList runs once more for that page. PageCount 0 is excluded so
        // an empty list stays on page 1 instead of moving to page 0.
        if (int.Parse(this.ViewState["CurrentPage"].ToString()) > int.Parse(this.ViewState["PageCount"].ToString()) && int.Parse(this.ViewState["PageCount"].ToString()) != 0)
        {
            this.ViewState["CurrentPage"] = int.Parse(this.ViewState["PageCount"].ToString());
            BindList();
        }
        // The box shows the final page after any pull-back, so Go starts from the page actually
        // displayed.
        txtToPageNo.Text = this.ViewState["CurrentPage"].ToString();
    }
    #endregion
    #region GridView导出表格事件
    protected void gvList_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Header)
        {
            CheckBox chk = (CheckBox)e.Row.FindControl("chkAll");
            chk.Attributes.Add("onClick", "CheckAll(event.target);");
        }
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Row numbers continue across pages. On page 3 with 20 per page, the first row
            // (RowIndex 0) shows (3 − 1) × 20 + 0 + 1 = 41.
            int index = (int.Parse(this.ViewState["CurrentPage"].ToString()) - 1) * int.Parse(this.ViewState["PageSize"].ToString()) + e.Row.RowIndex + 1;
            e.Row.Cells[1].Text = index.ToString() + ".";
            //鼠标移动事件
            e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#f4faff';");
            // The mouseover script saves the row's color in currentcolor so the mouseout script
            // can restore it.
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");                       
            //对开放禁止操作着色
            if (((HiddenField)e.Row.FindControl("hfIsAppearance")).Value == "True")
            {
                ((LinkButton)e.Row.FindControl("btnAppearance")).Text = "冻结";
                ((LinkButton)e.Row.FindControl("btnAppearance")).ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                ((LinkButton)e.Row.FindControl("btnAppearance")).Text = "开放";             
                ((LinkButton)e.Row.FindControl("btnAppearance")).ForeColor = System.Drawing.Color.Black;
            }
        }
    }
    #endregion 
    #region 删除选中数据
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        // The list starts with "0", and each checked row whose hfID parses appends a comma and its
        // ID. Three checked rows give a list like "0,5,8,12"; with none checked it stays "0".
        string ID = "0";
        int ir = 0;
        for (int i = 0; i < gvList.Rows.Count; i++)
        {
            if (((CheckBox)gvList.Rows[i].FindControl("chkSelect")).Checked)
            {
                int selectedID;
                if (int.TryParse(((HiddenField)gvList.Rows[i].Cells[0].FindControl("hfID")).Value, out selectedID))
                {
                    ID = ID + "," + selectedID.ToString();
                }
            }
        }
        using (Contents ced = new Contents())
        {
            try
            {
                // del_List receives the table name and the comma-joined IDs. Its return value is
                // checked below to decide whether to log the deletion.
                ir = ced.del_List("T_Member", ID);
            }
            catch (Exception te)
            {
                Response.Write(te.Message);
                Response.End();
            }
            if (ir != 0)
            {
                WriteOpt("删除会员" + ID);
            }
            // Rebinding lets BindList pull CurrentPage back if the deletion emptied the last page.
            SetDataBind();
        }
    }
    #endregion 
    #region 是否冻结账号
    protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        string ID = string.Empty;
        Member M = new Member();
        ID = e.CommandArgument.ToString();
        // CommandArgument is split on '#'. The part before it is the member ID and the part after
        // it is the current flag. The new flag is the opposite: "7#True" sets Appearance to false
        // for member 7, and any text other than "True" sets it to true.
        M.ID = int.Parse(ID.Split('#')[0]);
        if (ID.Split('#')[1] == "True")
        {
            M.Appearance = false;
        }
        else
        {
            M.Appearance = true;
        }
        using (MemberDA MD = new MemberDA())
        {
            try
            {
                MD.update_T_Member_Appearance(ref  M);
            }
            catch (Exception te)
            {
                Response.Write(te.Message);
                Response.End();
            }            
        }
        // Only BindList runs here, so the paging links and summary keep the state from the last
        // ablePage call.
        BindList();
    }
    #endregion
}
