/*
 * Saves a feedback message posted from a form and then sends the browser back to the feedback
 * page. The posted Code is first resolved to a menu ID used as CateID, and each remaining field is
 * read if present and passed through strfiller. The values are copied onto a LeaveWordDA together
 * with the client address. The record is inserted through Contents.insert_T_85_Feedback only when
 * a title was given; the result picks the alert text, and a script then loads Feedback.aspx with
 * the same Code.
 */
using System;
using Comman;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class CN_FeedbackOK : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string Author = string.Empty;
        string Title = string.Empty;
        string Email = string.Empty;
        string Content = string.Empty;
        string QQ = string.Empty;
        string MSN = string.Empty;
        string HomePage = string.Empty;
        string Face = string.Empty;
        string Source = string.Empty;
        string Heart = string.Empty;
        string Sex = string.Empty;
        string Company = string.Empty;
        string Address = string.Empty;
        string Fax = string.Empty;
        string Tel = string.Empty;
        int CateID = 0;
        string Code = string.Empty;
        if (Request.Form["Code"] != null)
        {
            Code = Request.Form["Code"].ToString();
            using (DA.CommanDA cda = new DA.CommanDA())
            {
                try
                {
                    // The key value carries extra conditions: the quoted Code plus LanguageID 1,
                    // not deleted and not hidden, ordered by ID descending so Top 1 takes the
                    // newest match; e.g. Code ab'c is sent as 'ab''c'. The flag values come from
                    // cda.SqlAdatpter(false).
                    CateID = int.Parse(cda.DynamicSql("[T_SysMenu]", "Top 1 [ID]", "[Code]", "'" + Code.Replace("'", "''") + "' And [LanguageID]=1 And IsDelete = " + cda.SqlAdatpter(false) + " and IsHidden = " + cda.SqlAdatpter(false) + " Order By [ID] Desc"));
                }
                catch
                {

                }
            }
        }
        // A failed lookup above is ignored, so CateID stays 0 and the message is still saved under
        // that value.
        if (Request.Form["UserName"] != null)
        {
            Author = Request.Form["UserName"].ToString();
            // Every posted field goes through strfiller before storage, and a field that was not
            // posted stays an empty string rather than null.
            Author = strValid.strfiller(Author);
        }
        if (Request.Form["Title"] != null)
        {
            Title = Request.Form["Title"].ToString();
            Title = strValid.strfiller(Title);
        }
        if (Request.Form["Email"] != null)
        {
            Email = Request.Form["Email"].ToString();
            Email = strValid.strfiller(Email);
        }
        if (Request.Form["Content"] != null)
        {
            Content = Request.Form["Content"].ToString();
            Content = strValid.strfiller(Content);//去除非法字符并清空Html
        }
        if (Request.Form["QQ"] != null)
        {
            QQ = Request.Form["QQ"].ToString();
            QQ = strValid.strfiller(QQ);//去除非法字符并清空Html
        }
        if (Request.Form["MSN"] != null)
        {
            MSN = Request.Form["MSN"].ToString();
            MSN = strValid.strfiller(MSN);//去除非法字符并清空Html
        }
        if (Request.Form["HomePage"] != null)
        {
            HomePage = Request.Form["HomePage"].ToString();
            HomePage = strValid.strfiller(HomePage);//去除非法字符并清空Html
        }
        if (Request.Form["Face"] != null)
        {
            Face = Request.Form["Face"].ToString();
            Face = strValid.strfiller(Face);//去除非法字符并清空Html
        }
        if (Request.Form["Source"] != null)
        {
            Source = Request.Form["Source"].ToString();
            Source = strValid.strfiller(Source);//去除非法字符并清空Html
        }

        if (Request.Form["Heart"] != null)
        {
            Heart = Request.Form["Heart"].ToString();
            Heart = strValid.strfiller(Heart);//去除非法字符并清空Html
        }
        if (Request.Form["Sex"] != null)
        {
            Sex = Request.Form["Sex"].ToString();
            Sex = strValid.strfiller(Sex);//去除非法字符并清空Html
        }
        if (Request.Form["Company"] != null)
        {
            Company = Request.Form["Company"].ToString();
            Company = strValid.strfiller(Company);//去除非法字符并清空Html
        }
        if (Request.Form["Address"] != null)
        {
            Address = Request.Form["Address"].ToString();
            Address = strValid.strfiller(Address);//去除非法字符并清空Html
        }
        if (Request.Form["Fax"] != null)
        {
            Fax = Request.Form["Fax"].ToString();
            Fax = strValid.strfiller(Fax);//去除非法字符并清空Html
        }
        if (Request.Form["Tel"] != null)
        {
            Tel = Request.Form["Tel"].ToString();
            Tel = strValid.strfiller(Tel);//去除非法字符并清空Html
        }
        {
            // The bare braces around this part and below only scope locals; they do not change
            // which statements run.
            LeaveWordDA leaveword = new LeaveWordDA();
            leaveword.CateID = CateID;
            leaveword.Author = Author;
            leaveword.Title = Title;
            leaveword.Email = Email;
            leaveword.Content = Content;
            leaveword.QQ = QQ;
            leaveword.MSN = MSN;
            leaveword.HomePage = HomePage;
            // IP is taken from the request's host address rather than from a posted field.
            leaveword.IP = Request.UserHostAddress;
            leaveword.Face = Face;
            leaveword.Source = Source;
            leaveword.Heart = Heart;
            leaveword.Sex = Sex;
            leaveword.Company = Company;
            leaveword.Address = Address;
            leaveword.Fax = Fax;
            leaveword.Tel = Tel;
            {
                int isok = 0;
                {
                    string message = string.Empty;
                    {
                        // Without a title no insert is attempted, isok stays 0 and the visitor
                        // sees the failure message; an exception during the insert is swallowed
                        // with the same result.
                        if (Title != string.Empty && Title != "")
                        {
                            using (DA.Contents contents = new DA.Contents())
                            {
                                try
                                {
                                    isok = contents.insert_T_85_Feedback(ref leaveword);
                                }
                                catch
                                {
                                }
                            }
                        }
                        // isok holds the insert's return value, and only a positive number counts
                        // as success.
                        if (isok > 0)
                        {
                            message = "反馈成功";
                        }
                        else
                        {
                            message = "反馈失败";
                        }
                        JScript.Alert(message);
                        // Code is URL-encoded for the query string and then
                        // JavaScript-string-encoded so it cannot end the single-quoted literal
                        // early; e.g. "a b" becomes a+b in the link.
                        Response.Write("<Script Language=JavaScript>location.href='Feedback.aspx?Code=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Code)) + "';</Script>");
                    }
                }
            }
        }
    }
}
