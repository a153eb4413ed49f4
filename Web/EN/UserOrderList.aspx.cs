/*
 * Renders the signed-in member's order list from a file template. Page_Load stores the template
 * folder name from get_Template_Address(1) in ViewState. Render then resolves the member's numeric
 * ID from the user name in Session["Member"], loads ../Template/{name}/EN/UserOrderList.htm, and
 * lets UIBLL.UserOrderListAnalyse fill it for that ID.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using Comman;
using DA;
using BLL;

public partial class CN_UserOrderList : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            using (UIDA ui = new UIDA())
            {
                try
                {
                    this.ViewState["TemplateEN"] = ui.get_Template_Address(1);
                }
                catch (Exception ex)
                {
                    Response.Write(ex.Message);
                    Response.End();
                }
            }
        }


    }
    protected override void Render(HtmlTextWriter writer)
    {
        //查询是否具有查看订单列表列的权限
        int memberID = 0;
        // Without a member session Render returns before writing anything, so the response has no
        // page body at all.
        if (Session["Member"] == null)
        {
            memberID = -1;
            return;
        }
        else
        {
            using (CommanDA da = new CommanDA())
            {
                try
                {
                    // Single quotes in the user name are doubled because the name sits inside a
                    // quoted SQL literal. A non-numeric result makes int.Parse throw, and the
                    // response then ends with the exception message.
                    memberID = int.Parse(da.DynamicSql("T_Member", "ID", "UserName", "'" + Session["Member"].ToString().Replace("'", "''") + "'"));
                }
                catch (Exception ex)
                {
                    Response.Write(ex.Message);
                    Response.End();
                }
            }
        }

        string htmlContent = string.Empty;
        FileInfo fi = new FileInfo(Server.MapPath("../Template/") + this.ViewState["TemplateEN"].ToString() + "/EN/UserOrderList.htm");
        // If the template file is missing, the response ends with a fixed message.
        if (fi.Exists)
        {
            StreamReader read = new StreamReader(Server.MapPath("../Template/") + this.ViewState["TemplateEN"].ToString() + "/EN/UserOrderList.htm");
            htmlContent = read.ReadToEnd();
            read.Close();
            read.Dispose();
        }
        else
        {
            Response.Write("can't search template!");
            Response.End();
        }


        UIBLL entity = new UIBLL(1);
        htmlContent = entity.UserOrderListAnalyse(htmlContent, memberID);



        writer.Write(htmlContent);
    }


}
