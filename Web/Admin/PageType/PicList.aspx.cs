/*
 * Runs an admin list page for the T_25_PicList records of one category, with paging, per-row flag
 * toggles, reordering and bulk delete. Page_Load checks the session and the cateID query value,
 * seeds the paging state in ViewState and binds the first page. Each later action updates
 * ViewState and goes back through SetDataBind, which calls BindList to query, bind the grid and
 * recompute PageCount, then ablePage to set the pager links from that count. The ViewState keys
 * CurrentPage, PageSize, PageCount, RecordCount and cateID carry the state between postbacks.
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

public partial class Admin_PageType_PicList : PageBase
{
    #region Variables
    
    /// <summary>
    /// Static, so one value is shared by every request to this page class; it is set again from the
    /// query string on each first load, while the methods here read the ViewState copy instead.
    /// </summary>
    public static int cateID;

    #endregion

    #region Events
    protected void Page_Load(object sender, EventArgs e)
    {
        // The Session value is cast to string before comparing, so a missing "uID" yields null;
        // both a missing and a stored empty string redirect.
        if (string.IsNullOrEmpty((string)this.Session["uID"]))
        {
            // Redirect ends the response by default, so nothing after it runs for a user without a
            // session.
            Response.Redirect("../../Login.aspx");
        }

        if (!Page.IsPostBack)
        {
            // The keypress hook only affects the browser; btnGo_Click still parses the box with
            // int.Parse.
            txtToPageNo.Attributes.Add("onKeypress", "return JHshNumberText(event.which);");
            btnDelete.Attributes.Add("onclick", "return confirm('确定要删除吗?');");

            try
            {
                // A missing or non-numeric cateID throws here and falls into the catch, which
                // writes an error and ends the response. The value is stored as a boxed int, which
                // the (int) cast on the next lines depends on.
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
                Response.Write("参数错误!");
                Response.End();
            }

            // Seed the paging state once per first load; postbacks then read it back from
            // ViewState.
            ViewState["CurrentPage"] = 1;
            ViewState["PageSize"] = 20;
            ViewState["PageCount"] = 1;
            ViewState["RecordCount"] = 0;
            ddlPageSize.SelectedValue = ViewState["PageSize"].ToString();

            // A cateID of 0 leaves the grid unbound and the pager at its default state.
            if (int.Parse(ViewState["cateID"].ToString()) != 0)
            {
                SetDataBind();
            }

        }
    }

    /// <summary>
    /// Order matters: BindList sets PageCount and may clamp CurrentPage, and ablePage reads both.
    /// </summary>
    protected void SetDataBind()
    {
        BindList();
        ablePage();
    }

    /// <summary>
    /// Enables First/Previous only past page 1, and Next/Last only before PageCount. For example,
    /// with 0 records PageCount is 0 and CurrentPage stays 1, so all four links are disabled and
    /// the label reads 1/0.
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
        // The four pager links share this handler and are told apart by control ID. An unmatched
        // ID leaves CurrentPage as it was and just rebinds.
        switch (((LinkButton)sender).ID.ToString())
        {
            case "lbFirst":
                ViewState["CurrentPage"] = 1;
                break;
            case "lbForward":
                // No lower bound here; ablePage disables this link on page 1.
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
    /// Clamps the typed page into 1..PageCount. An empty box becomes 0 and then 1. With PageCount
    /// 0, the first clamp gives 0 and the second gives 1.
    /// </summary>
    protected void btnGo_Click(object sender, EventArgs e)
    {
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

        // Resets to page 1 because the old page number may not exist at the new size.
        ViewState["CurrentPage"] = 1;
        // Stored as a string, unlike the int seeded in Page_Load; every reader goes through
        // ToString and int.Parse, so both forms work.
        ViewState["PageSize"] = pagesize.ToString();
        SetDataBind();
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
            // Running number across pages: page 3, size 20, RowIndex 4 gives (3-1)*20+4+1 = 45.
            int cIndex = (int.Parse(ViewState["CurrentPage"].ToString()) - 1) * int.Parse(ViewState["PageSize"].ToString()) + e.Row.RowIndex + 1;
            e.Row.Cells[1].Text = cIndex.ToString()+ ".";
            
            // bool.Parse accepts only "True" or "False" (case-insensitive), so the hidden field
            // must carry the bound boolean text.
            bool isTop = bool.Parse(((HiddenField)e.Row.FindControl("hfIsTop")).Value);
            if (isTop == true)
            {
                ((LinkButton)e.Row.FindControl("btnTop")).Text = "是";
                ((LinkButton)e.Row.FindControl("btnTop")).ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                ((LinkButton)e.Row.FindControl("btnTop")).Text = "否";
                ((LinkButton)e.Row.FindControl("btnTop")).ForeColor = System.Drawing.Color.Black;
            }

            bool isGood = bool.Parse(((HiddenField)e.Row.FindControl("hfIsGood")).Value);
            if (isGood == true)
            {
                ((LinkButton)e.Row.FindControl("btnGood")).Text = "推荐";
                ((LinkButton)e.Row.FindControl("btnGood")).ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                ((LinkButton)e.Row.FindControl("btnGood")).Text = "普通";
                ((LinkButton)e.Row.FindControl("btnGood")).ForeColor = System.Drawing.Color.Gray;
            }

            bool isHidden = bool.Parse(((HiddenField)e.Row.FindControl("hfIsHidden")).Value);
            if (isHidden == true)
            {
                ((LinkButton)e.Row.FindControl("btnHidden")).Text = "隐藏";
                ((LinkButton)e.Row.FindControl("btnHidden")).ForeColor = System.Drawing.Color.Gray;
            }
            else
            {
                ((LinkButton)e.Row.FindControl("btnHidden")).Text = "显示";
                ((LinkButton)e.Row.FindControl("btnHidden")).ForeColor = System.Drawing.Color.Black;
            }

            string imgpath = ((HtmlImage)e.Row.FindControl("imgpic")).Src;
            // A non-empty source ending in "swf" in any case is shown as a placeholder image,
            // since an img tag cannot render it.
            if (imgpath.Length != 0 && imgpath.Substring(imgpath.Length - 3, 3).ToLower() == "swf")
            {
                ((HtmlImage)e.Row.FindControl("imgpic")).Src = "../Images/Swf.gif";
            }
            
            //鼠标移动
            e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#f4faff';");
            // Restores the background saved in the page-wide currentcolor variable by onmouseover.
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");

        }
    }

    /// <summary>
    /// CommandArgument is "id#flag" for the three toggles and "id#orderID#isTop" for up/down.
    /// </summary>
    protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        string arg = string.Empty;
        string[] vals = new string[2];
        int objID = 0;
        int operateVal = 0;
        bool isTop = false;

        switch (e.CommandName)
        {
            case "IsTop":
                arg = e.CommandArgument.ToString();
                vals = arg.Split('#');
                objID = int.Parse(vals[0]);
                // The argument carries the current state, and the update sends its opposite as
                // 1/0. For example, "12#True" gives objID 12 and operateVal 0.
                if (bool.Parse(vals[1]) == false)
                {
                    operateVal = 1;
                }
                else
                {
                    operateVal = 0;
                }
                using (Contents obj = new Contents())
                {
                    try
                    {
                        obj.Update_List_Operation(objID, "T_25_PicList", operateVal, "Top");
                    }
                    catch (Exception ex)
                    {
                        Response.Write(ex.Message);
                        Response.End();
                    }
                }
                break;

            case "IsGood":
                arg = e.CommandArgument.ToString();
                vals = arg.Split('#');
                objID = int.Parse(vals[0]);
                if (bool.Parse(vals[1]) == false)
                {
                    operateVal = 1;
                }
                else
                {
                    operateVal = 0;
                }
                using (Contents obj = new Contents())
                {
                    try
                    {
                        obj.Update_List_Operation(objID, "T_25_PicList", operateVal, "Good");
                    }
                    catch (Exception ex)
                    {
                        Response.Write(ex.Message);
                        Response.End();
                    }
                }
                break;


            case "IsHidden":
                arg = e.CommandArgument.ToString();
                vals = arg.Split('#');
                objID = int.Parse(vals[0]);

                if (bool.Parse(vals[1]) == false)
                {
                    operateVal = 1;
                }
                else
                {
                    operateVal = 0;
                }
                using (Contents obj = new Contents())
                {
                    try
                    {
                        obj.Update_List_Operation(objID, "T_25_PicList", operateVal, "Hidden");
                    }
                    catch (Exception ex)
                    {
                        Response.Write(ex.Message);
                        Response.End();
                    }
                }
                break;

            case "up":
                arg = e.CommandArgument.ToString();
                vals = arg.Split('#');
                objID = int.Parse(vals[0]);
                operateVal = int.Parse(vals[1]);
                isTop = bool.Parse(vals[2]);
                using (Contents obj = new Contents())
                {
                    try
                    {
                        // Direction is passed as 1 for up and 0 for down, together with the
                        // ViewState cateID and the row's IsTop flag.
                        obj.update_ListOrder("T_25_PicList", objID, operateVal, int.Parse(ViewState["cateID"].ToString()), 1, isTop);
                    }
                    catch (Exception ex)
                    {
                        Response.Write(ex.Message);
                        Response.End();
                    }
                }
                break;
            case "down":
                arg = e.CommandArgument.ToString();
                vals = arg.Split('#');
                objID = int.Parse(vals[0]);
                operateVal = int.Parse(vals[1]);
                isTop = bool.Parse(vals[2]);
                using (Contents obj = new Contents())
                {
                    try
                    {
                        obj.update_ListOrder("T_25_PicList", objID, operateVal, int.Parse(ViewState["cateID"].ToString()), 0, isTop);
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
        // Only BindList runs here, not ablePage, so the pager links and the count label keep the
        // state from the last SetDataBind.
        BindList();
    }

    protected void btnDelete_Click(object sender, EventArgs e)
    {
        // The id list starts with "0" so it is never empty. For example, checked rows with ids 5
        // and 9 give "0,5,9", and no checked rows give just "0".
        string sqlStr = "0";
        int result = 0;
        for (int i = 0; i < gvList.Rows.Count; i++)
        {

            bool isdel = ((CheckBox)gvList.Rows[i].FindControl("chkSelect")).Checked;
            if (isdel)
            {
                string objid = ((HiddenField)gvList.Rows[i].FindControl("hfID")).Value;
                int idVal;
                // Only values that parse as int are appended, so the list holds only digits and
                // commas.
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
                result = obj.del_List("T_25_PicList", sqlStr);
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }

            // The operation log entry is written only when del_List returns a non-zero count.
            if (result != 0)
            {
                WriteOpt("删除图片列表信息" + sqlStr);
            }
            // Rebinding lets BindList step back a page if deletions emptied the last one.
            SetDataBind();
        }
    }
    #endregion

    #region Methods

    protected void BindList()
    {
        DataView dv = new DataView();
        using (CommanDA obj = new CommanDA())
        {
            try
            {
                // Sorts by IsTop (direction from TranSort), then orderID and ID descending.
                // RecordCount is read after the query from the same CommanDA instance.
                dv = obj.get_T_List(int.Parse(ViewState["CurrentPage"].ToString()), int.Parse(ViewState["PageSize"].ToString()), "T_25_PicList", Int32.Parse(ViewState["cateID"].ToString()), "IsTop " + obj.TranSort("Desc") + ",[orderID] Desc,ID desc");
                gvList.DataSource = dv;
                gvList.DataBind();
                ViewState["RecordCount"] = obj.RecordCount;
            }
            catch (Exception ex)
            {
                Response.Write(ex);
                Response.End();
            }
        }
        // Ceiling division: 45 records at size 20 gives 45/20+1 = 3 pages, and 40 gives exactly 2.
        if (Int32.Parse(ViewState["RecordCount"].ToString()) % Int32.Parse(ViewState["PageSize"].ToString()) == 0)
        {
            ViewState["PageCount"] = Int32.Parse(ViewState["RecordCount"].ToString()) / Int32.Parse(ViewState["PageSize"].ToString());
        }
        else
        {
            ViewState["PageCount"] = Int32.Parse(ViewState["RecordCount"].ToString()) / Int32.Parse(ViewState["PageSize"].ToString()) + 1;
        }
        // If the current page is past the end, for example after a delete or a larger page size,
        // clamp it and bind again. The second pass has CurrentPage equal to PageCount, so it does
        // not recurse further. PageCount 0 is excluded so an empty list stays on page 1.
        if (Int32.Parse(ViewState["CurrentPage"].ToString()) > Int32.Parse(ViewState["PageCount"].ToString()) && Int32.Parse(ViewState["PageCount"].ToString()) != 0)
        {
            ViewState["CurrentPage"] = Int32.Parse(ViewState["PageCount"].ToString());
            this.BindList();
        }
        // Keeps the jump box in step with the page actually shown.
        txtToPageNo.Text = ViewState["CurrentPage"].ToString();
    }

    #endregion

}
