/*
 * Signs a member in from the posted UserName, PassWord and Valid fields. The captcha kept in
 * Session is checked first, and then memberLogin decides the outcome. On success the filtered user
 * name is stored in Session["Member"] before going to Default.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DA;
public partial class CN_Login : System.Web.UI.Page
{
    #region Page_Load(object sender, System.EventArgs e)
    /// <summary>
    /// Page_Load
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        string strUserName = string.Empty;
        string strPassWord = string.Empty;
        string strValid = string.Empty;
        string strScriptText = string.Empty;

        if (Request.Form["UserName"] != null)
        {
            strUserName = Request.Form["UserName"].ToString();
            strUserName = Comman.strValid.strfiller(strUserName);
        }
        if (Request.Form["PassWord"] != null)
        {
            strPassWord = Request.Form["PassWord"].ToString();
            // The hash input is the filtered user name followed by the raw password. UserName must
            // therefore be read before this line, and the stored hash must be built the same way.
            strPassWord = Comman.strValid.ToMD5(strUserName + strPassWord);
        }
        if (Request.Form["Valid"] != null)
        {
            strValid = Request.Form["Valid"].ToString();
        }
        string resultRedirect = string.Empty;
        if (Session["Valid"] == null)
        {
            resultRedirect = "验证码错误！";
            Comman.JScript.Alert(resultRedirect, -1);
            Response.End();
        }
        string sessionValid = Session["Valid"].ToString();
        // The code is removed before comparing, so each generated code allows one attempt whether
        // it matches or not. The comparison ignores case and surrounding spaces.
        Session.Remove("Valid");
        if (strValid.ToLower().Trim() != sessionValid.ToLower().Trim())
        {
            resultRedirect = "验证码错误！";
            Comman.JScript.Alert(resultRedirect, -1);
            return;
        }
        if (Request.Form["PassWord"] != null && Request.Form["UserName"] != null)
        {
            // A result of 0 signs in, 1 means an unknown or frozen user, and 2 a wrong password.
            // If memberLogin throws, -1 remains and no branch runs, so the page shows nothing.
            int intResult = -1;
            using (CommanDA uda = new CommanDA())
            {
                try
                {
                    intResult = uda.memberLogin(strUserName, strPassWord);
                }
                catch
                {

                }
            }
            if (intResult == 1)
            {
                resultRedirect = "用户名错误或被冻结！";
                Comman.JScript.Alert(resultRedirect, -1);
                return;
            }
            else if (intResult == 2)
            {

                resultRedirect = "密码错误！";
                Comman.JScript.Alert(resultRedirect, -1);
                return;
            }
            else if (intResult == 0)
            {
                Session["Member"] = strUserName;
                Response.Redirect("Default.aspx");
                return;
            }
        }
        else
        {
            resultRedirect = "请填写用户名和密码！";
            Comman.JScript.Alert(resultRedirect, -1);
        }

    }
    #endregion
}
