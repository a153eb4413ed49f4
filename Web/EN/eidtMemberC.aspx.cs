/*
 * Saves profile changes for the signed-in member from posted form fields into T_Member. The WHERE
 * clause uses the user name from Session, not from the form. Each text field is passed through
 * strValid.strfiller and copied into a Member object. SqlText then quotes each value when the
 * UPDATE statement is assembled. The page answers with a script alert instead of HTML.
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

public partial class CN_eidtMemberC : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Member"] != null)
        {
            string userName = string.Empty;
            // Fields absent from the form keep these defaults, so the update writes 0 for Sex and
            // empty strings for those text columns.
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


            // The row to change is picked by this session value alone.
            userName = Session["Member"].ToString();

            if (Request.Form["Sex"] != null)
            {
                // short.Parse throws on a non-numeric value such as "m", which ends the page
                // before any update.
                sex = short.Parse(Request.Form["Sex"].ToString());
            }
            if (Request.Form["RealName"] != null)
            {
                realName = Request.Form["RealName"].ToString();
                realName = strValid.strfiller(realName);
            }
            if (Request.Form["Nation"] != null)
            {
                nation = Request.Form["Nation"].ToString();
                nation = strValid.strfiller(nation);
            }
            if (Request.Form["Province"] != null)
            {
                province = Request.Form["Province"].ToString();
                province = strValid.strfiller(province);
            }
            if (Request.Form["City"] != null)
            {
                city = Request.Form["City"].ToString();
                city = strValid.strfiller(city);
            }
            if (Request.Form["Address"] != null)
            {
                address = Request.Form["Address"].ToString();
                address = strValid.strfiller(address);
            }
            if (Request.Form["Code"] != null)
            {
                code = Request.Form["Code"].ToString();
                code = strValid.strfiller(code);
            }
            if (Request.Form["Phone"] != null)
            {
                phone = Request.Form["Phone"].ToString();
                phone = strValid.strfiller(phone);
            }
            if (Request.Form["Email"] != null)
            {
                email = Request.Form["Email"].ToString();
                email = strValid.strfiller(email);
            }
            if (Request.Form["Fax"] != null)
            {
                fax = Request.Form["Fax"].ToString();
                fax = strValid.strfiller(fax);
            }
            // The Member object carries the values into the SQL text below; RealName is taken from
            // the local variable, which holds the same value.
            Member updateMemberValue = new Member();
            updateMemberValue.UserName=userName;
            updateMemberValue.Sex = sex;
            updateMemberValue.RealName = realName;
            updateMemberValue.Nation = nation;
            updateMemberValue.Province = province;
            updateMemberValue.City = city;
            updateMemberValue.Address = address;
            updateMemberValue.Code = code;
            updateMemberValue.Phone = phone;
            updateMemberValue.Email = email;
            updateMemberValue.Fax = fax;

            using (CommanDA cda = new CommanDA())
            {
                try
                {
                    // Text values go through SqlText so embedded single quotes are doubled inside
                    // the quoted literals; Sex is a short and is joined without quotes. With
                    // realName O'Neil the statement contains RealName='O''Neil'.
                    cda.DynamicExecuteSql("update T_Member set Sex="
                                          + updateMemberValue.Sex
                                          + ",RealName='" + SqlText(realName)+"',Nation='" + SqlText(updateMemberValue.Nation)
                                          + "',Province='" + SqlText(updateMemberValue.Province) + "',City='" + SqlText(updateMemberValue.City)
                                          + "',Address='" + SqlText(updateMemberValue.Address) + "',Code='" + SqlText(updateMemberValue.Code)
                                          + "',Phone='" + SqlText(updateMemberValue.Phone) + "',Email='" + SqlText(updateMemberValue.Email)
                                          + "',Fax='" + SqlText(updateMemberValue.Fax)
                                          + "' where UserName='" + SqlText(updateMemberValue.UserName) + "'");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            // Reached only after the update returns without an exception.
            JScript.Alert("update is successfully!", -1);
        }
        else
        {
            JScript.Alert("please sign in!", -1);
        }
 
    }

    /// <summary>
    /// Doubles each single quote for use inside a SQL string literal and turns null into an empty
    /// string: "it's" becomes "it''s".
    /// </summary>
    private static string SqlText(string value)
    {
        return value == null ? string.Empty : value.Replace("'", "''");
    }
}
