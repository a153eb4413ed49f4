/*
 * Saves a guestbook message posted from a form and sends the visitor back to the guestbook page.
 * The posted Code is looked up in T_SysMenu for a category ID. The remaining text fields are
 * filtered with strValid.strfiller and copied into a LeaveWordDA value along with the client
 * address. Contents.insert_T_80_gBook stores the message when a title was given. An alert reports
 * the outcome, then a script redirect goes to gBook.aspx with the same Code.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Comman;

public partial class CN_LeaveWord : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string userName = string.Empty;
        string title = string.Empty;
        string email = string.Empty;
        string content = string.Empty;
        string qq = string.Empty;
        string msn = string.Empty;
        string homePage = string.Empty;
        string face = string.Empty;
        string source = string.Empty;
        string heart = string.Empty;
        string sex = string.Empty;
        string company = string.Empty;
        string address = string.Empty;
        string fax = string.Empty;
        string tel = string.Empty;
        int cateID = 0;

        string code = string.Empty;

        if (Request.Form["Code"] != null)
        {
            code = Request.Form["Code"].ToString();

            using (DA.CommanDA commanDA = new DA.CommanDA())
            {
                try
                {
                    // Takes the first non-deleted menu row with this Code and LanguageID 25;
                    // unlike the feedback lookup, it has no hidden-flag condition and no ordering.
                    // Quotes in the Code are doubled for the SQL literal. Any failure is
                    // swallowed, such as int.Parse throwing when no row matches, and cateID then
                    // stays 0.
                    cateID = int.Parse(commanDA.DynamicSql("[T_SysMenu]", "Top 1 [ID]", "[Code]", "'" + code.Replace("'", "''") + "' And [IsDelete] = " + commanDA.SqlAdatpter(false) +" And [LanguageID]=25"));
                }
                catch
                {
                }
            }
        }

        // Fields that were not posted keep empty strings; posted ones pass through strfiller
        // before being stored.
        if (Request.Form["UserName"] != null)
        {
            userName = Request.Form["UserName"].ToString();
            userName = Comman.strValid.strfiller(userName);
        }
        if (Request.Form["Title"] != null)
        {
            title = Request.Form["Title"].ToString();
            title = Comman.strValid.strfiller(title);
        }
        if (Request.Form["Email"] != null)
        {
            email = Request.Form["Email"].ToString();
            email = Comman.strValid.strfiller(email);
        }
        if (Request.Form["Content"] != null)
        {
            content = Request.Form["Content"].ToString();
            content = Comman.strValid.strfiller(content);
        }
        if (Request.Form["QQ"] != null)
        {
            qq = Request.Form["QQ"].ToString();
            qq = Comman.strValid.strfiller(qq);
        }
        if (Request.Form["MSN"] != null)
        {
            msn = Request.Form["MSN"].ToString();
            msn = Comman.strValid.strfiller(msn);
        }
        if (Request.Form["HomePage"] != null)
        {
            homePage = Request.Form["HomePage"].ToString();
            homePage = Comman.strValid.strfiller(homePage);
        }
        if (Request.Form["Face"] != null)
        {
            face = Request.Form["Face"].ToString();
            face = Comman.strValid.strfiller(face);
        }
        if (Request.Form["Source"] != null)
        {
            source = Request.Form["Source"].ToString();
            source = Comman.strValid.strfiller(source);
        }
        if (Request.Form["Heart"] != null)
        {
            heart = Request.Form["Heart"].ToString();
            heart = Comman.strValid.strfiller(heart);
        }
        if (Request.Form["Sex"] != null)
        {
            sex = Request.Form["Sex"].ToString();
            sex = Comman.strValid.strfiller(sex);
        }
        if (Request.Form["Company"] != null)
        {
            company = Request.Form["Company"].ToString();
            company = Comman.strValid.strfiller(company);
        }
        if (Request.Form["Address"] != null)
        {
            address = Request.Form["Address"].ToString();
            address = Comman.strValid.strfiller(address);
        }
        if (Request.Form["Fax"] != null)
        {
            fax = Request.Form["Fax"].ToString();
            fax = Comman.strValid.strfiller(fax);
        }
        if (Request.Form["Tel"] != null)
        {
            tel = Request.Form["Tel"].ToString();
            tel = Comman.strValid.strfiller(tel);
        }

        LeaveWordDA leaveWordDA = default(LeaveWordDA);
        leaveWordDA.CateID = cateID;
        leaveWordDA.Author = userName;
        leaveWordDA.Title = title;
        leaveWordDA.Email = email;
        leaveWordDA.Content = content;
        leaveWordDA.QQ = qq;
        leaveWordDA.MSN = msn;
        leaveWordDA.HomePage = homePage;
        // The client address is taken from the request, not from the form.
        leaveWordDA.IP = Request.UserHostAddress;
        leaveWordDA.Face = face;
        leaveWordDA.Source = source;
        leaveWordDA.Heart = heart;
        leaveWordDA.Sex = sex;
        leaveWordDA.Company = company;
        leaveWordDA.Address = address;
        leaveWordDA.Fax = fax;
        leaveWordDA.Tel = tel;

        int intReturn = 0;
        string msg = string.Empty;
        // The insert is attempted only with a non-empty filtered title; otherwise intReturn stays
        // 0 and the failure alert is shown.
        if (title != string.Empty && title != "")
        {
            using (DA.Contents callCenterDA = new DA.Contents())
            {
                try
                {
                    // Exceptions are swallowed, so any error also ends as the failure alert. Only
                    // a positive return counts as success.
                    intReturn = callCenterDA.insert_T_80_gBook(ref leaveWordDA);
                }
                catch
                {
                }
            }
        }
        if (intReturn > 0)
        { 
            msg = "留言成功";  
        }
        else
        {
            msg = "留言失败";
        }

        Comman.JScript.Alert(msg);
        // Apostrophes pass through UrlEncode unchanged, so they are turned into %27 to keep the
        // single-quoted script string intact. For example, Code a'b is sent as a%27b.
        Response.Write("<Script Language=JavaScript>location.href='gBook.aspx?Code="+HttpUtility.UrlEncode(code).Replace("'", "%27")+"';</Script>");
    }
}
