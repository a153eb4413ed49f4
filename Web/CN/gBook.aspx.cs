/*
 * Renders the guestbook page from an HTML template file. On the first request, the template folder
 * name is saved in ViewState. On every render, the file is read from that folder, and output is
 * produced only when a Code query value is present. The page number and ID are taken from the
 * query string, and access is checked through MemberValid. The template text is then processed by
 * UIBLL.gBookAnalyse or replaced by a login script.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DA;
using Comman;
using BLL;

public partial class CN_gBook : System.Web.UI.Page
{  
    protected void Page_Load(object sender, EventArgs e)
    {
        //模版
        if (!this.Page.IsPostBack)
        {
            UIDA uIDA = new UIDA();
            try
            {
                // Set only when the page is not a postback, but Render reads it on every request,
                // so postbacks rely on ViewState carrying it forward.
                this.ViewState["TemplateCN"] = uIDA.get_Template_Address(0);
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
            finally
            {
                uIDA.Dispose();
            }
        }
    }
    protected override void Render(HtmlTextWriter writer)
    {
        string str = string.Empty;
        string code = string.Empty;
        int CurrentPage = 1;
        int ID = 0;
        // The file is expected at ../Template/<folder>/CN/gBook.htm, and when it is missing the
        // response ends with an error text.
        FileInfo file = new FileInfo(Server.MapPath("../Template/") + this.ViewState["TemplateCN"].ToString() + "/CN/gBook.htm");
        if (file.Exists)
        {
            StreamReader stream = new StreamReader(Server.MapPath("../Template/") + this.ViewState["TemplateCN"].ToString() + "/CN/gBook.htm");
            str = stream.ReadToEnd();

            stream.Close();
            stream.Dispose();
        }
        else
        {
            Response.Write("找不到模版！");
            Response.End();
        }
        UIBLL uibll = new UIBLL(0);
        // Without a Code value nothing is written, and base.Render is never called, so the page
        // output is empty.
        if (Request.QueryString["Code"] != null)
        {
            code = Request.QueryString["Code"].ToString();
            if (Request.QueryString["currentPage"] != null)
            {
                try
                {
                    // When currentPage is absent it stays 1 (ID stays 0), and a value that is not
                    // an integer ends the response with an error text.
                    CurrentPage = int.Parse(Request.QueryString["currentPage"].ToString());
                }
                catch
                {
                    Response.Write("参数错误！");
                    Response.End();
                }
            }
            if (Request.QueryString["ID"] != null)
            {
                try
                {
                    ID = int.Parse(Request.QueryString["ID"].ToString());
                }
                catch
                {
                    Response.Write("参数错误！");
                    Response.End();
                }
            }
            MemberValid memberValid = new MemberValid(code, 0);
            bool mem;
            // mem is true when no member is logged in, and the effect of that flag is decided
            // inside MemberValid.Valid.
            if (Session["Member"] == null)
            {
                mem = true;
            }
            else
            {
                mem = false;
            }
            if (memberValid.Valid(mem))
            {
                str = uibll.gBookAnalyse(str, code, CurrentPage,ID);
            }
            else
            {
                // If validation fails, the template is discarded and replaced by a script that
                // alerts and goes back one history step.
                str = "<script>alert('请先登录!');history.go(-1);</script>";
            }
            writer.Write(str);
        }
    }  
}
