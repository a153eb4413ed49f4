/*
 * Shows the outcome page after a vote by filling VoteReturn.htm from the configured template
 * folder. Page_Load keeps the folder name in ViewState, and Render passes the template, the fixed
 * code "0000" and a vote ID from the query string to UIBLL.VoteAnalyse. Unlike the list pages, it
 * makes no membership check and always writes the result.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

public partial class CN_VoteReturn : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            using (DA.UIDA uida = new DA.UIDA())
            {
                try
                {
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
    /// The output is only the analysed template; base.Render is not called.
    /// </summary>
    protected override void Render(HtmlTextWriter writer)
    {

        string templateContent = string.Empty;
        // Remains 0 when no ID is in the query string, and 0 is then passed to VoteAnalyse.
        int ID = 0;
        FileInfo f = new FileInfo(Server.MapPath("../Template/")
        + ViewState["TemplateEN"].ToString() + "/EN/VoteReturn.htm");
        if (f.Exists)
        {
            StreamReader sr = new StreamReader(Server.MapPath("../Template/")
        + ViewState["TemplateEN"].ToString() + "/EN/VoteReturn.htm");

            templateContent = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
        }
        else
        {
            //无法调入模板文件
            Response.Write("can't search template!");
            // Response.End aborts the request here, so VoteAnalyse never receives an empty
            // template.
            Response.End();
        }
        BLL.UIBLL uiBLL = new BLL.UIBLL(1);
        if (Request.QueryString["ID"] != null)
        {
            try
            {
                // A non-numeric ID throws and ends the request with an error message.
                ID = int.Parse(Request.QueryString["ID"].ToString());
            }
            catch
            {
                //参数不合法
                Response.Write("parameter is wrong!");
                Response.End();
            }
        }
        templateContent = uiBLL.VoteAnalyse(templateContent, "0000", ID);
        writer.Write(templateContent);
    }
}
