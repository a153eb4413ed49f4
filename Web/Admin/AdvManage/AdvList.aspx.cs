/*
 * Lists advertisement rows from T_Advertisement in a paged GridView, where an administrator can
 * move between pages, change the page size, flip six yes/no flags per row and delete checked rows.
 * Paging state lives in ViewState under CurrentPage, PageSize, PageCount and RecordCount. It is
 * seeded once on the first request and then read and rewritten by every handler. Most handlers
 * change CurrentPage or PageSize and then call SetDataBind, which runs BindList before ablePage
 * because ablePage reads the PageCount that BindList computes. Database failures write the error,
 * end the response and skip the rebind.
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

public class Admin_AdvManage_AdvList : PageBase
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

    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing or empty uID in session redirects to the login page; Response.Redirect with
        // one argument ends the response, so nothing below runs for such a request.
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");
        }
        // Passes this page's module code to PageBase.PageBegin on every request, postbacks
        // included.
        this.PageBegin((int)ModuleCodeList.AdvManage);
        if (!Page.IsPostBack)
        {
            // The keypress handler returns the result of the client function JHshNumberText, so
            // that function decides which keys the page-number box accepts.
            this.txtToPageNo.Attributes.Add("onKeypress", "return JHshNumberText(event.which);");
            // Cancelling the browser confirmation returns false, so the delete postback is not
            // sent.
            this.btnDelete.Attributes.Add("onClick", "return confirm('真的要删除吗？');");
            // Paging state is seeded only on the first request; later postbacks read it back from
            // ViewState. PageSize starts as the int 20, but ddlPageSize_SelectedIndexChanged later
            // stores a string, which is why every read goes through ToString and int.Parse.
            ViewState["CurrentPage"] = 1;//当前页
            ViewState["PageSize"] = 20;  //页大小(默认)
            ViewState["PageCount"] = 1;//总页数
            ViewState["RecordCount"] = 0;//记录总数
            ddlPageSize.SelectedValue = ViewState["PageSize"].ToString();
            SetDataBind();
        }
    }

    protected void SetDataBind()
    {
        BindList();
        ablePage();
    }

    //使分页按钮符合要求
    protected void ablePage()
    {
        // First and previous are disabled on page 1 or below; next and last are disabled once
        // CurrentPage reaches PageCount. With no records PageCount is 0, so 1 >= 0 disables next
        // and last as well.
        if (int.Parse(ViewState["CurrentPage"].ToString()) <= 1)
        {
            this.lbFirst.Enabled = false;
            this.lbForward.Enabled = false;
        }
        else
        {
            this.lbFirst.Enabled = true;
            this.lbForward.Enabled = true;
        }
        if (int.Parse(ViewState["CurrentPage"].ToString()) >= int.Parse(ViewState["PageCount"].ToString()))
        {
            this.lbNext.Enabled = false;
            this.lbLast.Enabled = false;
        }
        else
        {
            this.lbNext.Enabled = true;
            this.lbLast.Enabled = true;
        }
        // With 45 records on page 2 of 3 this reads 共45记录，第2/3页.
        lblListInfo.Text = "共" + ViewState["RecordCount"].ToString() + "记录，第" + ViewState["CurrentPage"] + "/" + ViewState["PageCount"] + "页";
    }

    /// <summary>
    /// Shared click handler for the four pager links, dispatched on the sender's ID. It does no
    /// range check itself: ablePage disables links at the edges, and BindList pulls a page beyond
    /// PageCount back to the last page. Any other ID leaves CurrentPage unchanged and just rebinds.
    /// </summary>
    protected void lb_Click(object sender, EventArgs e)
    {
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
        // An empty box becomes 0, which the lower clamp turns into page 1. Input is clamped to
        // 1..PageCount, so 7 with PageCount 3 gives 3. With PageCount 0 any value ends at 1,
        // because the lower clamp runs last.
        if (this.txtToPageNo.Text.Trim().ToString().Length == 0)//判断用户输入是否为空
            this.txtToPageNo.Text = "0";
        //数值型转换
        int page = int.Parse(this.txtToPageNo.Text.ToString());
        int pageCount = int.Parse(ViewState["PageCount"].ToString());
        if (page > pageCount)
            page = pageCount;
        if (page < 1)
            page = 1;
        //赋值
        ViewState["CurrentPage"] = page;
        SetDataBind();
    }

    //选择页大小
    protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
    {
        // 20 is only a fallback: a parse failure writes the exception and ends the response, so
        // the fallback is never stored.
        int size = 20;
        try
        {
            size = int.Parse(ddlPageSize.SelectedValue.ToString());
        }
        catch (Exception ex)
        {
            Response.Write(ex);
            Response.End();
        }
        // Goes back to page 1 because the old page number counted rows under the old size; the
        // size is stored as a string and read back elsewhere through int.Parse.
        ViewState["CurrentPage"] = 1;
        ViewState["PageSize"] = size.ToString();
        SetDataBind();
    }

    //绑定列表
    protected void BindList()
    {
        // Loads the current page's rows and then derives PageCount. The query gets the table name,
        // column list "*", page size and page number, plus two empty strings. The total row count
        // that paging uses is read from oDa.RecordCount after the call.
        DataView dv = new DataView();
        using (UIDA oDa = new UIDA())
        {
            try
            {
                dv = oDa.get_T_List("T_Advertisement", "*", int.Parse(ViewState["PageSize"].ToString()), int.Parse(ViewState["CurrentPage"].ToString()), "", "").Tables[0].DefaultView;
                gvList.DataSource = dv;
                gvList.DataBind();
                ViewState["RecordCount"] = oDa.RecordCount;
            }
            catch (Exception ex)
            {
                // On failure the message is written and Response.End stops the request, so the
                // page-count code below never runs after a failed query.
                Response.Write(ex.Message);
                Response.End();
            }
        }
        // PageCount is the ceiling of RecordCount / PageSize: 45 records at 20 per page gives 45 /
        // 20 + 1 = 3, 40 gives exactly 2 and 0 gives 0.
        if (int.Parse(ViewState["RecordCount"].ToString()) % int.Parse(ViewState["PageSize"].ToString()) == 0)
        {
            ViewState["PageCount"] = int.Parse(ViewState["RecordCount"].ToString()) / int.Parse(ViewState["PageSize"].ToString());
        }
        else
        {
            ViewState["PageCount"] = int.Parse(ViewState["RecordCount"].ToString()) / int.Parse(ViewState["PageSize"].ToString()) + 1;
        }
        // If deletions or a larger page size leave CurrentPage beyond the last page, it is set to
        // PageCount and the list is bound again. The second call finds CurrentPage equal to
        // PageCount, so the recursion stops there while the total stays the same. PageCount 0 is
        // excluded so that an empty table stays on page 1 rather than page 0.
        if ((int.Parse(ViewState["CurrentPage"].ToString()) > int.Parse(ViewState["PageCount"].ToString())) && int.Parse(ViewState["PageCount"].ToString())!=0)
        {
            ViewState["CurrentPage"] = int.Parse(ViewState["PageCount"].ToString()); ;
            BindList();
        }
        // Copies the final page number, after any clamping, into the go-to box.
        this.txtToPageNo.Text = ViewState["CurrentPage"].ToString();
    }

    /// <summary>
    /// The header row wires the select-all checkbox to the client CheckAll function. Each data row
    /// gets a running number, an icon in place of .swf pictures, and text and colour for its six
    /// flag buttons.
    /// </summary>
    protected void gvList_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Header)
        {
            ((CheckBox)e.Row.FindControl("chkAll")).Attributes.Add("onClick", "CheckAll(event.target);");
        }
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            //显示序号
            int iindex = (int.Parse(ViewState["CurrentPage"].ToString()) - 1) * int.Parse(ViewState["PageSize"].ToString()) + e.Row.RowIndex + 1;
            // Numbering continues across pages as (CurrentPage - 1) * PageSize + RowIndex + 1, so
            // row index 4 on page 3 at 20 per page shows 45. It is written into cell 1 with a
            // trailing dot.
            e.Row.Cells[1].Text = iindex.ToString() + ".";
            string str = ((Image)e.Row.FindControl("imgPic")).ImageUrl.ToString().Trim();
            // Keeps the extension from the last dot onward. When there is no dot, or the dot is
            // the first character, the whole trimmed URL is compared instead. A .swf file, matched
            // in any letter case, has its image replaced by a fixed icon.
            int len = str.LastIndexOf('.');
            if (len > 0)
            {
                str = str.Substring(len);
            }
            if (str.ToLower() == ".swf")
            {
                ((Image)e.Row.FindControl("imgPic")).ImageUrl = "../Images/swf.gif";
            }
            // Each flag comes from a hidden field and is read with bool.Parse, so its value must
            // be True or False in any letter case; anything else throws. IsHidden shows 隐藏 in gray
            // when set and 显示 in black when not.
            bool ishidden = bool.Parse(((HiddenField)e.Row.FindControl("hfIsHidden")).Value);
            if (ishidden)
            {
                ((LinkButton)e.Row.FindControl("btnIsHidden")).Text = "隐藏";
                ((LinkButton)e.Row.FindControl("btnIsHidden")).ForeColor = System.Drawing.Color.Gray;
            }
            else
            {
                ((LinkButton)e.Row.FindControl("btnIsHidden")).Text = "显示";
                ((LinkButton)e.Row.FindControl("btnIsHidden")).ForeColor = System.Drawing.Color.Black;
            }
            // The other five flags share one style: 是 in red when set and 否 in gray when not.
            bool istop = bool.Parse(((HiddenField)e.Row.FindControl("hfIsTop")).Value);
            if (istop)
            {
                ((LinkButton)e.Row.FindControl("btnIsTop")).Text = "是";
                ((LinkButton)e.Row.FindControl("btnIsTop")).ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                ((LinkButton)e.Row.FindControl("btnIsTop")).Text = "否";
                ((LinkButton)e.Row.FindControl("btnIsTop")).ForeColor = System.Drawing.Color.Gray;
            }
            bool isleft = bool.Parse(((HiddenField)e.Row.FindControl("hfIsLeft")).Value);
            if (isleft)
            {
                ((LinkButton)e.Row.FindControl("btnIsLeft")).Text = "是";
                ((LinkButton)e.Row.FindControl("btnIsLeft")).ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                ((LinkButton)e.Row.FindControl("btnIsLeft")).Text = "否";
                ((LinkButton)e.Row.FindControl("btnIsLeft")).ForeColor = System.Drawing.Color.Gray;
            }
            bool isright = bool.Parse(((HiddenField)e.Row.FindControl("hfIsRight")).Value);
            if (isright)
            {
                ((LinkButton)e.Row.FindControl("btnIsRight")).Text = "是";
                ((LinkButton)e.Row.FindControl("btnIsRight")).ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                ((LinkButton)e.Row.FindControl("btnIsRight")).Text = "否";
                ((LinkButton)e.Row.FindControl("btnIsRight")).ForeColor = System.Drawing.Color.Gray;
            }
            bool isfloat = bool.Parse(((HiddenField)e.Row.FindControl("hfIsFloat")).Value);
            if (isfloat)
            {
                ((LinkButton)e.Row.FindControl("btnIsFloat")).Text = "是";
                ((LinkButton)e.Row.FindControl("btnIsFloat")).ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                ((LinkButton)e.Row.FindControl("btnIsFloat")).Text = "否";
                ((LinkButton)e.Row.FindControl("btnIsFloat")).ForeColor = System.Drawing.Color.Gray;
            }
            bool ispop = bool.Parse(((HiddenField)e.Row.FindControl("hfIsPop")).Value);
            if (ispop)
            {
                ((LinkButton)e.Row.FindControl("btnIsPop")).Text = "是";
                ((LinkButton)e.Row.FindControl("btnIsPop")).ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                ((LinkButton)e.Row.FindControl("btnIsPop")).Text = "否";
                ((LinkButton)e.Row.FindControl("btnIsPop")).ForeColor = System.Drawing.Color.Gray;
            }
            // The hover highlight saves the row's colour in the page-global script variable
            // currentcolor and restores it on mouseout.
            e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#f4faff';");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor"); 
        }
    }

    /// <summary>
    /// Toggles one flag column for one row. The command argument must be ID#currentValue and the
    /// stored value is flipped, so 17#True writes 0 and 17#False writes 1. The argument is parsed
    /// before the switch, so every command reaching this handler needs that form; without a '#',
    /// arr[1] throws. An unknown command name updates nothing and still rebinds.
    /// </summary>
    protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        string Arg = string.Empty;
        string[] arr = new string[2];
        int ID = 0;
        int state = 0; ;
        Arg = e.CommandArgument.ToString();
        arr = Arg.Split('#');
        ID = int.Parse(arr[0]);
        if (bool.Parse(arr[1]))
        {
            state = 0;
        }
        else
        {
            state = 1;
        }
        switch (e.CommandName)
        {
            case "IsHidden":
                using (CommanDA oDa = new CommanDA())
                {
                    try
                    {
                        // The column name in each branch is fixed by its case label; only the new
                        // state goes through oDa.SqlAdatpter, and ID is the int parsed above.
                        oDa.DynamicExecuteSql("UpDate [T_Advertisement] Set [IsHidden] = " + oDa.SqlAdatpter(state) + " Where [ID] = " + ID);
                    }
                    catch (Exception ex)
                    {
                        Response.Write(ex.Message);
                        Response.End(); 
                    }
                }
                break; 
            case "IsTop":
                using (CommanDA oDa = new CommanDA())
                {
                    try
                    {
                        oDa.DynamicExecuteSql("UpDate [T_Advertisement] Set [IsTop] = " + oDa.SqlAdatpter(state) + " Where [ID] = " + ID);
                    }
                    catch (Exception ex)
                    {
                        Response.Write(ex.Message);
                        Response.End(); 
                    }
                }
                break; 
            case "IsLeft":
                using (CommanDA oDa = new CommanDA())
                {
                    try
                    {
                        oDa.DynamicExecuteSql("UpDate [T_Advertisement] Set [IsLeft] = " + oDa.SqlAdatpter(state) + " Where [ID] = " + ID);
                    }
                    catch (Exception ex)
                    {
                        Response.Write(ex.Message);
                        Response.End(); 
                    }
                }
                break; 
            case "IsRight":
                using (CommanDA oDa = new CommanDA())
                {
                    try
                    {
                        oDa.DynamicExecuteSql("UpDate [T_Advertisement] Set [IsRight] = " + oDa.SqlAdatpter(state) + " Where [ID] = " + ID);
                    }
                    catch (Exception ex)
                    {
                        Response.Write(ex.Message);
                        Response.End(); 
                    }
                }
                break; 
            case "IsFloat":
                using (CommanDA oDa = new CommanDA())
                {
                    try
                    {
                        oDa.DynamicExecuteSql("UpDate [T_Advertisement] Set [IsFloat] = " + oDa.SqlAdatpter(state) + " Where [ID] = " + ID);
                    }
                    catch (Exception ex)
                    {
                        Response.Write(ex.Message);
                        Response.End(); 
                    }
                }
                break; 
            case "IsPop":
                using (CommanDA oDa = new CommanDA())
                {
                    try
                    {
                        oDa.DynamicExecuteSql("UpDate [T_Advertisement] Set [IsPop] = " + oDa.SqlAdatpter(state) + " Where [ID] = " + ID);
                    }
                    catch (Exception ex)
                    {
                        Response.Write(ex.Message);
                        Response.End(); 
                    }
                }
                break; 
        }
        // Only BindList runs here, so the grid and page box are refreshed while the pager label
        // and link states keep their values from the last SetDataBind.
        BindList();
    }

    protected void btnDelete_Click(object sender, EventArgs e)
    {
        // The list starts with 0 so it is never empty: checked rows with IDs 5 and 9 give 0,5,9,
        // and no checked rows give just 0. A row whose hidden ID is not an integer is skipped.
        string ids = "0";
        int Count = 0;

        for (int i = 0; i < gvList.Rows.Count; i++)
        {
            int selectedID;
            if (((CheckBox)gvList.Rows[i].FindControl("chkSelect")).Checked
                && int.TryParse(((HiddenField)gvList.Rows[i].FindControl("hfID")).Value, out selectedID))
                ids += "," + selectedID;
        }

        using (Contents oDa = new Contents())
        {
            try
            {
                Count = oDa.del_List("T_Advertisement", ids);
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
            // The operation log is written only when del_List reports rows removed, and the ID
            // list is appended to its text.
            if (Count != 0)
            {
                WriteOpt("删除广告信息" + ids);
            }
            // BindList moves back to the new last page if this deletion emptied the current one.
            SetDataBind();
        }
    }
}
