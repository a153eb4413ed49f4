/*
 * Updates the quantity of one product in the session basket from the posted ProductID and num
 * values, then sends the shopper back to Buy.aspx. The basket is the DataTable kept in
 * Session["bag"]. The matching row's num column is overwritten and the table is stored back in the
 * session.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Comman;

public partial class CN_EditBuybag : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.Form["ProductID"] != null && Request.Form["num"] != null)
        {
            if (Request.Form["ProductID"].ToString() != "" && Request.Form["num"].ToString() != "")
            {
                int productID;
                int num;
                // Both values must parse as integers, and num may not be negative; zero is
                // accepted and written as is.
                if (!int.TryParse(Request.Form["ProductID"].ToString(), out productID) || !int.TryParse(Request.Form["num"].ToString(), out num) || num < 0)
                {
                    Comman.JScript.Alert("更新失敗！", "Buy.aspx");
                    return;
                }

                if (Session["bag"] != null)
                {
                    System.Data.DataTable dt = (System.Data.DataTable)Session["bag"];
                    // productID is an int here, so the filter text is numeric; for example,
                    // ProductID "7" gives "ProductID=7". Only the first matching row is changed.
                    System.Data.DataRow[] dr = dt.Select("ProductID=" + productID);
                    if (dr.Length > 0)
                    {
                        dr[0]["num"] = num;
                        // AcceptChanges commits the edit in the table's row state before the table
                        // goes back into the session.
                        dt.AcceptChanges();
                        Session["bag"] = dt;
                        Response.Redirect("Buy.aspx");
                    }
                    else
                    {
                        Comman.JScript.Alert("更新失敗！", "Buy.aspx");                        
                    }
                }
                else
                {
                    Comman.JScript.Alert("數量不能為空！", "Buy.aspx");
                }
            }
            else
            {
               Comman.JScript.Alert("數量不能為空！","Buy.aspx");
            }
        }
        else
        {
            Comman.JScript.Alert("數量不能為空！","Buy.aspx");
        }
    }
}
