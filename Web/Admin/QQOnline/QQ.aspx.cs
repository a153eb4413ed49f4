/*
 * Adds a QQ online record for a logged-in administrator. Button1_Click copies the trimmed QQ
 * number, site name, message, hidden flag and chosen picture into a new Comman.QQOnline, then
 * passes it to QQOnlineDA.insert_QQOnline. A return above zero is logged with WriteOpt and a
 * script sends the browser to QQOnlineList.aspx. Otherwise an alert is shown and the browser goes
 * back.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public partial class Admin_QQOnline_QQ : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        #region 判断是否登录
        // Without a session uID the user is redirected to the login page before the rest of the
        // page runs.
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");                              //注意路径
        }
        #endregion

        PageBegin(22);

        if (!Page.IsPostBack)
        {
            txtQQ.Focus();
        }
    }


    /// <summary>
    /// 添加QQ按钮
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button1_Click(object sender, EventArgs e)
    {
        int intValue = 0;

        Comman.QQOnline QQOnlineComman = new Comman.QQOnline();

        QQOnlineComman.QQ = txtQQ.Text.Trim();

        QQOnlineComman.WebName = txtWebName.Text;

        QQOnlineComman.Message = txtMessage.Text;

        if (chkIsHidden.Checked)
        {
            QQOnlineComman.IsHidden = true;
        }
        else
        {
            QQOnlineComman.IsHidden = false;
        }

        // The first checked radio among rad1 to rad13 becomes Pic, so rad4 gives 4; if none is
        // checked, Pic is left unassigned.
        for (int i = 1; i < 14; i++)
        {
            if (((System.Web.UI.HtmlControls.HtmlInputRadioButton)Page.FindControl("rad" + i.ToString())).Checked)
            {
                QQOnlineComman.Pic = i;
                break;
            }
        }


        using (DA.QQOnlineDA InsertQQOnlineDA1 = new DA.QQOnlineDA())
        {
            try
            {
                intValue = InsertQQOnlineDA1.insert_QQOnline(ref QQOnlineComman);
            }
            catch (Exception ex)
            {
                // A thrown error is written to the page and Response.End stops the request, so the
                // result check below is skipped.
                Response.Write(ex.Message);
                Response.End();
            }
        }

        if (intValue > 0)
        {
            WriteOpt("添加QQ在线");

            Response.Write("<Script language=javascript>location.href='QQOnlineList.aspx';</Script>");
        }
        else
        {
            Comman.JScript.Alert("添加QQ在线失败！");
            Comman.JScript.GoBack();
        }
    }
}
