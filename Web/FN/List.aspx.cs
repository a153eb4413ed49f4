/*
 * Renders a paged list page from the FN/List.htm template in the folder named in view state.
 * BLL.UIBLL.ListAnalyse fills it using the Code and currentPage query values. Page_Load stores the
 * folder name on the first request, and Render reads it.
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

public partial class CN_List : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            using (DA.UIDA uida = new DA.UIDA())
            {
                try
                {
                    this.ViewState["TemplateFN"] = uida.get_Template_Address(25);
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
    /// A missing template is reported here before any Code check, and Response.End stops the
    /// request, so the code below never runs without a template. base.Render is not called, so only
    /// strHtml is sent, and nothing at all when Code is absent.
    /// </summary>
    protected override void Render(HtmlTextWriter writer)
    {
        string strHtml = string.Empty;
        string Code = string.Empty;
        int currentPage = 1;

        FileInfo file = new FileInfo(Server.MapPath("../Template/") + this.ViewState["TemplateFN"].ToString() + "/FN/List.htm");
        StreamReader sr;
        if (file.Exists)
        {
            sr = new System.IO.StreamReader(Server.MapPath("../Template/") + this.ViewState["TemplateFN"].ToString() + "/FN/List.htm");
            strHtml = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
        }
        else
        {
            Response.Write("找不到模版！");
            Response.End();
        }

        BLL.UIBLL ui = new BLL.UIBLL(25);
        if (Request.QueryString["Code"] != null)
        {
            if (Request.QueryString["currentPage"] != null)
            {
                try
                {
                    // With ?Code=x&currentPage=3 the list shows page 3. With currentPage=abc the
                    // page prints the parameter error and ends the response. Without currentPage
                    // it shows page 1.
                    currentPage = int.Parse(Request.QueryString["currentPage"].ToString());
                }
                catch
                {
                    Response.Write("参数错误！");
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
            // The visitor counts as a non-member when Session["Member"] is null. If Valid returns
            // false, a go-back script replaces the whole template.
            if (memberValid.Valid(isNoMember))
            {
                strHtml = ui.ListAnalyse(strHtml, Code, currentPage);
            }
            else
            {
                strHtml = "<script>alert('請先登錄!');history.go(-1);</script>";
            }

            writer.Write(strHtml); 
        }
    }

}
