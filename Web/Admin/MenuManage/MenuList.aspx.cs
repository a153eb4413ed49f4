/*
 * Lists the system menu entries for the session's language in a grid and handles delete, move-up
 * and move-down commands on them. Menu codes are built from four-character segments, so a code's
 * length gives its depth and its last four digits give its order among siblings. BindSystemMenu
 * fills the field al with every code before it binds the grid, because GridView1_RowDataBound
 * compares each row's code against al while binding. GridView1_RowCommand runs the chosen SysMenu
 * operation, rebinds, and writes a script that reloads the parent frames.
 */
using System;
using System.Data;
using System.Collections;
using System.Web.UI.WebControls;
using DA;
using Comman;
using BLL;

public partial class Admin_MenuManage_MenuList : PageBase
{

    // 创建一个数组列表
    ArrayList al = new ArrayList();
    protected void Page_Load(object sender, EventArgs e)
    {
        // 判断用户是否已经登陆
        if (String.IsNullOrEmpty((string)Session["uID"]))
            Response.Redirect("../../Login.aspx");
        // 界面启动函数,判断语言类型值为1、2或26,将界面功能ID传给界面启动函数
        if (int.Parse(Session["LanguageID"].ToString()) == 1)
            base.PageBegin(6);
        else if (int.Parse(Session["LanguageID"].ToString()) == 2)
            base.PageBegin(9);
        else if(int.Parse(Session["LanguageID"].ToString())==26)
            base.PageBegin(27);
        else
            Response.Redirect("~/Login.aspx");

        if (!Page.IsPostBack)
            BindSystemMenu();
    }

    /// <summary>
    /// 绑定系统栏目
    /// </summary>
    protected void BindSystemMenu()
    {
        CommanDA objComman = new CommanDA();
        DataView dv = new DataView();
        int LanguageID = 0;
        // Only 1, 2 and 26 are passed through; any other language leaves 0.
        if (Int32.Parse(Session["LanguageID"].ToString()) == 1)
            LanguageID = 1;
        else if (Int32.Parse(Session["LanguageID"].ToString()) == 2)
            LanguageID = 2;
        else if (Int32.Parse(Session["LanguageID"].ToString()) == 26)
            LanguageID = 26;
        // 获取系统栏目
        dv = objComman.Get_T_SysMenu(LanguageID);
        // 将获取的栏目信息存入数组列表中
        for (int i = 0; i < dv.Table.Rows.Count; i++)
        {
            // al is filled from dv before filtering, so the up and down links weigh every sibling
            // in the language, not only the rows the grid shows.
            al.Insert(i, dv.Table.Rows[i].ItemArray[1]);
        }
        BLL.MenuBLL objMenu = new MenuBLL(Int32.Parse(Session["uID"].ToString()));
        // The grid binds what FilerMenuList returns for this user; binding raises RowDataBound for
        // each row, which is why al must be filled first.
        GridView1.DataSource = objMenu.FilerMenuList(dv);    
        GridView1.DataBind();
    }

