/*
 * Edits an existing template whose ID comes from the query string and is kept in ViewState. On
 * first load BindTypeList must run before BindTemplateInfo, because the latter ticks items that
 * already exist in chkType. Submit repeats the add page's TypeId building and folder check, then
 * writes all fields with one UPDATE statement built as a string, and returns to the list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using DA;
using Comman;

public partial class Admin_TemplateManage_EditTemplate : PageBase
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
            try
            {
                // If ID is missing, the alert is shown and ViewState["ID"] stays null.
                // BindTemplateInfo then fails inside its own try, and the form stays empty.
                ViewState["ID"] = Request.QueryString["ID"].ToString();
            }
            catch
            {
                Comman.JScript.Alert("获取模版ID出错!");
            }
            txtTemplateName.Focus();
            BindTypeList();
            BindTemplateInfo();

            //脚本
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
        //更新T_Template

        using (CommanDA da = new CommanDA())
        {
            Comman.Template template = new Comman.Template();
            string tempTypeId = string.Empty;
            string[] dirs;
            DirectoryInfo dir;
            bool submit = true;
            string addTemp = string.Empty;

            for (int i = 0; i < chkType.Items.Count; i++)
            {
                if (chkType.Items[i].Selected)
                {
                    // Builds the same reversed, comma-wrapped id list as the add page; checked 3
                    // and 5 give ",5,3,".
                    tempTypeId = "," + chkType.Items[i].Value + tempTypeId;
                }
            }

            template.TemplateName = txtTemplateName.Text.ToString().Trim();
            template.TypeId = tempTypeId + ",";
            template.Address = txtAddress.Text.ToString().Trim();
            template.Explain = txtExplain.Text.ToString();
            template.Image = "../../Template/" + txtAddress.Text.ToString().Trim() + "/small_img.jpg";
            template.Preview = "../../Template/" + txtAddress.Text.ToString().Trim() + "/demo.htm";
            dirs = template.Address.Split('/');
            for (int i = 0; i <= dirs.GetUpperBound(0); i++)
            {
                addTemp = addTemp + dirs[i];
            }
            dir = new DirectoryInfo(Server.MapPath("../../Template/") + addTemp);
            if (!dir.Exists)
            {
                Comman.JScript.Alert(dirs[0]);
                Comman.JScript.Alert("目录不存在");
                submit = false;
            }

            if (submit)
            {
                try
                {
                    // Each string value has its single quotes doubled before being placed in
                    // quotes. The ID goes through int.Parse, so only digits are appended. The log
                    // text matches the add page's.
                    da.DynamicSql("Update [T_Template] Set [TemplateName] = '" + template.TemplateName.Replace("'", "''") + "',[TypeId]='" + template.TypeId.Replace("'", "''") + "',[Address]='" + template.Address.Replace("'", "''") + "',[Explain]='" + template.Explain.Replace("'", "''") + "',[Image]='" + template.Image.Replace("'", "''") + "',[Preview]='" + template.Preview.Replace("'", "''") + "' Where [ID]=" + int.Parse(ViewState["ID"].ToString()).ToString());
                    WriteOpt("添加模版");
                }
                catch (Exception ex)
                {
                    Response.Write(ex.Message);
                    Response.End();
                }
                Response.Redirect("TemplateList.aspx?TypeId=0");
            }
        }
    }
    /// <summary>
    /// 绑定模版信息
    /// </summary>
    private void BindTemplateInfo()
    {
        DataSet ds = new DataSet();
        string vb = string.Empty;
        using (CommanDA da = new CommanDA())
        {
            try
            {
                // Any failure, including a missing or non-numeric ID, is swallowed and leaves ds
                // with no tables.
                ds = da.DynamicSql("Select [TemplateName],[TypeId],[Address],[Explain] From [T_Template] Where [ID] = " + int.Parse(ViewState["ID"].ToString()).ToString());
            }
            catch { }
        }

        // Only the table count is checked, so this code assumes the ID matched a row; Rows[0] is
        // read directly.
        if (ds.Tables.Count > 0)
        {
            txtTemplateName.Text = ds.Tables[0].Rows[0]["TemplateName"].ToString();
            txtAddress.Text = ds.Tables[0].Rows[0]["Address"].ToString();
            txtExplain.Text = ds.Tables[0].Rows[0]["Explain"].ToString();

            string tempTypeId = ds.Tables[0].Rows[0]["TypeId"].ToString();

            // ",5,3," splits into "", "5", "3" and "". The empty entries match no type Id, so only
            // boxes 5 and 3 are ticked.
            string[] typeId = tempTypeId.Split(',');

            for (int i = 0; i < chkType.Items.Count; i++)
            {
                for (int s = 0; s < typeId.Length; s++)
                {
                    if (chkType.Items[i].Value == typeId[s])
                    {
                        chkType.Items[i].Selected = true;
                        break;
                    }
                }
            }
            // On the browser's load, calls showImage with the stored address so the preview shows
            // the saved template.
            vb = "<script language=\"javascript\">window.onload=function(){showImage('" + ds.Tables[0].Rows[0]["Address"].ToString() + "');}</script>";
            this.Page.RegisterClientScriptBlock("LoadImg", vb);
        }
    }
}
