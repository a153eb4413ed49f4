/*
 * Changes the logged-in member's password from a posted form with oldPass, newPass and rePass.
 * Nothing happens unless all three fields are posted, so a plain request just shows the page.
 * After checking the lengths and that the two new values match, it hashes the session user name
 * followed by the old password and compares that with the stored Pass value. It then writes the
 * new hash and clears the session so the member must log in again.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


using System.Web.Mail;

public partial class CN_editPassC : System.Web.UI.Page
{
    #region Page_Load(object sender, System.EventArgs e)
    protected void Page_Load(object sender, System.EventArgs e)
    {
        if (Session["Member"] == null)
        {
            Comman.JScript.Alert("请先登录！", -1);
            return;
        }
        string strOldPass = string.Empty;
        string strNewPass = string.Empty;
        if (Request.Form["oldPass"] != null && Request.Form["newPass"] != null && Request.Form["rePass"] != null)
        {
            if (Request.Form["oldPass"].ToString().Length != 0 && Request.Form["newPass"].ToString().Length != 0 && Request.Form["rePass"].ToString().Length != 0)
            {
                // Each field must be 3 to 12 characters, the old password included, so a
                // 2-character old value is rejected here before any database work.
                if (Request.Form["oldPass"].ToString().Length < 3 || Request.Form["newPass"].ToString().Length < 3 || Request.Form["rePass"].ToString().Length < 3 || Request.Form["oldPass"].ToString().Length > 12 || Request.Form["newPass"].ToString().Length > 12 || Request.Form["rePass"].ToString().Length > 12)
                {
                    Comman.JScript.Alert("密码长度在3-12位！", -1);
                    return;
                }
                if (Request.Form["newPass"].ToString() != Request.Form["rePass"].ToString())
                {
                    Comman.JScript.Alert("新密码和密码确认不一致！", -1);
                    return;
                }
                strOldPass = Request.Form["oldPass"].ToString();
                strNewPass = Request.Form["newPass"].ToString();
                bool blVali = false;
                using (DA.CommanDA uda = new DA.CommanDA())
                {
                    try
                    {
                        // Stored passwords are ToMD5 of the user name followed by the password,
                        // the same order used at registration and login, e.g. member amy with
                        // password abc hashes "amyabc"; errors from the lookup propagate out of
                        // the page.
                        if (Comman.strValid.ToMD5(Session["Member"].ToString() + strOldPass) == uda.DynamicSql("T_Member", "Pass", "UserName", "'" + Session["Member"].ToString().Replace("'", "''") + "'"))
                        {
                            blVali = true;
                        }
                    }
                    catch (Exception a1)
                    {
                        throw a1;
                    }
                }
                if (blVali)
                {
                    using (DA.CommanDA uda = new DA.CommanDA())
                    {
                        try
                        {
                            strNewPass = Comman.strValid.ToMD5(Session["Member"].ToString() + strNewPass);
                            uda.DynamicExecuteSql("update T_Member set Pass = '" + strNewPass + "' where UserName='" + Session["Member"].ToString().Replace("'", "''") + "'");
                        }
                        catch (Exception a1)
                        {
                            throw a1;
                        }
                    }
                     // Clearing Session["Member"] logs the member out, so the next login must use
                     // the new password.
                     Session["Member"] =null ;
                    Comman.JScript.Alert("修改成功,请重新登陆！", "Default.aspx");
                    return;
                }
                else
                {
                    Comman.JScript.Alert("旧密码错误！", -1);
                    return;
                }
            }
            else
            {
                Comman.JScript.Alert("请填写密码！", -1);
                return;
            }
        }
    }
    #endregion
}
