/*
 * Takes a guestbook message posted as form fields, stores it, and sends the browser back to the
 * guestbook page for the same section. The posted Code is first resolved to a category ID, and
 * each text field is passed through strfiller. The values are then copied onto a LeaveWordDA
 * together with the client IP. The record is inserted only when a title is present, and a lookup
 * or insert exception ends in the failure alert rather than an error page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DA;

public partial class CN_LeaveWord : System.Web.UI.Page
{
    #region Page_Load(object sender, System.EventArgs e)
    /// <summary>
    /// Page_Load
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        string strUserName = string.Empty;
        string strTitle = string.Empty;
        string strEmail = string.Empty;
        string strContent = string.Empty;
        string strQq = string.Empty;
        string strMSN = string.Empty;
        string strHomePage = string.Empty;
        string strFace = string.Empty;
        string strSource = string.Empty;
        string strHeart = string.Empty;
        string strSex = string.Empty;
        string strCompany = string.Empty;
        string strAddress = string.Empty;
        string strFax = string.Empty;
        string strTel = string.Empty;
        int intCateID = 0;
        string strCode = string.Empty;

        // The category is the first non-deleted menu entry of language 0 whose Code matches.
        // Single quotes in the code are doubled so it stays inside the SQL string literal.
        if (Request.Form["Code"] != null)
        {

            strCode = Request.Form["Code"].ToString();
            using (CommanDA uda = new CommanDA())
            {
                try
                {
                    // If the lookup throws or its result does not parse, the exception is
                    // swallowed and the message is saved with CateID 0.
                    intCateID = int.Parse(uda.DynamicSql("[T_SysMenu]", "Top 1 [ID]", "[Code]", "'" + strCode.Replace("'", "''") + "' And [IsDelete] = " + uda.SqlAdatpter(0).ToString() + " And [LanguageID]=0"));
                }
                catch
                {
                }
            }
        }

        // Fields absent from the form stay as empty strings rather than null, so every property
        // set below receives a string.
        if (Request.Form["UserName"] != null)
        {
            strUserName = Request.Form["UserName"].ToString();
            strUserName = Comman.strValid.strfiller(strUserName);
        }

        if (Request.Form["Title"] != null)
        {
            strTitle = Request.Form["Title"].ToString();
            strTitle = Comman.strValid.strfiller(strTitle);
        }

        if (Request.Form["Email"] != null)
        {
            strEmail = Request.Form["Email"].ToString();
            strEmail = Comman.strValid.strfiller(strEmail);
        }

        if (Request.Form["Content"] != null)
        {
            strContent = Request.Form["Content"].ToString();
            strContent = Comman.strValid.strfiller(strContent);
        }

        if (Request.Form["QQ"] != null)
        {
            strQq = Request.Form["QQ"].ToString();
            strQq = Comman.strValid.strfiller(strQq);
        }

        if (Request.Form["MSN"] != null)
        {
            strMSN = Request.Form["MSN"].ToString();
            strMSN = Comman.strValid.strfiller(strMSN);
        }

        if (Request.Form["HomePage"] != null)
        {
            strHomePage = Request.Form["HomePage"].ToString();
            strHomePage = Comman.strValid.strfiller(strHomePage);
        }

        if (Request.Form["Face"] != null)
        {
            strFace = Request.Form["Face"].ToString();
            strFace = Comman.strValid.strfiller(strFace);
        }

        if (Request.Form["Source"] != null)
        {
            strSource = Request.Form["Source"].ToString();
            strSource = Comman.strValid.strfiller(strSource);
        }

        if (Request.Form["Heart"] != null)
        {
            strHeart = Request.Form["Heart"].ToString();
            strHeart = Comman.strValid.strfiller(strHeart);
        }

        if (Request.Form["Sex"] != null)
        {
            strSex = Request.Form["Sex"].ToString();
            strSex = Comman.strValid.strfiller(strSex);
        }

        if (Request.Form["Company"] != null)
        {
            strCompany = Request.Form["Company"].ToString();
            strCompany = Comman.strValid.strfiller(strCompany);
        }

        if (Request.Form["Address"] != null)
        {
            strAddress = Request.Form["Address"].ToString();
            strAddress = Comman.strValid.strfiller(strAddress);
        }

        if (Request.Form["Fax"] != null)
        {
            strFax = Request.Form["Fax"].ToString();
            strFax = Comman.strValid.strfiller(strFax);
        }

        if (Request.Form["Tel"] != null)
        {
            strTel = Request.Form["Tel"].ToString();
            strTel = Comman.strValid.strfiller(strTel);
        }

        Comman.LeaveWordDA Add = new Comman.LeaveWordDA();
        Add.CateID = intCateID;
        Add.Author = strUserName;
        Add.Title = strTitle;
        Add.Email = strEmail;
        Add.Content = strContent;
        Add.QQ = strQq;
        Add.MSN = strMSN;
        Add.HomePage = strHomePage;
        // The IP comes from the connection itself, not from any posted field.
        Add.IP = Request.UserHostAddress;
        Add.Face = strFace;
        Add.Source = strSource;
        Add.Heart = strHeart;
        Add.Sex = strSex;
        Add.Company = strCompany;
        Add.Address = strAddress;
        Add.Fax = strFax;
        Add.Tel = strTel;

        int result = 0;
        string strResult = string.Empty;
        // A blank title skips the insert, which leaves result at 0 so the failure message is
        // shown.
        if (Add.Title != string.Empty && Add.Title != "")
        {
            using (Contents content = new Contents())
            {
                try
                {
                    result = content.insert_T_80_gBook(ref Add);
                }
                catch
                {
                }
            }
        }
        // Success is judged only by a positive return from the insert. Zero, a negative value or a
        // swallowed exception all count as failure.
        if (result > 0)
        {
            strResult = "留言成功";
        }
        else
        {
            strResult = "留言失败";
        }

        Comman.JScript.Alert(strResult);
        // HttpUtility.UrlEncode leaves apostrophes unencoded, so they are replaced with %27 to
        // keep the code from closing the single-quoted script string early.
        Response.Write("<Script Language=JavaScript>location.href='gBook.aspx?Code=" + HttpUtility.UrlEncode(strCode).Replace("'", "%27") + "';</Script>");
    }
    #endregion
}
