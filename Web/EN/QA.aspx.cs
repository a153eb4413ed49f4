/*
 * Renders a paged question-and-answer list for a menu Code from QA.htm in the configured template
 * folder. Page_Load keeps the folder name in ViewState under the key TemplateCN, and Render reads
 * the same key back. Render takes Code and an optional currentPage from the query string and
 * checks membership through MemberValid. It then writes either UIBLL.QAAnalyse's output or a
 * sign-in alert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

public partial class CN_QA : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            using (DA.UIDA uida = new DA.UIDA())
            {
                try
                {
                    // The key here must match the one Render reads; the value is stored only on
                    // the first request and comes back from ViewState on postbacks.
                    ViewState["TemplateCN"] = uida.get_Template_Address(1);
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
    /// base.Render is not called, so only the template text written below is sent.
    /// </summary>
    protected override void Render(HtmlTextWriter writer)
    {

        string templateContent = string.Empty;
        string code = string.Empty;
        // Defaults to the first page when currentPage is absent.
        int curPage = 1;
        FileInfo f = new FileInfo(Server.MapPath("../Template/")
        + ViewState["TemplateCN"].ToString() + "/EN/QA.htm");
        if (f.Exists)
        {
            StreamReader sr = new StreamReader(Server.MapPath("../Template/")
        + ViewState["TemplateCN"].ToString() + "/EN/QA.htm");

            templateContent = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
        }
        else
        {
            //无法调入模板文件
            Response.Write("can't search template!");
            // Response.End aborts the request, so processing stops when the template file is
            // missing.
            Response.End();
        }
        BLL.UIBLL uiBLL = new BLL.UIBLL(1);
        if (Request.QueryString["Code"] != null)
        {
            code = Request.QueryString["Code"].ToString();
            if (Request.QueryString["currentPage"] != null)
            {
                try
                {
                    // Non-numeric or overflowing values throw and end the request with an error
                    // message.
                    curPage = int.Parse(Request.QueryString["currentPage"].ToString());
                }
                catch
                {
                    //参数不合法
                    Response.Write("parameter is wrong!");
                    Response.End();
                }
            }
            BLL.MemberValid member = new BLL.MemberValid(code, 1);
            // The flag is true when Session["Member"] is null and false when a member is stored.
            bool ok = true;
            //判断是否会员组
            if (Session["Member"] == null)
            {
                ok = true;
            }
            else
            {
                ok = false;
            }
            if (member.Valid(ok))
            {
                templateContent = uiBLL.QAAnalyse(templateContent, code , curPage);
            }
            else
            {
                // A failed check writes an alert that sends the browser back one page.
                templateContent = "<script>alert('please sign in!');history.go(-1);</script>";
            }
            // No Code means nothing is written at all.
            writer.Write(templateContent);
        }
    }

}
