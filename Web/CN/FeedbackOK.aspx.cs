/*
 * Saves a posted feedback message, then sends the browser back to the feedback page. The posted
 * Code is looked up in T_SysMenu to find the column ID. Each optional form field goes through
 * strfiller, and the values fill a LeaveWordDA passed to insert_T_85_Feedback. Only a non-empty
 * Title leads to an insert, and the result decides the alert text. Lookup and insert exceptions
 * are swallowed, so they show up only as the failure message.
 */
#pragma warning disable 1591

using System;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;

public partial class CN_FeedbackOK : Page, IRequiresSessionState {
    /// <summary>
    /// form1 控件
    /// </summary>
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e) {
        string author = string.Empty;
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
        // Stays 0 when Code is not posted or the lookup fails.
        int cateId = 0;
        string code = string.Empty;
        if (Request.Form["Code"] != null) {
            code = Request.Form["Code"].ToString();
            using (DA.CommanDA commanDA = new DA.CommanDA()) {
                try {
                    // Quotes in code are doubled so it stays one SQL string literal. The rest of
                    // the condition asks for language 0, compares IsDelete and IsHidden with
                    // SqlAdatpter(false), and orders newest first.
                    string condition = "'" + code.Replace("'", "''") + "' And [LanguageID]=0 And IsDelete = "
                        + commanDA.SqlAdatpter(false) + " and IsHidden = "
                        + commanDA.SqlAdatpter(false) + " Order By [ID] Desc";
                    // Top 1 with Order By [ID] Desc picks the highest ID when several rows share
                    // the code; a result that is not an int falls into the empty catch.
                    cateId = int.Parse(commanDA.DynamicSql("[T_SysMenu]", "Top 1 [ID]", "[Code]", condition));
                } catch {
                }
            }
        }
        // Each field stays empty unless posted, and strfiller processes the text before it is
        // stored.
        if (Request.Form["UserName"] != null) {
            author = Request.Form["UserName"].ToString();
            author = Comman.strValid.strfiller(author);
        }
        if (Request.Form["Title"] != null) {
            title = Request.Form["Title"].ToString();
            title = Comman.strValid.strfiller(title);
        }
        if (Request.Form["Email"] != null) {
            email = Request.Form["Email"].ToString();
            email = Comman.strValid.strfiller(email);
        }
        if (Request.Form["Content"] != null) {
            content = Request.Form["Content"].ToString();
            content = Comman.strValid.strfiller(content);
        }
        if (Request.Form["QQ"] != null) {
            qq = Request.Form["QQ"].ToString();
            qq = Comman.strValid.strfiller(qq);
        }
        if (Request.Form["MSN"] != null) {
            msn = Request.Form["MSN"].ToString();
            msn = Comman.strValid.strfiller(msn);
        }
        if (Request.Form["HomePage"] != null) {
            homePage = Request.Form["HomePage"].ToString();
            homePage = Comman.strValid.strfiller(homePage);
        }
        if (Request.Form["Face"] != null) {
            face = Request.Form["Face"].ToString();
            face = Comman.strValid.strfiller(face);
        }
        if (Request.Form["Source"] != null) {
            source = Request.Form["Source"].ToString();
            source = Comman.strValid.strfiller(source);
        }
        if (Request.Form["Heart"] != null) {
            heart = Request.Form["Heart"].ToString();
            heart = Comman.strValid.strfiller(heart);
        }
        if (Request.Form["Sex"] != null) {
            sex = Request.Form["Sex"].ToString();
            sex = Comman.strValid.strfiller(sex);
        }
        if (Request.Form["Company"] != null) {
            company = Request.Form["Company"].ToString();
            company = Comman.strValid.strfiller(company);
        }
        if (Request.Form["Address"] != null) {
            address = Request.Form["Address"].ToString();
            address = Comman.strValid.strfiller(address);
        }
        if (Request.Form["Fax"] != null) {
            fax = Request.Form["Fax"].ToString();
            fax = Comman.strValid.strfiller(fax);
        }
        if (Request.Form["Tel"] != null) {
            tel = Request.Form["Tel"].ToString();
            tel = Comman.strValid.strfiller(tel);
        }
        Comman.LeaveWordDA leaveWord = default(Comman.LeaveWordDA);
        leaveWord.CateID = cateId;
        leaveWord.Author = author;
        leaveWord.Title = title;
        leaveWord.Email = email;
        leaveWord.Content = content;
        leaveWord.QQ = qq;
        leaveWord.MSN = msn;
        leaveWord.HomePage = homePage;
        // The IP comes from the request, not from the form.
        leaveWord.IP = Request.UserHostAddress;
        leaveWord.Face = face;
        leaveWord.Source = source;
        leaveWord.Heart = heart;
        leaveWord.Sex = sex;
        leaveWord.Company = company;
        leaveWord.Address = address;
        leaveWord.Fax = fax;
        leaveWord.Tel = tel;
        int result = 0;
        string message = string.Empty;
        // An empty Title skips the insert, so result stays 0 and the failure message is shown.
        if (title != string.Empty && title != "") {
            using (DA.Contents contents = new DA.Contents()) {
                try {
                    result = contents.insert_T_85_Feedback(ref leaveWord);
                } catch {
                }
            }
        }
        // Any positive return counts as saved; 0, a negative value or a thrown exception counts as
        // failure.
        if (result > 0) {
            message = "反馈成功";
        } else {
            message = "反馈失败";
        }
        Comman.JScript.Alert(message);
        // The code is percent-encoded so it fits both in the query string and in the single-quoted
        // script literal.
        Response.Write("<Script Language=JavaScript>location.href='Feedback.aspx?Code=" + QueryValue(code) + "';</Script>");
    }

    /// <summary>
    /// A null value becomes empty. The extra Replace makes sure ' ends up as %27 whatever
    /// EscapeDataString does with it, e.g. "a b'c" gives "a%20b%27c".
    /// </summary>
    private static string QueryValue(string value) {
        return Uri.EscapeDataString(value ?? string.Empty).Replace("'", "%27");
    }
}

#pragma warning restore 1591
