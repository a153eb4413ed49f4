/*
 * Saves the edited member profile posted from the edit form. When a Member is in session, each
 * expected form field is read, passed through Comman.strValid.strfiller, and copied into a
 * Comman.Member whose UserName comes from the session. The values are then written to the T_Member
 * row with that UserName in one UPDATE through DA.CommanDA, and Comman.JScript.Alert is called
 * with an "updated successfully" message. Without a session Member it calls the alert with "please
 * log in first" and changes nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class CN_eidtMemberC : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["Member"] != null)
        {
            string msg = string.Empty;
            // Fields missing from the post keep these defaults, so an absent field is saved as 0
            // for Sex, or as an empty string for the rest, rather than left unchanged.
            short Sex = 0;
            string RealName = string.Empty;
            string Nation = string.Empty;
            string strPr = string.Empty;
            string strC = string.Empty;
            string strA = string.Empty;
            string strCode = string.Empty;
            string strP = string.Empty;
            string strE = string.Empty;
            string strF = string.Empty;
            
            string HealthDesc = string.Empty;

            if (Request.Form["Sex"] != null){
                // Int16.Parse throws on non-numeric or out-of-range text such as "abc" or "40000",
                // and that exception is not caught in this method.
                Sex = Int16.Parse(Request.Form["Sex"].ToString());
            }
            if (Request.Form["RealName"] != null)
            {
                RealName = Request.Form["RealName"].ToString();
                // Each text field goes through strfiller before it is placed into the UPDATE text.
                RealName = Comman.strValid.strfiller(RealName);
            }
            if (Request.Form["Nation"] != null)
            {
                Nation = Request.Form["Nation"].ToString();
                Nation = Comman.strValid.strfiller(Nation);
            }
            if (Request.Form["Province"] != null)
            {
                strPr = Request.Form["Province"].ToString();
                strPr = Comman.strValid.strfiller(strPr);
            }
            if (Request.Form["City"] != null)
            {
                strC = Request.Form["City"].ToString();
                strC = Comman.strValid.strfiller(strC);
            }
            if (Request.Form["Address"] != null)
            {
                strA = Request.Form["Address"].ToString();
                strA = Comman.strValid.strfiller(strA);
            }
            if (Request.Form["Code"] != null)
            {
                strCode = Request.Form["Code"].ToString();
                strCode = Comman.strValid.strfiller(strCode);
            }
            if (Request.Form["Phone"] != null)
            {
                strP = Request.Form["Phone"].ToString();
                strP = Comman.strValid.strfiller(strP);
            }
            if (Request.Form["Email"] != null)
            {
                strE = Request.Form["Email"].ToString();
                strE = Comman.strValid.strfiller(strE);
            }
            if (Request.Form["Fax"] != null)
            {
                strF = Request.Form["Fax"].ToString();
                strF = Comman.strValid.strfiller(strF);
            }

            Comman.Member m = new Comman.Member();
            // The row to update is chosen by the session user name, not by any posted value.
            m.UserName = Session["Member"].ToString();
            m.Sex = Sex;
            m.RealName = RealName;
            m.Nation = Nation;
            m.Province = strPr;
            m.City = strC;
            m.Address = strA;
            m.Code = strCode;
            m.Phone = strP;
            m.Email = strE;
            m.Fax = strF;

            using (DA.CommanDA comman = new DA.CommanDA())
            {
                try
                {
                    // RealName comes from the local variable and the other columns from m; both
                    // hold the same filtered values.
                    comman.DynamicExecuteSql("update T_Member set Sex=" + m.Sex + ",RealName='" + RealName + "',Nation='" + m.Nation + "',Province='" + m.Province + "',City='" + m.City + "',Address='" + m.Address + "',Code='" + m.Code + "',Phone='" + m.Phone + "',Email='" + m.Email + "',Fax='" + m.Fax + "' where UserName='" + m.UserName + "'");

                }
                catch (Exception err)
                {
                    // Any database error is rethrown, so the success alert below runs only when
                    // the update did not throw.
                    throw err;
                }
            }
            Comman.JScript.Alert("更新成功！", -1);
        }
        else
        {
            Comman.JScript.Alert("請先登錄！", -1);
        }
    }
}
