/*
 * Accepts a posted guestbook message, stores it and sends the browser back to the guestbook page.
 * Page_Load maps the posted Code to a menu category ID. It copies each known form field through
 * strValid.strfiller into a LeaveWordDA object, along with the client's address, and hands that
 * object to insert_T_80_gBook. The returned ID decides between a success and a failure alert,
 * after which a script redirects to gBook.aspx with the same Code. The work runs on every load,
 * not only on postbacks, so any request that reaches the page goes through the insert path.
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

public partial class CN_LeaveWord : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        //post parameter from form
        string author = string.Empty;
        string title = string.Empty;
        string email = string.Empty; 
        string content = string.Empty;
        string qq = string.Empty;
        string msn = string.Empty;
        string homepage = string.Empty;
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
        // Without a posted Code the category stays 0 and the redirect below carries an empty code.
        if (Request.Form["Code"] != null)
        {
            code = Request.Form["Code"].ToString();
            using (CommanDA comman = new CommanDA())
            {
                try
                {
                    // The code is placed in a SQL string literal with single quotes doubled, so
                    // O'Brien becomes 'O''Brien'. Only a non-deleted row with LanguageID 1
                    // matches, and a missing row or a non-numeric result leaves cateID at 0
                    // through the empty catch.
                    cateID = int.Parse(comman.DynamicSql("[T_SysMenu]", "Top 1 [ID]", "[Code]", "'" + code.Replace("'", "''") + "' And [IsDelete] = " + comman.SqlAdatpter(0) + " And [LanguageID]=1"));
                }
                catch
                {
                }
            }
        }

        // Each field is optional: an absent form key keeps the empty string, and a present value
        // passes through strfiller before it is stored.
        if (Request.Form["UserName"] != null)
        {
            author = Request.Form["UserName"].ToString();
            author = strValid.strfiller(author);
        }
        if (Request.Form["Title"] != null)
        {
            title = Request.Form["Title"].ToString();
            title = strValid.strfiller(title);
        }
        if (Request.Form["Email"] != null)
        {
            email = Request.Form["Email"].ToString();
            email = strValid.strfiller(email);
        }
        if (Request.Form["Content"] != null)
        {
            content = Request.Form["Content"].ToString();
            content = strValid.strfiller(content);
        }
        if (Request.Form["QQ"] != null)
        {
            qq = Request.Form["QQ"].ToString();
            qq = strValid.strfiller(qq);
        }
        if (Request.Form["MSN"] != null)
        {
            msn = Request.Form["MSN"].ToString();
            msn = strValid.strfiller(msn);
        }
        if (Request.Form["HomePage"] != null)
        {
            homepage = Request.Form["HomePage"].ToString();
            homepage = strValid.strfiller(homepage);
        }

        if (Request.Form["Face"] != null)
        {
            face = Request.Form["Face"].ToString();
            face = strValid.strfiller(face);
        }

        if (Request.Form["Source"] != null)
        {
            source = Request.Form["Source"].ToString();
            source = strValid.strfiller(source);
        }

        if (Request.Form["Heart"] != null)
        {
            heart = Request.Form["Heart"].ToString();
            heart = strValid.strfiller(heart);
        }

        if (Request.Form["Sex"] != null)
        {
            sex = Request.Form["Sex"].ToString();
            sex = strValid.strfiller(sex);
        }
        if (Request.Form["Company"] != null)
        {
            company = Request.Form["Company"].ToString();
            company = strValid.strfiller(company);
        }
        if (Request.Form["Address"] != null)
        {
            address = Request.Form["Address"].ToString();
            address = strValid.strfiller(address);
        }
        if (Request.Form["Fax"] != null)
        {
            fax = Request.Form["Fax"].ToString();
            fax = strValid.strfiller(fax);
        }
        if (Request.Form["Tel"] != null)
        {
            tel = Request.Form["Tel"].ToString();
            tel = strValid.strfiller(tel);
        }

        // All fields are assigned, empty ones included, so the insert receives a fully populated
        // object.
        LeaveWordDA lwentity = new LeaveWordDA();
        lwentity.CateID = cateID;
        lwentity.Author = author;
        lwentity.Title = title;
        lwentity.Email = email;
        lwentity.Content = content;
        lwentity.QQ = qq;
        lwentity.MSN = msn;
        lwentity.HomePage = homepage;
        // The address is taken from the request itself rather than from a posted field.
        lwentity.IP = Request.UserHostAddress;
        lwentity.Face = face;
        lwentity.Source = source;
        lwentity.Heart = heart;
        lwentity.Sex = sex;
        lwentity.Company = company;
        lwentity.Address = address;
        lwentity.Fax = fax;
        lwentity.Tel = tel;

        int leavewordID = 0;
        string message = string.Empty;

        // A message without a title is never inserted, which leaves leavewordID at 0 and produces
        // the failure alert.
        if (title != string.Empty && title != "")
        {
            using (Contents contents = new Contents())
            {
                try
                {
                    // The object is passed by ref, so the data layer may update it. The return
                    // value is treated as the new row ID, and any exception is swallowed and
                    // likewise ends in the failure alert.
                    leavewordID = contents.insert_T_80_gBook(ref lwentity);
                }
                catch
                {
                }
            }
        }

        // Only a positive ID counts as success; 0 or a negative value shows the failure text.
        if (leavewordID > 0)
        {
            message = "留言成功";
        }
        else
        {
            message = "留言失败";
        }
        JScript.Alert(message);
        // UrlEncode leaves apostrophes as they are, so they are replaced with %27 to keep the code
        // from closing the single-quoted JavaScript string.
        Response.Write("<Script Language=JavaScript>location.href='gBook.aspx?Code=" + HttpUtility.UrlEncode(code).Replace("'", "%27") + "';</Script>");

    }
}
