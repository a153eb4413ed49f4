/*
 * Renders the change-password page for a signed-in member from editPass.htm, filled in by
 * UIBLL.EditPassAnalyse. Page_Load looks up the template folder on every request, not only the
 * first, and stores it in ViewState for Render.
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
using DA;
using BLL;

public partial class CN_editPass : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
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

    protected override void Render(HtmlTextWriter writer)
    {
        // A visitor with no member in Session gets only a sign-in script, and the template is
        // never read.
        if (Session["Member"] == null)
        {
            writer.Write("<script>alert('please sign in!');history.go(-1);</script>");
        }
        else
        {
            string htmlCode = string.Empty;
            #region 模版解析
            FileInfo fileInfo = new FileInfo(Server.MapPath("../Template/") + ViewState["TemplateEN"].ToString() + "/EN/editPass.htm");
            if (fileInfo.Exists)
            {
                StreamReader sr = new StreamReader(Server.MapPath("../Template/") +
                                                    ViewState["TemplateEN"].ToString() + "/EN/editPass.htm");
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
            // EditPassAnalyse receives only the template text; it gets no member name from this
            // page.
            htmlCode = bLL.EditPassAnalyse(htmlCode);
            writer.Write(htmlCode);
        }
    }
}
