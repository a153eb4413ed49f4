/*
 * Renders the gBook page with paging. Page_Load keeps the template folder in ViewState on the
 * first request. Render loads FN/gBook.htm, reads Code, currentPage and ID from the query string,
 * checks access with BLL.MemberValid, and fills the template with UIBLL.gBookAnalyse. Nothing is
 * written when Code is missing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

public partial class CN_gBook : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.IsPostBack)
        {
            using (DA.UIDA ds = new DA.UIDA())
            {
                try
                {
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
        string Code = string.Empty;
        // Defaults when the query omits them: ?Code=x&currentPage=2 gives page 2 with ID 0.
        int CurrentPage = 1;
        int ID = 0;
        FileInfo fi1 = new FileInfo(Server.MapPath("../Template/") + ViewState["TemplateFN"].ToString() + @"/FN/gBook.htm");
        if (fi1.Exists)
        {
            StreamReader sr = new StreamReader(Server.MapPath("../Template/") + ViewState["TemplateFN"].ToString() + @"/FN/gBook.htm");
            HTMLSrc = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
        }
        else
        {
            // A missing template ends the response here rather than rendering empty markup.
            Response.Write("找不到模版！");
            Response.End();
        }
        BLL.UIBLL Stencil = new BLL.UIBLL(25);
        if (Request.QueryString["Code"] != null)
        {
            Code = Request.QueryString["Code"].ToString();
            if (Request.QueryString["currentPage"] != null)
            {
                try
                {
                    // A parse failure, e.g. currentPage=two, ends the response with the
                    // parameter-error message before any access check.
                    CurrentPage = Int32.Parse(Request.QueryString["currentPage"].ToString());
                }
                catch
                {
                    Response.Write("參數錯誤！");
                    Response.End();
                }
            }
            if (Request.QueryString["ID"] != null)
            {
                try
                {
                    // ID follows the same rule: it must be a whole number within the int range, or
                    // the response ends here.
                    ID = Int32.Parse(Request.QueryString["ID"].ToString());
                }
                catch
                {
                    Response.Write("參數錯誤！");
                    Response.End();
                }
            }
            BLL.MemberValid v = new BLL.MemberValid(Code,25);
            // True when no Member is in session, false otherwise. A false Valid result replaces
            // the page with a "please log in first" alert that goes back one page.
            bool IsV = true;
            if (Session["Member"] == null)
            {
                IsV = true;
            }
            else 
            {
                IsV = false;
            }
            if (v.Valid(IsV))
            {
            HTMLSrc = Stencil.gBookAnalyse(HTMLSrc, Code, CurrentPage, ID);
            }
            else 
            {
                HTMLSrc = "<script>alert('請先登錄!');history.go(-1);</script>";
            }
            writer.Write(HTMLSrc);
        }
    }
}
