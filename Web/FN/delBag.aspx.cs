/*
 * Removes one product from the session shopping bag by the ID query value. It then redirects to
 * Buy.aspx, or to default.aspx when the bag becomes empty.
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

public partial class CN_delBag : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        int productID = 0;

        if (Request.QueryString["ID"] != null)
        {
            try
            {
                productID = int.Parse(Request.QueryString["ID"].ToString());
            }
            catch
            {
                Response.Write("參數錯誤！");
                Response.End();
            }
        }


        // An absent ID, or an ID of 0, leaves productID at 0, and the page returns an empty
        // response.
        if (productID != 0)
        {
            if (Session["bag"] != null)
            {
                System.Data.DataTable dt = (System.Data.DataTable)Session["bag"];
                System.Data.DataRow[] dr = dt.Select("ProductID=" + productID);
                if (dr.Length > 0)
                {
                    dr[0].Delete();
                    // AcceptChanges turns the row marked deleted into an actual removal, so
                    // Rows.Count below reflects it.
                    dt.AcceptChanges();
                }
                if (dt.Rows.Count == 0)
                {
                    // An empty bag is cleared to null, the same state order.aspx reports as an
                    // empty cart.
                    Session["bag"] = null;
                    Response.Redirect("default.aspx");
                    return;
                }
                Response.Redirect("Buy.aspx");
            }
        }
    }
}
