/*
 * Renders a single list record by filling an HTML template file instead of the page's own markup.
 * Page_Load stores the template folder in ViewState on the first request. Render reads that
 * folder, loads ListInfo.htm from it, checks the Code against the member login state, adds one to
 * the record's view count and writes the analysed template.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BLL;
using DA;

public partial class CN_ListInfo : System.Web.UI.Page
{   
    protected void Page_Load(object sender, EventArgs e)
    {
        //模版
        if (!this.Page.IsPostBack)
        {
            UIDA uIDA = new UIDA();
            try
            {
                // Render reads this ViewState entry on every request, so it must be set here
                // before rendering; postbacks get it back from ViewState.
                this.ViewState["TemplateCN"] = uIDA.get_Template_Address(0);
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
        }
    }
    /// <summary>
    /// The base Render is never called, so only the text written here reaches the client.
    /// </summary>
    protected override void Render(HtmlTextWriter writer)
    {        
        string str = string.Empty;
        string code = string.Empty;
        int id = 0;
        FileInfo file = new FileInfo(Server.MapPath("../Template/") + this.ViewState["TemplateCN"].ToString() + "/CN/ListInfo.htm");
        if (file.Exists)
        {
            StreamReader stream = new StreamReader(Server.MapPath("../Template/") + this.ViewState["TemplateCN"].ToString() + "/CN/ListInfo.htm");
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

        // Unless both Code and ID are present, nothing is written and the response is empty.
        if (Request.QueryString["Code"] != null && Request.QueryString["ID"] != null)
        {
            code = Request.QueryString["Code"].ToString();
            try
            {
                id = int.Parse(Request.QueryString["ID"].ToString());
            }
            catch
            {
                Response.Write("参数错误!");
                Response.End();
            }
            MemberValid memberValid = new MemberValid(code, 0);
            bool mem;
            // mem is true for visitors without a Session member and is passed to Valid, whose
            // result picks between the record and a login prompt.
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
                //浏览次数加1
                using (CommanDA uiDA = new CommanDA())
                {
                    try
                    {
                        // Each accepted request adds one to viewNum for the row whose ID matches,
                        // before the template is filled.
                        uiDA.DynamicExecuteSql("update T_10_List set " +
                                                     " viewNum = viewNum + 1 where [ID]=" + id);
                    }
                    catch (Exception ex)
                    {
                        Response.Write(ex.Message);
                        Response.End();
                    }
                }
                str = uibll.ListInfoAnalyse(str, id, code);
            }
            else
            {
                str = "<script>alert('请先登录');history.go(-1);</script>";
            }
            writer.Write(str);
        }
    }
}
