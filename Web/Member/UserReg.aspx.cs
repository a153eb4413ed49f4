/*
 * Registers a new member: on submit it fills a Member from the trimmed form fields, each passed
 * through strValid.strfiller, and inserts it with MemberDA.insert_Member. On success it logs the
 * new ID through WriteOpt and redirects to userregok.aspx with that ID; otherwise it reports the
 * user name as taken, and an exception ends the response with a retry message.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Comman;
using DA;

public partial class Member_UserReg : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    #region 保存数据
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        Member M=new Member();        
        M.UserName = strValid.strfiller(txtUserName.Text.Trim());
        // The password goes to ToMD5 with the user name prefixed to it, so the stored value
        // depends on both.
        M.Pass = strValid.ToMD5(M.UserName + txtPass.Text);
        M.RealName = strValid.strfiller(txtRealName.Text.Trim());
        M.Sex = int.Parse(ddlSex.SelectedValue.ToString());
        M.Nation = strValid.strfiller(txtNation.Text.Trim());
        M.Province = strValid.strfiller(txtProvince.Text.Trim());
        M.City = strValid.strfiller(txtCity.Text.Trim());
        M.Address = strValid.strfiller(txtAddress.Text.Trim());
        M.Code = strValid.strfiller(txtCode.Text.Trim());
        M.Phone = strValid.strfiller(txtPhone.Text.Trim());
        M.Fax = strValid.strfiller(txtFax.Text.Trim());
        M.Email = strValid.strfiller(txtEmail.Text.Trim());
       
        using (MemberDA m_d = new MemberDA())
        {
            int[] ir = new int[2];
            try
            {
                ir = m_d.insert_Member(ref M);
                // An ir[0] of 1 means the insert succeeded and ir[1] is the new ID; any other
                // value is shown as a duplicate user name.
                if (ir[0] == 1)
                {
                    WriteOpt("会员注册,ID是" + ir[1].ToString());
                    Response.Redirect("userregok.aspx?ID=" + ir[1].ToString());
                }
                else
                {
                    lblError.Text = "对不起，该用户名已经被注册！";
                    txtUserName.Focus();
                }             
            }
            catch (Exception)
            {
                Response.Write("对不起，注册失败，请稍后再试！");
                Response.End();
            }
        }
    }
    #endregion 
}
