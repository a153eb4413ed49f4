/*
 * Edits one record of the T_70_QA table: its question, answer, top flag and hidden flag. Page_Load
 * reads the ID query value on every request and copies it into ViewState on first load, together
 * with cateID after CheckRight. showQAInfo then loads the row and rejects it if its CateID differs
 * from the query's cateID. Button1_Click saves the ViewState values through
 * Contents.update_T_70_QA and returns to QA.aspx for the category.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DA;
using Comman;

public partial class Admin_PageType_editQA : PageBase
{
    public static int cateID;
    /// <summary>
    /// Static and reassigned on every request, including postbacks; saving relies on the ViewState
    /// copy taken on first load instead.
    /// </summary>
    private static int iID;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (String.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");
        }

        try
        {
            // A missing or non-numeric ID becomes 0.
            iID = int.Parse(Request.QueryString["ID"].ToString());
        }
        catch
        {
            iID = 0;
        }

        if (!Page.IsPostBack)
        {
            ViewState["ID"] = iID;
            content1.Focus();
            //隐藏编辑窗口
            content1.Attributes.Add("style", "display:none;");
            // Both editors start hidden; the script registered by showQAInfo calls LoadWebEdit for
            // each on window load.
            content2.Attributes.Add("style", "display:none;");

            //先判断该用户是否有权在此栏目发布内容
            try
            {
                ViewState["cateID"] = int.Parse(Request.QueryString["cateID"].ToString());
                cateID = int.Parse(Request.QueryString["cateID"].ToString());
                bool a = CheckRight((int)ViewState["cateID"], 1);
                if (!a)
                {
                    Response.Redirect("../../noRight.htm");
                }
                // showQAInfo runs inside the try, so any exception it raises also ends in the
                // parameter-error message.
                showQAInfo();
            }
            catch
            {
                Response.Write("参数错误!");
                Response.End();
            }
        }
    }

    private void showQAInfo()
    {
        string strScript = string.Empty;
        DataSet ds = new DataSet();
        using (CommanDA my = new CommanDA())
        {
            try
            {
                // Fetches at most one row whose ID equals the int from ViewState.
                ds = my.DynamicSql("Select Top 1 * From [T_70_QA] Where [ID]=" + int.Parse(ViewState["ID"].ToString()));
            }
            catch
            {
                Comman.JScript.Alert("获取数据失败！", -1);
                Response.End();
            }

            // If no row matches, for example when ID is 0, the fields stay empty and no editor
            // script is registered.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // The record's CateID and the query's cateID are compared as text; a mismatch
                // redirects to noRight.htm.
                if (ds.Tables[0].Rows[0]["CateID"].ToString() != ViewState["cateID"].ToString())
                {
                    Response.Redirect("../../noRight.htm");
                }
                //填充数据
                content1.Value = ds.Tables[0].Rows[0]["Question"].ToString();
                content2.Value = ds.Tables[0].Rows[0]["Answer"].ToString();
                cbIsTop.Checked = bool.Parse(ds.Tables[0].Rows[0]["IsTop"].ToString());
                cbIsHidden.Checked = bool.Parse(ds.Tables[0].Rows[0]["IsHidden"].ToString());

                strScript = "<script language=\"javascript\">window.onload=function(){LoadWebEdit('content1');LoadWebEdit('content2');}</script>";
                Page.RegisterClientScriptBlock("showPic", strScript);
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        int i = 0;
        Comman.QA myrec = new Comman.QA();

        myrec.ID = int.Parse(ViewState["ID"].ToString());
        myrec.Question = content1.Value; //提问(允许HTML代码)
        myrec.Answer = content2.Value;   //解答(允许HTML代码)
        myrec.IsTop = cbIsTop.Checked;     //是否置顶
        myrec.IsHidden = cbIsHidden.Checked; //是否隐藏
        myrec.CateID = int.Parse(ViewState["cateID"].ToString());  //栏目ID

        using (Contents myAdd = new Contents())
        {
            try
            {
                // The record is passed by ref, so update_T_70_QA may change it; a result above 0
                // writes the log entry.
                i = myAdd.update_T_70_QA(ref myrec);
                if (i > 0)
                {
                    WriteOpt("修改问题解答！");
                }
            }
            catch (Exception ex)
            {
                Comman.JScript.Alert("提交失败！" + ex.Message, -1);
                Response.End();
            }

            // On failure, Response.End inside the catch stops the request before this redirect.
            Response.Redirect("QA.aspx?cateID=" + ViewState["cateID"].ToString());
        }
    }
}
