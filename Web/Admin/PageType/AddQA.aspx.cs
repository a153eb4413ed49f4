/*
 * Adds a question-and-answer entry to a category. On first load, Page_Load sends users without a
 * session ID to login, hides both text areas, and takes cateID from the query string. It then
 * checks right 1 for that category. Button1_Click builds a QA value from the form, inserts it with
 * the category kept in ViewState, and returns to the QA list.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class Admin_PageType_AddQA : PageBase
{
    protected HtmlHead Head1;
    protected HtmlTextArea content1;
    protected HtmlTextArea content2;
    protected CheckBox cbIsTop;
    protected CheckBox cbIsHidden;
    protected Button Button1;
    protected HtmlForm form1;

    /// <summary>
    /// Static, so one value is shared by every request to this page; the submit uses
    /// ViewState["cateID"] instead.
    /// </summary>
    public static int cateID;       //重要！解决DigitalRights.benginRightBlock不能找到cateID
    protected void Page_Load(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");
        }
        if (!Page.IsPostBack)
        {
            content1.Focus();
            //隐藏编辑器textarea
            this.content1.Attributes.Add("style", "display:none;");
            this.content2.Attributes.Add("style", "display:none;");
            try
            {
                // A missing or non-numeric cateID throws here, and the catch ends the response
                // with a parameter error.
                ViewState["cateID"] = int.Parse(Request.QueryString["cateID"].ToString());
                cateID = int.Parse(Request.QueryString["cateID"].ToString());
                bool rightItem = base.CheckRight((int)ViewState["cateID"], 1); //验证权限
                if (!rightItem)
                {
                    Response.Redirect("../../noRight.htm");
                }
            }
            catch
            {
                Response.Write("参数错误!");
                Response.End();
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        int i = 0;
        // Members not set below keep their default values.
        Comman.QA mb = default(Comman.QA);
        mb.Question = this.content1.Value;
        mb.Answer = this.content2.Value;
        mb.IsTop = this.cbIsTop.Checked;
        mb.IsHidden = this.cbIsHidden.Checked;
        mb.CateID = (int)ViewState["cateID"];
        using (DA.Contents command = new DA.Contents())
        {
            try
            {
                // The entry is logged only when the insert returns a positive count.
                i = command.insert_T_70_QA(ref mb);
                if (i > 0)
                {
                    base.WriteOpt("提交问题解答！");
                }
            }
            catch
            {
                Comman.JScript.Alert("提交失败！", -1);
                Response.End();
            }

            // Reached after an insert that does not throw, whatever count it returns.
            Response.Redirect("QA.aspx?cateID=" + ViewState["cateID"].ToString());
        }
    }
}
