/*
 * Picks the front-end language from the first T_Config row and redirects to its folder. It reads
 * the default language ID and the enabled language list through DynamicSql, closing the site when
 * the list is empty. When the default is not found after the start of the list, it falls back to
 * the list's first entry.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DA;

public partial class _Default : System.Web.UI.Page 
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string LandID = "0";
        string strLand = string.Empty;
        if (!this.Page.IsPostBack)
        {

            using (CommanDA com = new CommanDA())
            {
                try
                {
                    LandID = com.DynamicSql("[T_Config]", "Top 1 [DefaultLanguageID]", "1", "1");
                }
                catch
                {
                    // A failed query falls back to language "0".
                    LandID = "0";
                }
            }

            using (CommanDA com = new CommanDA())
            {
                try
                {
                    strLand = com.DynamicSql("[T_Config]", "Top 1 [LanguageIDList]", "1", "1");
                }
                catch
                {
                    LandID = "0";
                }
            }
            // An empty language list shows the site-closed message and ends the response.
            if (strLand.Length==0)
            {
                Response.Write("网站关闭中！");
                Response.End();               
            }
            else
            {
                // A match at index 0 also counts as not found. For example, default "25" with list
                // "1,25," is kept (index 2), while default "25" with list "0,1," becomes "0".
                if (strLand.IndexOf(LandID) <= 0)
                {
                    LandID = strLand.Split(',')[0];
                }
            }
            // "1" goes to EN, "0" to CN and "25" to FN; any other ID leaves the page without a
            // redirect.
            if (LandID == "1")
            {
                Response.Redirect("EN/Default.aspx");
            }
            else
            {
                if (LandID == "0")
                {
                 
                        Response.Redirect("CN/Default.aspx");

                }
                else
                {
                    if (LandID == "25")
                    {
                        Response.Redirect("FN/Default.aspx");
                    }
                }
            }
        }
    }
}
