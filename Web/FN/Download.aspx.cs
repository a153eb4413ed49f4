/*
 * Builds the download listing page from a file template filled by BLL.UIBLL.DownloadAnalyse.
 * Page_Load puts the template folder name into view state on the first request, and Render builds
 * the template path from it, so Render needs that value to have been stored. Output is produced
 * only when a Code query value is present and MemberValid accepts the visitor.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;

public partial class CN_Download : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            using (DA.UIDA uida = new DA.UIDA())
            {
                try
                {
                    // Kept in view state so postbacks reuse the folder name without another
                    // lookup; a lookup failure prints the error and ends the response.
                    this.ViewState["TemplateFN"] = uida.get_Template_Address(25);
                }
                catch(Exception ex)
                {
                    Response.Write(ex.Message);
                    Response.End();
                }
            } 
        }
    }


    /// <summary>
    /// Replaces the normal rendering: base.Render is never called, so the controls of the .aspx
    /// markup are not written. The client receives only strHtml, or nothing when Code is absent.
    /// </summary>
    protected override void Render(HtmlTextWriter writer)
    {
        string strHtml = string.Empty;
        string Code = string.Empty;
        int currentPage = 1;

        FileInfo file = new FileInfo(Server.MapPath("../Template/") + this.ViewState["TemplateFN"].ToString() + "/FN/Download.htm");
        if (file.Exists)
        {
            StreamReader sr = new System.IO.StreamReader(Server.MapPath("../Template/") + this.ViewState["TemplateFN"].ToString() + "/FN/Download.htm");
            strHtml = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();

            BLL.UIBLL ui = new BLL.UIBLL(25);
            if (Request.QueryString["Code"] != null)
            {
                if (Request.QueryString["currentPage"] != null)
                {
                    try
                    {
                        // A currentPage that does not parse ends the response with an error
                        // message; when it is missing, the page stays 1.
                        currentPage = int.Parse(Request.QueryString["currentPage"].ToString());
                    }
                    catch
                    {
                        Response.Write("參數錯誤！");
                        Response.End();
                    }
                }
                Code = Request.QueryString["Code"].ToString();

                BLL.MemberValid memberValid = new BLL.MemberValid(Code, 25);
                bool isNoMember = true;
                if (Session["Member"] == null)
                {
                    isNoMember = true;
                }
                else
                {
                    isNoMember = false;
                }
                // isNoMember is true exactly when Session["Member"] is not set, and Valid receives
                // it together with the Code given to the MemberValid constructor.
                if (memberValid.Valid(isNoMember))
                {
                    strHtml = ui.DownloadAnalyse(strHtml, Code, currentPage);
                }
                else
                {
                    strHtml = "<script>alert('請先登錄');history.go(-1);</script>";
                }

                writer.Write(strHtml); 
            }
        }
        else
        {
            Response.Write("找不到模版！");
            Response.End();
        }

    }

}
