/*
 * Loads the advertisement chosen by the ID query-string value into an edit form and saves the
 * edited fields back. Page_Load parses the ID on the first request and keeps it in ViewState,
 * where Button1_Click reads it on the save postback. ShowAdvInfo fills the text boxes and six flag
 * checkboxes. It also registers a startup script that hands the picture path, escaped by
 * JsStringEncode, to the client function setPath_edit. Parse or database failures write the
 * message and end the response.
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

public class Admin_AdvManage_EditAdv : PageBase
{
    protected HtmlHead Head1;
    protected TextBox txtTitle;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected TextBox txtPic;
    protected TextBox txtUrl;
    protected CheckBox chkIsHidden;
    protected CheckBox chkIsTop;
    protected CheckBox chkIsLeft;
    protected CheckBox chkIsRight;
    protected CheckBox chkIsFloat;
    protected CheckBox chkIsPop;
    protected Button Button1;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");
        }
        this.PageBegin((int)ModuleCodeList.AdvManage);
        if (!Page.IsPostBack)
        {
            int ID = 0;
            try
            {
                // A missing ID makes Trim throw on null and a non-numeric one makes int.Parse
                // throw; either way the message is written and the response ends before
                // ShowAdvInfo runs.
                ID = int.Parse(Request.QueryString["ID"].Trim());
                ViewState["ID"] = ID;
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
            ShowAdvInfo(ID);
        }
    }

    //显示广告信息
    private void ShowAdvInfo(int ID)
    {
        string js = string.Empty;
        DataSet ds  = new DataSet();
        using (UIDA oDa = new UIDA())
        {
            try
            {
                // Asks for page 1 with page size 1, restricted to this ID. If no row comes back,
                // the form stays empty and no script is registered.
                ds = oDa.get_T_List("T_Advertisement", "*", 1, 1, "[ID] = " + ID, "[Title]");
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
        }
        if (ds.Tables[0].Rows.Count > 0)
        {
            txtTitle.Text = ds.Tables[0].Rows[0]["Title"].ToString().Trim();
            txtPic.Text = ds.Tables[0].Rows[0]["AdvPic"].ToString();
            txtUrl.Text = ds.Tables[0].Rows[0]["AdvUrl"].ToString();
            // Flag columns are converted through their text with bool.Parse, so each must read
            // True or False; a null column becomes an empty string and throws.
            chkIsHidden.Checked = bool.Parse(ds.Tables[0].Rows[0]["IsHidden"].ToString());
            chkIsTop.Checked = bool.Parse(ds.Tables[0].Rows[0]["IsTop"].ToString());
            chkIsLeft.Checked = bool.Parse(ds.Tables[0].Rows[0]["IsLeft"].ToString());
            chkIsRight.Checked = bool.Parse(ds.Tables[0].Rows[0]["IsRight"].ToString());
            chkIsFloat.Checked = bool.Parse(ds.Tables[0].Rows[0]["IsFloat"].ToString());
            chkIsPop.Checked = bool.Parse(ds.Tables[0].Rows[0]["IsPop"].ToString());
            // The picture path sits inside a single-quoted script string, so it goes through
            // JsStringEncode first.
            js = "<script language=\"javascript\">window.onload=function(){setPath_edit('form1','txtPic','" + JsStringEncode(ds.Tables[0].Rows[0]["AdvPic"].ToString()) + "','1','pic');}</script>";
            Page.RegisterClientScriptBlock("showPic", js);
        }
    }

    //转义为 JavaScript 字符串内容
    private static string JsStringEncode(string value)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        foreach (char c in value)
        {
            if (char.IsLetterOrDigit(c) || c == '/' || c == '.' || c == '_' || c == '-' || c == ' ')
            {
                sb.Append(c);
            }
            else
            {
                sb.Append("\\u").Append(((int)c).ToString("x4"));
            }
        }
        return sb.ToString();
    }

    //修改广告
    protected void Button1_Click(object sender, EventArgs e)
    {
        // state holds the value update_Advertisement returns; only a value above 0 counts as
        // success.
        int state = 0;
        Comman.AdvManage oAdvManage = new AdvManage();
        oAdvManage.ID = int.Parse(ViewState["ID"].ToString());
        oAdvManage.Title = txtTitle.Text.Trim();
        // The picture path is taken untrimmed, while the title and URL are trimmed.
        oAdvManage.AdvPic = txtPic.Text;
        oAdvManage.AdvUrl = txtUrl.Text.Trim();
        if (chkIsHidden.Checked)
        {
            oAdvManage.IsHidden = true;
        }
        else
        {
            oAdvManage.IsHidden = false;
        }
        if (chkIsTop.Checked)
        {
            oAdvManage.IsTop = true;
        }
        else
        {
            oAdvManage.IsTop = false;
        }
        if (chkIsLeft.Checked)
        {
            oAdvManage.IsLeft = true;
        }
        else
        {
            oAdvManage.IsLeft = false;
        }
        if (chkIsRight.Checked)
        {
            oAdvManage.IsRight = true;
        }
        else
        {
            oAdvManage.IsRight = false;
        }
        if (chkIsFloat.Checked)
        {
            oAdvManage.IsFloat = true;
        }
        else
        {
            oAdvManage.IsFloat = false;
        }
        if (chkIsPop.Checked)
        {
            oAdvManage.IsPop = true;
        }
        else
        {
            oAdvManage.IsPop = false;
        }
        using (AdvManageDA oDa = new AdvManageDA())
        {
            try
            {
                state = oDa.update_Advertisement(ref oAdvManage);
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
        }
        // On success the change is logged and a script sends the browser back to AdvList.aspx;
        // otherwise the failure alert is followed by JScript.GoBack.
        if (state > 0)
        {
            JScript.Alert("修改广告成功！");
            WriteOpt("修改广告");
            Response.Write("<script language=javascript>location.href='AdvList.aspx';</script>");
        }
        else
        {
            JScript.Alert("修改广告失败！");
            JScript.GoBack();
        }
    }
}
