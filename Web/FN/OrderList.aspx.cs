/*
 * Shows one order chosen by the orderID query value. Render reads
 * ../Template/{folder}/FN/OrderList.htm, with the folder name Page_Load kept in ViewState, and
 * fills it through UIBLL.OrderListAnalyse. A request without orderID gets an alert script instead
 * of the template.
 */
using System;
using System.Data;
using System.Linq;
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

public partial class CN_OrderList : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The folder is looked up only on the first GET; postbacks rely on ViewState restoring it.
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

        FileInfo fi = new FileInfo(Server.MapPath("../Template/") + ViewState["TemplateFN"].ToString() + "/FN/OrderList.htm");
        if (fi.Exists)
        {
            StreamReader sr = new StreamReader(Server.MapPath("../Template/") + ViewState["TemplateFN"].ToString() + "/FN/OrderList.htm");
            contentString = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
        }
        else
        {
            Response.Write("找不到模版！");
            // Response.End stops the request here, before the template would be filled.
            Response.End();
        }

        BLL.UIBLL bll = new BLL.UIBLL(25);

        if (Request.QueryString["orderID"] != null)
        {
            // The orderID passes through strValid.strfiller first, and that filtered value is what
            // OrderListAnalyse receives.
            string orderID = strValid.strfiller(Request.QueryString["orderID"].ToString());
            using (CommanDA dao = new CommanDA())
            {
                DataSet ds = new DataSet();
                try
                {                    
                        dao.DynamicSql("select * from T_order where orderID = '" + orderID.Replace("'", "''") + "'");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                contentString = bll.OrderListAnalyse(contentString, orderID);
            }
        }
        else
        {
            // The alert replaces the template entirely and sends the browser one page back.
            contentString = "<script>alert('請輸入訂單號！');history.go(-1);</script>";
        }

        writer.Write(contentString);
    }

}
