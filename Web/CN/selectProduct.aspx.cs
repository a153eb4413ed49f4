/*
 * Renders the Chinese product search page from a template file. On the first request Page_Load
 * stores the Chinese template folder name in ViewState, and ViewState carries it across postbacks.
 * Render reads ProductSearch.htm from that folder and takes an optional KeyWord, passed through
 * strValid.strfiller, and a currentPage number from the query string. UIBLL.ProductSelectAnalyse
 * fills the template when MemberValid.Valid accepts the session state. Otherwise the page writes a
 * script that alerts and steps back in history.
 */
#pragma warning disable 1591

using System;
using System.IO;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;

public partial class CN_selectProduct : Page, IRequiresSessionState {
    /// <summary>
    /// form1 控件
    /// </summary>
    protected HtmlForm form1;

    /// <summary>
    /// Argument 0 to get_Template_Address selects the Chinese template; the English pages pass 1
    /// for theirs.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e) {
        if (!this.Page.IsPostBack) {
            using (DA.UIDA uiDA = new DA.UIDA()) {
                try {
                    this.ViewState["TemplateCN"] = uiDA.get_Template_Address(0);
                } catch (Exception ex) {
                    // A failed template lookup writes the exception text and ends the response, so
                    // Render does not go on to use a missing ViewState entry.
                    Response.Write(ex.Message);
                    Response.End();
                }
            }
        }
    }

    protected override void Render(HtmlTextWriter writer) {
        string html = string.Empty;
        string code = string.Empty;
        int currentPage = 1;
        string keyWord = string.Empty;
        // Example: a stored template name of Blue gives ../Template/Blue/CN/ProductSearch.htm,
        // mapped to a physical path on the server.
        string templatePath = Server.MapPath("../Template/") + this.ViewState["TemplateCN"].ToString() + "/CN/ProductSearch.htm";
        FileInfo templateFile = new FileInfo(templatePath);
        if (templateFile.Exists) {
            StreamReader reader = new StreamReader(templatePath);
            html = reader.ReadToEnd();
            reader.Close();
            reader.Dispose();
            if (Request.QueryString["KeyWord"] != null) {
                keyWord = Comman.strValid.strfiller(Request.QueryString["KeyWord"].ToString());
            }
            if (Request.QueryString["currentPage"] != null) {
                try {
                    // A non-numeric value such as abc makes int.Parse throw, and the response ends
                    // with an error text; zero or negative numbers pass through unchanged.
                    currentPage = int.Parse(Request.QueryString["currentPage"].ToString());
                } catch {
                    Response.Write("参数错误！");
                    Response.End();
                }
            } else {
                currentPage = 1;
            }
            BLL.UIBLL uiBll = new BLL.UIBLL(0);
            // code is always the empty string here. notLoggedIn is true when the session holds no
            // Member object, and Valid decides from it whether the search may render.
            BLL.MemberValid memberValid = new BLL.MemberValid(code, 0);
            bool notLoggedIn = Session["Member"] == null;
            if (memberValid.Valid(notLoggedIn)) {
                html = uiBll.ProductSelectAnalyse(html, keyWord, currentPage);
            } else {
                html = "<script>alert('请先登录');history.go(-1);</script>";
            }
            writer.Write(html);
            return;
        }
        // Reached only when the template file is missing, because the success path returns right
        // after writing.
        Response.Write("找不到模版！");
        Response.End();
    }
}

#pragma warning restore 1591
