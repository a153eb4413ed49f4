/*
 * Loads one home-page record, chosen by the query-string ID, into a title box and a hidden text
 * area, saves the edits back, and returns to the list. Page_Load checks the session login and
 * language before HomeInfo fills the controls. The ID is kept in ViewState so that btnSubmit_Click
 * updates the same record on postback. Errors from data access are written to the response, which
 * is then ended.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class Admin_HomeManage_EditHome : PageBase
{
    protected HtmlHead Head1;
    protected TextBox txtTitle;
    protected HtmlTextArea content1;
    protected Button btnSubmit;
    protected HtmlForm form1;

    #region 页面加载

    protected void Page_Load(object sender, EventArgs e)
    {
        //是否已经登录
        if (string.IsNullOrEmpty((string)this.Session["uID"]))
        {
            // Response.Redirect ends the current request here, so no later code runs for a visitor
            // without a uID.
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
            txtTitle.Focus();
            // The raw text area stays hidden. The script registered in HomeInfo passes it to
            // LoadWebEdit once the browser page has loaded.
            content1.Attributes.Add("style", "display:none;");
            try
            {
                
                // A missing ID makes ToString throw, and a non-numeric one fails later in
                // int.Parse. Both end up in a catch that writes the message and ends the response.
                ViewState["ID"] = Request.QueryString["ID"].ToString().Trim();

                HomeInfo();

            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
        }

    }

    #endregion

    #region 获取首页内容信息

    private void HomeInfo()
    {
        DataSet ds = new DataSet();
        String str = string.Empty;
        using (DA.HomeManageDA da = new DA.HomeManageDA())
        {
            try
            {
                ds = da.get_Home_Info(int.Parse(ViewState["ID"].ToString()));
                // With no matching row, the controls stay empty and the editor script is not
                // registered.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    txtTitle.Text = ds.Tables[0].Rows[0]["Title"].ToString().Trim();
                    content1.Value = ds.Tables[0].Rows[0]["Content"].ToString();
                    str =
                    "<script language=\"javascript\">window.onload=function(){LoadWebEdit('content1');}</script>";
                    Page.RegisterClientScriptBlock("showPic", str);
                }
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
        }
    }

    #endregion

    #region 修改提交按钮
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        int count = 0;
        Comman.HomeManage HomeInfo = new Comman.HomeManage();
        HomeInfo.ID = int.Parse(ViewState["ID"].ToString());
        // Only the title goes through strfiller; the content is saved as posted.
        HomeInfo.Title = Comman.strValid.strfiller(txtTitle.Text.Trim());
        HomeInfo.Content = content1.Value;
        using (DA.HomeManageDA da = new DA.HomeManageDA())
        {
            try
            {
                count = da.update_T_Home(ref HomeInfo);
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
        }

        // A log entry is written only when the update reports changed rows, and only for
        // LanguageID 1 or 2, so edits made under language 26 are not logged.
        if (count > 0)
        {
            if (int.Parse(Session["LanguageID"].ToString()) == 1)
            {
                WriteOpt("修改中文首页内容");
            }
            else if (int.Parse(Session["LanguageID"].ToString()) == 2)
            {
                WriteOpt("修改英文首页内容");
            }

        }
     
        Response.Redirect("Homelist.aspx");
    }

    #endregion
}
