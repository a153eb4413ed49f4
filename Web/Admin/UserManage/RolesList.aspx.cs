/*
 * Lists admin roles in gvRoleList for users who hold permission 4, and lets them delete one.
 * Get_T_AdminRole binds CommanDA.Get_T_AdminRole(0) on the first load. RowDataBound numbers and
 * decorates each row. RowCommand handles the "del" command: it calls Roles.del_T_AdminRole, logs
 * the deletion and alerts the result, then sends the browser back to this page.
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

public partial class Admin_UserManage_RolesList : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");
        }
        PageBegin(4);//权限
        if (!Page.IsPostBack)
        {
            Get_T_AdminRole();
        }
    }

    //取得角色管理集合
    public void Get_T_AdminRole()
    {
        CommanDA cd = new CommanDA();
        gvRoleList.DataSource = cd.Get_T_AdminRole(0);
        gvRoleList.DataBind();
    }
    protected void gvRoleList_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Cell 0 shows a 1-based sequence number, so RowIndex 0 displays as 1.
            int i = e.Row.RowIndex + 1;
            e.Row.Cells[0].Text = i.ToString();
            // The first data row gets neither the delete button nor the HL link, so that role
            // can't be deleted or edited from this list. Every other delete button asks for
            // confirmation first.
            if (e.Row.RowIndex == 0)
            {
                ((LinkButton)e.Row.FindControl("delLB")).Visible = false;
                ((HyperLink)e.Row.FindControl("HL")).Visible = false;
            }
            else
            {
                ((LinkButton)e.Row.FindControl("delLB")).Attributes.Add("onclick", "return confirm('确定要删除吗?')");
            }
            // The row's previous background is kept in the page-global currentcolor so that
            // mouseout can restore it.
            e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#f4faff';");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");
        }
    }
    protected void gvRoleList_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        switch (e.CommandName)
        {
            case "del":
                int flag = 0;
                DA.Roles r = new DA.Roles();
                // The delete button's CommandArgument must carry the role ID as an integer string;
                // int.Parse throws otherwise.
                int id = int.Parse(e.CommandArgument.ToString());
                try
                {
                    flag = r.del_T_AdminRole(true, id);
                }
                catch (Exception E)
                {
                    Response.Write(E.Message);
                    Response.End();
                }
                // A positive count from del_T_AdminRole means success. Anything else is reported
                // as failure, with a message asking that the role's users be deleted first.
                if (flag > 0)
                {
                    WriteOpt("删除角色,角色ID是：" + id);
                    Comman.JScript.Alert("删除成功!", "RolesList.aspx");
                }
                else
                {
                    Comman.JScript.Alert("删除失败!\\n请先删除该角色下面的所有用户!", "RolesList.aspx");
                }
                break;
            default:
                break;
        }
    }
}
