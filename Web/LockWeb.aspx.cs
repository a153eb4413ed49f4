/*
 * Serves a lock screen shown as a dialog. It re-checks the password of the user already held in
 * session and reports the outcome to the opening page through window.returnValue. On submit, the
 * password is hashed together with the user ID and passed to SecurityDA.Login. The third returned
 * value then decides between showing an error or closing with 'true'.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using DA;

public partial class LockWeb : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            divShowLogin.Attributes.Add("style", "display:none;");
            txtUserID.Text = Session["UserID"].ToString();
        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // With no user in session there is nothing to verify, so the dialog closes returning
        // 'error'.
        if (Session["UserID"] == null ||
           Session["UserID"].ToString().Trim() == "" ||
           Session["UserID"].ToString().Trim() == string.Empty
        )
        {
            Response.Write("<script language='javascript'>window.returnValue = 'error';window.close();</script>");
            return;
        }

        string UserID = Session["UserID"].ToString().Trim();
        string PassWord = txtPassWord.Text.Trim();
        // The hash input is the user ID followed by the password, e.g. ID "a1" and password "pw"
        // hash "a1pw".
        PassWord = Comman.strValid.ToMD5(UserID + PassWord);

        //验证后返回几个值
        string[] UserInfo = new string[3];
        //判断
        try
        {
            SecurityDA _securityda = new SecurityDA();
            //初始化实体类
            Comman.UserDA __USERDA = default(Comman.UserDA);
            //用户IP
            string ip = Request.UserHostAddress;
            __USERDA.LatestLoginIP = ip;
            __USERDA.UserID = UserID;
            __USERDA.PassWord = PassWord;
            UserInfo = _securityda.Login(__USERDA);
        }
        catch (Exception ex)
        {
            Response.Write(ex.Message);
            Response.End();
        }
        // A third element of -1 marks a failed login; any other value counts as success.
        if (int.Parse(UserInfo[2]) == -1)
        {
            lblErrMSG.Text = "登陆失败，请重新登陆！";
            divShowLogo.Attributes.Add("style", "display:none");
            // Clearing the style reveals the login panel that the first load hid.
            divShowLogin.Attributes.Add("style", "");

        }
        else
        {
            Response.Write("<script language='javascript'>window.returnValue = 'true';window.close();</script>");
        }
    }
}
