/*
 * Renders the detail page for a single list item from FN/ListInfo.htm, filled by
 * BLL.UIBLL.ListInfoAnalyse with the ID and Code query values. Before rendering, it adds one to
 * the item's viewNum in T_10_List, so each accepted request counts as one view. The template
 * folder comes from view state set by Page_Load on the first request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;

public partial class CN_ListInfo : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            using (DA.UIDA uida = new DA.UIDA())
            {
                try
                {
                    this.ViewState["TemplateFN"] = uida.get_Template_Address(25);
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
        string strHtml = string.Empty;
        String Code = string.Empty;
        int ID = 0;

        FileInfo file = new FileInfo(Server.MapPath("../Template/") + this.ViewState["TemplateFN"].ToString() + "/FN/ListInfo.htm");
        StreamReader sr;
        if (file.Exists)
        {
            sr = new System.IO.StreamReader(Server.MapPath("../Template/") + this.ViewState["TemplateFN"].ToString() + "/FN/ListInfo.htm");
            strHtml = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
        }
        else
        {
            Response.Write("找不到模版！");
            Response.End();
        }

        BLL.UIBLL ui = new BLL.UIBLL(25);
        // Both Code and ID must be in the query string; otherwise nothing is written, since
        // base.Render is never called.
        if (Request.QueryString["Code"] != null && Request.QueryString["ID"] != null)
        {
            Code = Request.QueryString["Code"].ToString();
            try
            {
                // A non-numeric ID ends the response with an error, so ID is always an int when it
                // reaches the SQL below.
                ID = int.Parse(Request.QueryString["ID"].ToString());
            }
            catch
            { 
                Response.Write("參數錯誤!");
                Response.End();
            }
            BLL.MemberValid memberValid = new BLL.MemberValid(Code, 25);
            bool isNoMember = true;
            if (Session["Member"] == null)
            {
                isNoMember = true;
            }
            else
            {
                isNoMember = false;
            }
            // The view counter is incremented only for accepted visitors; a rejected visitor gets
            // the go-back script and the count is unchanged.
            if (memberValid.Valid(isNoMember))
            {
                using (DA.CommanDA commanDA = new DA.CommanDA())
                {
                    try
                    {
                        // Runs before ListInfoAnalyse builds the page. A database error prints the
                        // message and ends the response before any HTML is written.
                        commanDA.DynamicExecuteSql(@"update T_10_List set  viewNum = viewNum + 1 where [ID]="+ID);
                    }
                    catch (Exception ex)
                    {
                        Response.Write(ex.Message);
                        Response.End();
                    }
                }

                strHtml = ui.ListInfoAnalyse(strHtml, ID, Code);
            }
            else
            {
                strHtml = "<script>alert('請先登錄');history.go(-1);</script>";
            }

            writer.Write(strHtml);  
        }
    }
}
