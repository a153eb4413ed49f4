/*
 * Lists the system's admin users in a GridView and handles deleting them. Page_Load sends a
 * visitor without a Session "uID" to the login page and calls PageBegin(5). It binds the grid only
 * on the first request. RowDataBound numbers each row, turns the lock flag into 是/否 and hides the
 * action controls on the first row. RowCommand handles "del" by calling del_T_AdminUser, logging
 * the deleted ID through WriteOpt and alerting back to this page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

using DA;

public partial class Admin_UserManage_UserList : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.Redirect with one argument ends the response, so nothing below runs for a
        // visitor without a session ID.
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");
        }
        base.PageBegin(5);
        if (!Page.IsPostBack)
        {
            Get_T_AdminUser();
        }
    }
    //查询系统用户信息
    protected void Get_T_AdminUser()
    {
        CommanDA da = new CommanDA();
        DataView dv = new DataView();
        try
        {
            // If loading or binding throws, the exception message is written to the page and the
            // request ends.
            gvUserList.DataSource = da.Get_T_AdminUser(0);
            gvUserList.DataBind();
        }
        catch (Exception ex)
        {
            Response.Write(ex.Message); Response.End();
        }
    }
    protected void gvUserList_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            int iRow = e.Row.RowIndex + 1;
            // Row numbers are 1-based: RowIndex 0 shows "1.".
            e.Row.Cells[0].Text = iRow.ToString() + ".";
            // The label holds the bound flag as text; only the exact string "False" becomes 否, and
            // anything else, including an empty value, becomes 是.
            if (((Label)e.Row.FindControl("lblisLock")).Text == "False")
            {
                ((Label)e.Row.FindControl("lblisLock")).Text = "否";
            }
            else
            {
                ((Label)e.Row.FindControl("lblisLock")).Text = "是";
            }
            //删除
            ((LinkButton)e.Row.FindControl("LBdel")).Attributes.Add("onclick", "return confirm('确定要删除吗?');");
            // The first displayed row loses its delete button and both hyperlinks.
            if (e.Row.RowIndex == 0)
            {
                ((LinkButton)e.Row.FindControl("LBdel")).Visible = false;
                ((HyperLink)e.Row.FindControl("HL")).Visible = false;
                ((HyperLink)e.Row.FindControl("HL2")).Visible = false;
            }
            // The earlier background is kept in the script variable currentcolor so that
            // onmouseout can restore it.
            e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#f4faff';");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");
        }
    }
    //删除成功后 提示用户 并更新GridView
    protected void gvUserList_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        switch (e.CommandName)
        {
            case "del":
                User us = new User();
                // CommandArgument must be integer text; int.Parse throws otherwise.
                int id = int.Parse(e.CommandArgument.ToString());
                int r = 0;
                try
                {
                    r = us.del_T_AdminUser(true, id);//逻辑删除
                }
                catch (Exception ex)
                {
                    Response.Write(ex.Message); Response.End();
                }
                // A result of 0 counts as failure, and in that case nothing is logged.
                if (r == 0)
                {
                    Comman.JScript.Alert("删除失败!", "UserList.aspx");
                    return;
                }
                base.WriteOpt("删除用户ID是：" + id);
                Comman.JScript.Alert("删除成功!", "UserList.aspx");
                break;
            default: break;
        }
    }
}
