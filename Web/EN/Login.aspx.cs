/*
 * Logs a member in from posted UserName, PassWord and Valid fields. The verification code held in
 * Session["Valid"] is checked first. memberLogin then receives the filtered name and ToMD5 of that
 * name followed by the password, and its result code selects either an error alert or a session
 * login with a redirect to Default.aspx.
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

public partial class CN_Login : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string userName = string.Empty;
        string passWord = string.Empty;
        string valid = string.Empty;
        string code = string.Empty;
        if (Request.Form["UserName"] != null)
        {
            userName = Request.Form["UserName"].ToString();
            userName = strValid.strfiller(userName);
        }
        if (Request.Form["PassWord"] != null)
        {
            passWord = Request.Form["PassWord"].ToString();
            passWord = strValid.ToMD5(userName + passWord);
        }
        if (Request.Form["Valid"] != null)
        {
            valid = Request.Form["Valid"].ToString();
        }
        string message = string.Empty;
        if (Session["Valid"] == null)
        {
            message = "validcode is error!";
            JScript.Alert(message, -1);
            Response.End();
        }

        
        string sessionValid = Session["Valid"].ToString();
        // The stored code is removed before comparing, so each code allows one attempt; the
        // comparison ignores case and surrounding spaces, e.g. " Ab3x" matches "aB3X".
        Session.Remove("Valid");
        if (valid.ToLower().Trim() != sessionValid.ToLower().Trim())
        {
            message = "validcode is error!";
            JScript.Alert(message, -1);
            return;
        }
        if (Request.Form["PassWord"] != null && Request.Form["UserName"] != null)
        {
            int i = 0;

            using (CommanDA comman = new CommanDA())
            {
                try
                {
                    i = comman.memberLogin(userName, passWord);
                }
                catch
                {
                    message = "login failed, please try again!";
                    JScript.Alert(message, -1);
                    return;
                }
            }
            // Results 1 and 2 are reported as a wrong ID and a wrong password, 0 signs the member
            // in, and any other value leaves the page without a message.
            if (i == 1)
            {
                message = "the ID is wrong!";
                JScript.Alert(message, -1);
                return;
            }
            if (i == 2)
            {
                message = "the password is wrong!";
                JScript.Alert(message, -1);
                return;
            }
            else if (i == 0)
            {
                // The filtered name stored here is the value other pages use to look up the member
                // and to hash passwords.
                Session["Member"] = userName;
                Response.Redirect("Default.aspx");
            }
        }
        else
        {
            message = "please enter your ID and PassWord!";
            JScript.Alert(message, -1);
        }



    }
}
