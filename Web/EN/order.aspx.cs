/*
 * Renders the order form from Order.htm when a shopping cart is in Session. The signed-in member's
 * name, if any, is passed to UIBLL.OrderAnalyse. Page_Load keeps the template folder name in
 * ViewState on the first request so Render can build the path.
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
using BLL;
using DA;

public partial class CN_order : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            #region
            using (UIDA lDA = new UIDA())
            {
                try
                {
                    ViewState["TemplateEN"] = lDA.get_Template_Address(1);
                }
                catch (Exception ex)
                {
                    Response.Write(ex.Message);
                    Response.End();
                }
            }
            #endregion
        }
    }

    protected override void Render(HtmlTextWriter writer)
    {
        string htmlCode = string.Empty;
        // Stays empty for a guest, so OrderAnalyse receives "" rather than null when no member is
        // signed in.
        string Member = "";

        #region 模版解析
        FileInfo fileInfo = new FileInfo(Server.MapPath("../Template/") + ViewState["TemplateEN"].ToString() + "/EN/Order.htm");
        if (fileInfo.Exists)
        {
            StreamReader sr = new StreamReader(Server.MapPath("../Template/") +
                                                ViewState["TemplateEN"].ToString() + "/EN/Order.htm");
            htmlCode = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
        }
        else
        {
            Response.Write("can't search template!");
            Response.End();
        }
        #endregion
        UIBLL bLL = new UIBLL(1);
        // Only the presence of a bag in Session is checked; without one the template is replaced
        // by a script that alerts and steps back one page.
        if (Session["bag"] == null)
        {
            htmlCode = "<script>alert('Cart is empty!');history.go(-1);</script>";
        }
        else
        {
            if (Session["Member"] != null)
            {
                Member = Session["Member"].ToString();
            }
            htmlCode = bLL.OrderAnalyse(htmlCode, Member);
        }
        writer.Write(htmlCode);
    }
}
