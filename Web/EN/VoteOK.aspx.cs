/*
 * Counts votes posted from a poll form. The voteso field holds a comma-separated list of option
 * IDs, and each listed option's Vote_Num in T_VoteOption is raised by one. IsIdList checks the
 * list before it is joined into the IN clause.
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

public partial class CN_VoteOK : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            // Default when the field is absent: "0,".Split(',') gives "0" and "", and the empty
            // part fails int.TryParse, so IsIdList rejects it.
            string voteSo = "0,";
            if (Request.Form["voteso"]!=null)
            {
                voteSo = Request.Form["voteso"].ToString();
            }

            if (voteSo != null && IsIdList(voteSo))
            {
                using(CommanDA cda=new CommanDA())
                {
                    try
                    {
                        cda.DynamicExecuteSql("UpDate [T_VoteOption] Set [Vote_Num]=[Vote_Num]+1 Where [ID] In (" + voteSo + ")");
                    }
                    catch
                    {
                        JScript.Alert("Vofe failed!", -1);
                    }
                }
            }
            else
            {
                JScript.Alert("Vofe failed!", -1);
            }
            JScript.Alert("Thanks for your participation!", -1);
        }
    }

    /// <summary>
    /// Returns true only when every comma-separated part parses as an int: "3,7" passes, "3,x" and
    /// "3," fail. "3, 7" passes, since int.TryParse accepts leading and trailing white space.
    /// </summary>
    private static bool IsIdList(string ids)
    {
        foreach (string id in ids.Split(','))
        {
            int value;
            if (!int.TryParse(id, out value))
            {
                return false;
            }
        }
        return true;
    }
}
