/*
 * Changes the logged-in admin's own password. Button1_Click reads the stored hash for
 * Session["uID"] and compares it with ToMD5 of Session["UserID"] plus the entered old password. On
 * a match it saves the new hash through SecurityDA.editPassWord. On success it logs the change and
 * clears Session["uID"], so the next request goes to the login page.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DA;

public partial class Admin_UserManage_editPassWord : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");
        }
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");
        }
        if (!Page.IsPostBack)
        {
            // The client script validPass runs before the form submits, and a false return stops
            // the submission.
            form1.Attributes.Add("onsubmit", "return validPass();");

        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string OldPassWW = string.Empty;
        SecurityDA sda = new SecurityDA();
        List<Comman.UserDA> lsta = sda.Get_T_AdminUser(int.Parse(Session["uID"].ToString()));
        // If several rows come back, the last one's hash is used. If none come back, OldPassWW
        // stays empty and the comparison fails.
        foreach (Comman.UserDA ad in lsta)
        {
            OldPassWW = ad.PassWord;
        }
        if (OldPassWW != Comman.strValid.ToMD5(Session["UserID"].ToString() + txtOldPas.Text.Trim()))
        {
            Comman.JScript.Alert("原始密码错误!");
            return;
        }
        string NewPassW = Comman.strValid.ToMD5(Session["UserID"].ToString() + txtNewPas.Text.Trim());
        int uID = int.Parse(Session["uID"].ToString());
        int isSuccess = 0;
        try
        {
            isSuccess = sda.editPassWord(uID, NewPassW);
        }
        catch (Exception E)
        {
            Response.Write(E.Message);
            Response.End();
        }
        if (isSuccess == 1)
        {
            WriteOpt("修改密码，用户ID是：" + uID);
            Session["uID"] = string.Empty;
            Response.Write("<script>alert('修改密码成功,请重新登陆!');</script>");
        }
        // This is written whether or not the update returned 1; only a wrong old password returns
        // before it.
        Response.Write("<script language='javascript'>window.close();</script>");
    }
}
