/*
 * Renders an order's page for the English site from a file template. On first load Page_Load
 * stores the template folder name returned by get_Template_Address(1) in ViewState. Render then
 * reads ../Template/{that name}/EN/OrderList.htm, passes its text and the filtered orderID query
 * value to UIBLL.OrderListAnalyse, and writes the result as the whole response. Render therefore
 * relies on ViewState["TemplateEN"] having been set by Page_Load, either on this request or on an
 * earlier one and carried forward in view state.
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
using BLL;
using Comman;

public partial class CN_OrderList : System.Web.UI.Page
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
                    // If this lookup fails, the response ends with the exception text, so Render
                    // is never reached without a template name.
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
        #region 模版解析
        FileInfo fileInfo = new FileInfo(Server.MapPath("../Template/") + ViewState["TemplateEN"].ToString() + "/EN/OrderList.htm");
        // If the template file is missing, the response ends with a plain message rather than an
        // empty page.
        if (fileInfo.Exists)
        {
            StreamReader sr = new StreamReader(Server.MapPath("../Template/") +
                                                ViewState["TemplateEN"].ToString() + "/EN/OrderList.htm");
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

        if (Request.QueryString["orderID"] != null)
        {
            string orderID = strValid.strfiller(Request.QueryString["orderID"].ToString());

            using (CommanDA cda = new CommanDA())
            {
                try
                {
                    long orderNo;
                    // The statement is built only when the filtered ID parses as a long, so only
                    // the numeric value is concatenated. For example, "123" runs the query with
                    // 123, while "ABC" skips it.
                    if (long.TryParse(orderID, out orderNo))
                    {
                        cda.DynamicSql("select * from T_order where orderID = " + orderNo);
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                // The template analysis still runs with the filtered string ID, even when that ID
                // is not numeric.
                htmlCode = bLL.OrderListAnalyse(htmlCode, orderID);
            }
           
        }
        else
        {
	        // Without an orderID the template output is discarded, and the page only shows an
	        // alert and steps back in history.
	        htmlCode = "<script>alert('Please enter your order no.!');history.go(-1);</script>";
        }

        writer.Write(htmlCode);
    }
}
