/*
 * Handles a member login posted as a form. The user name is filtered, the password is hashed
 * together with that filtered name, and a captcha value is checked against the one stored in
 * session before the database is asked. CommanDA.memberLogin returns a code: 1 and 2 each produce
 * an error message, and 0 stores the name in Session["Member"] and redirects to Default.aspx. Any
 * other code, including the -1 set when the call throws, ends the handler with no message or
 * redirect.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Comman;

public partial class CN_Login : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string userName = string.Empty;
        string passWord = string.Empty;
        string valid = string.Empty;
        string msg = string.Empty;

        if (Request.Form["UserName"] != null)
        {
            userName = Request.Form["UserName"].ToString();
            userName = Comman.strValid.strfiller(userName);
        }
        if (Request.Form["PassWord"] != null)
        {
            passWord = Request.Form["PassWord"].ToString();
            // The hash input is the filtered user name followed by the password, the same order
            // register.aspx uses when it creates the stored hash, so the two pages must stay in
            // step.
            passWord = Comman.strValid.ToMD5(userName+passWord);
        }
        if (Request.Form["Valid"] != null)
        {
            valid = Request.Form["Valid"].ToString();
            
        }

        string msg1 = string.Empty;
        // Without a captcha in session the response ends here, because the ToString below would
        // otherwise throw on null.
        if (Session["Valid"] == null)
        {
            msg1 = "驗證碼錯誤！";
            Comman.JScript.Alert(msg1, -1);
            Response.End();
        }

        string sessionValid = Session["Valid"].ToString();
        // The stored captcha is removed before comparing, so each value serves one attempt only.
        // The comparison ignores case and surrounding spaces, so " ab3X" matches "AB3x".
        Session.Remove("Valid");
        if (valid.ToLower().Trim() != sessionValid.ToLower().Trim())
        {
            msg1 = "驗證碼錯誤！";
            Comman.JScript.Alert(msg1, -1);
            return;
        }
        

        if (Request.Form["PassWord"] != null && Request.Form["UserName"] != null)
        {
            int returnValue = 0;
            using (DA.CommanDA commanDA = new DA.CommanDA())
            {
                try
                {
                    returnValue = commanDA.memberLogin(userName, passWord);
                }
                catch
                { 
                    returnValue = -1;
                }
            }
            if (returnValue == 1)
            {
                msg = "用戶名錯誤或被凍結！";
                Comman.JScript.Alert(msg, -1);
                return;
            }
            else if (returnValue == 2)
            {
                msg = "密碼錯誤！";
                Comman.JScript.Alert(msg, -1);

                return;
            }
            else if(returnValue == 0)
            {
                Session["Member"] = userName;
                Response.Redirect("Default.aspx");
            }

        }
        else 
        {
            msg1 = "請填寫用戶名和密碼！";
            Comman.JScript.Alert(msg1, -1);
        }

    }
}
