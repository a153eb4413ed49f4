/*
 * Renders a download-detail page from CN/DownloadInfo.htm in the template folder that Page_Load
 * stores in view state on first load. Render loads the template, then acts only when both Code and
 * ID are in the query string. It checks access through MemberValid and either fills the template
 * with LoadInfoAnalyse or replaces it with a script that alerts and steps back in the browser
 * history. Without both parameters, nothing is written.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.IO;

public partial class CN_DownloadInfo : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            using (DA.UIDA da = new DA.UIDA())
            {
                try
                {
                    ViewState["TemplateCN"] = da.get_Template_Address(0);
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
        string fileText = string.Empty;
        string code = string.Empty;
        int id = 0;

        System.IO.FileInfo file = new System.IO.FileInfo(Server.MapPath("../Template/") + ViewState["TemplateCN"].ToString() + "/CN/DownloadInfo.htm");
        if (file.Exists)
        {
            System.IO.StreamReader sr = new System.IO.StreamReader(Server.MapPath("../Template/") + ViewState["TemplateCN"].ToString() + "/CN/DownloadInfo.htm");
            fileText = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
        }
        else
        {
            Response.Write("找不到模版！");
            // Response.End stops the request here, so the later steps never run with an empty
            // template.
            Response.End();
        }

        BLL.UIBLL bll = new BLL.UIBLL(0);
        if (Request.QueryString["Code"] != null && Request.QueryString["ID"] != null)
        {
            code = Request.QueryString["Code"].ToString();
            try
            {
                // A non-numeric or out-of-range ID, such as ID=abc, lands in the catch, which
                // writes the message and ends the response.
                id = int.Parse(Request.QueryString["ID"].ToString());
            }
            catch
            {
                Response.Write("参数错误!");
                Response.End();
            }

            BLL.MemberValid auth = new BLL.MemberValid(code, 0);
            bool member;
            // The flag passed to Valid is true while no member object is in session and false once
            // one is stored.
            if (Session["Member"] == null)
            {
                member = true;
            }
            else
            {
                member = false;
            }

            if (auth.Valid(member))
            {
                fileText = bll.LoadInfoAnalyse(fileText, id, code);
            }
            else
            {
                fileText = "<script>alert('请先登录');history.go(-1);</script>";
            }
            // Because base.Render is not called, this text is the whole response body.
            writer.Write(fileText);
        }
    }
}
