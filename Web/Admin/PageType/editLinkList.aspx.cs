/*
 * Edits one row of T_90_Link from the admin area. On first load it reads ID and cateID from the
 * query string and checks right 1 on the category. When ID is not 0 it fills the form from the
 * stored row; when ID is 0 the form stays empty for a new link. Button1_Click builds a LinkListDA
 * from the form and ViewState, passes it to update_Link, logs through WriteOpt when the call
 * reports affected rows, then returns to LinkList.aspx. ViewState carries ID, cateID and orderID
 * from the first load to the postback, so an existing link keeps the orderID that BindLink read.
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
public partial class Admin_PageType_editLinkList : PageBase
{
    protected Panel linkPn;
    protected TextBox txtTitle;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected TextBox txtUrl;
    protected TextBox txtPicURL;
    protected CheckBoxList CheckBoxList1;
    protected RadioButtonList RadioButtonList1;
    protected Button Button1;
    protected HtmlForm form1;
    /// <summary>
    /// Static, so one value is shared by every request to this page class in the application, and
    /// each first load overwrites it.
    /// </summary>
    public static int cateID;

    protected void Page_Load(object sender, EventArgs e)
    {
        // A request whose session has no user id goes to the login page before any query string is
        // read.
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");
        } 
        if (!Page.IsPostBack)
        {
            txtTitle.Focus();

            try
            {
                // A missing or non-numeric ID or cateID makes Parse throw, which lands in the
                // catch below and ends the response with an error text. For example,
                // ?ID=0&cateID=5 opens an empty form for a new link in category 5.
                ViewState["ID"] = int.Parse(Request.QueryString["ID"].ToString());
                ViewState["cateID"] = int.Parse(Request.QueryString["cateID"].ToString());
                cateID = int.Parse(Request.QueryString["cateID"].ToString());
                bool b = CheckRight(int.Parse(ViewState["cateID"].ToString()), 1);
                if (!b)
                {
                    Response.Redirect("../../noRight.htm");
                }
            }
            catch
            { 
                Response.Write ("参数错误!");Response .End ();
            }

            //如果ID不是0则绑定记录
            if (int.Parse(ViewState["ID"].ToString()) != 0)
            {
                // BindLink can replace ViewState["cateID"] with the category stored on the row, so
                // the check below tests the right on the record's own category rather than the one
                // in the URL.
                BindLink();
                if (!CheckRight(int.Parse(ViewState["cateID"].ToString()), 1))
                {
                    Response.Redirect("../../noRight.htm");
                }
                // Two tabs: an "add" tab that reopens this page with ID=0 in the same category,
                // and the selected "modify" tab.
                this.linkPn.Controls.Add(new System.Web.UI.LiteralControl("<td width='80' bgcolor='3390C6' align='center' \r\n                                                ><a href='editlinkList.aspx?ID=0&cateID=" + ViewState["cateID"].ToString() + "'class='menu_title'>添加连接</a></td><td width='80'bgcolor='3390C6' align='center' background='../images/Menu_selected_bg.gif'><a href='#'>修改连接</a></td>"));
            }
            else  //否则,显示添加连接链接
            {
                this.linkPn.Controls.Add(new System.Web.UI.LiteralControl("<td width='80' bgcolor='3390C6' align='center' background='../images/Menu_selected_bg.gif'><a href='#'>添加连接</a></td>"));
            }
        }

    }
    /// <summary>
    /// Loads the row by ID and maps columns by position: 1 category, 2 title, 3 URL, 4 picture URL,
    /// 5 good, 6 hidden, 7 top, 8 order, 9 type. Checkbox item 0 is top, item 1 is good and item 2
    /// is hidden, the same order Button1_Click uses when saving.
    /// </summary>
    protected void BindLink()
    {
        DataView dvInfo = new DataView();
        string showPic=string.Empty ;
        using (CommanDA objDA = new CommanDA())
        {
            try
            {
                dvInfo = objDA.GetTableById("T_90_Link", int.Parse(ViewState["ID"].ToString()));
                if (dvInfo.Table.Rows.Count != 0)
                {
                    // Stored as a string here, while Page_Load stored an int; every reader goes
                    // through ToString and int.Parse, so either form works.
                    ViewState["cateID"] = dvInfo.Table.Rows[0].ItemArray[1].ToString();
                    ViewState["orderID"] = dvInfo.Table.Rows[0].ItemArray[8].ToString();
                    txtTitle.Text = dvInfo.Table.Rows[0].ItemArray[2].ToString();
                    txtUrl.Text = dvInfo.Table.Rows[0].ItemArray[3].ToString();
                    txtPicURL.Text = dvInfo.Table.Rows[0].ItemArray[4].ToString();
                    // A DBNull in a flag column fails this cast, and the catch below writes the
                    // exception message and ends the response.
                    CheckBoxList1.Items[0].Selected = (bool)dvInfo.Table.Rows[0].ItemArray[7];
                    CheckBoxList1.Items[1].Selected = (bool)dvInfo.Table.Rows[0].ItemArray[5];
                    CheckBoxList1.Items[2].Selected = (bool)dvInfo.Table.Rows[0].ItemArray[6];
                    // Type 0 selects the first radio item; any other value selects the second.
                    if ((int)dvInfo.Table.Rows[0].ItemArray[9] == 0)
                    {
                        RadioButtonList1.Items[0].Selected = true;
                    }
                    else
                    {
                        RadioButtonList1.Items[1].Selected = true;
                    }
                    // On window load the client function setPath_edit receives the stored picture
                    // URL, escaped so it fits inside the JavaScript string literal.
                    showPic = "<script language=\"javascript\">window.onload=function(){setPath_edit('form1','txtPicURL','" + HttpUtility.JavaScriptStringEncode(dvInfo.Table.Rows[0].ItemArray[4].ToString()) + "','1','pic');}</script>";
                    Page.RegisterClientScriptBlock ("showPic",showPic);                    
                }
                else
                {
                    // No row for this ID: print a message and stop.
                    Response.Write("没有查询到相关记录!");
                    Response.End();
                }
            }
            catch (Exception Ex)
            {
                Response.Write(Ex.Message);
                Response.End();
            }
        }
    }
    /// <summary>
    /// Saves the form. ID 0 goes to update_Link for a new link and the stored ID for an existing
    /// one; the returned count decides whether the action is logged.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        //定义实体对象
        LinkListDA Link;
        Link = new LinkListDA();
        //实例化数据库操作类
        using (Contents objDA = new Contents() )
        {
            int affect = 0;
            try
            {
                //为实体对象赋值
                Link.ID = int.Parse(ViewState["ID"].ToString());
                Link.CateID = int.Parse(ViewState["cateID"].ToString());
                Link.Title = txtTitle.Text.Trim();
                Link.Url = txtUrl.Text.Trim();
                Link.PicUrl = txtPicURL.Text.Trim();
                Link.IsGood = CheckBoxList1.Items[1].Selected;
                Link.IsHidden  = CheckBoxList1.Items[2].Selected ;
                Link.IsTop = CheckBoxList1.Items[0].Selected;
                if(int.Parse (ViewState["ID"].ToString ())!=0 )
                {
                    // orderID exists in ViewState only when BindLink ran, so an existing link
                    // keeps its old order and a new link gets 0.
                    Link.OrderID = int.Parse(ViewState["orderID"].ToString());
                }
                else
                {
                    Link.OrderID=0;
                }
                // Mirrors BindLink: first radio item means type 0, otherwise type 1.
                if(RadioButtonList1.Items[0].Selected )
                {
                    Link.TypeID =0; 
                }
                else
                {
                    Link.TypeID =1; 
                }
                    
                //保存连接
                affect = objDA.update_Link(ref Link);
            }
            catch (Exception Ex)
            {
                Response.Write(Ex.Message);
                Response.End();
            }

            //写操作
            if (affect != 0)
            {
                if (int.Parse(ViewState["ID"].ToString()) != 0)
                {
                    WriteOpt("修改友情连接,ID是:" + ViewState["ID"].ToString());
                }
                else
                {
                    WriteOpt("添加友情连接,cateID是:" + ViewState["cateID"].ToString());
                }
                    

            }
        }
        // Reached only when no exception ended the response; it runs whether or not any row was
        // affected.
        Response.Redirect("LinkList.aspx?cateID=" + ViewState["cateID"].ToString());
    }

}
