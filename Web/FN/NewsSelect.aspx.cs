/*
 * Renders news search results. It loads FN/List.htm from the template folder kept in view state
 * and fills it through BLL.UIBLL.NewsSelectAnalyse with a filtered KeyWord and a page number from
 * the query string. Unlike List.aspx, it does not require a Code query value.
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

public partial class CN_NewsSelect : System.Web.UI.Page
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
                    Response.End(); ;
                }
            }
        }
    }

    protected override void Render(HtmlTextWriter writer)
    {
        string strHtml = string.Empty;
        string Code = string.Empty;
        int currentPage = 1;
        string KeyWord = string.Empty;

        // Reuses the list template; only the Analyse call differs from List.aspx.
        FileInfo file = new FileInfo(Server.MapPath("../Template/") + this.ViewState["TemplateFN"].ToString() + "/FN/List.htm");
        if (file.Exists)
        {
            StreamReader sr = new System.IO.StreamReader(Server.MapPath("../Template/") + this.ViewState["TemplateFN"].ToString() + "/FN/List.htm");
            strHtml = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
            if (Request.QueryString["KeyWord"] != null)
            {
                // KeyWord is passed through strfiller before it reaches NewsSelectAnalyse; when
                // absent, it stays empty.
                KeyWord = Comman.strValid.strfiller(Request.QueryString["KeyWord"].ToString());
            }
            if (Request.QueryString["currentPage"] != null)
            {
                try
                {
                    // A non-numeric currentPage ends the response; a missing one means page 1, as
                    // the else branch restates.
                    currentPage = int.Parse(Request.QueryString["currentPage"].ToString());
                }
                catch
                {
                    Response.Write("參數錯誤！");
                    Response.End();
                }
            }
            else
            {
                currentPage = 1;
            }

            // Code is never assigned in this method, so MemberValid receives an empty string here
            // along with 25.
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
            if (memberValid.Valid(isNoMember))
            {
                BLL.UIBLL ui = new BLL.UIBLL(25);
                strHtml = ui.NewsSelectAnalyse(strHtml, currentPage, KeyWord);
            }
            else
            {
                strHtml = "<script>alert('請先登錄');history.go(-1);</script>";
            }

            // Only strHtml is written, because base.Render is not called.
            writer.Write(strHtml); 
        }
        else
        {
            Response.Write("找不到模版！");
            Response.End();
        }


    }
}
