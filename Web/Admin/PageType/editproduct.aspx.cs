/*
 * Add-or-edit form for one T_20_Product record in a category. Page_Load reads ID and cateID from
 * the query string into ViewState and checks the category right. A nonzero ID loads the record
 * into the fields, while ID 0 preselects the first radio item for a new one. Button1_Click filters
 * each text through Comman.strValid.strfiller, parses price and quantity, and fills a
 * Comman.ProductDA value for update_T_20_Product. It logs on a nonzero result and returns to
 * productList.aspx for the same category.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class Admin_PageType_editproduct : PageBase
{
    protected Panel linkPn;
    protected TextBox txtTitle;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected TextBox txtPartNumber;
    protected TextBox txtunit;
    protected TextBox txtPrice;
    protected RegularExpressionValidator RegularExpressionValidator5;
    protected TextBox txtQuanlity;
    protected RegularExpressionValidator RegularExpressionValidator4;
    protected TextBox txtsPicUrl;
    protected TextBox txtDescription;
    protected TextBox txtPicUrl;
    protected CheckBoxList CheckBoxList1;
    protected RadioButtonList RadioButtonList1;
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
            // A nonzero ID loads the record and renders an add link plus the selected edit tab. ID
            // 0 renders only the add tab.
            if (int.Parse(ViewState["ID"].ToString()) != 0)
            {
                Get_T_20_Product(); //绑定
                this.linkPn.Controls.Add(new LiteralControl("<td width='80' bgcolor='3390C6' align='center' \r\n                                                >"
                                                 + "<a href='editproduct.aspx?ID=0&cateID=" + ViewState["cateID"] + "'class='menu_title'>添加产品</a></td>"
                                                + "<td width='80'bgcolor='3390C6' align='center' background='../images/Menu_selected_bg.gif'>"
                                                + "<a href='#'>修改产品</a></td>"));
            }
            else
            {
                // Preselecting a radio item gives a new record a SelectedValue, which
                // Button1_Click parses as a bool.
                RadioButtonList1.Items[0].Selected = true;
                this.linkPn.Controls.Add(new LiteralControl("<td width='80' bgcolor='3390C6' align='center' background='../images/Menu_selected_bg.gif'><a href='#'>添加产品</a></td>"));
            }
        }
    }

    /// <summary>
    /// Fills the form by column position: 1 category, 2 to 9 the text fields in the order below, 10
    /// the editor content, 12 to 14 the three flags and 16 the radio choice. Columns 11 and 15 are
    /// not read. If no row is found the fields stay empty.
    /// </summary>
    protected void Get_T_20_Product()
    {
        DataView dv = new DataView();
        string picSrc = string.Empty;
        using (DA.CommanDA command = new DA.CommanDA())
        {
            try
            {
                dv = command.GetTableById("T_20_Product", int.Parse(ViewState["ID"].ToString()));
                if (dv.Table.Rows.Count != 0)
                {
                    // The record's column 1 must equal the query-string cateID, otherwise the user
                    // is sent to noRight.htm, so the category right also covers the record.
                    if (dv.Table.Rows[0].ItemArray[1].ToString() != ViewState["cateID"].ToString())
                    {
                        Response.Redirect("../../noRight.htm");
                    }
                    txtTitle.Text = dv.Table.Rows[0].ItemArray[2].ToString();
                    txtPartNumber.Text = dv.Table.Rows[0].ItemArray[3].ToString();
                    txtunit.Text = dv.Table.Rows[0].ItemArray[4].ToString();
                    txtPrice.Text = dv.Table.Rows[0].ItemArray[5].ToString();
                    txtQuanlity.Text = dv.Table.Rows[0].ItemArray[6].ToString();
                    txtsPicUrl.Text = dv.Table.Rows[0].ItemArray[7].ToString();
                    txtPicUrl.Text = dv.Table.Rows[0].ItemArray[8].ToString();
                    txtDescription.Text = dv.Table.Rows[0].ItemArray[9].ToString();
                    content1.Value = dv.Table.Rows[0].ItemArray[10].ToString();
                    // The three check box items are bound by position, and the (bool) casts need
                    // non-null boolean columns.
                    CheckBoxList1.Items[0].Selected = (bool)dv.Table.Rows[0].ItemArray[12];       //推荐排序
                    CheckBoxList1.Items[1].Selected = (bool)dv.Table.Rows[0].ItemArray[13];       //经典排序
                    CheckBoxList1.Items[2].Selected = (bool)dv.Table.Rows[0].ItemArray[14];       //前台隐藏
                    // Column 16 goes through ToString and bool.Parse, so the text "True" selects
                    // the second radio item and "False" the first.
                    if (bool.Parse(dv.Table.Rows[0].ItemArray[16].ToString()))
                    {
                        RadioButtonList1.Items[1].Selected = true;
                    }
                    else
                    {
                        RadioButtonList1.Items[0].Selected = true;
                    }
                    // On window.onload the script starts the editor on content1 and passes the
                    // stored paths from columns 7 and 8 to setPath_edit.
                    picSrc = "<script language=\"javascript\">window.onload=function(){LoadWebEdit('content1');setPath_edit('form1','txtsPicUrl','"
                        + dv.Table.Rows[0].ItemArray[7].ToString() + "','1','sPic');setPath_edit('form1','txtPicUrl','"
                        + dv.Table.Rows[0].ItemArray[8].ToString() + "','1','bPic');}</script>";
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
            Comman.ProductDA mb = default(Comman.ProductDA);
            mb.ID = int.Parse(ViewState["ID"].ToString());
            mb.CateID = int.Parse(ViewState["cateID"].ToString());
            // Every text field, including the editor content at the end, goes through strfiller
            // before it is saved.
            mb.Title = Comman.strValid.strfiller(txtTitle.Text.Trim());
            mb.PartNumber = Comman.strValid.strfiller(txtPartNumber.Text.Trim());
            mb.Unit = Comman.strValid.strfiller(txtunit.Text.Trim());
            // A blank price saves as 0. Text that decimal.Parse rejects, such as "abc" or a number
            // beyond the decimal range, writes a message with a back link and ends the response.
            // For example, "12.50" is saved as 12.50.
            if (txtPrice.Text.Trim().Length != 0)
            {
                try
                {
                    mb.Price = decimal.Parse(txtPrice.Text.Trim());
                }
                catch
                {
                    Response.Write("单价范围太大或太小！<a href='#' onclick='history.go(-1);'>返回</a>");
                    Response.End();
                }
            }
            else
            {
                mb.Price = 0;
            }
            // Quantity follows the same rule with int.Parse: blank saves 0, and "3000000000"
            // overflows int and ends with the error text.
            if (txtQuanlity.Text.Trim().Length != 0)
            {
                try
                {
                    mb.Quanlity = int.Parse(txtQuanlity.Text.Trim());
                }
                catch
                {
                    Response.Write("产品数量范围太大或太小！<a href='#' onclick='history.go(-1);'>返回</a>");
                    Response.End();
                }
            }
            else
            {
                mb.Quanlity = 0;
            }
            mb.SpicUrl = Comman.strValid.strfiller(txtsPicUrl.Text.Trim());
            mb.PicUrl = Comman.strValid.strfiller(txtPicUrl.Text.Trim());
            mb.Description = Comman.strValid.strfiller(txtDescription.Text.Trim());
            mb.Parameter = Comman.strValid.strfiller(this.content1.Value.Trim());
            mb.IsTop = CheckBoxList1.Items[0].Selected;
            mb.IsGood = CheckBoxList1.Items[1].Selected;
            mb.IsHidden = CheckBoxList1.Items[2].Selected;
            // bool.Parse needs the selected radio item's value to read as True or False; an empty
            // selection would throw here.
            mb.IsBuy = bool.Parse(RadioButtonList1.SelectedValue.ToString());
            using (DA.Contents command = new DA.Contents())
            {
                int i = 0;
                try
                {
                    i = command.update_T_20_Product(ref mb);
                }
                catch (Exception ex)
                {
                    Response.Write(ex.Message);
                    Response.End();
                }
                // The log is written only on a nonzero result, and its text depends on whether ID
                // is 0.
                if (i != 0)
                {
                    if (int.Parse(ViewState["ID"].ToString()) != 0)
                    {
                        base.WriteOpt("修改产品,ID是:" + ViewState["ID"].ToString());
                    }
                    else
                    {
                        base.WriteOpt("添加产品,cateID是:" + ViewState["cateID"].ToString());
                    }
                }
            }
            // Reached only when the save call returned, because a thrown exception ends the
            // response in the catch above.
            Response.Redirect("productList.aspx?cateID=" + ViewState["cateID"].ToString());
        }
    }
}
