/*
 * Shows the change-password form. Render first requires a member in session, then reads
 * ../Template/{folder}/FN/editPass.htm and writes it through UIBLL.EditPassAnalyse.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using Comman;
using BLL;
using DA;

public partial class CN_editPass : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Unlike the other pages, the folder lookup runs on every request, postbacks included.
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

    protected override void Render(HtmlTextWriter writer)
    {
        // With no logged-in member, a login-required alert is written and Render returns before
        // any file access.
        if (Session["Member"] == null)
        {
            writer.Write("<script>alert('請先登錄！');history.go(-1);</script>");
            return;
        }
        string contentString = string.Empty;

        FileInfo fi = new FileInfo(Server.MapPath("../Template/") + ViewState["TemplateFN"].ToString() + "/FN/editPass.htm");
        if (fi.Exists)
        {
            StreamReader sr = new StreamReader(Server.MapPath("../Template/") + ViewState["TemplateFN"].ToString() + "/FN/editPass.htm");
            contentString = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
        }
        else
        {
            Response.Write("找不到模版！");
            // Response.End stops the request, so EditPassAnalyse never sees an empty template.
            Response.End();
        }

        BLL.UIBLL bll = new BLL.UIBLL(25);

        contentString = bll.EditPassAnalyse(contentString);

        writer.Write(contentString);
    }
}
