/*
 * One form both adds and edits T_30_Download records: an ID of 0 means add, and any other ID loads
 * that record. In edit mode Get_T_30_Download fills the controls by column position and rejects
 * rows from another category. Page_Load also writes tab header HTML into linkPn for the current
 * mode. Button1_Click builds a loadListDA from the form and calls Contents.update_T_30_Download in
 * both modes, choosing the log message by ID.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DA;
using Comman;

public partial class Admin_PageType_editloadlist : PageBase
{
    /// <summary>
    /// Static, so one value is shared by every request in the application; the handlers use the
    /// ViewState copy.
    /// </summary>
    public static int cateID;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (String.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");
        }

        if (!IsPostBack)
        {
            txtTitle.Focus();

            //隐藏编辑窗口
            content1.Attributes.Add("style", "display:none;");
            //先判断该用户是否有权在此栏目发布内容
            try
            {
                // Both ID and cateID must parse as ints; if either fails, an error message is
                // written and the response ends.
                ViewState["ID"] = int.Parse(Request.QueryString["ID"].ToString());
                ViewState["cateID"] = int.Parse(Request.QueryString["cateID"].ToString());
                cateID = int.Parse(Request.QueryString["cateID"].ToString());
                bool a = CheckRight((int)ViewState["cateID"], 1);
                if (!a)
                {
                    Response.Redirect("../../noRight.htm");
                }
            }
            catch
            {
                Response.Write("参数错误!");
                Response.End();
            }

            // A nonzero ID means edit mode; ID 0 falls to add mode, which preselects score "2", so
            // ddlscore must contain that value.
            if (int.Parse(ViewState["ID"].ToString()) != 0)
            {
                Get_T_30_Download();

                // The edit-mode header has a link back to add mode (ID=0, same cateID) and shows
                // the edit tab as selected.
                linkPn.Controls.Add(new LiteralControl("<td width='80' bgcolor='3390C6' align='center' \r\n                                                ><a href='editloadlist.aspx?ID=0&cateID=" + ViewState["cateID"] + "'class='menu_title'>添加下载</a></td><td width='80'bgcolor='3390C6' align='center' background='../images/Menu_selected_bg.gif'><a href='#'>修改下载</a></td>"));
            }
            else
            {
                //默认好评度
                ddlscore.SelectedValue = "2";
                linkPn.Controls.Add(new LiteralControl("<td width='80' bgcolor='3390C6' align='center' background='../images/Menu_selected_bg.gif'><a href='#'>添加下载</a></td>"));
            }

        }


    }

    protected void Get_T_30_Download()
    {
        string strScript = string.Empty;
        DataView dv = new DataView();

        using (CommanDA my = new CommanDA())
        {
            try
            {
                // Fields are read by column index rather than name, so this depends on the column
                // order of T_30_Download: index 1 is compared with cateID, and indexes 2–7 and
                // 14–16 fill the form.
                dv = my.GetTableById("T_30_Download", int.Parse(ViewState["ID"].ToString()));
                if (dv.Table.Rows.Count != 0)
                {
                    // A record from another category redirects to noRight.htm.
                    if (dv.Table.Rows[0].ItemArray[1].ToString() != ViewState["cateID"].ToString())
                    {
                        Response.Redirect("../../noRight.htm");
                    }
                    txtTitle.Text = dv.Table.Rows[0].ItemArray[2].ToString();
                    txtloadUrl.Text = dv.Table.Rows[0].ItemArray[4].ToString();
                    txtpicUrl.Text = dv.Table.Rows[0].ItemArray[3].ToString();
                    txtDescription.Text = dv.Table.Rows[0].ItemArray[6].ToString();
                    txtviesion.Text = dv.Table.Rows[0].ItemArray[14].ToString();
                    txtos.Text = dv.Table.Rows[0].ItemArray[16].ToString();
                    txtfilesize.Text = dv.Table.Rows[0].ItemArray[5].ToString();
                    // CheckBoxList1 items 0, 1 and 2 stand for the top, recommended and hidden
                    // flags, in the same order that Button1_Click reads them. The direct bool
                    // casts throw on a null column, which lands in the catch.
                    CheckBoxList1.Items[0].Selected = (bool)dv.Table.Rows[0].ItemArray[8];
                    CheckBoxList1.Items[1].Selected = (bool)dv.Table.Rows[0].ItemArray[9];
                    CheckBoxList1.Items[2].Selected = (bool)dv.Table.Rows[0].ItemArray[10];
                    ddlscore.SelectedValue = dv.Table.Rows[0].ItemArray[15].ToString();
                    content1.Value = dv.Table.Rows[0].ItemArray[7].ToString();

                    // On window load the script starts the content1 editor and passes the stored
                    // picture URL to setPath_edit.
                    strScript = "<script language=\"javascript\">window.onload=function(){LoadWebEdit('content1');setPath_edit('form1','txtpicUrl','" + dv.Table.Rows[0].ItemArray[3].ToString() + "','1','pic');}</script>";
                    Page.RegisterClientScriptBlock("showPic", strScript);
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
        Comman.loadListDA loadRec = new Comman.loadListDA();

        // In add mode ID is 0; the same update call is used for both modes.
        loadRec.ID = int.Parse(ViewState["ID"].ToString());
        loadRec.CateID = int.Parse(ViewState["cateID"].ToString());
        loadRec.Title = txtTitle.Text.Trim();
        loadRec.LoadUrl = txtloadUrl.Text.Trim();
        loadRec.PicUrl = txtpicUrl.Text.Trim();
        loadRec.Discription = txtDescription.Text.Trim();
        loadRec.Viesion = txtviesion.Text.Trim();
        loadRec.Os = txtos.Text.Trim();
        loadRec.Filesize = txtfilesize.Text.Trim();
        loadRec.IsTop = CheckBoxList1.Items[0].Selected;
        loadRec.IsGood = CheckBoxList1.Items[1].Selected;
        loadRec.IsHidden = CheckBoxList1.Items[2].Selected;
        // ddlscore values must be numeric for int.Parse.
        loadRec.Score = int.Parse(ddlscore.SelectedValue);
        loadRec.Parameter = content1.Value;
        using (Contents myload = new Contents())
        {
            int i = 0;
            try
            {
                i = myload.update_T_30_Download(ref loadRec);
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
            // A nonzero result writes a log entry: the record ID when editing, the category ID
            // when adding.
            if (i != 0)
            {
                if (int.Parse(ViewState["ID"].ToString()) != 0)
                {
                    WriteOpt("修改下载,ID是:" + ViewState["ID"].ToString());
                }
                else
                {
                    WriteOpt("添加下载,cateID是:" + ViewState["cateID"].ToString());
                }
            }
        }

        // After an exception, Response.End in the catch stops the request before this redirect.
        Response.Redirect("loadlist.aspx?cateID=" + ViewState["cateID"].ToString());



    }
}