    /// <summary>
    /// 根据行记录类型设置样式
    /// </summary>
   protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {   // 判断是否数据行类型
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            string space = "|-";
            
            // Adds one dash per character beyond the first segment: code "00010002" (length 8)
            // adds 4 dashes, giving "|-----".
            for (int i = 0; i <(((Label)e.Row.FindControl("lblCode")).Text.Length -4); i++)
           {
                space += "-";
            }
            // 判断数组列表
            for (int j = 0; j < al.Count; j++)
            {
               
                // For "00010002", MaxCode is "0002" (the order among siblings) and MinCode is
                // "0001" (the parent code); a code shorter than four characters makes Substring
                // throw.
                string MaxCode = ((Label)e.Row.FindControl("lblCode")).Text.Substring(((Label)e.Row.FindControl("lblCode")).Text.Length - 4, 4);
                string MinCode = ((Label)e.Row.FindControl("lblCode")).Text.Substring(0, ((Label)e.Row.FindControl("lblCode")).Text.Length - 4);
                // 判断数组元素的长度是否等于当前行编码的长度，去掉末四位后是否等于当前行的上级编码
                if (al[j].ToString().Length == ((Label)e.Row.FindControl("lblCode")).Text.Length && (al[j].ToString().Substring(0, al[j].ToString().Length - 4) == MinCode))
                {
                    // 存在编码更大的同级栏目时，启用向下移动
                    if (Int32.Parse(al[j].ToString().Substring(al[j].ToString().Length - 4, 4)) > Int32.Parse(MaxCode))
                    {
                        ((LinkButton)e.Row.FindControl("downLB")).Enabled = true;
                    }
                    // 存在编码更小的同级栏目时，启用向上移动
                    if (Int32.Parse(al[j].ToString().Substring(al[j].ToString().Length - 4, 4)) < Int32.Parse(MaxCode))
                    {
                        ((LinkButton)e.Row.FindControl("upLB")).Enabled = true;
                    }
                }
            }            
            ((Label)e.Row.FindControl("lblCode")).Text = space;
            // Replaces the first cell with a 1-based row number, e.g. "3." for the third row.
            e.Row.Cells[0].Text = Convert.ToString(e.Row.RowIndex + 1) + ".";
            // 删除栏目初始化js，提示是否删除
            ((LinkButton)e.Row.FindControl("delLB")).Attributes.Add("onclick", "return confirm('你确定要删除吗？');");
            // Saves the row's background in a page-level script variable on hover and restores it
            // on mouse-out.
            e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#f4faff';");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");
        }
    }
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        int flag = 0;
        int LanguageID = 0;
        // Languages 1, 2 and 26 become 0, 1 and 25 here, the same offset SysMenu.aspx keeps in
        // ViewState; this value goes to move_T_SysMenu.
        if (Int32.Parse(Session["LanguageID"].ToString()) == 1)
            LanguageID = 0;
        else if (Int32.Parse(Session["LanguageID"].ToString()) == 2)
            LanguageID = 1;
        else if (Int32.Parse(Session["LanguageID"].ToString()) == 26)
            LanguageID = 25;
        switch (e.CommandName)
        {
                // 删除栏目
            case "del":
                using (SysMenu objMenu = new SysMenu())
                {
                    try
                    {
                        int ID = int.Parse(e.CommandArgument.ToString());
                        // A positive result is logged; zero is reported as the menu still having
                        // children.
                        flag = objMenu.del_T_SysMenu(ID, 0);
                    }
                    catch (Exception err)
                    {
                        Response.Write(err.Message);
                        Response.End();
                    }
                    if (flag > 0)
                    {
                        WriteOpt("删除栏目");
                    }
                    else
                    {
                        JScript.Alert("请先删除该栏目的子级",-1);
                    }
                }
                break;
                // 向上移动栏目位置
            case "up":
                using (SysMenu objMenu = new SysMenu())
                {
                    try
                    {
                        string code = e.CommandArgument.ToString();
                        // The first argument 0 moves up and 1 moves down; the command argument
                        // here is the menu code, not its ID.
                        flag = objMenu.move_T_SysMenu(0, code, LanguageID);
                    }
                    catch (Exception err)
                    {
                        Response.Write(err.Message);
                        Response.End();
                    }
                }
                break;
                //  向下移动栏目位置
            case "down":
                using (SysMenu objMenu = new SysMenu())
                {
                    try
                    {
                        string code = e.CommandArgument.ToString();
                        flag = objMenu.move_T_SysMenu(1, code, LanguageID);
                    }
                    catch (Exception err)
                    {
                        Response.Write(err.Message);
                        Response.End();
                    }
                }
                break;
        }

        // Rebinds after every command so the grid and al reflect the change.
        BindSystemMenu();

        // Reloads the left frame for the session language and reloads the main frame at this page
        // with an empty query string; the (int) cast needs Session["LanguageID"] to hold a boxed
        // int.
        Response.Write("<script language='javascript'>" +
            "parent.leftFrame.location.href='../left.aspx?LanguageID=" + (int)Session["LanguageID"] + "';" +
            "parent.main.location.href='?';" +
            "</script>");
    }
}
