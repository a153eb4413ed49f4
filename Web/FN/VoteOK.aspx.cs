/*
 * Records a vote posted from a form. On the first request it turns the comma-separated voteso
 * field into a list of integer option IDs and adds one to Vote_Num of each matching T_VoteOption
 * row. It then calls Comman.JScript.Alert with a thank-you message and -1.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class CN_VoteOK : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.IsPostBack)
        {

            string opt = "0,";
            // When voteso is absent, opt keeps its default of "0,".
            if (Request.Form["voteso"]!=null)
            {
                opt = ToIdList(Request.Form["voteso"].ToString());
            }
            if (opt != null)
            {
                using (DA.CommanDA comman = new DA.CommanDA())
                {
                    try
                    {
                        comman.DynamicExecuteSql("UpDate [T_VoteOption] Set [Vote_Num]=[Vote_Num]+1 Where [ID] In (" + opt + ")");
                    }
                    catch
                    {
                        Comman.JScript.Alert("投票失敗！", -1);
                    }
                }
            }
            else 
            {
                Comman.JScript.Alert("投票失敗！", -1);
            }
            Comman.JScript.Alert("感謝您的參與！", -1); 
        }
    }

    /// <summary>
    /// Keeps only the parts that parse as Int32 after trimming and rejoins them with commas: "3,
    /// x,5" gives "3,5". When no part parses, as with an empty value, it returns "0".
    /// </summary>
    private static string ToIdList(string value)
    {
        List<string> ids = new List<string>();
        foreach (string part in value.Split(','))
        {
            int id;
            if (Int32.TryParse(part.Trim(), out id))
            {
                // Adding id.ToString() rather than the raw part normalises input such as " 07" to
                // "7".
                ids.Add(id.ToString());
            }
        }
        return ids.Count > 0 ? string.Join(",", ids.ToArray()) : "0";
    }
}
