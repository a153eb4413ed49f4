/*
 * Renders the order-completion page from CN/OrderComplete.htm in the template folder that
 * Page_Load puts in view state on first load. No member check is made. Whenever the template
 * exists, something is written: with an OrderID query value, the template goes through
 * OrderCompleteAnalyse; otherwise the raw template text is sent.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

public partial class CN_OrderComplete : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            using (DA.UIDA da = new DA.UIDA())
            {
                try
                {
                    ViewState["TemplateCN"] = da.get_Template_Address(0);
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
        string fileText = string.Empty;
        string orderId="";
        System.IO.FileInfo file = new System.IO.FileInfo(Server.MapPath("../Template/") + ViewState["TemplateCN"].ToString() + "/CN/OrderComplete.htm");
        if (file.Exists)
        {
            System.IO.StreamReader sr = new System.IO.StreamReader(Server.MapPath("../Template/") + ViewState["TemplateCN"].ToString() + "/CN/OrderComplete.htm");
            fileText = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
        }
        else
        {
            Response.Write("找不到模版！");
            // Response.End stops here, so a missing template never reaches the writer below.
            Response.End();
        }
        BLL.UIBLL bll = new BLL.UIBLL(0);

        if (Request.QueryString["OrderID"] != null)
        {
            // Surrounding spaces are trimmed before OrderCompleteAnalyse sees the id; for example,
            // ' 123 ' becomes '123'.
            orderId = Request.QueryString["OrderID"].ToString().Trim();
            fileText = bll.OrderCompleteAnalyse(fileText, orderId);
        }
        // Without OrderID, this writes the unprocessed template, placeholders included.
        writer.Write(fileText);
    }
}
