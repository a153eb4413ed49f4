/*
 * Renders the order-complete page from OrderComplete.htm, filled in for the order named by the
 * OrderID query value. Page_Load stores the template folder name in ViewState on the first
 * request, and Render reads it to locate the file.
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

public partial class CN_OrderComplete : System.Web.UI.Page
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
        string orderID = "";

        #region 模版解析
        FileInfo fileInfo = new FileInfo(Server.MapPath("../Template/") + ViewState["TemplateEN"].ToString() + "/EN/OrderComplete.htm");
        if (fileInfo.Exists)
        {
            StreamReader sr = new StreamReader(Server.MapPath("../Template/") +
                                                ViewState["TemplateEN"].ToString() + "/EN/OrderComplete.htm");
            htmlCode = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
        }
        else
        {
            // Response.End stops the request, so no empty template reaches OrderCompleteAnalyse.
            Response.Write("can't search template!");
            Response.End();
        }
        #endregion
        UIBLL bLL = new UIBLL(1);

        if (Request.QueryString["OrderID"] != null)
        {
            // The ID is trimmed and passed on as text; without OrderID the raw template is written
            // unchanged.
            orderID = Request.QueryString["OrderID"].ToString().Trim();
            htmlCode = bLL.OrderCompleteAnalyse(htmlCode, orderID);
        }

        writer.Write(htmlCode);
    }
}
