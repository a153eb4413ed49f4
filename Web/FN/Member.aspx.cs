/*
 * Renders the member page from the template folder chosen on the first request. Render reads
 * FN/Member.htm, passes it through UIBLL.MemberAnalyse and writes the result. Unlike the other
 * template pages here, it reads no query values and does no session check before rendering.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

public partial class CN_Member : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.IsPostBack)
        {
            using (DA.UIDA ds = new DA.UIDA())
            {
                try
                {
                    // ViewState keeps the folder name for postbacks, since Render always reads it.
                    ViewState["TemplateFN"] = ds.get_Template_Address(25);
                }
                catch (Exception err)
                {
                    Response.Write(err.Message);
                    Response.End();
                }
            }
        }
    }
    protected override void Render(HtmlTextWriter writer)
    {
        //Output HTML
        string HTMLSrc = string.Empty;
        FileInfo fi1 = new FileInfo(Server.MapPath("../Template/") + ViewState["TemplateFN"].ToString() + @"/FN/Member.htm");
        // When the template is missing, the not-found message is written and the response ends
        // instead of rendering.
        if (fi1.Exists)
        {
            StreamReader sr = new StreamReader(Server.MapPath("../Template/") + ViewState["TemplateFN"].ToString() + @"/FN/Member.htm");
            HTMLSrc = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
            BLL.UIBLL Stencil = new BLL.UIBLL(25);
            HTMLSrc = Stencil.MemberAnalyse(HTMLSrc);
            writer.Write(HTMLSrc);
        }
        else
        {
            Response.Write("找不到模版！");
            Response.End();
        }
    }
}
