/*
 * Adds a template: on first load it fills the type checkbox list, and on submit it builds a
 * Template from the form fields. It checks that the named folder exists under Template, inserts
 * the row, logs the action and returns to the list filtered by type 0. When the folder is missing,
 * the page stays on the form with alerts and nothing is saved.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using DA;
using Comman;

public partial class Admin_TemplateManage_addTemplate : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        //判断是否登录
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");
        }
        base.PageBegin(18);
        if (!Page.IsPostBack)
        {
            txtTemplateName.Focus();
            BindTypeList();
            // Calls client-side showImage whenever the address box changes.
            txtAddress.Attributes.Add("onChange", "javascript:showImage(this.value);");
        }
    }
    /// <summary>
    /// 绑定模版分类
    /// </summary>
    protected void BindTypeList()
    {
        using (TemplateTypeDA da = new TemplateTypeDA())
        {
            try
            {
                // Each checkbox shows TypeName and carries the type Id as its value.
                chkType.DataSource = da.T_TemplateType_List;
                chkType.DataTextField = "TypeName";
                chkType.DataValueField = "Id";
                chkType.DataBind();
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        //插入T_Template

        using (TemplateDA da = new TemplateDA())
        {
            Comman.Template template = new Comman.Template();
            string tempTypeId = string.Empty;
            string[] dirs;
            DirectoryInfo dir;
            bool submit = true;
            string addTemp = string.Empty;

            // Checked ids are prepended, each with a leading comma. Checking 3 and then 5 gives
            // ",3" and then ",5,3", so TypeId becomes ",5,3,". With nothing checked, TypeId is
            // just ",".
            for (int i = 0; i < chkType.Items.Count; i++)
            {
                if (chkType.Items[i].Selected)
                {
                    tempTypeId = "," + chkType.Items[i].Value + tempTypeId;
                }
            }

            template.TemplateName = txtTemplateName.Text.ToString().Trim();
            template.TypeId = tempTypeId + ",";
            template.Address = txtAddress.Text.ToString().Trim();
            template.Explain = txtExplain.Text.ToString();
            template.Image = "../../Template/" + txtAddress.Text.ToString().Trim() + "/small_img.jpg";
            template.Preview = "../../Template/" + txtAddress.Text.ToString().Trim() + "/demo.htm";
            // Address segments are joined with no separator, so "a/b" is checked as folder
            // Template/ab.
            dirs = template.Address.Split('/');
            for (int i = 0; i <= dirs.GetUpperBound(0); i++)
            {
                addTemp = addTemp + dirs[i];
            }
            dir = new DirectoryInfo(Server.MapPath("../../Template/") + addTemp);
            if (!dir.Exists)
            {
                // Shows the first address segment, then the "directory missing" alert, and blocks
                // the insert.
                Comman.JScript.Alert(dirs[0]);
                Comman.JScript.Alert("目录不存在");
                submit = false;
            }

            if (submit)
            {
                try
                {
                    int result = 0;
                    result = da.insert_T_Template(ref template);
                    if (result > 0)
                    {
                        WriteOpt("添加模版");
                    }
                }
                catch (Exception ex)
                {
                    Response.Write(ex.Message);
                    Response.End();
                }
                // The redirect happens whether or not the insert reported any rows.
                Response.Redirect("TemplateList.aspx?TypeId=0");
            }
        }
    }
}
