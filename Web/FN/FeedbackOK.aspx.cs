/*
 * Saves a feedback entry posted from a form and sends the visitor back to the feedback page. The
 * posted Code is looked up in T_SysMenu to find a category ID. Every other text field is read
 * through strValid.strfiller into a LeaveWordDA object, together with the client address.
 * Contents.insert_T_85_Feedback stores the entry only when a title was posted. A success or
 * failure alert follows, then a script redirect to Feedback.aspx with the same Code.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Comman;

using DA;


    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
using DA;
using Comman;
using BLL;

public partial class CN_FeedbackOK : System.Web.UI.Page
{
    /// <summary>
    /// 入口函数
    /// </summary>
    /// <param name="sender">窗体对象</param>
    /// <param name="e">事件参数</param> 
    protected void Page_Load(object sender, EventArgs e)
    {
        string author = string.Empty;
        string title = string.Empty;
        string email = string.Empty;
        string content = string.Empty;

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

        int cateID = 0;
        string Code = string.Empty;

        if (Request.Form["Code"] != null)
        {
            Code = Request.Form["Code"].ToString();
            using (CommanDA dao = new CommanDA())
            {
                try
                {
                    // Picks the highest menu ID whose Code matches, with LanguageID 25, that is
                    // neither deleted nor hidden; SqlAdatpter(false) supplies the false literal
                    // for the query. Quotes in the Code are doubled for the SQL literal. Any
                    // failure is swallowed, including no match making int.Parse throw, and cateID
                    // then stays 0.
                    cateID = int.Parse(dao.DynamicSql("[T_SysMenu]", "Top 1 [ID]", "[Code]", "'" + Code.Replace("'", "''") + "' And [LanguageID]=25 And IsDelete = " + dao.SqlAdatpter(false) + " and IsHidden = " + dao.SqlAdatpter(false) + " Order By [ID] Desc"));
                }
                catch
                {
                }
            }
        }

        // Each optional field below keeps an empty string when not posted; otherwise it is
        // filtered by strfiller before use.
        if (Request.Form["UserName"] != null)
        {
            author = Request.Form["UserName"].ToString();
            author = Comman.strValid.strfiller(author);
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
            QQ = Request.Form["QQ"].ToString();
            QQ = Comman.strValid.strfiller(QQ);
        }
        if (Request.Form["MSN"] != null)
        {
            MSN = Request.Form["MSN"].ToString();
            MSN = Comman.strValid.strfiller(MSN);
        }
        if (Request.Form["HomePage"] != null)
        {
            HomePage = Request.Form["HomePage"].ToString();
            HomePage = Comman.strValid.strfiller(HomePage);
        }


        if (Request.Form["Face"] != null)
        {
            Face = Request.Form["Face"].ToString();
            Face = Comman.strValid.strfiller(Face);
        }
        if (Request.Form["Source"] != null)
        {
            Source = Request.Form["Source"].ToString();
            Source = Comman.strValid.strfiller(Source);
        }

        if (Request.Form["Heart"] != null)
        {
            Heart = Request.Form["Heart"].ToString();
            Heart = Comman.strValid.strfiller(Heart);
        }

        if (Request.Form["Sex"] != null)
        {
            Sex = Request.Form["Sex"].ToString();
            Sex = Comman.strValid.strfiller(Sex);
        }
        if (Request.Form["Company"] != null)
        {
            Company = Request.Form["Company"].ToString();
            Company = Comman.strValid.strfiller(Company);
        }
        if (Request.Form["Address"] != null)
        {
            Address = Request.Form["Address"].ToString();
            Address = Comman.strValid.strfiller(Address);
        }
        if (Request.Form["Fax"] != null)
        {
            Fax = Request.Form["Fax"].ToString();
            Fax = Comman.strValid.strfiller(Fax);
        }
        if (Request.Form["Tel"] != null)
        {
            Tel = Request.Form["Tel"].ToString();
            Tel = Comman.strValid.strfiller(Tel);
        }


        Comman.LeaveWordDA lw = new Comman.LeaveWordDA();
        lw.CateID = cateID;
        lw.Author = author;
        lw.Title = title;
        lw.Email = email;
        lw.Content = content;

        lw.QQ = QQ;
        lw.MSN = MSN;
        lw.HomePage = HomePage;
        // The stored address comes from the request itself, not from a form field.
        lw.IP = Request.UserHostAddress;
        lw.Face = Face;
        lw.Source = Source;
        lw.Heart = Heart;
        lw.Sex = Sex;
        lw.Company = Company;
        lw.Address = Address;
        lw.Fax = Fax;
        lw.Tel = Tel;

        int result = 0;
        string msg = string.Empty;

        // Without a non-empty filtered title the insert is skipped, so result stays 0 and the
        // failure alert is shown.
        if (title != string.Empty && title != "")
        {
            using (Contents dao = new Contents())
            {
                try
                {
                    // Exceptions from the insert are swallowed, which leaves result at 0. Only a
                    // positive return counts as success.
                    result = dao.insert_T_85_Feedback(ref lw);
                }
                catch { }
            }
        }
        if (result > 0)
        {
            msg = "反馈成功";
        }
        else
        {
            msg = "反馈失败";
        }

        Comman.JScript.Alert(msg);

        // UrlEncode leaves apostrophes unchanged, so they are replaced with %27 to keep the
        // single-quoted script string intact. For example, Code a'b becomes a%27b.
        Response.Write("<Script Language=JavaScript>location.href='Feedback.aspx?Code=" + HttpUtility.UrlEncode(Code).Replace("'", "%27") + "';</Script>");
    }
}
