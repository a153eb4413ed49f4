/*
 * Adds one unit of the product named by the ID query value to a shopping bag kept in session as a
 * DataTable of ProductID and num. The table is created on first use. Render then replaces the page
 * output with a script that sends the browser to Buy.aspx.
 */
using BLL;
using System;
using System.Data;

public partial class CN_BuyBag : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        int pID = 0;
        if (Request.QueryString["ID"] != null)
        {
            try
            {
                // A non-numeric or overflowing ID makes int.Parse throw, which writes an error
                // message and ends the response. A missing ID or "0" leaves pID at 0, so the bag
                // is untouched.
                pID = int.Parse(Request.QueryString["ID"].ToString());
            }
            catch
            {
                Response.Write("參數錯誤！");
                Response.End();
            }
        }

        if (pID != 0)
        {
            if (Session["bag"] != null)
            {
                DataTable dt = (DataTable)Session["bag"];
                // pID is an int here, so the filter is always a plain numeric comparison.
                DataRow[] ddr = dt.Select("ProductID=" + pID);
                int num = ddr.Length;

                if (num == 0)
                {
                    DataRow newdr;
                    newdr = dt.NewRow();
                    newdr["ProductID"] = pID;
                    newdr["num"] = 1;
                    dt.Rows.Add(newdr);
                    Session["bag"] = dt;
                }
                else
                {
                    try
                    {
                        // The unboxing cast needs the num column to hold int values, as it does
                        // when this page creates the table.
                        ddr[0]["num"] = (int)ddr[0]["num"] + 1;
                    }
                    catch
                    {
                        Response.Write("參數錯誤！");
                        Response.End();
                    }
                    // AcceptChanges marks the edit as unchanged. Reassigning the session entry
                    // stores the same table object again.
                    dt.AcceptChanges();
                    Session["bag"] = dt;
                }
            }
            else
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("ProductID", typeof(int));
                dt.Columns.Add("num", typeof(int));

                DataRow newdr;
                newdr = dt.NewRow();
                newdr["ProductID"] = pID;
                newdr["num"] = 1;
                dt.Rows.Add(newdr);
                Session["bag"] = dt;
            }
        }
    }

    protected override void Render(System.Web.UI.HtmlTextWriter writer)
    {
        // Page markup is never written, only this redirect script.
        writer.Write("<script>location.href='Buy.aspx';</script>");
    }
}
