/*
 * Shows the change-password form for a logged-in member, built from editPass.htm and filled by
 * UIBLL.EditPassAnalyse. Unlike the other pages, Page_Load fetches the template folder on every
 * request, postback or not. Render first checks the session and writes only a login prompt when no
 * member is present.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DA;
using BLL;

using System.IO;

using System.Web.Mail;

public partial class CN_editPass : System.Web.UI.Page
{
    #region Page_Load(object sender, System.EventArgs e)
    protected void Page_Load(object sender, System.EventArgs e)
    {
        using (UIDA uda = new UIDA())
        {
            try
            {
                // Render reads this ViewState entry, so a failure here writes the exception text
                // and ends the request instead.
                this.ViewState["TemplateCN"] = uda.get_Template_Address(0);
            }
            catch (Exception a1)
            {
                Response.Write(a1.Message);
                Response.End();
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
        // This check runs before the template is read. A visitor without a session gets only a
        // script that alerts "please log in first" and goes back one page.
        if (Session["Member"] == null)
        {
            writer.Write("<script>alert('请先登陆！');history.go(-1);</script>");
            return;
        }
        string strHTML = string.Empty;
        System.IO.FileInfo fi = new FileInfo(Server.MapPath("../Template/") + this.ViewState["TemplateCN"].ToString() + "/CN/editPass.htm");
        if (fi.Exists)
        {
            StreamReader sr = new StreamReader(Server.MapPath("../Template/") + this.ViewState["TemplateCN"].ToString() + "/CN/editPass.htm");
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
        // EditPassAnalyse receives only the template text.
        strHTML = uBllAnalyse.EditPassAnalyse(strHTML);
        writer.Write(strHTML);
    }
    #endregion
}
