/*
 * Renders a single English download entry from DownloadInfo.htm in the template folder that
 * Page_Load saves. Render loads the template, and when both Code and ID query values are present
 * it parses ID. It then checks access through MemberValid, with a guest flag taken from the Member
 * session value. It writes either the page filled by LoadInfoAnalyse or a sign-in alert script. A
 * missing template ends the response with an error text, and a missing Code or ID leaves the
 * output empty.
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
using Comman;

public partial class CN_DownloadInfo : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            using (UIDA ui = new UIDA())
            {
                try
                {
                    // Saved on the first request so every later Render, including those on
                    // postbacks, resolves the same template folder.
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
    //保护方法：页面生命周期的下载内容
    protected override void Render(HtmlTextWriter writer)
    {
        string htmlContent = string.Empty;
        string code = string.Empty;
        int infoID = 0;
        FileInfo fi = new FileInfo(Server.MapPath("../Template/") + this.ViewState["TemplateEN"].ToString() + "/EN/DownloadInfo.htm");
        if (fi.Exists)
        {
            StreamReader read = new StreamReader(Server.MapPath("../Template/") + this.ViewState["TemplateEN"].ToString() + "/EN/DownloadInfo.htm");
            htmlContent = read.ReadToEnd();
            read.Close();
            read.Dispose();
        }
        else
        {
            Response.Write("can't search template!");
            Response.End();
        }


        UIBLL entity = new UIBLL(1);
        //因为WriteFile的时候包含"<"，会影响到js的normal模式下的分析（如img标签等），所以直接写回处理过的页面
        if (Request.QueryString["Code"] != null && Request.QueryString["ID"] != null)
        {
            code = Request.QueryString["Code"].ToString();
            try
            {
                // An ID such as "12x" fails int.Parse and stops the response with an error text
                // before any content is loaded.
                infoID = int.Parse(Request.QueryString["ID"].ToString());
            }
            catch
            {
                Response.Write("parameter is wrong!");
                Response.End();
            }

            // The argument 1 matches the value given to UIBLL and get_Template_Address on this
            // page.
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
            // LoadInfoAnalyse receives the raw template, the parsed ID and the code, and only its
            // returned HTML goes to the writer.
            if (mv.Valid(isGuest))
                htmlContent = entity.LoadInfoAnalyse(htmlContent, infoID, code);
            else
                htmlContent = "<script>alert('please sign in!');history.go(-1);</script>";


            writer.Write(htmlContent);

        }



    }
}
