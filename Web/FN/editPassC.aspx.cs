/*
 * Changes the logged-in member's password from the posted oldPass, newPass and rePass fields. It
 * first checks that all three are present and 3 to 12 characters long, and that newPass equals
 * rePass. It then checks that the MD5 of the user name plus oldPass matches the Pass stored in
 * T_Member. Only then does it store the MD5 of the user name plus newPass and clear the session.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Comman;
using DA;

public partial class CN_editPassC : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Member"] == null)
        {
            Comman.JScript.Alert("請先登錄！", -1);
            return;
        }
        string oldPass = string.Empty;
        string newPass = string.Empty;

        // If any of the three fields is missing from the form, nothing is done and no message is
        // shown.
        if (Request.Form["oldPass"] != null && Request.Form["newPass"] != null && Request.Form["rePass"] != null)
        {
            if (Request.Form["oldPass"].ToString().Length != 0 && Request.Form["newPass"].ToString().Length != 0 && Request.Form["rePass"].ToString().Length != 0)
            {
                // Lengths are checked inclusively: "ab" (2 characters) and a 13-character value
                // both fail, while lengths 3 and 12 pass.
                if (Request.Form["oldPass"].ToString().Length < 3 || Request.Form["newPass"].ToString().Length < 3 || Request.Form["rePass"].ToString().Length < 3
                    || Request.Form["oldPass"].ToString().Length > 12 || Request.Form["newPass"].ToString().Length > 12 || Request.Form["rePass"].ToString().Length > 12
                    )
                {
                    Comman.JScript.Alert("密碼長度在在3-12位！", -1);
                    return;
                }

                if (Request.Form["newPass"].ToString() != Request.Form["rePass"].ToString())
                {
                    Comman.JScript.Alert("新密碼和密碼確認不一致！", -1);
                    return;
                }
                oldPass = Request.Form["oldPass"].ToString();
                newPass = Request.Form["newPass"].ToString();

                bool isValid = false;
                //驗證舊密碼正確性
                using (CommanDA dao = new CommanDA())
                {
                    try
                    {
                        // The user name is prefixed to the password before hashing; for user amy
                        // with password abc, the value compared is ToMD5("amyabc").
                        if (Comman.strValid.ToMD5(Session["Member"].ToString() + oldPass) == dao.DynamicSql("T_Member", "Pass", "UserName", "'" + Session["Member"].ToString().Replace("'", "''") + "'"))
                        {
                            isValid = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }

                }

                if (isValid)
                {
                    using (CommanDA dao = new CommanDA())
                    {
                        try
                        {
                            // The new hash uses the same name-plus-password form, so the check
                            // above still matches on a later change.
                            newPass = Comman.strValid.ToMD5(Session["Member"].ToString() + newPass);
                            dao.DynamicExecuteSql("update T_Member set Pass = '" + newPass + "' where UserName='" + Session["Member"].ToString().Replace("'", "''") + "'");
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                    }
                    // Clearing Session["Member"] logs the member out, so pages that check it ask
                    // for a login again.
                    Session["Member"] = null;
                    Comman.JScript.Alert("修改成功,請重新登錄！", "Default.aspx");
                }
                else
                {
                    Comman.JScript.Alert("舊密碼錯誤！", -1);
                    return;
                }
            }
            else
            {
                Comman.JScript.Alert("請填寫密碼！", -1);
                return;
            }
        }
    }
}
