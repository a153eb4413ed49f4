/*
 * Serves the Chinese home page from a file template. On first load, Page_Load stores the template
 * folder name from get_Template_Address in view state. Render then reads that folder's
 * CN/index.htm, passes the text through DefaultAnalyse and writes the result in place of the
 * page's own markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;

public partial class CN_Default : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            using (DA.UIDA da = new DA.UIDA())
            {
                try
                {
                    // Keeping the folder name in view state lets a postback reuse it without
                    // querying again, and Render reads it back from there.
                    ViewState["TemplateCN"] = da.get_Template_Address(0);
                }
                catch (Exception ex)
                {
                    Response.Write(ex.Message);
                    // Response.End aborts the request, so Render never runs with an empty view
                    // state entry.
                    Response.End();
                }
            }
        }
    }

    protected override void Render(HtmlTextWriter writer)
    {
        string fileText = string.Empty;
        System.IO.FileInfo file = new System.IO.FileInfo(Server.MapPath("../Template/") + ViewState["TemplateCN"].ToString() + "/CN/index.htm");
        if (file.Exists)
        {
            System.IO.StreamReader sr = new System.IO.StreamReader(Server.MapPath("../Template/") + ViewState["TemplateCN"].ToString() + "/CN/index.htm");
            fileText = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
            BLL.UIBLL bll = new BLL.UIBLL(0);
            fileText = bll.DefaultAnalyse(fileText);

            // base.Render is never called, so only the processed template reaches the client.
            writer.Write(fileText);
        }
        else
        {
            Response.Write("找不到模版！");
            Response.End();
        }
    }
}
