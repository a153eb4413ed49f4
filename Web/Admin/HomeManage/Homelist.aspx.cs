/*
 * Lists the home-page records for the session's language in a grid and numbers each row. Page_Load
 * runs the same login and LanguageID checks as the edit page, then binds the grid on the first
 * load only.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class Admin_HomeManage_Homelist : PageBase
{
    protected HtmlHead Head1;
    protected GridView gvList;
    protected HtmlForm form1;

    #region 页面加载

    protected void Page_Load(object sender, EventArgs e)
    {
        //是否已经登录
        if (string.IsNullOrEmpty((string)this.Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");
        }

        //页面权限控制

        if (int.Parse(Session["LanguageID"].ToString()) == 1)
        {
            PageBegin(7);
        }
        else if (int.Parse(Session["LanguageID"].ToString()) == 2)
        {
            PageBegin(10);
        }
        else if (int.Parse(Session["LanguageID"].ToString()) == 26)
        {
            PageBegin(28);
        }
        else
        {
            Response.Redirect("~/Login.aspx");
        }

        if (!IsPostBack)
        {

            BindList();

        }
    }
    #endregion

    #region 绑定列表信息
    private void BindList()
    {
        using (DA.HomeManageDA da = new DA.HomeManageDA())
        {
            try
            {
                // The data layer receives LanguageID minus one, so language 1 queries with 0,
                // language 2 with 1 and language 26 with 25.
                gvList.DataSource = da.Get_Home((int.Parse(Session["LanguageID"].ToString())) - 1);
                gvList.DataBind();
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
        }
    }
    #endregion

    #region 显示行号
    protected void gvList_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // RowIndex counts from zero, so the first data row shows 1. in its first cell,
            // replacing whatever was bound there. Header and footer rows are left unchanged.
            int iCount = e.Row.RowIndex;
            iCount = iCount + 1;
            e.Row.Cells[0].Text = iCount + ".";
        }
    }
    #endregion
}
