/*
 * Renders the link list page by reading an HTML template from a per-site folder and letting UIBLL
 * fill it in. Page_Load looks up the folder name on the first request and keeps it in ViewState.
 * Render reads it back to build the path ../Template/{folder}/EN/Link.htm. Output is written only
 * when a Code query value is present. In that case the page parses the optional currentPage and ID
 * values and asks MemberValid whether the visitor may see the list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using DA;
using BLL;
using Comman;

public partial class CN_LinkList : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            #region
            using (UIDA lDA = new UIDA())
            {
                try
                {
                    // Kept in ViewState so Render, and any later postback, can build the template
                    // path without another lookup.
                    ViewState["TemplateEN"] = lDA.get_Template_Address(1);
                }
                catch (Exception ex)
                {
                    Response.Write(ex.Message);
                    Response.End();
                }
            }
            #endregion
        }
    }

    protected override void Render(HtmlTextWriter writer)
    {
        string htmlCode = string.Empty;
        string code = string.Empty;
        // Defaults used when the query string leaves out currentPage or ID: page 1 and product 0.
        int currentPage = 1;
        int productID=0;

        #region 模版解析
        FileInfo fileInfo = new FileInfo(Server.MapPath("../Template/") + ViewState["TemplateEN"].ToString() + "/EN/Link.htm");
        if (fileInfo.Exists)
        {
            StreamReader sr = new StreamReader(Server.MapPath("../Template/") +
                                                ViewState["TemplateEN"].ToString() + "/EN/Link.htm");
            htmlCode = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
        }
        else
        {
            Response.Write("can't search template");
            Response.End();
        }
        #endregion
        UIBLL bLL = new UIBLL(1);
        if (Request.QueryString["Code"]!=null)
        {
            code = Request.QueryString["Code"].ToString();
            if (Request.QueryString["currentPage"] != null)
            {
                try
                {
                    // A value such as currentPage=abc makes int.Parse throw, and the request ends
                    // with the error text instead of the page.
                    currentPage = int.Parse(Request.QueryString["currentPage"].ToString());
                }
                catch
                {
                    Response.Write("parameter is wrong!");
                    Response.End();
                }
            }
            if (Request.QueryString["ID"] != null)
            {
                try
                {
                    productID = int.Parse(Request.QueryString["ID"].ToString());
                }
                catch
                {
                    Response.Write("parameter is wrong!");
                    Response.End();
                }
            }

            code = Request.QueryString["Code"].ToString();
            BLL.MemberValid MV = new BLL.MemberValid(code, 1);
            bool mState = true;
            // mState is true when no member is in Session and false when one is; MemberValid
            // combines it with the code to decide.
            if (Session["Member"] == null)
            {
                mState = true;
            }
            else
            {
                mState = false;
            }
            if (MV.Valid(mState))
            {
                htmlCode = bLL.LinkListAnalyse(htmlCode, code, currentPage, productID);
            }
            else
            {
                // On a failed check the template is discarded and a script alerts, then sends the
                // browser back one page.
                htmlCode = "<script>alert('please sign in!');history.go(-1);</script>";
            }
            // Writing sits inside the Code check, so a request without Code gets an empty body.
            writer.Write(htmlCode);
        }
    }
}
