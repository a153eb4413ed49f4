/*
 * Adds one unit of the product named by the ID query value to the shopping bag kept in
 * Session["bag"], a DataTable with integer columns ProductID and num that delBag and OrderOK also
 * read. The bag is created on first use, and an existing row has its count raised. Render then
 * sends only a script that moves the browser to Buy.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class CN_BuyBag : System.Web.UI.Page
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

        // A missing ID leaves ProductID at 0, so the bag is untouched, but Render still redirects.
        if (ProductID!=0)
        {
            if (Session["bag"] != null)
            {
                DataTable dt = (DataTable)Session["bag"];
                // ProductID is an int, so the filter is a plain numeric comparison; for ID=5 it is
                // "ProductID=5".
                DataRow[] dr = dt.Select("ProductID=" + ProductID);
                int len = dr.Length;
                if (len == 0)//当购物车里不存在相应的商品时，添加一个ID和数量组成的新行
                {
                    DataRow dr1 = dt.NewRow();
                    dr1["ProductID"] = ProductID;
                    dr1["num"] = 1;
                    dt.Rows.Add(dr1);
                    Session["bag"] = dt;
                }
                else//当购物车里已经存在相应的商品时，将相应商品的数量修改为原数量加1,并更新这个表
                {
                    try
                    {
                        // For example, a row holding num 2 becomes 3.
                        dr[0]["num"] = (int)dr[0]["num"] + 1;
                    }
                    catch
                    {
                        Response.Write("parameter is wrong!");
                        Response.End();
                    }
                    dt.AcceptChanges();
                    Session["bag"] = dt;
                }

            }
            else//当购物车里不存在商品时
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("ProductID", typeof(int));//添加商品ID列，其类型为整数
                dt.Columns.Add("num", typeof(int));//添加数量列，其类型为整数

                DataRow dr = dt.NewRow();
                dr["ProductID"] = ProductID;
                dr["num"] = 1;
                dt.Rows.Add(dr);
                Session["bag"] = dt;
            }
        }
    }
    protected override void Render(HtmlTextWriter writer)
    {
        // Replaces all page markup with a client-side redirect to the bag page.
        writer.Write("<script>location.href='Buy.aspx';</script>");
        return;
    }
}
