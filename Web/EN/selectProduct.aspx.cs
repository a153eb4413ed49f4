/*
 * Runs the English product search page from ProductSearch.htm in the template folder that
 * Page_Load saves in view state. Render reads an optional KeyWord, passed through strfiller, and
 * an optional currentPage that defaults to 1. It then checks access and writes the results
 * produced by ProductSelectAnalyse. Unlike the list pages above, it needs no Code query value and
 * writes output whenever the template exists.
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

public partial class CN_selectProduct : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            using (UIDA ui = new UIDA())
            {
                try
                {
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
    protected override void Render(HtmlTextWriter writer)
    {

        string htmlContent = string.Empty;
        string code = string.Empty;
        int currentPage = 1;
        string keyWord = string.Empty;
        FileInfo fi = new FileInfo(Server.MapPath("../Template/") + this.ViewState["TemplateEN"].ToString() + "/EN/ProductSearch.htm");
        if (fi.Exists)
        {
            StreamReader read = new StreamReader(Server.MapPath("../Template/") + this.ViewState["TemplateEN"].ToString() + "/EN/ProductSearch.htm");
            htmlContent = read.ReadToEnd();
            read.Close();
            read.Dispose();

            if (Request.QueryString["KeyWord"] != null)
            {
                // The keyword goes through strfiller before it reaches ProductSelectAnalyse; an
                // absent KeyWord leaves an empty search term.
                keyWord = strValid.strfiller(Request.QueryString["KeyWord"].ToString());
            }

            if (Request.QueryString["currentPage"] != null)
            {
                try
                {
                    // A value int.Parse rejects ends the response with an error text.
                    currentPage = int.Parse(Request.QueryString["currentPage"].ToString());
                }
                catch
                {
                    Response.Write("parameter is wrong!");
                    Response.End();
                }
            }
            else
            {
                currentPage = 1;
            }
            UIBLL entity = new UIBLL(1);

            // No Code is read on this page, so MemberValid gets the initial empty code, while the
            // guest flag below still comes from the session.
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
            if (mv.Valid(isGuest))
                htmlContent = entity.ProductSelectAnalyse(htmlContent, keyWord, currentPage);
            else
                htmlContent = "<script>alert('please sign in!');history.go(-1);</script>";
            //因为WriteFile的时候包含"<"，会影响到js的normal模式下的分析（如img标签等），所以直接写回处理过的页面
            writer.Write(htmlContent);

        }
        else
        {
            // A missing template ends the response with an error text instead of rendering.
            Response.Write("can't search template!");
            Response.End();
        }


    }
}
