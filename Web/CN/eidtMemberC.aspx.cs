/*
 * Saves posted profile fields for the logged-in member. Each optional field is read from the form
 * and passed through strfiller, then collected into a Member value. One UPDATE on T_Member,
 * matched by the user name in Session["Member"], writes them. With no member in the session the
 * page only alerts to log in. After the update it alerts success and goes back one page.
 */
#pragma warning disable 1591

using System;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;

public partial class CN_eidtMemberC : Page, IRequiresSessionState {
    /// <summary>
    /// form1 控件
    /// </summary>
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e) {
        if (Session["Member"] != null) {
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
            if (Request.Form["Sex"] != null) {
                // Sex must parse as a short; any other value throws.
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
            member.UserName = Session["Member"].ToString();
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
            using (DA.CommanDA commanDA = new DA.CommanDA()) {
                // Sex is a number and goes in unquoted. Each text value goes through SqlText so
                // its quotes are doubled inside the single-quoted literals. realName holds the
                // same string as member.RealName.
                string sql = "update T_Member set Sex=" + member.Sex
                    + ",RealName='" + SqlText(realName)
                    + "',Nation='" + SqlText(member.Nation)
                    + "',Province='" + SqlText(member.Province)
                    + "',City='" + SqlText(member.City)
                    + "',Address='" + SqlText(member.Address)
                    + "',Code='" + SqlText(member.Code)
                    + "',Phone='" + SqlText(member.Phone)
                    + "',Email='" + SqlText(member.Email)
                    + "',Fax='" + SqlText(member.Fax)
                    + "' where UserName='" + SqlText(member.UserName) + "'";
                commanDA.DynamicExecuteSql(sql);
            }
            // The alert follows as soon as DynamicExecuteSql returns, without a count of changed
            // rows.
            Comman.JScript.Alert("更新成功！", -1);
            return;
        }
        Comman.JScript.Alert("请先登录！", -1);
    }

    /// <summary>
    /// Null becomes empty and each ' becomes '', e.g. O'Neil gives O''Neil.
    /// </summary>
    private static string SqlText(string value) {
        return value == null ? string.Empty : value.Replace("'", "''");
    }
}

#pragma warning restore 1591
