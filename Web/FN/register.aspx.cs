/*
 * Creates a member from a posted registration form. Each text field is passed through
 * strValid.strfiller, and the password is replaced by the MD5 value of the filtered user name
 * followed by the password. All values are copied into a Comman.Member before validation. Length
 * rules are then checked on the raw posted name and password, and only if they pass is
 * MemberDA.insert_Member called. Its first result element decides between the success message with
 * Default.aspx and the duplicate-name message.
 */
using System;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Comman;

public partial class CN_register : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string userName = string.Empty;
        string passWord = string.Empty;
        short sex = 0;
        string realName = string.Empty;
        string nation = string.Empty;
        string province = string.Empty;
        string city = string.Empty;
        string address = string.Empty;
        string code = string.Empty;
        string phone = string.Empty;
        string email = string.Empty;
        string fax = string.Empty;

        string msg = string.Empty;
        if (Request.Form["UserName"] != null)
        {
            userName = Request.Form["UserName"].ToString();
            userName = Comman.strValid.strfiller(userName);
        }
        if (Request.Form["PassWord"] != null)
        {
            passWord = Request.Form["PassWord"].ToString();
            passWord = Comman.strValid.ToMD5(userName + passWord);
        }
        if (Request.Form["Sex"] != null)
        {
            // A Sex value that is not a whole number in short range makes short.Parse throw here,
            // outside any try, so the page fails before validation.
            sex = short.Parse(Request.Form["Sex"].ToString());
        }
        if (Request.Form["RealName"] != null)
        {
            realName = Request.Form["RealName"].ToString();
            realName = Comman.strValid.strfiller(realName);

        }
        if (Request.Form["Nation"] != null)
        {
            nation = Request.Form["Nation"].ToString();
            nation = Comman.strValid.strfiller(nation);

        }
        if (Request.Form["Province"] != null)
        {
            province = Request.Form["Province"].ToString();
            province = Comman.strValid.strfiller(province);

        }
        if (Request.Form["City"] != null)
        {
            city = Request.Form["City"].ToString();
            city = Comman.strValid.strfiller(city);

        }
        if (Request.Form["Address"] != null)
        {
            address = Request.Form["Address"].ToString();
            address = Comman.strValid.strfiller(address);

        }
        if (Request.Form["Code"] != null)
        {
            code = Request.Form["Code"].ToString();
            code = Comman.strValid.strfiller(code);

        }
        if (Request.Form["Phone"] != null)
        {
            phone = Request.Form["Phone"].ToString();
            phone = Comman.strValid.strfiller(phone);

        }
        if (Request.Form["Email"] != null)
        {
            email = Request.Form["Email"].ToString();
            email = Comman.strValid.strfiller(email);

        }
        if (Request.Form["Fax"] != null)
        {
            fax = Request.Form["Fax"].ToString();
            fax = Comman.strValid.strfiller(fax);

        }

        Comman.Member member = default(Comman.Member);
        member.UserName = userName;
        member.Pass = passWord;
        member.Sex = sex;
        member.RealName = realName;
        member.Nation = nation;
        member.Province = province;
        member.City = city;
        member.Address = address;
        member.Code = code;
        member.Phone = phone;
        member.Email = email;
        member.Fax = fax;

        // The checks below use the raw form values, not the filtered name or the hash, because the
        // hash has the same length whatever password was typed.
        if (Request.Form["UserName"].ToString().Length == 0 || Request.Form["PassWord"].ToString().Length == 0)
        {
            msg = "請填寫用戶名和密碼！";
            Comman.JScript.Alert(msg,-1);
            return;
        }
        // Both limits are inclusive: 3 and 12 characters pass, while 2 or 13 are rejected. The
        // password rule below works the same way.
        if (Request.Form["UserName"].ToString().Length < 3 || Request.Form["UserName"].ToString().Length > 12)
        {
            msg = "用戶名為3-12位！";
            Comman.JScript.Alert(msg, -1);
            return;
        }
        if (Request.Form["PassWord"].ToString().Length < 3 || Request.Form["PassWord"].ToString().Length > 12)
        {
            msg = "密碼為3-12位！";
            Comman.JScript.Alert(msg, -1);
            return;
        }
        int[] intReturn = new int[2];
        using (DA.MemberDA memberDA = new DA.MemberDA())
        {
            try
            {
                // member is passed by ref, so insert_Member may write back into it. Any exception
                // is reported as a plain registration failure.
                intReturn = memberDA.insert_Member(ref member);

            }
            catch
            {
                msg = "註冊失敗！";
                Comman.JScript.Alert(msg, -1);
                return;
            }


        }
        // A non-positive first element is reported as the user name already existing.
        if (intReturn[0] > 0)
        {
            msg = "註冊成功！";
            Comman.JScript.Alert(msg, "Default.aspx");
        }
        else
        {
            msg = "註冊失敗！用戶名已存在！";
            Comman.JScript.Alert(msg, -1);
        }

    }
}
