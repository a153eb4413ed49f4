/*
 * Records a vote posted from a poll form and answers only with alert scripts from
 * Comman.JScript.Alert. It adds one to Vote_Num for each option ID listed in the comma-separated
 * voteso field.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DA;
using BLL;
public partial class CN_VoteOK : System.Web.UI.Page
{
    #region Page_Load(object sender, System.EventArgs e)
    /// <summary>
    /// Page_Load
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            // This is the default when voteso is absent. Splitting "0," yields "0" and an empty
            // token, and the empty token fails TryParse, so no update runs.
            string strSo = "0,";
            if (Request.Form["voteso"] != null)
            {
                strSo = Request.Form["voteso"].ToString();
            }
            bool blValid = true;
            // Every token must parse as an integer after trimming, or the whole list is rejected.
            // "3, 5" passes, while "3,x" does not.
            foreach (string strID in strSo.Split(','))
            {
                int intID;
                if (!int.TryParse(strID.Trim(), out intID))
                {
                    blValid = false;
                }
            }
            if (strSo != null && blValid)
            {
                using (CommanDA uda = new CommanDA())
                {
                    try
                    {
                        // The checked list goes straight into the IN clause, so "3,5" raises both
                        // options 3 and 5 by one in a single statement.
                        uda.DynamicExecuteSql("UpDate [T_VoteOption] Set [Vote_Num]=[Vote_Num]+1 Where [ID] In (" + strSo + ")");
                    }
                    catch
                    {
                        Comman.JScript.Alert("投票失败！", -1);
                    }
                }
            }
            else
            {
                Comman.JScript.Alert("投票失败！", -1);
            }
            Comman.JScript.Alert("感谢您的参与！", -1);
        }
    }
    #endregion
}
