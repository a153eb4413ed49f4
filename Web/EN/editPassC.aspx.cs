/*
 * Changes a signed-in member's password using the posted oldPass, newPass and rePass fields. It
 * first checks that all three are present, that each is 3 to 12 characters long, and that the new
 * entry matches its repeat. It then hashes the session user name followed by the old password with
 * strValid.ToMD5 and compares that with T_Member.Pass. On a match it stores the hash of user name
 * plus new password, clears the session, and sends the member to sign in again.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Comman;
using DA;
using BLL;

public partial class CN_editPassC : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Every step below uses Session["Member"] as the user name, so nothing runs without it.
        if (Session["Member"] == null)
        {
            JScript.Alert("please sign in!", -1);
            return;
        }
        string oldPass = string.Empty;
        string newPass = string.Empty;
        // If any of the three fields is absent, the method ends without showing any message.
        if (Request.Form["oldPass"] != null && Request.Form["newPass"] != null && Request.Form["rePass"] != null)
        {
            if (Request.Form["oldPass"].ToString().Length != 0 && Request.Form["newPass"].ToString().Length != 0 && Request.Form["rePass"].ToString().Length != 0)
            {
                // Lengths are checked on the raw posted text. For example, "ab" or a 13-character
                // entry in any of the three fields is rejected.
                if (Request.Form["oldPass"].ToString().Length < 3 || Request.Form["newPass"].ToString().Length < 3 || Request.Form["rePass"].ToString().Length < 3 || Request.Form["oldPass"].ToString().Length > 12 || Request.Form["newPass"].ToString().Length > 12 || Request.Form["rePass"].ToString().Length > 12)
                {
                    JScript.Alert("the password length must be 3~12", -1);
                    return;
                }
                else if (Request.Form["newPass"].ToString() != Request.Form["rePass"].ToString())
                {
                    JScript.Alert("the two passwords can't match", -1);
                    return;
                }
                oldPass = Request.Form["oldPass"].ToString();
                newPass = Request.Form["newPass"].ToString();
                bool i = false;

                using (CommanDA comman = new CommanDA())
                {
                    try
                    {
                        // The stored value is compared as a hash of user name plus password, the
                        // same layout used when the new hash is written below.
                        if (strValid.ToMD5(Session["Member"].ToString() + oldPass) == comman.DynamicSql("T_Member", "Pass", "UserName", "'" + Session["Member"].ToString().Replace("'", "''") + "'"))
                            i = true;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }

                if (i)
                {
                    //更改数据库
                    using (CommanDA comman = new CommanDA())
                    {
                        try
                        {
                            newPass = strValid.ToMD5(Session["Member"].ToString() + newPass);
                            // At this point newPass holds only the hash, so no raw password text
                            // goes into the statement; quotes in the user name are doubled.
                            comman.DynamicExecuteSql("update T_Member set Pass = '" + newPass + "' where UserName='" + Session["Member"].ToString().Replace("'", "''") + "'");
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                    }
                    // Clearing the member session means the alert's redirect leads to a fresh
                    // sign-in with the new password.
                    Session["Member"] = null;
                    JScript.Alert("The password is changed. Please log in again.", "Default.aspx");
                }
                else
                {
                    JScript.Alert("the old password is wrong!", -1);
                    return;
                }
            }
            else
            {
                JScript.Alert("please fill in your password", -1);
                return;
            }
        }

    }
}
