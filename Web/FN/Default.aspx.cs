/*
 * Serves the home page. Page_Load stores a template folder name in ViewState. Render then reads
 * ../Template/{folder}/FN/index.htm, passes it through UIBLL.DefaultAnalyse and writes the result.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using DA;
using Comman;
using BLL;

public partial class CN_Default : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Only the first GET looks the folder up; on postbacks ViewState restores the saved value
        // for Render.
        if (!this.Page.IsPostBack)
        {
            using (UIDA dao = new UIDA())
            {
                try
                {
                    ViewState["TemplateFN"] = dao.get_Template_Address(25);
                }
                catch (Exception ex)
                {
                    // Response.End stops the request here, so Render never runs without a folder.
                    Response.Write(ex.Message);
                    Response.End();
                }
            }

        }
    }

    protected override void Render(HtmlTextWriter writer)
    {
        string contentString = string.Empty;

        FileInfo fi = new FileInfo(Server.MapPath("../Template/") + ViewState["TemplateFN"].ToString() + "/FN/index.htm");
        if (fi.Exists)
        {
            StreamReader sr = new StreamReader(Server.MapPath("../Template/") + ViewState["TemplateFN"].ToString() + "/FN/index.htm");
            contentString = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();

            BLL.UIBLL bll = new BLL.UIBLL(25);

            contentString = bll.DefaultAnalyse(contentString);

            writer.Write(contentString);
        }
        else
        {
            // A missing template ends the request with a not-found message.
            Response.Write("找不到模版！");
            Response.End();
        }
    }
}
