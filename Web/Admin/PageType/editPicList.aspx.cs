/*
 * Add-or-edit form for one T_25_PicList record in a category. Page_Load reads ID and cateID from
 * the query string into ViewState and checks the category right. For a nonzero ID it loads the
 * record into the fields; ID 0 means a new record. Button1_Click copies the fields into a
 * Comman.PicListDA value and saves it through update_T_25_PicList. It logs the change when that
 * call returns nonzero, then goes back to PicList.aspx for the same category.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class Admin_PageType_editPicList : PageBase
{
    protected Panel linkPn;
    protected TextBox txtTitle;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected TextBox txtsPicUrl;
    protected TextBox txtDiscription;
    protected TextBox txtPicUrl;
    protected CheckBoxList CheckBoxList1;
    protected HtmlTextArea content1;
    protected Button Button1;
    protected HtmlForm form1;

    /// <summary>
    /// Static and shared by all requests: each first load overwrites it with the query-string
    /// cateID, while this page's own code uses ViewState["cateID"].
    /// </summary>
    public static int cateID;       //重要！解决DigitalRights.benginRightBlock不能找到cateID
    protected void Page_Load(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");
        }
        if (!Page.IsPostBack)
        {
            txtTitle.Focus();
            //隐藏编辑器textarea
            this.content1.Attributes.Add("style", "display:none;");
            try
            {
                // Both ID and cateID are required. A missing or non-numeric value throws, and the
                // catch writes an error text and ends the response.
                ViewState["ID"] = int.Parse(Request.QueryString["ID"].ToString());
                ViewState["cateID"] = int.Parse(Request.QueryString["cateID"].ToString());
                cateID = int.Parse(Request.QueryString["cateID"].ToString());
                bool rightItem = base.CheckRight((int)ViewState["cateID"], 1);
                if (!rightItem)
                {
                    Response.Redirect("../../noRight.htm");
                }
            }
            catch
            {
                Response.Write("参数错误!");
                Response.End();
            }
            // A nonzero ID loads the record and renders two tabs: a link to an empty add form and
            // the selected edit tab. ID 0 renders only the add tab.
            if (int.Parse(ViewState["ID"].ToString()) != 0)
            {
                Get_T_25_PicList(); //绑定
                this.linkPn.Controls.Add(new LiteralControl("<td width='80' bgcolor='3390C6' align='center' \r\n                                                >"
                                                 + "<a href='editPicList.aspx?ID=0&cateID=" + ViewState["cateID"] + "'class='menu_title'>添加图片</a></td>"
                                                + "<td width='80'bgcolor='3390C6' align='center' background='../images/Menu_selected_bg.gif'>"
                                                + "<a href='#'>修改图片</a></td>"));
            }
            else
            {
                this.linkPn.Controls.Add(new LiteralControl("<td width='80' bgcolor='3390C6' align='center' background='../images/Menu_selected_bg.gif'><a href='#'>添加图片</a></td>"));
            }
        }
    }
    /// <summary>
    /// Fills the form by column position, so the table's column order must match these indexes: 1
    /// category, 2 title, 3 txtsPicUrl, 4 txtPicUrl, 5 description, 7 to 9 the three flags, and 10
    /// the editor content. If no row is found the fields stay empty.
    /// </summary>
    protected void Get_T_25_PicList()
    {
        string picSrc = string.Empty;
        DataView dv = new DataView();
        using (DA.CommanDA command = new DA.CommanDA())
        {
            try
            {
                dv = command.GetTableById("T_25_PicList", int.Parse(ViewState["ID"].ToString()));
                if (dv.Table.Rows.Count != 0)
                {
                    // The record's column 1 must equal the query-string cateID, otherwise the user
                    // is sent to noRight.htm, so the right checked on cateID also covers the
                    // record being edited.
                    if (dv.Table.Rows[0].ItemArray[1].ToString() != ViewState["cateID"].ToString())
                    {
                        Response.Redirect("../../noRight.htm");
                    }
                    txtTitle.Text = dv.Table.Rows[0].ItemArray[2].ToString();
                    txtsPicUrl.Text = dv.Table.Rows[0].ItemArray[3].ToString();
                    txtDiscription.Text = dv.Table.Rows[0].ItemArray[5].ToString();
                    txtPicUrl.Text = dv.Table.Rows[0].ItemArray[4].ToString();
                    // The three check box items are bound by position, and the (bool) casts need
                    // these columns to hold non-null booleans.
                    CheckBoxList1.Items[0].Selected = (bool)dv.Table.Rows[0].ItemArray[7];     //排序方式一推送
                    CheckBoxList1.Items[1].Selected = (bool)dv.Table.Rows[0].ItemArray[8];     //排序方式二推送
                    CheckBoxList1.Items[2].Selected = (bool)dv.Table.Rows[0].ItemArray[9];     //设置隐藏
                    content1.Value = dv.Table.Rows[0].ItemArray[10].ToString();     //加载参数
                    //加载图片
                    picSrc = "<script language=\"javascript\">window.onload=function(){LoadWebEdit('content1');setPath_edit('form1','txtsPicUrl','"
                        + dv.Table.Rows[0].ItemArray[3].ToString() + "','1','sPic');setPath_edit('form1','txtPicUrl','"
                        + dv.Table.Rows[0].ItemArray[4].ToString() + "','1','bPic');}</script>";
                    // The registered script runs on window.onload. It starts the editor on
                    // content1 and passes both stored picture paths to setPath_edit.
                    Page.RegisterClientScriptBlock("showPic", picSrc);
                }
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
        }
    }

    /// <summary>
    /// One path serves both adding and editing; only the log text depends on whether
    /// ViewState["ID"] is 0.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {

        {
            Comman.PicListDA mb = default(Comman.PicListDA);
            mb.ID = int.Parse(ViewState["ID"].ToString());
            mb.CateID = int.Parse(ViewState["cateID"].ToString());
            mb.Title = txtTitle.Text.Trim();
            mb.SPicUrl = txtsPicUrl.Text.Trim();
            mb.PicUrl = txtPicUrl.Text.Trim();
            mb.Discription = txtDiscription.Text.Trim();
            mb.IsTop = CheckBoxList1.Items[0].Selected;
            mb.IsGood = CheckBoxList1.Items[1].Selected;
            mb.IsHidden = CheckBoxList1.Items[2].Selected;
            mb.Parameter = content1.Value;   //获取编辑器文本区域中的参数
            using (DA.Contents command = new DA.Contents())
            {
                int i = 0;
                try
                {
                    i = command.update_T_25_PicList(ref mb);
                }
                catch (Exception ex)
                {
                    Response.Write(ex.Message);
                    Response.End();
                }
                // The log is written only on a nonzero result. After a thrown exception
                // Response.End stops the request, so the redirect below runs only when the call
                // returned.
                if (i != 0)
                {
                    if (int.Parse(ViewState["ID"].ToString()) != 0)
                    {
                        base.WriteOpt("修改图片,ID是:" + ViewState["ID"].ToString());
                    }
                    else
                    {
                        base.WriteOpt("添加图片,cateID是:" + ViewState["cateID"].ToString());
                    }
                }
            }
            Response.Redirect("PicList.aspx?cateID=" + ViewState["cateID"].ToString());
        }
    }
}
