/*
 * Serves the English home page from a file template. The first request looks up the template
 * folder name and keeps it in ViewState. Render then reads ../Template/<name>/EN/index.htm, passes
 * its text through UIBLL.DefaultAnalyse and writes the result in place of the page markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

using Comman;
using BLL;
using DA;

public partial class CN_Default : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            using (DA.UIDA ui = new UIDA())
            {
                try
                {
                    // Kept in ViewState so Render can build the template path; on postbacks the
                    // value comes back from ViewState rather than from a new lookup.
                    this.ViewState["TemplateEN"] = ui.get_Template_Address(1);
                }
                catch (Exception ex)
                {
                    Response.Write(ex.Message);
                    Response.End();
                }
            }
        }

    }

    protected override void Render(HtmlTextWriter writer)
    {
        string index = string.Empty;
        FileInfo FileExists = new FileInfo(Server.MapPath("../Template/") + this.ViewState["TemplateEN"].ToString() + "/EN/index.htm");
        if (FileExists.Exists)
        {
            StreamReader Sr = new StreamReader(Server.MapPath("../Template/") + this.ViewState["TemplateEN"].ToString() + "/EN/index.htm");
            index = Sr.ReadToEnd();
            Sr.Close();
            Sr.Dispose();
            UIBLL ui = new UIBLL(1);
            index = ui.DefaultAnalyse(index);
            writer.Write(index);
        }
        else
        {
            Response.Write("can't search template!");
            Response.End();
        }
    }
}
