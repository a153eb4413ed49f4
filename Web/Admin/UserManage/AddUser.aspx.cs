/*
 * Creates an admin user from the form. Page_Load sends visitors without a session uID to the login
 * page, checks permission 5 through PageBegin, and fills the role list on the first load.
 * Button1_Click builds a Comman.UserDA, hashes its password and inserts it through
 * User.insertUser.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DA;

public partial class Admin_UserManage_AddUser : PageBase
{

    protected void Page_Load(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");
        }
        PageBegin(5);//权限
        if (!Page.IsPostBack)
        {
            txtUserID.Focus();
            BindRole();
        }
    }
    protected void BindRole()
    {
        CommanDA cd = new CommanDA();
        try
        {
            ddlRole.DataSource = cd.Get_T_AdminRole(0);
        }
        catch (Exception E)
        {
            Response.Write(E.Message);
            Response.End();
        }
        ddlRole.DataBind();
        // A placeholder item with value "-2" goes first, ahead of the bound roles.
        ddlRole.Items.Insert(0, new ListItem("请选择", "-2"));
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Comman.UserDA u = new Comman.UserDA();
        User g = new User();
        u.UserName = txtUserName.Text.Trim();
        u.UserID = txtUserID.Text.Trim();
        u.RoleID = int.Parse(ddlRole.SelectedValue.ToString());
        // The login ID is put in front of the password before hashing. editPassWord hashes
        // Session["UserID"] plus the password in the same way, so the two must stay in step.
        u.PassWord = Comman.strValid.ToMD5(u.UserID + txtPassWord.Text.Trim());
        int[] iii = new int[2];
        try
        {
            iii = g.insertUser(u);
        }
        catch (Exception E)
        {
            Response.Write(E.Message);
            Response.End();
        }
        // insertUser returns a pair. When element 0 is 1, the row was added and element 1 is the
        // new ID, which is written to the operation log. Any other result is reported as a
        // duplicate user name.
        if (iii[0] == 1)
        {
            WriteOpt("添加用户,ID是：" + iii[1]);
            Response.Redirect("Userlist.aspx");
        }
        else
        {
            Comman.JScript.Alert("有相同的用户名!");
        }
    }
}
