/*
 * Turns the cart kept in Session["bag"] into an order on first load. It reads the contact fields
 * from the posted form, looks up the logged-in member's ID, totals the cart against current
 * product prices, then creates the order row and one product row per cart line. Prices are fetched
 * per line through OrderDA rather than taken from the cart. insert_Order returns two integers: a
 * success value and the key that links each product row to the new order. A data-access exception
 * writes its message and ends the response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Comman;

public partial class CN_OrderOK : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            string realName = string.Empty;
            string address = string.Empty;
            string tel = string.Empty;
            string email = string.Empty;
            int[] intReturn = new int[2] ;
            string OrderID = string.Empty;
            string msg = string.Empty;
            int memberID = 0, insertState = 0;
            System.Data.DataSet ds = new System.Data.DataSet();
            Random r = new Random();

            if (Request.Form["RealName"] != null && Request.Form["RealName"].Trim() != "")
                realName = Request.Form["RealName"].Trim();
            if (Request.Form["Address"] != null && Request.Form["Address"].Trim() != "")
                address = Request.Form["Address"].Trim();
            if (Request.Form["Tel"] != null && Request.Form["Tel"].Trim() != "")
                tel = Request.Form["Tel"].Trim();
            if (Request.Form["Email"] != null && Request.Form["Email"].Trim() != "")
                email = Request.Form["Email"].Trim();

            
            if (Session["Member"] != null)
            {
                using (DA.CommanDA db = new DA.CommanDA())
                {
                    try
                    {
                        // The session user name has its quotes doubled and is wrapped in quotes to
                        // form the SQL value for the UserName match. A visitor with no session
                        // member keeps memberID 0.
                        memberID = int.Parse(db.DynamicSql("T_Member", "ID", "UserName", "'" + Session["Member"].ToString().Replace("'", "''") + "'"));
                    }
                    catch(Exception ex)
                    {
                        Response.Write(ex.Message);
                        Response.End();
                    }
                }
            }

            System.Data.DataTable bag = new System.Data.DataTable();
            // Without a session cart the new empty table is kept, so the zero-row check below
            // rejects the order.
            if (Session["bag"] != null)            
                bag = (System.Data.DataTable)Session["bag"];
            if (bag.Rows.Count == 0)
            {
                JScript.Alert("提交訂單失敗！", -1);
                return;
            }
            
            decimal orderMoney = 0; 
            for (int i =0;i<bag.Rows.Count;i++)
            {
                using (DA.OrderDA db = new DA.OrderDA())
                {
                    try
                    {
                        if (bag.Rows.Count > 0)
                            ds = db.get_Product_Price(int.Parse(bag.Rows[i]["ProductID"].ToString()));
                        // A product with no price row adds nothing; otherwise price times quantity
                        // is added, so price 12.50 with num 3 adds 37.50.
                        if (ds.Tables[0].Rows.Count > 0)
                            orderMoney += decimal.Parse(ds.Tables[0].Rows[0]["Price"].ToString()) * int.Parse(bag.Rows[i]["num"].ToString());
                    }
                    catch(Exception ex)
                    {
                        Response.Write(ex.Message);
                        Response.End();
                    }
                }
            }

            // The order number is OR followed by year, month, day, the current second and a random
            // number from 1000 to 9998, because Next excludes its upper bound. No part is
            // zero-padded, so month 3 and day 5 add just the digits 35.
            OrderID = "OR";
            OrderID += DateTime.Today.Year.ToString();
            OrderID += DateTime.Today.Month.ToString();
            OrderID += DateTime.Today.Day.ToString();
            OrderID += DateTime.Now.Second.ToString();
            OrderID += r.Next(1000, 9999).ToString();

            using (DA.OrderDA orderDA = new DA.OrderDA())
            {
                try
                {
                    intReturn = orderDA.intsert_Order(realName, address, tel, email, OrderID, orderMoney, memberID);
                }
                catch(Exception ex)
                {
                    Response.Write(ex.Message);
                    Response.End();
                }
            }
            // intReturn starts as {0, 0}, and a non-positive first element from insert_Order is
            // treated as failure. Element 1 is the order key passed to every product insert.
            if (intReturn[0] > 0)
            {
                for (int i = 0; i < bag.Rows.Count; i++)
                {
                    using (DA.OrderDA orderDA = new DA.OrderDA())
                    {
                        try
                        {
                            // The quantity is read from column Num here and from num above.
                            // DataTable column lookup falls back to a case-insensitive match, so
                            // both reach the same column.
                            insertState = orderDA.intsert_Product(intReturn[1], int.Parse(bag.Rows[i]["Num"].ToString()), int.Parse(bag.Rows[i]["ProductID"].ToString()));
                            if (insertState > 0)
                            {
                                // Clearing the session cart does not stop the loop, because bag
                                // still refers to the same table. The success or failure alert is
                                // issued once per cart line.
                                Session["bag"] = null;
                                JScript.Alert("提交訂單成功！", "OrderComplete.aspx?OrderID="+OrderID);
                            }
                            else
                            {
                                JScript.Alert("提交訂單失敗！", -1);
                            }
                        }
                        catch(Exception ex)
                        {
                            Response.Write(ex.Message);
                            Response.End();
                        }
                    }
                }
            }
            else {
                JScript.Alert("提交訂單失敗！", -1);
            }
            
            
        }
    }
}
