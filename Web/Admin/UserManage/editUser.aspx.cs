/*
 * Loads one admin account, chosen by the ID query value, into the edit form on the first request,
 * and writes the edited account back on submit. Page_Load stores the ID in ViewState and calls
 * Get_AdminUser. Get_AdminUser fills the fields, keeps the stored password hash, the old login ID
 * and both power strings in ViewState, and binds the role list before selecting the saved role.
 * Button1_Click rebuilds the account from the form plus those ViewState values, so they must
 * survive from the first load to the postback.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Comman;
using DA;

public partial class Admin_UserManage_editUser : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");
        }
        if (!Page.IsPostBack)
        {
            txtUserID.Focus();
            PageBegin(5);
            #region 首次读入用户数据
            try
            {
                ViewState["ID"] = int.Parse(Request.QueryString["ID"].ToString());
            }
            catch
            {
                Comman.JScript.Alert("参数错误!", -1);
            }
            // An ID of 1 is refused on this page with a plain message and the response ends.
            if (int.Parse(ViewState["ID"].ToString()) == 1)
            {
                Response.Write("参数错误");
                Response.End();
            }
            Get_AdminUser();
            #endregion
        }
    }
    protected void BindRole()
    {
        #region 获得权限信息并与数据绑定

        CommanDA CDA = new CommanDA();
        try
        {
            ddlRole.DataSource = CDA.Get_T_AdminRole(0);
        }
        catch (Exception e)
        {
            Response.Write(e.Message);
            Response.End();
        }
        ddlRole.DataBind();

        #endregion
    }
    public void Get_AdminUser()
    {
        #region 获得指定ID的用户信息

        CommanDA CDA = new CommanDA();

        DataView dv = new DataView();
        try
        {
            // Columns are read by position, so the query's column order must not change: 2 is the
            // login ID, 3 the password hash, 4 the name, 8 the role, 9 and 10 the two power
            // strings, and 11 the lock flag. An empty result throws at Rows[0], and the message is
            // written before the response ends.
            dv = CDA.Get_T_AdminUser(int.Parse(ViewState["ID"].ToString()));

            txtUserID.Text = dv.Table.Rows[0].ItemArray[2].ToString();
            ViewState["OldUserID"] = dv.Table.Rows[0].ItemArray[2].ToString();
            txtUserName.Text = dv.Table.Rows[0].ItemArray[4].ToString();
            ViewState["PassWord"] = dv.Table.Rows[0].ItemArray[3].ToString();
            ViewState["Power"] = dv.Table.Rows[0].ItemArray[9].ToString();
            ViewState["MenuPower"] = dv.Table.Rows[0].ItemArray[10].ToString();

            if (dv.Table.Rows[0].ItemArray[11].ToString()=="False")
            {
                RadioButton2.Checked = true;
            }
            else
            {
                RadioButton1.Checked = true;
            }
            // The role list is bound first because SelectedValue can only pick a value already
            // among its items.
            BindRole();
            ddlRole.SelectedValue = dv.Table.Rows[0].ItemArray[8].ToString();
        }
        catch (Exception e)
        {
            Response.Write(e.Message);
            Response.End();
        }
        #endregion
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        User user = new User();

        Comman.UserDA u = new Comman.UserDA();

        u.UserID = txtUserID.Text.Trim();
        u.UserName = txtUserName.Text.Trim();
        u.RoleID = int.Parse(ddlRole.SelectedValue);
        u.IsLock = RadioButton1.Checked;
        u.ID = int.Parse(ViewState["ID"].ToString());
        u.Power = ViewState["Power"].ToString();
        u.MenuPower = ViewState["MenuPower"].ToString();
        // A blank password box keeps the stored hash. The hash is MD5 of the login ID followed by
        // the password, so it stays valid only while the login ID is unchanged, and a new ID
        // therefore needs a new password.
        if (strValid.isBlankVid(txtPassWord.Text))
        {
            if (u.UserID != ViewState["OldUserID"].ToString().Trim())
            {
                Comman.JScript.Alert("修改登录ID时请输入密码!", -1);
                return;
            }
            u.PassWord = ViewState["PassWord"].ToString();
        }
        else
        {
            u.PassWord = strValid.ToMD5(u.UserID + txtPassWord.Text.Trim());
        }
        try
        {
            user.update_T_AdminUser(ref u);
            WriteOpt("修改用户信息,用户ID是：" + u.ID);
            Response.Redirect("UserList.aspx");
        }
        catch (Exception ex)
        {
            Response.Write(ex.Message);
            Response.End();
        }
    }
}
