/*
 * Removes a product from the session bag and redirects. When the bag becomes empty, Session["bag"]
 * is cleared and the browser goes to default.aspx; otherwise it goes to Buy.aspx. A missing ID or
 * bag changes nothing and renders the page, and a non-numeric ID ends with an error message.
 */
#pragma warning disable 1591

using System;
using System.Data;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;

public partial class CN_delBag : Page, IRequiresSessionState {
    /// <summary>
    /// form1 控件
    /// </summary>
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e) {
        int productId = 0;
        if (Request.QueryString["ID"] != null) {
            try {
                productId = int.Parse(Request.QueryString["ID"].ToString());
            } catch {
                Response.Write("参数错误！");
                Response.End();
            }
        }
        if (productId != 0 && Session["bag"] != null) {
            DataTable bag = (DataTable)Session["bag"];
            DataRow[] rows = bag.Select("ProductID=" + productId);
            // An ID not in the bag deletes nothing but still leads to a redirect.
            if (rows.Length != 0) {
                rows[0].Delete();
                // AcceptChanges drops the deleted row from Rows, so the count below no longer
                // includes it.
                bag.AcceptChanges();
            }
            if (bag.Rows.Count == 0) {
                Session["bag"] = null;
                Response.Redirect("default.aspx");
                return;
            }
            Response.Redirect("Buy.aspx");
        }
    }
}

#pragma warning restore 1591
