/*
 * Collects a new advertisement's title, picture path, link and six flags from a form and inserts
 * it through AdvManageDA.insert_Advertisement. The session check and PageBegin run on every
 * request; the first request also focuses the title box. A return value above 0 counts as success
 * and is logged with WriteOpt, followed by a script redirect to AdvList.aspx. Any other result
 * shows a failure alert and calls JScript.GoBack.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DA;
using Comman;

public class Admin_AdvManage_addAdv : PageBase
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
        // Without a uID in session the request is redirected to the login page and ends there.
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");
        }
        this.PageBegin((int)ModuleCodeList.AdvManage);
        if (!Page.IsPostBack)
        {
            txtTitle.Focus();
        }
    }

    //添加广告
    protected void Button1_Click(object sender, EventArgs e)
    {
        int state = 0;
        // No ID is set here. The same fields as on the edit page are copied, with the picture path
        // left untrimmed.
        Comman.AdvManage oAdvManage = new AdvManage();
        oAdvManage.Title = txtTitle.Text.Trim();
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
        using (AdvManageDA oDa = new AdvManageDA()) {
            try
            {
                state = oDa.insert_Advertisement(ref oAdvManage);
            }
            catch (Exception ex)
            {
                // An insert failure writes the message and ends the response, so the result check
                // below is not reached.
                Response.Write(ex.Message);
                Response.End();
            }
        }
        if (state > 0)
        {
            JScript.Alert("新增广告成功！");
            WriteOpt("新增广告");
            Response.Write("<script language=javascript>location.href='AdvList.aspx';</script>");
        }
        else
        {
            JScript.Alert("新增广告失败！");
            JScript.GoBack();
        }
    }
}
