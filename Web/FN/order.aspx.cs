/*
 * Shows the order form for the session shopping bag. Render reads
 * ../Template/{folder}/FN/Order.htm, with the folder name Page_Load keeps in ViewState, and fills
 * it through UIBLL.OrderAnalyse.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using DA;
using Comman;
using BLL;

public partial class CN_order : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!this.Page.IsPostBack)
        {
            using (UIDA dao = new UIDA())
            {
                try
                {
                    ViewState["TemplateFN"] = dao.get_Template_Address(25);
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
        string contentString = string.Empty;
        string Code = "";

        FileInfo fi = new FileInfo(Server.MapPath("../Template/") + ViewState["TemplateFN"].ToString() + "/FN/Order.htm");
        if (fi.Exists)
        {
            StreamReader sr = new StreamReader(Server.MapPath("../Template/") + ViewState["TemplateFN"].ToString() + "/FN/Order.htm");
            contentString = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
        }
        else
        {
            Response.Write("找不到模版！");
            // Response.End stops the request before the bag is checked.
            Response.End();
        }

        BLL.UIBLL bll = new BLL.UIBLL(25);
        // With no bag in session, an empty-cart alert that sends the browser back replaces the
        // template.
        if (Session["bag"] == null)
        {
            contentString = "<script>alert('購物車為空！');history.go(-1);</script>";
        }
        else
        {
            // A logged-in member's name is passed as Code; without a member, an empty string is
            // passed.
            if (Session["Member"] != null)
            {
                Code = Session["Member"].ToString();
            }
            contentString = bll.OrderAnalyse(contentString, Code);
        }
        writer.Write(contentString);
    }

}
