/*
 * Shows the logged-in member's order list by replacing the page's normal output with an HTML
 * template. On first load the folder name for template 25 is read and kept in ViewState, so it is
 * still there on postback. Render then resolves the member's ID from the session user name and
 * loads FN/UserOrderList.htm from that folder under ../Template/. UIBLL fills the template for
 * that ID, and Render writes the result.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;

public partial class CN_UserOrderList : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            using (DA.UIDA uida = new DA.UIDA())
            {
                try
                {
                    this.ViewState["TemplateFN"] = uida.get_Template_Address(25);
                }
                catch (Exception ex)
                {
                    Response.Write(ex.Message);
                    Response.End();
                }
            }
                
        }
    }


    /// <summary>
    /// Render never calls the base implementation, so the .aspx markup is not emitted. Without a
    /// session member it returns before writing anything, which leaves the page body empty.
    /// </summary>
    protected override void Render(HtmlTextWriter writer)
    {

        int userID = 0;
        if (Session["Member"] == null)
        {
            userID = -1;
            return;
        }
        else
        {
            using (DA.CommanDA commanDA = new DA.CommanDA())
            {
                try
                {
                     userID = int.Parse(commanDA.DynamicSql("T_Member","ID","UserName","'" + Session["Member"].ToString().Replace("'", "''") + "'"));
                }
                catch (Exception ex)
                { 
                    Response.Write(ex.Message);
                    Response.End();
                }
            }            
        }

        string strHtml = string.Empty;

        // For a folder name T, the file read is ../Template/T/FN/UserOrderList.htm mapped to disk.
        // A missing file ends the response with a message.
        FileInfo file = new FileInfo(Server.MapPath("../Template/") + this.ViewState["TemplateFN"].ToString() + "/FN/UserOrderList.htm");
        StreamReader sr;
        if (file.Exists)
        {
            sr = new System.IO.StreamReader(Server.MapPath("../Template/") + this.ViewState["TemplateFN"].ToString() + "/FN/UserOrderList.htm");
            strHtml = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
        }
        else
        {
            Response.Write("找不到模版！");
            Response.End();
        }

        BLL.UIBLL ui = new BLL.UIBLL(25);
        strHtml = ui.UserOrderListAnalyse(strHtml, userID);

        writer.Write(strHtml); 

    }

}
