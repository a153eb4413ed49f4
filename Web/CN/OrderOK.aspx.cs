/*
 * On the first request only, this code turns a posted checkout form and the shopping bag held in
 * Session into an order. It reads the buyer fields from the form and looks up the member ID from
 * the user name in Session. It then prices every bag row from the database and builds an order
 * number. It inserts the order header, and only if that succeeds does it insert one product line
 * per bag row, keyed by the value the header insert returned. A data-layer exception writes its
 * message and ends the response, and each data object is disposed in a finally block.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DA;
using Comman;

public partial class CN_OrderOK : System.Web.UI.Page
{    
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            string re = string.Empty;
            string address = string.Empty;
            string tel = string.Empty;
            string email = string.Empty;
            // Filled by intsert_Order: element 0 is tested for success and element 1 is passed as
            // the order key for every product line.
            int[] orderid = new int[2];
            string ordernum = string.Empty;
            // Stays 0 when no member is in Session, and that 0 is still passed to the order
            // insert.
            int memberID = 0;
            int intinsertState = 0;
            DataSet ds= new DataSet();
            // The null test comes before Trim, so a missing form field leaves the value empty.
            if (Request.Form["RealName"] != null && Request.Form["RealName"].Trim() != "")
            {
                re = Request.Form["RealName"].Trim();
            }
            if (Request.Form["Address"] != null && Request.Form["Address"].Trim() != "")
            {
                address = Request.Form["Address"].Trim();
            }

            if (Request.Form["Tel"] != null && Request.Form["Tel"].Trim() != "")
            {
                tel = Request.Form["Tel"].Trim();
            }
            if (Request.Form["Email"] != null && Request.Form["Email"].Trim() != "")
            {
                email = Request.Form["Email"].Trim();
            }
            if (Session["Member"] != null)
            {
                CommanDA commanDA = new CommanDA();
                try
                {
                    try
                    {
                        // The session user name has single quotes doubled before it is wrapped in
                        // quotes as the match value, and the returned text must parse as an int or
                        // the catch below ends the page.
                        memberID = int.Parse(commanDA.DynamicSql("T_Member", "ID", "UserName", "'" + Session["Member"].ToString().Replace("'", "''") + "'"));
                    }
                    catch (Exception ex)
                    {

                        // Response.End stops the request here, and the finally block still
                        // disposes the data object first.
                        Response.Write(ex.Message);
                        Response.End();
                    }
                }
                finally
                {
                    if (commanDA != null)
                        commanDA.Dispose();
                }
            }

            // With no bag in Session the table is empty, and no order is inserted.
            DataTable productTable = new DataTable();
            if (Session["bag"] != null)
            {
                productTable = (DataTable)Session["bag"];
            }
            if (productTable.Rows.Count == 0)
            {
                JScript.Alert("提交订单失败！", -1);
                return;
            }
            decimal price = 0;
            // Totals come from the database prices, not from the bag, so a price of 12.50 with num
            // 3 adds 37.50, and a product with no price row adds nothing.
            for (int j = 0; j < productTable.Rows.Count; j++)
            {
                OrderDA orderDA = new OrderDA();
                try
                {
                    try
                    {
                        if (productTable.Rows.Count > 0)
                        {
                            ds = orderDA.get_Product_Price(int.Parse(productTable.Rows[j]["ProductID"].ToString()));
                        }
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            price += decimal.Parse(ds.Tables[0].Rows[0]["Price"].ToString()) * int.Parse(productTable.Rows[j]["num"].ToString());
                        }
                    }
                    catch (Exception ex)
                    {

                        Response.Write(ex.Message);
                        Response.End();
                    }
                }
                finally
                {
                    if (orderDA != null)
                        orderDA.Dispose();
                }
            }

             // The order number is OR, then year, month, day and current second with no zero
             // padding, so second 5 adds "5" and second 45 adds "45", then a four-digit random.
             ordernum = "OR";
             ordernum += System.DateTime.Today.Year.ToString();         //获取年份
              ordernum += System.DateTime.Today.Month.ToString();          //获取当前月份
              ordernum += System.DateTime.Today.Day.ToString();      //获取当前日
              ordernum += System.DateTime.Now.Second.ToString();      //获取时间为当前秒             
              ordernum += NextRandom(1000, 9999).ToString();   
            OrderDA orderno = new OrderDA();
            try
            {
                try
                {
                    orderid = orderno.intsert_Order(re, address, tel, email,ordernum,price, memberID);
                }
                catch (Exception ex)
                {

                    Response.Write(ex.Message);
                    Response.End();
                }
            }
            finally
            {
                if (orderno != null)
                    orderno.Dispose();
            }
            // The header must exist before any line is inserted, because every line refers to
            // orderid[1].
            if (orderid[0] > 0)
            {
                for (int i = 0; i < productTable.Rows.Count; i++)
                {
                    OrderDA orderinsert = new OrderDA();
                    try
                    {
                        try
                        {
                            intinsertState = orderinsert.intsert_Product(orderid[1], int.Parse(productTable.Rows[i]["Num"].ToString()), int.Parse(productTable.Rows[i]["ProductID"].ToString()));                                                   
                            // The bag is cleared and the success alert is issued inside the loop,
                            // so a bag with several rows reaches this branch once for each row
                            // whose insert returns a positive count.
                            if (intinsertState > 0)
                            {
                                Session["bag"] = null;
                                JScript.Alert("提交订单成功！", "OrderComplete.aspx?OrderID="+ordernum);

                            }
                            else
                            {
                                JScript.Alert("提交订单失败！", -1);
                            }
                        }
                        catch (Exception ex)
                        {

                            Response.Write(ex.Message);
                            Response.End();
                        }
                    }
                    finally
                    {
                        if (orderinsert != null)
                            orderinsert.Dispose();
                    }
                }
            }
            else
            {
                JScript.Alert("提交订单失败！", -1);
            }
        }        
    }        

    /// <summary>
    /// Returns a value from minValue up to but not including maxValue, using a cryptographic
    /// generator, and needs maxValue greater than minValue because a zero range makes the modulo
    /// throw.
    /// </summary>
    private static int NextRandom(int minValue, int maxValue)
    {
        uint range = (uint)(maxValue - minValue);
        // The limit is the largest multiple of range that fits in a uint, and draws at or above it
        // are repeated so each remainder is equally likely. With (1000, 9999) the range is 8999
        // and results run from 1000 to 9998.
        uint limit = uint.MaxValue - (uint.MaxValue % range);
        byte[] bytes = new byte[4];
        uint value;
        using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
        {
            do
            {
                rng.GetBytes(bytes);
                value = BitConverter.ToUInt32(bytes, 0);
            } while (value >= limit);
        }
        return (int)(minValue + value % range);
    }
}
