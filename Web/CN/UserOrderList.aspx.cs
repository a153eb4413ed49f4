/*
 * Renders the logged-in member's order list page by filling an HTML template from disk instead of
 * the page's own markup. Page_Load stores the template folder name in ViewState on the first
 * request only, and Render reads it back, so Render depends on that value being present. Render
 * turns the session's user name into a member ID, loads ../Template/<folder>/CN/UserOrderList.htm,
 * hands the text and ID to UIBLL.UserOrderListAnalyse and writes whatever it returns.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BLL;
using DA;
using System.IO;
public partial class CN_UserOrderList : System.Web.UI.Page
{
    #region Page_Load(object sender, System.EventArgs e)
    /// <summary>
    /// Page_Load
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            using (UIDA uda = new UIDA())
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
        int intUID = 0;
        if (Session["Member"] == null)
        {
            intUID = -1;
            // With no member in session Render returns before writing anything, and since
            // base.Render is never called the response body stays empty.
            return;
        }
        using (CommanDA uda = new CommanDA())
        {
            try
            {
                // Single quotes in the user name are doubled so it stays one quoted SQL literal,
                // e.g. O'Neil is sent as 'O''Neil'; a lookup or parse failure writes the message
                // and ends the response.
                intUID = int.Parse(uda.DynamicSql("T_Member", "ID", "UserName", "'" + Session["Member"].ToString().Replace("'", "''") + "'"));
            }
            catch (Exception a1)
            {
                Response.Write(a1.Message);
                Response.End();
            }
        }
        string strHTML = string.Empty;
        System.IO.FileInfo fi = new FileInfo(Server.MapPath("../Template/") + this.ViewState["TemplateCN"].ToString() + "/CN/UserOrderList.htm");
        if (fi.Exists)
        {
            StreamReader sr = new StreamReader(Server.MapPath("../Template/") + this.ViewState["TemplateCN"].ToString() + "/CN/UserOrderList.htm");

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
        strHTML = uBllAnalyse.UserOrderListAnalyse(strHTML, intUID);
        writer.Write(strHTML);
    }
    #endregion
}
