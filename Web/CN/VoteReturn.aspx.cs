/*
 * Shows a vote page built from VoteReturn.htm in the template folder that Page_Load stores in
 * ViewState on the first request. Render reads the template and takes an optional numeric ID from
 * the query string. It writes the result of UIBLL.VoteAnalyse for that ID.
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
public partial class CN_VoteReturn : System.Web.UI.Page
{
    #region Page_Load(object sender, EventArgs e)
    /// <summary>
    /// Page_Load
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    protected void Page_Load(object sender, EventArgs e)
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
        string strHTML = string.Empty;
        // Stays 0 when the ID query value is absent, and that 0 is passed on to VoteAnalyse.
        int ID = 0;
        System.IO.FileInfo fi = new FileInfo(Server.MapPath("../Template/") + this.ViewState["TemplateCN"].ToString() + "/CN/VoteReturn.htm");
        if (fi.Exists)
        {
            StreamReader sr = new StreamReader(Server.MapPath("../Template/") + this.ViewState["TemplateCN"].ToString() + "/CN/VoteReturn.htm");
            strHTML = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
        }
        else
        {
            // When the template is missing, Response.End stops the request before VoteAnalyse is
            // reached.
            Response.Write("找不到模版！");
            Response.End();
        }
        UIBLL uBllAnalyse = new UIBLL(0);
        if (Request.QueryString["ID"] != null)
        {
            try
            {
                // A non-numeric ID such as "7a" fails int.Parse and ends the request with "参数错误"
                // (parameter error).
                ID = int.Parse(Request.QueryString["ID"].ToString());
            }
            catch
            {
                Response.Write("参数错误！");
                Response.End();
            }
        }
        // The fixed "0000" is the second argument on every call; only ID varies between requests.
        strHTML = uBllAnalyse.VoteAnalyse(strHTML, "0000", ID);
        writer.Write(strHTML);
    }
    #endregion
}
