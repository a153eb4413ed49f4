/*
 * Removes a product from the session shopping bag by its ID query value and then redirects. It
 * goes to default.aspx when the bag is left empty, which also clears Session["bag"], and otherwise
 * back to Buy.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class CN_delBag : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        int ProductID = 0;
        if (Request.QueryString["ID"] != null)
        {
            try
            {
                ProductID = int.Parse(Request.QueryString["ID"].ToString());
            }
            catch
            {
                Response.Write("parameter is wrong!");
                Response.End();
            }

        }
        // With ID 0 or missing, or with no bag in the session, no redirect is issued here.
        if (ProductID!=0)
        {
            //删除购物车里指定的商品
            if (Session["bag"] != null)
            {
                DataTable dt = (DataTable)Session["bag"];
                DataRow[] dr = dt.Select("ProductID=" + ProductID);
                int len=dr.Length;
                if (len != 0)
                {
                    // Only the first match is deleted; AcceptChanges then removes the row from
                    // Rows so the count below no longer includes it.
                    dr[0].Delete();
                    dt.AcceptChanges();
                }
                if (dt.Rows.Count==0)
                {
                    Session["bag"] = null;
                    Response.Redirect("default.aspx");
                }
                else
                {
                    Response.Redirect("Buy.aspx");
                }
            }
        }
    }
}
