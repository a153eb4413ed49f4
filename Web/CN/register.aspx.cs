#pragma warning disable 1591

using System;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;

public partial class CN_register : Page, IRequiresSessionState {
    /// <summary>
    /// form1 控件
    /// </summary>
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e) {
        string userName = string.Empty;
        string password = string.Empty;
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
        string message = string.Empty;
        if (Request.Form["UserName"] != null) {
            userName = Request.Form["UserName"].ToString();
            userName = Comman.strValid.strfiller(userName);
        }
        if (Request.Form["PassWord"] != null) {
            password = Request.Form["PassWord"].ToString();
            // The hash uses the filtered user name, matching the name Login stores in the session
            // and the name the password change page hashes with later.
            password = Comman.strValid.ToMD5(userName + password);
        }
        if (Request.Form["Sex"] != null) {
            // Sex must be a number within the short range; short.Parse throws on anything else and
            // nothing here catches it.
            sex = short.Parse(Request.Form["Sex"].ToString());
        }
        if (Request.Form["RealName"] != null) {
            realName = Request.Form["RealName"].ToString();
            realName = Comman.strValid.strfiller(realName);
        }
        if (Request.Form["Nation"] != null) {
            nation = Request.Form["Nation"].ToString();
            nation = Comman.strValid.strfiller(nation);
        }
        if (Request.Form["Province"] != null) {
            province = Request.Form["Province"].ToString();
            province = Comman.strValid.strfiller(province);
        }
        if (Request.Form["City"] != null) {
            city = Request.Form["City"].ToString();
            city = Comman.strValid.strfiller(city);
        }
        if (Request.Form["Address"] != null) {
            address = Request.Form["Address"].ToString();
            address = Comman.strValid.strfiller(address);
        }
        if (Request.Form["Code"] != null) {
            code = Request.Form["Code"].ToString();
            code = Comman.strValid.strfiller(code);
        }
        if (Request.Form["Phone"] != null) {
            phone = Request.Form["Phone"].ToString();
            phone = Comman.strValid.strfiller(phone);
        }
        if (Request.Form["Email"] != null) {
            email = Request.Form["Email"].ToString();
            email = Comman.strValid.strfiller(email);
        }
        if (Request.Form["Fax"] != null) {
            fax = Request.Form["Fax"].ToString();
            fax = Comman.strValid.strfiller(fax);
        }
        Comman.Member member = default(Comman.Member);
        member.UserName = userName;
        member.Pass = password;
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
        // These checks measure the posted strings before filtering, not the filtered values stored
        // in member; e.g. a user name of "ab" fails the 3–12 rule.
        if (Request.Form["UserName"].ToString().Length == 0 || Request.Form["PassWord"].ToString().Length == 0) {
            message = "请填写用户名和密码！";
            Comman.JScript.Alert(message, -1);
            return;
        }
        if (Request.Form["UserName"].ToString().Length < 3 || Request.Form["UserName"].ToString().Length > 12) {
            message = "用户名为3-12位！";
            Comman.JScript.Alert(message, -1);
            return;
        }
        if (Request.Form["PassWord"].ToString().Length < 3 || Request.Form["PassWord"].ToString().Length > 12) {
            message = "密码为3-12位！";
            Comman.JScript.Alert(message, -1);
            return;
        }
        int[] result = new int[2];
        using (DA.MemberDA memberDA = new DA.MemberDA()) {
            try {
                // member is passed by ref, so insert_Member can change it; any exception is shown
                // as a plain registration failure.
                result = memberDA.insert_Member(ref member);
            } catch {
                message = "注册失败！";
                Comman.JScript.Alert(message, -1);
                return;
            }
        }
        // Only a positive first element is reported as success; every other value, including zero,
        // is reported as the user name already existing.
        if (result[0] > 0) {
            message = "注册成功！";
            Comman.JScript.Alert(message, "Default.aspx");
            return;
        }
        message = "注册失败！用户名已存在！";
        Comman.JScript.Alert(message, -1);
    }

}

#pragma warning restore 1591
