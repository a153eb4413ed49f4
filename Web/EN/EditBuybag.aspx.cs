/*
 * Sets the quantity of one product in the session basket table from posted ProductID and num, then
 * returns to Buy.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class CN_EditBuybag : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.Form["ProductID"]!=null
            &&Request.Form["num"]!=null
            && Request.Form["ProductID"].ToString() != ""
            && Request.Form["num"].ToString()!="")
        {
            int ProductID, num;
            // num may be 0 but not negative, and only the first row matching the ProductID is
            // changed. Response.Redirect ends the request, so the alert below runs only when a
            // value is missing or invalid, the basket is absent or no row matches.
            if (int.TryParse(Request.Form["ProductID"].ToString(), out ProductID) && int.TryParse(Request.Form["num"].ToString(), out num) && num >= 0 && Session["bag"] != null)
            {
                DataTable dt = (DataTable)Session["bag"];
                DataRow[] drs = dt.Select("ProductID=" + ProductID);
                int rows = drs.Length;
                if (rows > 0)
                {
                    drs[0]["num"] = num;
                    dt.AcceptChanges();
                    Session["bag"] = dt;
                    Response.Redirect("Buy.aspx");
                }
            }
        }
        Comman.JScript.Alert("The Quanlity can't empty!", "Buy.aspx");
    }
}
