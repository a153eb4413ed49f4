/*
 * Updates the quantity of one product in the Session shopping bag from the posted ProductID and
 * num values, then returns to Buy.aspx. Every failure path shows an alert aimed back at Buy.aspx
 * instead.
 */
#pragma warning disable 1591

using System;
using System.Data;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;

public partial class CN_EditBuybag : Page, IRequiresSessionState {
    /// <summary>
    /// form1 控件
    /// </summary>
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e) {
        if (Request.Form["ProductID"] != null && Request.Form["num"] != null) {
            if (Request.Form["ProductID"].ToString() != "" && Request.Form["num"].ToString() != "") {
                int productId;
                int num;
                // Both values must parse as integers, and num may be 0 but not negative. A
                // quantity of 0 is stored on the row rather than removing it.
                if (!int.TryParse(Request.Form["ProductID"].ToString(), out productId) || !int.TryParse(Request.Form["num"].ToString(), out num) || num < 0) {
                    Comman.JScript.Alert("更新失败！", "Buy.aspx");
                    return;
                }
                if (Session["bag"] != null) {
                    DataTable bag = (DataTable)Session["bag"];
                    // productId is an int here, so the filter is a plain numeric comparison, and
                    // only the first matching row is changed.
                    DataRow[] rows = bag.Select("ProductID=" + productId);
                    if (rows.Length > 0) {
                        rows[0]["num"] = num;
                        bag.AcceptChanges();
                        Session["bag"] = bag;
                        Response.Redirect("Buy.aspx");
                        return;
                    }
                    Comman.JScript.Alert("更新失败！", "Buy.aspx");
                    return;
                }
                Comman.JScript.Alert("数量不能为空！", "Buy.aspx");
                return;
            }
            Comman.JScript.Alert("数量不能为空！", "Buy.aspx");
            return;
        }
        Comman.JScript.Alert("数量不能为空！", "Buy.aspx");
    }

}

#pragma warning restore 1591
