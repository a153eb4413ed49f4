/*
 * Renders one downloadable item from ../Template/{folder}/FN/DownloadInfo.htm. When Code and ID
 * are both in the query string and BLL.MemberValid accepts the request, UIBLL.LoadInfoAnalyse
 * fills the template for that item. The folder name comes through ViewState from Page_Load, which
 * the page life cycle runs before Render.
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
using DA;
using BLL;

public partial class CN_DownloadInfo : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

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
        string Code = string.Empty;
        int infoID = 0;

        FileInfo fi = new FileInfo(Server.MapPath("../Template/") + ViewState["TemplateFN"].ToString() + "/FN/DownloadInfo.htm");
        if (fi.Exists)
        {
            StreamReader sr = new StreamReader(Server.MapPath("../Template/") + ViewState["TemplateFN"].ToString() + "/FN/DownloadInfo.htm");
            contentString = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
        }
        else
        {
            // Response.End stops the request, so the later steps never run on an empty template.
            Response.Write("找不到模版！");
            Response.End();
        }

        BLL.UIBLL bll = new BLL.UIBLL(25);

        // If either parameter is missing, nothing is written and the response is empty.
        if (Request.QueryString["Code"] != null && Request.QueryString["ID"] != null)
        {
            Code = Request.QueryString["Code"].ToString();

            try
            {
                // A non-numeric ID such as "abc" makes int.Parse throw, and the request ends with
                // a parameter-error message.
                infoID = int.Parse(Request.QueryString["ID"].ToString());
            }
            catch
            {
                Response.Write("參數錯誤!");
                Response.End();
            }

            BLL.MemberValid mv = new BLL.MemberValid(Code, 25);

            bool isLogin = true;

            // isLogin is true when no member is stored in session and false when one is;
            // MemberValid.Valid decides with that flag and the Code.
            if (Session["Member"] == null)
            {
                isLogin = true;
            }
            else
            {
                isLogin = false;
            }
            if (mv.Valid(isLogin))
            {
                contentString = bll.LoadInfoAnalyse(contentString, infoID, Code);
            }
            else
            {
                contentString = "<script>alert('請先登錄');history.go(-1);</script>";
            }
            writer.Write(contentString);
        }
    }
}
