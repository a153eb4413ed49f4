/*
 * Shows the details of a newly registered member. On first load it reads the integer ID from the
 * query string, fetches that member's row through MemberDA.Get_T_Member, and fills the labels from
 * the row's columns by position, HTML-encoding the text fields. A missing or non-numeric ID, or
 * any failure while loading, writes the exception message and ends the response.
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

public partial class Member_userregok :PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            PageBegin(16);
            try
            {
                // A missing ID makes Request.QueryString return null, so ToString throws; that
                // error and any parse error go to the catch below.
                int ID = int.Parse(Request.QueryString["ID"].ToString());
                MemberInfo(ID);
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
        }
    }
    #region  会员信息
    private void MemberInfo(int ID)
    {
        MemberDA m_da = new MemberDA();
        DataView dv = new DataView();
        try
        {
            dv = m_da.Get_T_Member(ID);
            // If no row matches, every label keeps its markup value.
            if (dv.Table.Rows.Count != 0)
            {
                lblUserName.Text = Server.HtmlEncode(dv.Table.Rows[0].ItemArray[1].ToString());
                lblRealName.Text = Server.HtmlEncode(dv.Table.Rows[0].ItemArray[4].ToString());
                // Column 3 holds the sex code; any value other than 0, 1 or 2 leaves lblSex
                // unchanged.
                switch (int.Parse(dv.Table.Rows[0].ItemArray[3].ToString()))
                {
                    case 0:
                        lblSex.Text = "保密";
                        break;
                    case 1:
                        lblSex.Text = "男性";
                        break;
                    case 2:
                        lblSex.Text = "女性";
                        break;
                }
                lblNation.Text = Server.HtmlEncode(dv.Table.Rows[0].ItemArray[5].ToString());
                lblProvince.Text = Server.HtmlEncode(dv.Table.Rows[0].ItemArray[6].ToString());
                lblCity.Text = Server.HtmlEncode(dv.Table.Rows[0].ItemArray[7].ToString());
                lblAddress.Text = Server.HtmlEncode(dv.Table.Rows[0].ItemArray[8].ToString());
                lblCode.Text = Server.HtmlEncode(dv.Table.Rows[0].ItemArray[9].ToString());
                lblPhone.Text = Server.HtmlEncode(dv.Table.Rows[0].ItemArray[10].ToString());
                // Fax is read from column 12 and email from column 11, so these two column
                // positions run in the opposite order to the label order.
                lblFax.Text = Server.HtmlEncode(dv.Table.Rows[0].ItemArray[12].ToString());
                lblEmail.Text = Server.HtmlEncode(dv.Table.Rows[0].ItemArray[11].ToString());
            }
        }
        catch (Exception e)
        {
            Response.Write(e.Message);
            Response.End();
        }
    }
    #endregion
}
