/*
 * Shows the profile edit form for the logged-in member. Page_Load stores the CN template folder in
 * ViewState on every request. Render loads Template/{folder}/CN/eidtMember.htm and has UIBLL fill
 * it with the user name held in Session["Member"].
 */
#pragma warning disable 1591

using System;
using System.IO;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;

public partial class CN_eidtMember : Page, IRequiresSessionState {
    /// <summary>
    /// form1 控件
    /// </summary>
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e) {
        using (DA.UIDA uiDA = new DA.UIDA()) {
            try {
                this.ViewState["TemplateCN"] = uiDA.get_Template_Address(0);
            } catch (Exception ex) {
                Response.Write(ex.Message);
                Response.End();
            }
        }
    }

    protected override void Render(HtmlTextWriter writer) {
        // This check comes before the template is read, so a visitor who is not logged in gets
        // only the login alert and a step back.
        if (Session["Member"] == null) {
            writer.Write("<script>alert('请先登录！');history.go(-1);</script>");
            return;
        }
        string html = string.Empty;
        string templatePath = Server.MapPath("../Template/") + this.ViewState["TemplateCN"].ToString() + "/CN/eidtMember.htm";
        FileInfo templateFile = new FileInfo(templatePath);
        if (templateFile.Exists) {
            StreamReader reader = new StreamReader(templatePath);
            html = reader.ReadToEnd();
            reader.Close();
            reader.Dispose();
        } else {
            Response.Write("找不到模版！");
            Response.End();
        }
        BLL.UIBLL uiBll = new BLL.UIBLL(0);
        // Session["Member"] holds the member's user name, the same value eidtMemberC matches in
        // its WHERE clause.
        html = uiBll.EditMemberAnalyse(html, Session["Member"].ToString());
        writer.Write(html);
    }

}

#pragma warning restore 1591
