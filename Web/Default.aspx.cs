/*
 * Chooses a language for the visitor on the first request and redirects to that language's home
 * folder. Two separate reads from the T_Config table supply the default language id and the
 * comma-separated list of enabled ids. An empty list shuts the site with a notice, and a default
 * id that is not usable is replaced by the first id in the list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DA;
using System.Web.SessionState;

public partial class _Default : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string languageid="0";
        string languageidList = string.Empty;
        if (!Page.IsPostBack)
        {
             using (CommanDA da = new CommanDA())
                {
                    try
                    {
                        // If the query fails, the default stays "0", which maps to the CN folder.
                        languageid = da.DynamicSql("[T_Config]", "Top 1 [DefaultLanguageID]", "1", "1");
                    }
                    catch { languageid = "0"; }
                }
             using (CommanDA da = new CommanDA())
             {
                 try
                 {
                     // A failure here leaves languageidList empty, so the site-closed branch below
                     // runs.
                     languageidList = da.DynamicSql("[T_Config]", "Top 1 [LanguageIDList]", "1", "1");
                 }
                 catch { languageid = "0"; }
             }
            if (languageidList.Length == 0)
            {
                Response.Write("网站关闭中！");
                Response.End();
            }
            else
            {
                //语言设置默认
                if (languageidList.IndexOf(languageid) <= 0)
                {
                    // The test is "<= 0", so an id found at the very start also falls back to the
                    // first entry. For example, list "0,1" with default "0" gives IndexOf 0, and
                    // the first entry "0" is used.
                    languageid = languageidList.Split(',')[0];
                }
            }
            // Ids other than "1", "0" and "25" cause no redirect, and this page renders itself.
            switch (languageid)
            {
                case "1":
                    Response.Redirect("EN/Default.aspx");
                    break;
                case "0":
                    Response.Redirect("CN/Default.aspx");
                    break;
                case "25":
                    Response.Redirect("FN/Default.aspx");
                    break;
            }
        }
    }
}
