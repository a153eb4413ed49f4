/*
 * Renders a paged list for the menu item given by the Code query value, using QA.htm from the
 * template folder that Page_Load keeps in ViewState. Render reads the template and parses an
 * optional currentPage. MemberValid then decides for that Code whether the visitor may see the
 * list. The output is either the template filled by UIBLL.QAAnalyse or a login prompt. Without
 * Code the response body stays empty.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BLL;
using System.IO;

public partial class CN_QA : System.Web.UI.Page
{
    #region Page_Load(object sender, System.EventArgs e)
    /// <summary>
    /// Render reads the template folder from ViewState with ToString, so this first-request lookup
    /// must succeed before rendering. On postbacks the stored value is reused.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            using (DA.UIDA uda = new DA.UIDA())
            {
                try
                {
                    this.ViewState["TemplateCN"] = uda.get_Template_Address(0);
                }
                catch (Exception a1)
                {
                    Response.Write(a1.Message);
                    Response.End();
                }
            }
        }
    }
    #endregion

    #region Render(HtmlTextWriter writer)
    /// <summary>
    /// Render
    /// </summary>
    /// <param name="writer">writer</param>
    protected override void Render(HtmlTextWriter writer)
    {
        string strHTML = string.Empty;
        string strCode = string.Empty;
        // Page 1 is the default. "2" gives page 2, and a non-numeric value ends the request with
        // "参数错误".
        int intPage = 1;
        System.IO.FileInfo fi = new FileInfo(Server.MapPath("../Template/") + this.ViewState["TemplateCN"].ToString() + "/CN/QA.htm");
        if (fi.Exists)
        {
            StreamReader sr = new StreamReader(Server.MapPath("../Template/") + this.ViewState["TemplateCN"].ToString() + "/CN/QA.htm");
            strHTML = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
        }
        else
        {
            Response.Write("找不到模版！");
            Response.End();
        }

        UIBLL uBllAnalyse = new UIBLL(0);

        if (Request.QueryString["Code"] != null)
        {
            strCode = Request.QueryString["Code"].ToString();
            if (Request.QueryString["currentPage"] != null)
            {
                try
                {
                    intPage = int.Parse(Request.QueryString["currentPage"].ToString());
                }
                catch
                {
                    Response.Write("参数错误！");
                    Response.End();
                }
            }
            // Valid is called with true when no member is in the session and false otherwise.
            MemberValid member = new MemberValid(strCode, 0);
            bool validate = true;
            if (Session["Member"] == null)
            {
                validate = true;
            }
            else
            {
                validate = false;
            }
            if (member.Valid(validate))
            {
                strHTML = uBllAnalyse.QAAnalyse(strHTML, strCode, intPage);
            }
            else
            {
                // This login prompt alerts and then returns the browser to the previous page.
                strHTML = "<script>alert('请先登录!');history.go(-1);</script>";
            }
            writer.Write(strHTML);
        }
    }
    #endregion
}
