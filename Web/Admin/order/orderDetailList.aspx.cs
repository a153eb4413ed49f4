/*
 * Shows one order's header fields and its detail lines on an admin page. Page_Load checks the
 * session login and language, then on first load parses orderID from the query string into
 * ViewState. SetDataBind fills the grid from T_orderDetail and BindOrder fills the labels from
 * T_order, both reading that same ViewState value. Row binding numbers the rows and adds hover and
 * delete-confirm scripts, and a "del" row command removes one detail row and then rebinds the
 * grid.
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
using System.Data.SqlClient;
using DA;
using Comman;

public partial class Admin_order_orderDetailList : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        //判断是否登陆，没有登录则跳转到登录页
        if ((string)Session["uID"] == null || (string)Session["uID"] == "")
        {
            // The one-argument Redirect ends the response, so the code below runs only when uID
            // holds a non-empty string.
            Response.Redirect("../../Login.aspx");
        }
        // LanguageID must be present and numeric; only 1, 2 and 26 call PageBegin, each with its
        // own argument, and any other value skips it.
        if (int.Parse(Session["LanguageID"].ToString()) == 1)
        {
            PageBegin(20);
        }
        else if (int.Parse(Session["LanguageID"].ToString()) == 2)
        {
            PageBegin(21);
        }
        else if (int.Parse(Session["LanguageID"].ToString()) == 26)
        {
            PageBegin(30);
        }
        if (!this.Page.IsPostBack)
        {
            if (Request.QueryString["orderID"] != null)
            {
                // A non-numeric orderID writes an error text and ends the response, so neither
                // binding method runs.
                try { ViewState["orderID"] = int.Parse(Request.QueryString["orderID"].ToString()); }
                catch { Response.Write("参数错误!"); Response.End(); }
            }
            // Both binds run only on first load; on postbacks the grid is rebound only after a
            // delete.
            SetDataBind();
            BindOrder();
        }
    }
    protected void SetDataBind()
    {
        using (DA.CommanDA da = new DA.CommanDA())
        {
            DataSet dl = new DataSet();
            try
            {
                // The ID went through int.Parse before being stored, so only digits are joined
                // into the SQL text.
                dl = da.DynamicSql("select * from T_orderDetail where orderID=" + ViewState["orderID"].ToString());
                this.gvList.DataSource = dl;
                this.gvList.DataBind();
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }

        }
    }
    public void BindOrder()
    {
        using (DA.CommanDA commanDa = new DA.CommanDA())
        {
            DataView dv = new DataView();
            try
            {
                // Only the first returned row is used; when none comes back the labels keep their
                // markup text.
                dv = commanDa.GetTableById("T_order", int.Parse(ViewState["orderID"].ToString()));
                if (dv.Table.Rows.Count != 0)
                {
                    // Text fields are HTML-encoded before display, while orderTime and allprice
                    // are shown as their plain ToString text.
                    lblorderID.Text = HttpUtility.HtmlEncode(dv.Table.Rows[0]["orderID"].ToString());
                    lblRealName.Text = HttpUtility.HtmlEncode(dv.Table.Rows[0]["RealName"].ToString());
                    lblAddress.Text = HttpUtility.HtmlEncode(dv.Table.Rows[0]["Address"].ToString());
                    lblTel.Text = HttpUtility.HtmlEncode(dv.Table.Rows[0]["Tel"].ToString());
                    lblEmail.Text = HttpUtility.HtmlEncode(dv.Table.Rows[0]["Email"].ToString());
                    lblorderTime.Text = dv.Table.Rows[0]["orderTime"].ToString();
                    lblallprice.Text = dv.Table.Rows[0]["allprice"].ToString();
                }
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }

        }
    }








    protected void gvList_RowDataBound(object sender, GridViewRowEventArgs e)
    {

        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // RowIndex starts at zero, so the first data row shows "1.".
            int pIndex = e.Row.RowIndex + 1;
            e.Row.Cells[0].Text = pIndex.ToString() + ".";
            // The old background is kept in the page-wide script variable currentcolor and
            // restored on mouseout; the delete link's confirm returns false on cancel, which stops
            // its postback.
            e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#f4faff';");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");
            ((LinkButton)e.Row.FindControl("delLB")).Attributes.Add("onclick", "return confirm('确定要删除吗？');");
        }
    }
    protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // The argument is parsed before the command name is checked, so every command sent here
        // needs a numeric argument.
        int ID = int.Parse(e.CommandArgument.ToString());
        int ret = 0;
        switch (e.CommandName)
        {
            case "del":
                {

                    using (DA.Contents bll = new DA.Contents())
                    {
                        try
                        {
                            // A nonzero result from del_List is taken as a deletion and is the
                            // only case that calls WriteOpt.
                            ret = bll.del_List("T_orderDetail", ID.ToString());
                        }
                        catch (Exception ex)
                        {
                            Response.Write(ex.Message);
                            Response.End();
                        }
                    }
                    if (ret != 0)
                        WriteOpt("删除订单明细!ID是:" + ID);
                    break;
                }
            default:
                // Unknown commands return without rebinding; "del" falls through to SetDataBind,
                // which queries the remaining detail rows again.
                return;
        }
        SetDataBind();
    }
}
