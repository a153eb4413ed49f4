/*
 * Renders a picture-detail page from an HTML template. The template folder name is looked up once
 * on first load and carried in ViewState, because Render needs it on every request. When a Code
 * query value is present, the view count of the picture ID is incremented and the template is
 * filled by UIBLL.PicInfoAnalyse if MemberValid accepts the visitor.
 */
using BLL;
using DA;
using System;
using System.IO;

public partial class CN_PicInfo : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            using (UIDA t = new UIDA())
            {
                try
                {
                    ViewState["TemplateFN"] = t.get_Template_Address(25);
                }
                catch(Exception er)
                {
                    Response.Write(er.Message);
                    Response.End();
                }
            }
        }

        
    }


    protected override void Render(System.Web.UI.HtmlTextWriter writer)
    {
        string strHtml = string.Empty;
        string strCode = string.Empty;
        int picid = 0;

        // The path is Template/<TemplateFN>/FN/PicInfo.htm. If TemplateFN is absent from
        // ViewState, ToString throws.
        FileInfo templatefile = new FileInfo(Server.MapPath("../Template/") + ViewState["TemplateFN"].ToString() + "/FN/PicInfo.htm");
        StreamReader sr;
        if (templatefile.Exists)
        {
            sr = new StreamReader(Server.MapPath("../Template/") + ViewState["TemplateFN"].ToString() + "/FN/PicInfo.htm");
            strHtml = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
        }
        else
        {
            // A missing template ends the response before any query value is read.
            Response.Write("找不到模版！");
            Response.End();
        }

        UIBLL uibll = new UIBLL(25);


        if (Request.QueryString["Code"] != null)
        {
            strCode = Request.QueryString["Code"].ToString();
            if (Request.QueryString["ID"] != null)
            {
                try
                {
                    // If ID is absent, picid stays 0 and is still passed to PicInfoAnalyse. A
                    // failed parse or a failed update writes an error message and ends the
                    // response.
                    picid = Int32.Parse(Request.QueryString["ID"].ToString());
                    //更新瀏覽統計
                    using (CommanDA cd = new CommanDA())
                    {
                        // The update runs only after the parse succeeds, so the ID in the
                        // statement is always an integer.
                        cd.DynamicSql("UpDate [T_" + 25 + "_PicList] Set [ViewNum] = [ViewNum] + 1 Where [ID] = " + picid);
                    }
                }
                catch
                {
                    Response.Write("參數錯誤！");
                    Response.End();
                }
            }

            MemberValid MemberV = new MemberValid(strCode, 25);

            bool strCk;
            // Valid is told whether the session has no Member entry.
            if (Session["Member"] == null)
            {
                strCk = true;
            }
            else
            {
                strCk = false;
            }

            if (MemberV.Valid(strCk))
            {
                strHtml = uibll.PicInfoAnalyse(strHtml, strCode , picid);
            }
            else
            {
                strHtml = "<script>alert('請先登錄');history.go(-1);</script>";
            }
            // Without a Code value nothing is written, so the response body stays empty.
            writer.Write(strHtml);
        }
    }

}
