/*
 * Adds one unit of a product to the shopping bag kept in the session, then sends the browser to
 * Buy.aspx. The bag is a DataTable in Session["bag"] with int columns ProductID and num, created
 * on the first add. Later adds either append a new row or raise num on the existing row. Render
 * replaces all page output with a script redirect.
 */
#pragma warning disable 1591

using System;
using System.Data;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;

public partial class CN_BuyBag : Page, IRequiresSessionState {
    /// <summary>
    /// form1 控件
    /// </summary>
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e) {
        int productId = 0;
        // A missing ID leaves productId at 0, which skips every bag change below; a non-numeric ID
        // writes an error and ends the response.
        if (Request.QueryString["ID"] != null) {
            try {
                productId = int.Parse(Request.QueryString["ID"].ToString());
            } catch {
                Response.Write("参数错误！");
                Response.End();
            }
        }
        if (productId != 0) {
            if (Session["bag"] != null) {
                DataTable bag = (DataTable)Session["bag"];
                // The filter is built from the parsed int, so it holds only digits and an optional
                // sign.
                DataRow[] rows = bag.Select("ProductID=" + productId);
                if (rows.Length == 0) {
                    DataRow newRow = bag.NewRow();
                    newRow["ProductID"] = productId;
                    newRow["num"] = 1;
                    bag.Rows.Add(newRow);
                    Session["bag"] = bag;
                    return;
                }
                try {
                    // For a product already in the bag the quantity grows by one, e.g. num 2
                    // becomes 3.
                    rows[0]["num"] = (int)rows[0]["num"] + 1;
                } catch {
                    Response.Write("参数错误！");
                    Response.End();
                }
                bag.AcceptChanges();
                Session["bag"] = bag;
                return;
            }
            // With no bag yet, this builds the two-column table that the other bag pages read and
            // change.
            DataTable newBag = new DataTable();
            newBag.Columns.Add("ProductID", typeof(int));
            newBag.Columns.Add("num", typeof(int));
            DataRow row = newBag.NewRow();
            row["ProductID"] = productId;
            row["num"] = 1;
            newBag.Rows.Add(row);
            Session["bag"] = newBag;
        }
    }

    protected override void Render(HtmlTextWriter writer) {
        // Nothing from the page markup is sent; the client moves to the bag view after Page_Load
        // has updated the session.
        writer.Write("<script>location.href='Buy.aspx';</script>");
    }

}

#pragma warning restore 1591
