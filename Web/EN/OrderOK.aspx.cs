/*
 * Turns the shopping cart held in session into a stored order on the first, non-postback request.
 * It reads the shopper's contact fields from the posted form and resolves the member's ID from the
 * session user name. It then prices each cart row and inserts an order header. After that it
 * inserts one product row per cart line. Any data-access exception writes its message and ends the
 * response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using DA;
using Comman;

public partial class CN_OrderOK : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Order placement runs only on the initial request, so a postback of this page never
        // inserts a second order.
        if (!IsPostBack)
        {
            string RealName = string.Empty;
            string Address = string.Empty;
            string Tel = string.Empty;
            string Email = string.Empty;
            // Starts as {0, 0}, so if the order insert leaves it unchanged, the success check
            // below fails.
            int[] ResultOK ={ 0, 0 };
            string OrderID = string.Empty;
            string Remark = string.Empty;
            string ThisPage = string.Empty;
            int UserID = 0;
            int i = 0;
            DataSet ds = new DataSet();
            Random number = new Random();

            // Missing or whitespace-only fields stay as empty strings rather than null.
            if (Request.Form["RealName"] != null && Request.Form["RealName"].Trim() != "")
            {
                RealName = Request.Form["RealName"].Trim();
            }
            if (Request.Form["Address"] != null && Request.Form["Address"].Trim() != "")
            {
                Address = Request.Form["Address"].Trim();
            }
            if (Request.Form["Tel"] != null && Request.Form["Tel"].Trim() != "")
            {
                Tel = Request.Form["Tel"].Trim();
            }
            if (Request.Form["Email"] != null && Request.Form["Email"].Trim() != "")
            {
                Email = Request.Form["Email"].Trim();
            }

            //获取用户ID
            if (Session["Member"] != null)
            {
                using (DA.CommanDA me = new CommanDA())
                {
                    try
                    {
                        // Single quotes in the session user name are doubled before it is wrapped
                        // in quotes as the lookup value. Guests skip this step and keep UserID 0.
                        UserID = int.Parse(me.DynamicSql("T_Member", "ID", "UserName", "'" + Session["Member"].ToString().Replace("'", "''") + "'"));
                    }
                    catch (Exception ex)
                    {
                        Response.Write(ex.Message);
                        Response.End();
                    }
                }
            }

            DataTable dt = new DataTable();

            if (Session["bag"] != null)
            {
                dt = (DataTable)Session["bag"];
            }
            // Covers both a missing "bag" session entry and an empty cart, and stops before any
            // pricing or insert.
            if (dt.Rows.Count == 0)
            {
                JScript.Alert("submit the order failled!", -1);
                return;
            }
            // Total is priced only from stored product prices, never from anything the shopper
            // posts.
            decimal total = 0M;
            for (int k = 0; k < dt.Rows.Count; k++)
            {
                using (OrderDA da = new OrderDA())
                {
                    try
                    {
                        if (dt.Rows.Count > 0)
                        {
                            // A fresh OrderDA is opened for each row. A row whose price lookup
                            // returns no rows adds nothing to the total. For example, a price of
                            // 12.50 with num 3 adds 37.50.
                            ds = da.get_Product_Price(int.Parse(dt.Rows[k]["ProductID"].ToString()));
                        }
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            total += decimal.Parse(ds.Tables[0].Rows[0]["Price"].ToString()) * int.Parse(dt.Rows[k]["num"].ToString());
                        }
                    }
                    catch (Exception ex)
                    {
                        Response.Write(ex.Message);
                        Response.End();
                    }
                }
            }

            //生成订单号
            OrderID = "OR";
            // Month, day and second are not zero-padded, so the ID length varies. A second of 7
            // followed by a random 4821 appends "74821".
            OrderID += System.DateTime.Today.Year.ToString();
            OrderID += System.DateTime.Today.Month.ToString();
            OrderID += System.DateTime.Today.Day.ToString();
            OrderID += System.DateTime.Now.Second.ToString();
            // The upper bound of Next is exclusive, so the suffix ranges from 1000 to 9998.
            OrderID += number.Next(1000, 9999).ToString();

            //插入订单数据
            using (OrderDA dad = new OrderDA())
            {
                try
                {
                    // The returned array decides the outcome: element 0 signals success and
                    // element 1 is handed to each product insert.
                    ResultOK = dad.intsert_Order(RealName, Address, Tel, Email, OrderID, total, UserID);
                }
                catch (Exception ex)
                {
                    Response.Write(ex.Message);
                    Response.End();
                }
            }

            if (ResultOK[0] > 0)
            {
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    using (OrderDA dat = new OrderDA())
                    {
                        try
                        {
                            // This reads the quantity column as "Num", while the pricing loop
                            // reads it as "num".
                            i = dat.intsert_Product(ResultOK[1],int.Parse( dt.Rows[j]["Num"].ToString()), int.Parse(dt.Rows[j]["ProductID"].ToString()));
                            if (i > 0)
                            {
                                // The cart is cleared as soon as any product row insert reports a
                                // positive result.
                                Session["bag"] = null;
                                JScript.Alert("submitted the order successfully!", "OrderComplete.aspx?OrderID=" + OrderID);
                            }
                            else
                            {
                                JScript.Alert("submit the order failled!", -1);
                            }
                        }
                        catch (Exception ex)
                        {
                            Response.Write(ex.Message);
                            Response.End();
                        }
                    }
                }
            }
            else
            {
                // Reached when the order header insert does not report a positive count, and no
                // product rows are written.
                JScript.Alert("submit the order failled!", -1);
            }

        }
    }
}
