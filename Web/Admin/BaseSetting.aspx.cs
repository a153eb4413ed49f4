/*
 * Admin page that loads the site-wide configuration record into a form and writes it back. On the
 * first request, Page_Load redirects visitors whose session has no "uID", then Get_T_Config copies
 * the record into the text boxes, radio lists and language check boxes and keeps its ID in
 * ViewState. Button1_Click reads that ID back, collects the form values, passes the text fields
 * through strValid.strfiller and hands the object to update_T_Config. JsStringEncode lets
 * Get_T_Config embed the logo and banner paths in a JavaScript string.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DA;
using Comman;

public partial class Admin_BaseSetting : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty((string)Session["uID"]))
            Response.Redirect("../Login.aspx");
        PageBegin(19);
        // The form is filled only on the first request, so on a postback Button1_Click reads what
        // the user typed rather than reloaded values.
        if (!this.Page.IsPostBack)
        {
            this.txtCompanyNameCN.Focus();
            Get_T_Config();
        }
    }
    protected void Get_T_Config()
    {
        string strScript = string.Empty;
        using (CommanDA com = new CommanDA())
        {
            try
            {
                List<configDA> configDM = com.Get_T_Config();
                // ID starts at 0, so Button1_Click still finds a value when no configuration row
                // exists. With several rows, the loop leaves the last row's values and ID in
                // place.
                ViewState["ID"] = 0;
                foreach (configDA config in configDM)
                {
                    ViewState["ID"] = config.ID.ToString();
                    txtCompanyNameCN.Text = config.CompanyNameCN;
                    txtCompanyName.Text = config.CompanyName;
                    txtCompanyNameFN.Text = config.CompanyNameFN;
                    this.txtCompanyShortNameCN.Text = config.CompanyShortNameCN;
                    this.txtCompanyShortName.Text = config.CompanyShortName;
                    this.txtCompanyShortNameFN.Text = config.CompanyShortNameFN;
                    this.txtCompanyAddressCN.Text = config.CompanyAddressCn;
                    this.txtCompanyAddress.Text = config.CompanyAddress;
                    this.txtCompanyAddressFN.Text = config.CompanyAddressFn;
                    this.txtCompanyTel.Text = config.CompanyTel;
                    this.txtCompanyFax.Text = config.CompanyFax;
                    this.txtCompanyEmail.Text = config.CompanyEmail;
                    this.txtCompanyHomepage.Text = config.CompanyHomepage;
                    this.txtCopyrightInfoCN.Text = config.CopyrightInfoCN;
                    this.txtCopyrightInfo.Text = config.CopyrightInfo;
                    this.txtCopyrightInfoFN.Text = config.CopyrightInfoFN;
                    this.txtsPicUrl.Text = config.CompanyLogo;
                    this.txtPicUrl.Text = config.CompanyBanner;
                    this.txtPageKeyWordsCN.Text = config.PageKeyWordsCN;
                    this.txtPageKeyWords.Text = config.PageKeyWords;
                    this.txtPageKeyWordsFN.Text = config.PageKeyWordsFN;
                    this.txtPageDescriptionCN.Text = config.PageDescriptionCN;
                    this.txtPageDescription.Text = config.PageDescription;
                    this.txtPageDescriptionFN.Text = config.PageDescriptionFN;
                    this.RBLDefaultLanguage.SelectedValue = config.DefaultLanguageID.ToString();
                    // The Member list selects item 1 for true and item 0 for false, while the
                    // PowerBy list uses the opposite order. Button1_Click reads both back by
                    // SelectedValue, not by index.
                    this.RBMember.Items[1].Selected = config.Member;
                    this.RBMember.Items[0].Selected = !config.Member;
                    this.RBPowerBy.Items[0].Selected = config.IsShowPowerBy;
                    this.RBPowerBy.Items[1].Selected = !config.IsShowPowerBy;
                    // Button1_Click writes each checked value followed by a comma, so this loop
                    // stops one element short of the end and never parses the last piece. A value
                    // of 0 or 1 checks the item at that index, and any other number checks item 2.
                    // Example: if ToSplit returns "0","5","" for "0,5,", items 0 and 2 are
                    // checked.
                    string[] strs = strValid.ToSplit(config.LanguageIDList,',');
                    for (int i = 0; i < strs.Length - 1; i++)
                    {
                        if (int.Parse(strs[i]) == 1 || int.Parse(strs[i]) == 0)
                        {
                            this.CBLshow.Items[int.Parse(strs[i])].Selected = true;
                        }
                        else
                        {
                            this.CBLshow.Items[2].Selected = true;
                        }
                    }
                    // After load, the browser calls setPath_edit for the logo and banner fields so
                    // the imgLogo and imgBanner previews show the stored paths. Both paths go
                    // through JsStringEncode because they sit inside single-quoted JavaScript
                    // literals.
                    strScript = "<script language=\"javascript\">window.onload=function(){setPath_edit('form1','txtsPicUrl','" + JsStringEncode(config.CompanyLogo) + "','1','imgLogo');setPath_edit('form1','txtPicUrl','" + JsStringEncode(config.CompanyBanner) + "','1','imgBanner');}</script>";
                    this.Page.RegisterClientScriptBlock("showPic", strScript);

                }
            }
            catch (Exception ex)
            {
                // Response.End stops the request here, so a failed load shows only the error
                // message instead of a half-filled form.
                Response.Write(ex.Message);
                Response.End();
            }
        }

    }
    private static string JsStringEncode(string value)
    {
        if (string.IsNullOrEmpty(value))
            return string.Empty;
        System.Text.StringBuilder sb = new System.Text.StringBuilder(value.Length);
        foreach (char c in value)
        {
            if (c < 0x20 || c == '\\' || c == '\'' || c == '"' || c == '<' || c == '>' || c == '&' || c == '\u2028' || c == '\u2029')
                sb.Append("\\u").Append(((int)c).ToString("x4"));
            else
                sb.Append(c);
        }
        return sb.ToString();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        configDA mconfig = new configDA();
        using (Contents content = new Contents())
        {
            int ret = 0;
            try
            {
                // The ID saved by Get_T_Config picks the record that update_T_Config changes; it
                // is 0 when no record was loaded.
                mconfig.ID = int.Parse(this.ViewState["ID"].ToString());
                mconfig.CompanyName = strValid.strfiller(this.txtCompanyName.Text.Trim());
                mconfig.CompanyNameCN = strValid.strfiller(this.txtCompanyNameCN.Text.Trim());
                mconfig.CompanyNameFN = strValid.strfiller(this.txtCompanyNameFN.Text.Trim());
                mconfig.CompanyShortName = strValid.strfiller(this.txtCompanyShortName.Text.Trim());
                mconfig.CompanyShortNameCN = strValid.strfiller(this.txtCompanyShortNameCN.Text.Trim());
                mconfig.CompanyShortNameFN = strValid.strfiller(this.txtCompanyShortNameFN.Text.Trim());
                mconfig.CompanyAddressCn = strValid.strfiller(this.txtCompanyAddressCN.Text.Trim());
                mconfig.CompanyAddress = strValid.strfiller(this.txtCompanyAddress.Text.Trim());
                mconfig.CompanyAddressFn = strValid.strfiller(this.txtCompanyAddressFN.Text.Trim());
                mconfig.CompanyEmail = strValid.strfiller(this.txtCompanyEmail.Text.Trim());
                mconfig.CompanyFax = strValid.strfiller(this.txtCompanyFax.Text.Trim());
                mconfig.CompanyHomepage = strValid.strfiller(this.txtCompanyHomepage.Text.Trim());
                mconfig.CompanyTel = strValid.strfiller(this.txtCompanyTel.Text.Trim());
                mconfig.CopyrightInfo = strValid.strfiller(this.txtCopyrightInfo.Text.Trim());
                mconfig.CopyrightInfoCN = strValid.strfiller(this.txtCopyrightInfoCN.Text.Trim());
                mconfig.CopyrightInfoFN = strValid.strfiller(this.txtCopyrightInfoFN.Text.Trim());
                mconfig.PageKeyWords = strValid.strfiller(this.txtPageKeyWords.Text.Trim());
                mconfig.PageKeyWordsCN = strValid.strfiller(this.txtPageKeyWordsCN.Text.Trim());
                mconfig.PageKeyWordsFN = strValid.strfiller(this.txtPageKeyWordsFN.Text.Trim());
                mconfig.PageDescription = strValid.strfiller(this.txtPageDescription.Text.Trim());
                mconfig.PageDescriptionCN = strValid.strfiller(this.txtPageDescriptionCN.Text.Trim());
                mconfig.PageDescriptionFN = strValid.strfiller(this.txtPageDescriptionFN.Text.Trim());
                // Unlike the text fields, the banner and logo paths are trimmed but not passed
                // through strValid.strfiller.
                mconfig.CompanyBanner = this.txtPicUrl.Text.Trim();
                mconfig.CompanyLogo = this.txtsPicUrl.Text.Trim();
                mconfig.DefaultLanguageID = int.Parse(RBLDefaultLanguage.SelectedValue);
                // A SelectedValue of "0" means false and any other integer means true. An empty or
                // non-numeric value makes int.Parse throw into the catch below.
                if (int.Parse(RBMember.SelectedValue) == 0)
                {
                    mconfig.Member = false;
                }
                else
                {
                    mconfig.Member = true;
                }
                if (int.Parse(RBPowerBy.SelectedValue) == 0)
                {
                    mconfig.IsShowPowerBy = false;
                }
                else
                {
                    mconfig.IsShowPowerBy = true;
                }
                // Builds the comma-terminated list that Get_T_Config parses, in item order.
                // Example: checked items with values 1 and 2 give "1,2,".
                string strLanguageIDList = string.Empty;
                for (int i = 0; i < this.CBLshow.Items.Count; i++)
                {
                    if (this.CBLshow.Items[i].Selected)
                    {
                        strLanguageIDList += this.CBLshow.Items[i].Value + ",";
                    }
                }
                mconfig.LanguageIDList = strLanguageIDList;
                ret = content.update_T_Config(ref mconfig);

            }
            catch (Exception ex)
            {
                Response.Write(ex);
                Response.End();
            }
            // ret stays 0 unless update_T_Config returns non-zero. Only then is the change logged
            // through WriteOpt and an alert shown that reloads BaseSetting.aspx.
            if (ret != 0)
            {
                WriteOpt("修改网站基本信息!");
                Comman.JScript.Alert("修改成功！", "BaseSetting.aspx");
            }
        }

    }
}
