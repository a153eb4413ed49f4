/*
 * Edits one member chosen by the id query value. On first load PageBegin(16) runs and the id is
 * kept in ViewState so the submit postback can reuse it. MemberInfo then fills the controls from
 * the member's row by column position. btnSubmit_Click builds a Member from the controls,
 * filtering each text field through strValid.strfiller, and calls MemberDA.update_T_Member. A
 * positive result logs the change through WriteOpt and returns to userlist.aspx.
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

public partial class Member_editUser  : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            PageBegin(16);
            try
            {
                // A missing or non-numeric id ends the response here, before MemberInfo reads
                // ViewState.
                this.ViewState["ID"] = int.Parse(Request.QueryString["id"].ToString());
            }
            catch
            {
                Response.Write("参数错误!");
                Response.End();
            }
            MemberInfo();
        }
    }
    #region  会员信息
    private void MemberInfo()
    {
        MemberDA m_da = new MemberDA();
        DataView dv = new DataView();
        try
        {
            dv = m_da.Get_T_Member(int.Parse(this.ViewState["ID"].ToString()));
            // Columns are read by index: 1 user name, 3 sex, 4 real name, 5 to 10 nation,
            // province, city, address, code and phone, 11 email and 12 fax. A change that shifts
            // columns puts values into the wrong boxes. When no row comes back, the controls stay
            // empty.
            if (dv.Table.Rows.Count != 0)
            {
                // The user name is HTML-encoded for the label and cannot be edited. The save step
                // decodes it again to rebuild the password hash.
                lblUserName.Text = Server.HtmlEncode(dv.Table.Rows[0].ItemArray[1].ToString());
                txtRealName.Text = dv.Table.Rows[0].ItemArray[4].ToString();
                // If the stored sex value is not one of the list's items, setting SelectedValue
                // throws, and the catch writes the message.
                ddlSex.SelectedValue = dv.Table.Rows[0].ItemArray[3].ToString();
                txtNation.Text = dv.Table.Rows[0].ItemArray[5].ToString();
                txtProvince.Text = dv.Table.Rows[0].ItemArray[6].ToString();
                txtCity.Text = dv.Table.Rows[0].ItemArray[7].ToString();
                txtAddress.Text = dv.Table.Rows[0].ItemArray[8].ToString();
                txtCode.Text = dv.Table.Rows[0].ItemArray[9].ToString();
                txtPhone.Text = dv.Table.Rows[0].ItemArray[10].ToString();
                txtFax.Text = dv.Table.Rows[0].ItemArray[12].ToString();
                txtEmail.Text = dv.Table.Rows[0].ItemArray[11].ToString();
            }
        }
        catch (Exception e)
        {
            Response.Write(e.Message);
            Response.End();
        }
    }
    #endregion
    #region 保存数据
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        Member M = new Member();
        M.ID =int.Parse(this.ViewState["ID"].ToString());
        // An empty password box sends an empty string instead of a hash. Otherwise the new hash is
        // the MD5 of the decoded user name followed by the untrimmed password, the same order the
        // login pages use.
        M.Pass = txtPass.Text.Length == 0 ? "" : strValid.ToMD5(Server.HtmlDecode(lblUserName.Text) + txtPass.Text);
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
            int ir = 0;
            try
            {
                ir = m_d.update_T_Member(ref M);
                // A result of 0 does nothing, so the page just renders again with the entered
                // values.
                if (ir > 0)
                {
                    WriteOpt("修改会员,ID是" + this.ViewState["ID"].ToString());
                    Response.Redirect("userlist.aspx");
                }
             
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
        }
    }
    #endregion 
}
