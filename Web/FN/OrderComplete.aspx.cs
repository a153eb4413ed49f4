/*
 * Shows the order-complete page. Render reads ../Template/{folder}/FN/OrderComplete.htm, using the
 * folder name Page_Load saved in ViewState, and fills it through UIBLL.OrderCompleteAnalyse for
 * the OrderID in the query string.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using DA;
using Comman;
using BLL;

public partial class CN_OrderComplete : System.Web.UI.Page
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
        string OrderID = "";
        FileInfo fi = new FileInfo(Server.MapPath("../Template/") + ViewState["TemplateFN"].ToString() + "/FN/OrderComplete.htm");
        if (fi.Exists)
        {
            StreamReader sr = new StreamReader(Server.MapPath("../Template/") + ViewState["TemplateFN"].ToString() + "/FN/OrderComplete.htm");
            contentString = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
        }
        else
        {
            Response.Write("找不到模版！");
            // Response.End stops the request before anything else is written.
            Response.End();
        }

        BLL.UIBLL bll = new BLL.UIBLL(25);

        // Without an OrderID, the template is still written, but OrderCompleteAnalyse has not
        // filled it.
        if (Request.QueryString["OrderID"] != null)
        {
            // Surrounding spaces are trimmed, so " 123 " is passed as "123".
            OrderID = Request.QueryString["OrderID"].ToString().Trim();
            contentString = bll.OrderCompleteAnalyse(contentString,OrderID);
        }

        writer.Write(contentString);
    }
}
