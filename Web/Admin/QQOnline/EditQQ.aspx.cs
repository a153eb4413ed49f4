/*
 * Lets a logged-in administrator edit one QQ online record. On first load the ID from the query
 * string selects a row from T_QQOnline, and its values fill the text boxes, the hidden checkbox,
 * one of the rad1 to rad13 radio buttons and the hidden field hfID. On postback Button1_Click
 * reads those controls back into a Comman.QQOnline, taking the ID from hfID, and passes it to
 * QQOnlineDA.update_QQOnline. ShowQQOnline must have run on an earlier request so that hfID holds
 * the ID the update needs.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Admin_QQOnline_EditQQ : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        #region 判断是否登录
        // A missing or empty session uID sends the user to the login page, and the one-argument
        // Response.Redirect ends the request, so nothing below runs.
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");                              //注意路径
        }
        #endregion

        PageBegin(22);

        if (!Page.IsPostBack)
        {
            txtQQ.Focus();
            // Stays 0 when ID is absent or not a number, because the catch below swallows the
            // parse error; ShowQQOnline then queries ID 0.
            int intQQOnlineID = 0;

            try
            {
                if (Request.QueryString["ID"] != null)
                {
                    intQQOnlineID = int.Parse(Request.QueryString["ID"].ToString());
                }
            }
            catch { }
            ShowQQOnline(intQQOnlineID);
        }
    }


    /// <summary>
    /// 显示QQ在线表单
    /// </summary>
    /// <param name="ID"></param>
    private void ShowQQOnline(int ID)
    {
        DataSet ShowDS = new DataSet();

        using (DA.CommanDA ShowDA = new DA.CommanDA())
        {
            try
            {
                ShowDS = ShowDA.DynamicSql("Select * From [T_QQOnline] Where [ID] = " + ID);
            }
            catch (Exception ex)
            {
                // On a database error the message is written out and Response.End stops the page,
                // so the row-filling code below is never reached.
                Response.Write(ex.Message);
                Response.End();
            }
        }

        // Only the first matching row is used. The stored Pic value picks the radio button by
        // name, so Pic 3 checks rad3, and the IsHidden text must parse as True or False.
        if (ShowDS.Tables[0].Rows.Count > 0)
        {
            txtQQ.Text = ShowDS.Tables[0].Rows[0]["QQ"].ToString().Trim();
            txtWebName.Text = ShowDS.Tables[0].Rows[0]["WebName"].ToString();
            txtMessage.Text = ShowDS.Tables[0].Rows[0]["Message"].ToString();
            ((System.Web.UI.HtmlControls.HtmlInputRadioButton)Page.FindControl("rad" + int.Parse(ShowDS.Tables[0].Rows[0]["Pic"].ToString()))).Checked = true;
            chkIsHidden.Checked = bool.Parse(ShowDS.Tables[0].Rows[0]["IsHidden"].ToString());
            // hfID carries the record ID across the postback to Button1_Click.
            hfID.Value = ShowDS.Tables[0].Rows[0]["ID"].ToString();
        }
    }


    /// <summary>
    /// 编辑QQ按钮到大事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button1_Click(object sender, EventArgs e)
    {
        int intValue = 0;

        Comman.QQOnline QQOnlineComman = new Comman.QQOnline();

        // Relies on hfID having been set by ShowQQOnline; int.Parse throws if the field is empty.
        QQOnlineComman.ID = int.Parse(hfID.Value.ToString());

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

        // The first checked button among rad1 to rad13 becomes Pic; if none is checked, Pic is not
        // assigned.
        for (int i = 1; i < 14; i++)
        {
            if (((System.Web.UI.HtmlControls.HtmlInputRadioButton)Page.FindControl("rad" + i.ToString())).Checked)
            {
                QQOnlineComman.Pic = i;
                break;
            }
        }
        

        using (DA.QQOnlineDA UpdateQQOnlineDA1 = new DA.QQOnlineDA())
        {
            try
            {
                intValue = UpdateQQOnlineDA1.update_QQOnline(ref QQOnlineComman);
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
        }

        // A return above zero counts as success: the change is logged through WriteOpt and a
        // script sends the browser to the list. Otherwise an alert is shown and the browser goes
        // back.
        if (intValue > 0)
        {
            Comman.JScript.Alert("修改QQ在线成功！");

            WriteOpt("修改QQ在线");

            Response.Write("<Script language=javascript>location.href='QQOnlineList.aspx';</Script>");
        }
        else
        {
            Comman.JScript.Alert("添加QQ在线失败！");
            Comman.JScript.GoBack();
        }
    }
}
