/*
 * Builds the checkout page from the buy.htm template instead of the page's own markup. Page_Load
 * finds the template folder once and keeps it in ViewState. Render reads the file from that folder
 * and fills it from the cart DataTable in Session["bag"] through UIBLL.BuyAnalyse.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

public partial class CN_Buy : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            using (DA.UIDA uida = new DA.UIDA())
            {
                try
                {
                    // Only the first request looks this up; on postbacks ViewState restores the
                    // value, and Render needs it to build the template path.
                    ViewState["TemplateEN"] = uida.get_Template_Address(1);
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
    /// base.Render is never called, so controls declared in the .aspx are not output; the response
    /// is only the template text written here.
    /// </summary>
    protected override void Render(HtmlTextWriter writer)
    {
        
        string templateContent = string.Empty;
        FileInfo f = new FileInfo(Server.MapPath("../Template/")
        + ViewState["TemplateEN"].ToString() + "/EN/buy.htm");
        if (f.Exists)
        {
            StreamReader sr = new StreamReader(Server.MapPath("../Template/")
        + ViewState["TemplateEN"].ToString() + "/EN/buy.htm");

            templateContent = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
            BLL.UIBLL uiBLL = new BLL.UIBLL(1);
            if (Session["bag"] != null)
            {
                DataTable dt = new DataTable();
                // Session["bag"] must hold a DataTable, or this cast throws.
                dt = (DataTable)Session["bag"];
                templateContent = uiBLL.BuyAnalyse(templateContent,dt);
            }
            else
            {
                // With no cart, the template is replaced by a script that alerts and sends the
                // browser to Default.aspx.
                templateContent = "<script>alert('Cart is empty!');location.href='Default.aspx';</script>";
            }
            writer.Write(templateContent);
        }
        else
        {
            //无法调入模板文件
            Response.Write("can't search template!");
            Response.End();
        }
        
    }
}
