/*
 * Guards and handles the administrator login. On first load, a request that is not local is served
 * only if its host's hash is listed in Admin/valid.txt; the button then gets its rollover images.
 * The click handler hashes the filtered user ID with the password and asks SecurityDA.Login for a
 * result array, which it copies into session. It writes a log entry through PageBase.WriteLog,
 * then either shows the returned message or redirects to the admin frame.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using Comman;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using DA;

public partial class AdminLogin : PageBase
{

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            bool bstatus = false;
            bool local = false;

            //取得当前域名
            string domain = Request.Url.AbsoluteUri.ToLower();
            domain = domain.Replace("/login.aspx", "");
            domain = domain.Replace("http://", "");
            domain = domain.Split('/')[0];
            domain = "http://" + domain;
            // 判断本地
            local = Request.IsLocal;
            string strPath = "";
            strPath = Server.MapPath("Admin") + "\\valid.txt";
            FileInfo f = new FileInfo(strPath);
            if (!f.Exists)
            {
                // A missing file is created empty and the response ends. A later request that is
                // not local then finds the file but no matching entry.
                f.Create().Close();
                //非注册
                Response.Write("请先注册！请与供应商联系！");
                Response.End();
            }
            else
            {
                if (!local)
                {
                    //读取验证文件
                    string Info = string.Empty;
                    FileStream fRead = f.OpenRead();
                    //独列方式读取所有文本文件，存到如info变量中。
                    try
                    {
                        byte[] ReadByte = new byte[1024];
                        UTF8Encoding utf8 = new UTF8Encoding(true);
                        int count;
                        // The file is read in 1024-byte chunks. Each chunk is decoded as UTF-8 and
                        // appended until Read returns 0.
                        while ((count = fRead.Read(ReadByte, 0, ReadByte.Length)) > 0)
                        {
                            Info += utf8.GetString(ReadByte, 0, count);
                        }
                    }
                    finally
                    {
                        fRead.Close();
                    }
                    //MD5验证
                    byte[] s = new UTF8Encoding(true).GetBytes(domain);
                    string strMD5 = MD5hash(s);
                    string s2 = Info;
                    // Entries are separated by the letter w, which never occurs in the decimal
                    // digits MD5hash produces. A token must equal the host hash exactly, so a
                    // space or line break inside a token stops it from matching.
                    string[] GroupByID = s2.ToString().Split('w');
                    foreach (string strID in GroupByID)
                    {
                        if (strID == strMD5)
                        {
                            bstatus = true;
                            break;
                        }
                    }
                    if (!bstatus)
                    {
                        //非注册
                        Response.Write("请先注册！请与供应商联系！");
                        Response.End();
                    }
                }
            }

            ImageButton1.Attributes.Add("onmouseout", "this.src='Admin/images/LoginForm_09.gif'");
            ImageButton1.Attributes.Add("onmouseover", "this.src='Admin/images/LoginForm_09_2.gif'");
            ImageButton1.Attributes.Add("onmousedown", "this.src='Admin/images/LoginForm_09_3.gif'");
            ImageButton1.Attributes.Add("onmouseup", "this.src='Admin/images/LoginForm_09_2.gif'");
        }
    }
    /// <summary>
    /// Formats the MD5 digest as the decimal values of its 16 bytes, joined with no padding or
    /// separator. Bytes 10, 0 and 255 become 100255, so the result is 16 to 48 digits long.
    /// </summary>
    private string MD5hash(byte[] data)
    {
        MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
        byte[] md5data = md5.ComputeHash(data);
        string data2 = string.Empty;
        for (int i = 0; i < md5data.Length; i++)
        {
            data2 += md5data[i].ToString();
        }
        return data2;
    }

    protected void BT_Click(object sender, ImageClickEventArgs e)
    {
        string UserID = Comman.strValid.strfiller(txtUserID.Text.Trim());
        string PassWord = txtPassWord.Text.Trim();
        // The value handed to SecurityDA is the MD5 of the filtered ID followed by the trimmed
        // password.
        PassWord = Comman.strValid.ToMD5(UserID + PassWord);

        //验证后返回几个值
        string[] UserInfo = new string[3];
        //记录登录日志，是否登录成功 为 假
        bool bstatus = false;
        string ip = Request.UserHostAddress;


        //判断
        try
        {
            //初始化实体类
            Comman.UserDA __USERDA = default(Comman.UserDA);
            __USERDA.LatestLoginIP = ip;
            __USERDA.UserID = UserID;
            __USERDA.PassWord = PassWord;
            SecurityDA _securityda = new SecurityDA();
            UserInfo = _securityda.Login(__USERDA);
        }
        catch (Exception ex)
        {
            Response.Write(ex.Message);
            Response.End();
        }

        //显示用户名称
        Session["UserName"] = UserInfo[0];
        // The session is filled before the result is checked, so a failed attempt also leaves
        // UserName and a uID of -1 in session. Power and MenuPower are reset to empty strings on
        // every attempt.
        Session["uID"] = UserInfo[2];
        Session["UserID"] = UserID;
        Session["LanguageID"] = 1;
        Session["Power"] = string.Empty;
        Session["MenuPower"] = string.Empty;

        // A uID of -1 marks a failed login. Element 1 is the message that is shown to the user and
        // logged in both cases. The log gets the raw trimmed ID rather than the filtered one.
        if (int.Parse(Session["uID"].ToString()) == -1)
        {
            base.WriteLog(txtUserID.Text.Trim(), int.Parse(Session["uID"].ToString()), bstatus, ip, UserInfo[1]);
            Comman.JScript.Alert(UserInfo[1], -1);

        }
        else
        {
            bstatus = true;
            base.WriteLog(txtUserID.Text.Trim(), int.Parse(Session["uID"].ToString()), bstatus, ip, UserInfo[1]);
            
            Response.Redirect("~/Admin/main.htm");
        }
    }
}
