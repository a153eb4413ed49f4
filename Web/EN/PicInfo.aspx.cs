/*
 * Shows one English picture entry and counts the view. Page_Load stores the template folder name
 * in view state. Render reads PicInfo.htm from that folder. When a Code query value exists, Render
 * increments ViewNum for the given ID and checks access with MemberValid. It then writes either
 * the page filled by PicInfoAnalyse or a sign-in alert script. Requests without Code produce no
 * output.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using BLL;
using DA;

public partial class CN_PicInfo : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            using (UIDA ui = new UIDA())
            {
                try
                {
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
        string htmlContent = string.Empty;
        string code = string.Empty; ;
        int id = 0;
        // The path is ../Template/ plus the saved folder name plus /EN/PicInfo.htm, mapped to a
        // disk path.
        FileInfo fi = new FileInfo(Server.MapPath("../Template/") + this.ViewState["TemplateEN"].ToString() + "/EN/PicInfo.htm");
        if (fi.Exists)
        {
            StreamReader read = new StreamReader(Server.MapPath("../Template/") + this.ViewState["TemplateEN"].ToString() + "/EN/PicInfo.htm");
            htmlContent = read.ReadToEnd();
            read.Close();
            read.Dispose();
        }
        else
        {
            Response.Write("can't search template!");
            Response.End();
        }
        UIBLL entity = new UIBLL(1);
        if (Request.QueryString["Code"] != null)
        {
            code = Request.QueryString["Code"].ToString();
            // Without an ID the counter is left alone and PicInfoAnalyse receives 0.
            if (Request.QueryString["ID"] != null)
            {
                try
                {
                    id = int.Parse(Request.QueryString["ID"].ToString());
                    using (CommanDA comm = new CommanDA())
                    {
                        // The ID is concatenated only after int.Parse has succeeded, so the
                        // statement holds a plain integer, and each request adds one view.
                        comm.DynamicSql("UpDate [T_25_PicList] Set [ViewNum] = [ViewNum] + 1 Where [ID] = " + id);
                    }
                }
                catch
                {
                    // Both a bad ID and a failed update land here: a fixed text is written and the
                    // response ends before any HTML is produced.
                    Response.Write("update is successfully!");
                    Response.End();
                }
            }
            MemberValid mv = new MemberValid(code, 1);
            {
                {
                    bool isGuest = true;
                    if (Session["Member"] == null)
                    {
                        isGuest = true;
                    }
                    else
                    {
                        isGuest = false;
                    }
                    // Valid gets true when no Member session value exists, so the same code can be
                    // treated differently for guests and members.
                    if (mv.Valid(isGuest))
                        htmlContent = entity.PicInfoAnalyse(htmlContent, code, id);
                    else
                        htmlContent = "<script>alert('please sign in!');history.go(-1);</script>";

                    writer.Write(htmlContent);
                }
            }
        }


    }

}
