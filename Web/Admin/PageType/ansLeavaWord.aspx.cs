/*
 * Shows one guestbook entry from T_80_GBook for an admin to reply to, then saves the edited fields
 * and reply. Page_Load checks the session, reads ID and cateID from the query string into
 * ViewState, and fills the form through BindListInfoDetail. Button1_Click writes the form back
 * through update_LeaveWord and returns to the list page for the same category.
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

public partial class Admin_PageType_ansLeavaWord : PageBase
{
    #region 变量
    /// <summary>
    /// Static, so it is shared by all requests to this page class.
    /// </summary>
    public static int cateID;
    #endregion

    #region 事件
    protected void Page_Load(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty((string)this.Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");
        }

        if (!Page.IsPostBack)
        {
            txtTitle.Focus();
            // The reply textarea starts hidden; the script registered in BindListInfoDetail hands
            // it to LoadWebEdit once the window loads.
            content1.Attributes.Add("style", "display:none;");

            try
            {
                // Both ID and cateID must be integers; otherwise the catch writes an error and
                // ends the response.
                ViewState["ID"] = int.Parse(Request.QueryString["ID"].ToString());
                ViewState["cateID"] = int.Parse(Request.QueryString["cateID"].ToString());
                cateID = int.Parse(Request.QueryString["cateID"].ToString());
                bool blnRight = CheckRight((int)ViewState["cateID"], 1);
                if (!blnRight)
                {
                    Response.Redirect("../../noRight.htm");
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
    #endregion

    #region 方法

    protected void BindListInfoDetail()
    {
        string ss = string.Empty;
        using (CommanDA obj = new CommanDA())
        {
            try
            {
                DataView dv = new DataView();
                dv = obj.get_T_80_gBook(int.Parse(ViewState["ID"].ToString()));
                if (dv.Table.Rows.Count != 0)
                {
                    // Fields are taken by column position from the get_T_80_gBook row. If the
                    // query's column order changes, these indices must change with it.
                    txtTitle.Text = dv.Table.Rows[0].ItemArray[9].ToString();
                    txtAuthor.Text = dv.Table.Rows[0].ItemArray[2].ToString();
                 
                    txtTime.Text = dv.Table.Rows[0].ItemArray[12].ToString();
                    txtContent.Text = dv.Table.Rows[0].ItemArray[10].ToString();
                    content1.Value = dv.Table.Rows[0].ItemArray[16].ToString();

                    ss = "<script language=\"javascript\">"
                    + "window.onload=function(){LoadWebEdit('content1');}"
                    + "</script>";
                    // The editor script is registered only when a row was found, so a missing ID
                    // leaves the form empty.
                    Page.RegisterClientScriptBlock("showPic", ss);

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
    protected void Button1_Click(object sender, EventArgs e)
    {
        Comman.LeaveWordDA TL = default(Comman.LeaveWordDA);
        // TL is filled field by field from the form and passed by ref. Title, author and date are
        // trimmed, but content is kept as typed.
        TL.Reply = content1.Value;
        TL.Title = txtTitle.Text.Trim();
        TL.Author = txtAuthor.Text.Trim();       
        
        TL.AddDate = txtTime.Text.Trim();        
        TL.Content = txtContent.Text;

        TL.ID = int.Parse(ViewState["ID"].ToString());
        using (Contents obj = new Contents())
        {
            int result = 0;
            try
            {
                result = obj.update_LeaveWord(ref TL);
                // The reply is logged only when update_LeaveWord returns 1.
                if (result == 1)
                {                 
                    WriteOpt("回复留言,ID是" + ViewState["ID"].ToString());
                }
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
            // On an exception, Response.End stops the request before this line, so the redirect
            // happens only after the update call returns.
            Response.Redirect("LeaveWordList.aspx?cateID=" + ViewState["cateID"].ToString());
        }
    }
}
