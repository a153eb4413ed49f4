/*
 * Lists the QQ online records from QQOnlineDA in GridView1 and lets a logged-in administrator
 * toggle each record's hidden flag or delete it. The grid is bound on first load and rebound after
 * every row command, so it shows the change. RowDataBound numbers each data row, adds a delete
 * confirmation, labels the toggle link from the row's hfIsHidden value and adds a hover highlight.
 * RowCommand tells the two actions apart by command name and runs an UPDATE or DELETE on
 * T_QQOnline through CommanDA.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Admin_QQOnline_QQOnlineList : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        #region 判断是否登录
        // An empty session uID redirects to the login page and ends the request.
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");                              //注意路径
        }
        #endregion

        PageBegin(22);


        if (!Page.IsPostBack)
        {
            BindQQOnlineList();
        }
    }


    /// <summary>
    /// 绑定QQ在线列表
    /// </summary>
    private void BindQQOnlineList()
    {
        using (DA.QQOnlineDA QQOnlineDA1 = new DA.QQOnlineDA())
        {
            // The QQOnline property is read and bound while the QQOnlineDA is still open, before
            // the using block disposes it.
            GridView1.DataSource = QQOnlineDA1.QQOnline;
            GridView1.DataBind();
        }
    }


    /// <summary>
    /// GridView行绑定触发事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        int intSerialNumber = 0;

        // Only data rows are changed; header and footer rows pass through untouched. The delete
        // link's onclick returns the confirm result, so cancelling stops the postback. The toggle
        // link's text follows hfIsHidden, which must parse as True or False.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // RowIndex starts at 0, so the first data row shows "1." in its first cell.
            intSerialNumber = e.Row.RowIndex + 1;
            e.Row.Cells[0].Text = intSerialNumber.ToString() + ".";


            ((LinkButton)e.Row.FindControl("btnDelete")).Attributes.Add("onclick", "javascript:return confirm('你是否要删除该QQ？');");

            /////////////////////////////////这是判断QQ隐藏还是显示//////////////////////////////////
            if (bool.Parse(((HiddenField)e.Row.FindControl("hfIsHidden")).Value))
            {
                ((LinkButton)e.Row.FindControl("btnIsHidden")).Text = "隐藏";
            }
            else
            {
                ((LinkButton)e.Row.FindControl("btnIsHidden")).Text = "显示";
            }

            // On mouseover the row's current background is saved in the script variable
            // currentcolor, and on mouseout it is restored from there.
            e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#f4faff';");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");
        }
    }


    /// <summary>
    /// GridView1单击事件 切换QQ显示状态及删除QQ
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        int intID = 0, intIsHidden = 0;
        string strOneType = string.Empty;

        strOneType = e.CommandArgument.ToString();

        if (e.CommandName == "IsHidden")
        {
            // The argument has the form flag#ID, so True#7 gives ID 7. The flag is inverted: True
            // stores 0 and False stores 1.
            string[] strUpDate = strOneType.Split('#');
            intID = int.Parse(strUpDate[1]);

            if (bool.Parse(strUpDate[0]))
            {
                intIsHidden = 0;
            }
            else
            {
                intIsHidden = 1;
            }

            using (DA.CommanDA UpDateIsHiddenDA = new DA.CommanDA())
            {
                try
                {
                    UpDateIsHiddenDA.DynamicExecuteSql("UpDate [T_QQOnline] Set [IsHidden] = " + UpDateIsHiddenDA.SqlAdatpter(intIsHidden) + " Where [ID] = " + intID);
                }
                catch (Exception ex)
                {
                    Response.Write(ex.Message);
                    Response.End();
                }
            }
        }
        else if (e.CommandName == "Del")
        {
            // For Del the whole argument is the record ID.
            intID = int.Parse(strOneType);

            using (DA.CommanDA DelDA = new DA.CommanDA())
            {
                try
                {
                    DelDA.DynamicExecuteSql("Delete From [T_QQOnline] Where [ID] = " + intID);
                }
                catch (Exception ex)
                {
                    Response.Write(ex.Message);
                    Response.End();
                }
            }

        }

        // Runs after every command, including unknown names, so the grid shows the result of any
        // update or delete.
        BindQQOnlineList();
    }
}
