/*
 * Builds the English feedback page from Feedback.htm in the active template folder, which
 * Page_Load looks up once and keeps in view state. Render reads the template and ends the response
 * if it is absent. When a Code query value exists, Render passes it to MemberValid and calls Valid
 * with the guest flag from the Member session value. A valid result gets its HTML from
 * FeedbackAnalyse; otherwise a script alerts and returns to the previous page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using BLL;
using DA;

public partial class CN_Feedback : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            using (UIDA ui = new UIDA())
            {
                try
                {
                    // The argument 1 matches the value passed to UIBLL and MemberValid in Render.
                    this.ViewState["TemplateEN"] = ui.get_Template_Address(1);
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
        string htmlContent = string.Empty;
        string code = string.Empty;
        FileInfo fi = new FileInfo(Server.MapPath("../Template/") + this.ViewState["TemplateEN"].ToString() + "/EN/Feedback.htm");
        if (fi.Exists)
        {
            StreamReader read = new StreamReader(Server.MapPath("../Template/") + this.ViewState["TemplateEN"].ToString() + "/EN/Feedback.htm");
            htmlContent = read.ReadToEnd();
            read.Close();
            read.Dispose();
        }
        else
        {
            // The response ends here, so FeedbackAnalyse never receives an empty template.
            Response.Write("can't search template!");
            Response.End();
        }
        UIBLL entity = new UIBLL(1);
        // Without a Code value no HTML is written at all, because Render replaces the default
        // rendering.
        if (Request.QueryString["Code"] != null)
        {
            code = Request.QueryString["Code"].ToString();

            MemberValid mv = new MemberValid(code, 1);
            bool isGuest = true;
            if (Session["Member"] == null)
            {
                isGuest = true;
            }
            else
            {
                isGuest = false;
            }
            // On a failed check the template content is discarded and only the alert script is
            // sent.
            if (mv.Valid(isGuest))
                htmlContent = entity.FeedbackAnalyse(htmlContent, code);
            else
                htmlContent = "<script>alert('please sign in!');history.go(-1);</script>";

            writer.Write(htmlContent);

        }


    }



}
