/*
 * Top frame of the admin area: shows the disk-space gauge, wires the logout button and builds the
 * top menu. FileSize sums every file under the parent of the current folder through the recursive
 * Get_DirSize and compares the total with the "websize" app setting, read as megabytes.
 * imgbt_Click empties the session values that Page_Load and the other admin pages check.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Web.Configuration;
using BLL;

public partial class Admin_Top : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Write("<script language='javascript'>parent.main.location.href='../login.aspx'</script>");
            return;
        }
        if (!this.Page.IsPostBack)
        {
            FileSize();
            this.imgbt.Attributes.Add("onclick", "return confirm('您确实要退出系统吗？');");
            this.imgbt.Attributes.Add("onmouseover", "this.src='images/Button_logout_2.jpg'");
            this.imgbt.Attributes.Add("onmouseout", "this.src='images/Button_logout.jpg'");
            BindMenu();
        }
    }
    #region 系统存储空间
    protected void FileSize()
    {
        string strPath = "";
        // Server.MapPath("") gives the current request's folder; cutting at its last separator
        // gives the parent folder, which is the one measured.
        string RootPath = Server.MapPath(strPath).Remove(Server.MapPath(strPath).LastIndexOf(Path.DirectorySeparatorChar));
        long websize = long.Parse(System.Web.Configuration.WebConfigurationManager.AppSettings["websize"].ToString());
        long size = 0;
        DirectoryInfo folder = new DirectoryInfo(RootPath);
        size = size + Get_DirSize(folder);
        // Both operands are long, so the percentage is truncated to a whole number before it
        // becomes a double. Example: 75 MB used with websize 100 gives 7864320000 / 104857600 =
        // 75, so type becomes 1.
        double result = (size * 100) / (1048576 * websize);
        int type = 0;
        // type picks the image set: 0 below 70, 1 from 70 to 90, and 2 above 90.
        if (result >= 70)
        {
            type = 1;
        }
        if (result > 90)
        {
            type = 2;
        }        
        this.space_use_pic_0.Src = "images/space_use_" + type + "1.gif";
        this.space_use_pic_1.Src = "images/space_use_" + type + "3.gif";
        space_use_td_0.Style.Add("background-image", "url(images/space_use_" + type + "2.gif)");
        // The gauge is 150 pixels wide at 1.5 pixels per percent, split between the used and free
        // cells.
        this.space_use_td_0.Width = (result * 1.5).ToString();
        this.space_use_td_1.Width = (150 - result * 1.5).ToString();
        lblUseSpacePec.Text = result.ToString() + "%";
    }
    /// <summary>
    /// Adds the lengths of all files in d and, recursively, in every subfolder.
    /// </summary>
    protected long Get_DirSize(DirectoryInfo d)
    {
        long size = 0;
        FileInfo[] fis = d.GetFiles();
        foreach (FileInfo fi in fis)
        {
            size = size + fi.Length;
        }

        DirectoryInfo[] dis = d.GetDirectories();
        foreach (DirectoryInfo di in dis)
        {
            size = size + Get_DirSize(di);
        }
        return size;
    }
    #endregion
    protected void imgbt_Click(object sender, ImageClickEventArgs e)
    {
        // An empty uID makes the IsNullOrEmpty checks in Page_Load treat the user as logged out.
        Session["uID"] = string.Empty;
        Session["UserName"] = string.Empty;
        Session["UserID"] = string.Empty;
        Session["Power"] = string.Empty;
        Session["MenuPower"] = string.Empty;
        Session["Member"] = null;
        Session["bag"] = null;
        Response.Redirect("~/login.aspx");
    }
    /// <summary>
    /// 绑定顶部菜单
    /// </summary>
    protected void BindMenu()
    {
        DataTable dtMenu = new DataTable();
        MenuBLL mb = new MenuBLL(int.Parse(Session["uID"].ToString()));
        try
        {
            dtMenu = mb.Get_AdminMenu(4, true);
            for (int i = 0; i < dtMenu.Rows.Count; i++)
            {
                // The entry named 资源管理器 opens ../UploadFile/main.htm in a popup. Every other entry
                // calls Redirect with the row's column 0.
                if (dtMenu.Rows[i].ItemArray[2].ToString().Trim() == "资源管理器")
                {
                    MenuItem menuitem = new MenuItem(dtMenu.Rows[i].ItemArray[2].ToString(), dtMenu.Rows[i].ItemArray[0].ToString(), "", "javascript:void(newWin=window.open('../UploadFile/main.htm','_blank','height=500,width=650,status=yes,toolbar=no,menubar=no,location=no,resizable=yes'));", "");
                    MenuPower.Items.Add(menuitem);
                }
                else
                {

                    MenuItem menuitem = new MenuItem(dtMenu.Rows[i].ItemArray[2].ToString(), dtMenu.Rows[i].ItemArray[0].ToString(), "", "javascript:Redirect('" + dtMenu.Rows[i].ItemArray[0].ToString() + "');");
                    MenuPower.Items.Add(menuitem);
                }
            }
            // A fixed last item opens the site root in a new window.
            MenuItem menuitem1 = new MenuItem("浏览网站", "", "", "javascript:void(newWin=window.open('../'));");
            this.MenuPower.Items.Add(menuitem1);
        }
        catch (Exception ex1)
        {
            Response.Write(ex1.Message);
            Response.End();
        }
    }

}
