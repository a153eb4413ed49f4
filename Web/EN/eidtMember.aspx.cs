/*
 * Shows the member profile editing page from eidtMember.htm in the configured template folder,
 * filled with the signed-in member's data. Page_Load looks up the folder name on every request,
 * and Render uses it after first checking that Session["Member"] is set.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

public partial class CN_eidtMember : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // No IsPostBack check here, so the folder name is fetched again on every request,
        // postbacks included.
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
    protected override void Render(HtmlTextWriter writer)
    {
        // The sign-in check comes before any file access, so anonymous visitors only get the alert
        // and the template is never read.
        if (Session["Member"] == null)
        {
            writer.Write("<script>alert('please sign in!');history.go(-1);</script>");
            return ;
        }
        string templateContent = string.Empty;
        FileInfo f = new FileInfo(Server.MapPath("../Template/")
        + ViewState["TemplateEN"].ToString() + "/EN/eidtMember.htm");
        if (f.Exists)
        {
            StreamReader sr = new StreamReader(Server.MapPath("../Template/")
        + ViewState["TemplateEN"].ToString() + "/EN/eidtMember.htm");

            templateContent = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
        }
        else
        {
            //无法调入模板文件
            Response.Write("can't search template!");
            // Response.End aborts the request, so EditMemberAnalyse never runs on an empty
            // template.
            Response.End();
        }
        BLL.UIBLL uiBLL = new BLL.UIBLL(1);
        // The session value is passed as its string form; what it identifies is up to
        // EditMemberAnalyse.
        templateContent = uiBLL.EditMemberAnalyse(templateContent, Session["Member"].ToString());
        writer.Write(templateContent);
    }
}
