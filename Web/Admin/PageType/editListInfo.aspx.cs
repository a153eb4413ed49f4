/*
 * Edits one list record. Page_Load checks the login, reads ID and cateID from the query string,
 * checks the category right and fills the form from the stored record. Button1_Click gathers the
 * form into an InfoListDA, runs each text through strValid.strfiller and saves it with
 * updateInfoList. It then logs the change and redirects to ListInfo.aspx for the same category. ID
 * and cateID are carried in ViewState from the load to the save.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DA;
using Comman;

public partial class Admin_PageType_editListInfo : PageBase
{
    /// <summary>
    /// Static, so the value is shared by every request and every user; the handlers below read
    /// ViewState["cateID"] instead.
    /// </summary>
    public static int cateID;  // 设为静态变量

    protected void Page_Load(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");
        }

        if (!Page.IsPostBack)
        {
            txtTitle.Focus();
            // The content field is hidden by an inline style; its Value receives the record's
            // Content column below.
            content1.Attributes.Add("style", "display:none;");
            try
            {
                ViewState["ID"] = int.Parse(Request.QueryString["ID"].ToString());
                ViewState["cateID"] = int.Parse(Request.QueryString["cateID"].ToString());
                cateID = int.Parse(Request.QueryString["cateID"].ToString());
                bool iFlag = CheckRight((int)ViewState["cateID"], 1);

                if (!iFlag)
                {
                    Response.Redirect(@"../../noRight.htm");
                }
            }
            catch
            {
                Response.Write("参数错误!");
                Response.End();
            }

            BindListInfoDetail();
        }
    }

    /// <summary>
    /// 绑定新闻页面
    /// </summary>
    protected void BindListInfoDetail()
    {
        using (CommanDA commdv = new CommanDA())
        {
            try
            {
                DataView dv = new DataView();
                dv = commdv.get_T_10_List(int.Parse(ViewState["ID"].ToString()));
                if (dv.Table.Rows.Count != 0)
                {
                    // A record whose column 1 differs from the query's cateID is redirected to the
                    // no-right page. This check is tied to the category whose right was checked in
                    // Page_Load.
                    if (dv.Table.Rows[0].ItemArray[1].ToString() != ViewState["cateID"].ToString())
                    {
                        Response.Redirect("../../noRight.htm");
                    }
                    // Fields are read by ordinal position, so the query's column order must match:
                    // 2 title, 3 author, 4 picture URL, 5 source, 9 to 13 flags and keyword. An
                    // empty result leaves the form blank.
                    txtTitle.Text = dv.Table.Rows[0].ItemArray[2].ToString();
                    txtKeyWord.Text = dv.Table.Rows[0].ItemArray[11].ToString();
                    txtAuthor.Text = dv.Table.Rows[0].ItemArray[3].ToString();
                    txtSource.Text = dv.Table.Rows[0].ItemArray[5].ToString();
                    txtPicURL.Text = dv.Table.Rows[0].ItemArray[4].ToString();
                    cbIsTop.Checked = bool.Parse(dv.Table.Rows[0].ItemArray[9].ToString());
                    cbIsGood.Checked = bool.Parse(dv.Table.Rows[0].ItemArray[10].ToString());
                    cbIsHidden.Checked = bool.Parse(dv.Table.Rows[0].ItemArray[12].ToString());
                    cbIsPic.Checked = bool.Parse(dv.Table.Rows[0].ItemArray[13].ToString());
                    content1.Value = dv.Table.Rows[0]["Content"].ToString();
                }
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        //新闻修改
        InfoListDA infoda = new InfoListDA();
        infoda.ID = int.Parse(ViewState["ID"].ToString());
        infoda.CateID = int.Parse(ViewState["cateID"].ToString());
        infoda.Title = strValid.strfiller(txtTitle.Text.Trim());
        // Full-width commas are changed to ASCII commas before filtering, so keywords entered with
        // either comma are stored with ASCII commas.
        infoda.KeyWord = strValid.strfiller(txtKeyWord.Text.Trim().Replace('，', ','));
        infoda.Author = strValid.strfiller(txtAuthor.Text.Trim());
        infoda.Source = strValid.strfiller(txtSource.Text.Trim());
        infoda.PicURL = strValid.strfiller(txtPicURL.Text.Trim());
        infoda.IsTop = cbIsTop.Checked;
        infoda.IsGood = cbIsGood.Checked;
        infoda.IsHidden = cbIsHidden.Checked;
        infoda.IsPic = cbIsPic.Checked;
        infoda.Content = strValid.strfiller(content1.Value);
        using (Contents d = new Contents())
        {
            int num = 0;
            try
            {
                num = d.updateInfoList(ref infoda);
                // The change is logged only when exactly one row was updated, but the redirect
                // happens either way.
                if (num == 1)
                    WriteOpt("修改新闻详细,ID是:" + infoda.ID);
                Response.Redirect("ListInfo.aspx?cateID=" + infoda.CateID);
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
        }
    }
}
