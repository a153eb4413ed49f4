/*
 * Admin page for the site's ICP text. It loads the value from the configuration record, and on
 * save renders it into Images/ICP.Gif and stores it through update_ICP. Get_ICP keeps the record
 * ID in ViewState for Button1_Click.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using DA;
using Comman;
using System.Collections.Generic;
using System.IO;

public partial class Admin_ICP : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty((string)Session["uID"]))
            Response.Redirect("../Login.aspx");
        PageBegin(17);
        if (!this.Page.IsPostBack)
        {
            this.txtICP.Focus();
            this.txtICP.Text = Get_ICP();
        }
    }
    protected string Get_ICP()
    {
        string strTEXT = string.Empty;
        CommanDA com = new CommanDA();
        List<configDA> configDM = com.Get_T_Config();
        // Starts empty; with several rows, the last row's ICP and ID win.
        ViewState["ID"] = "";
        foreach (configDA config in configDM)
        {
            strTEXT = config.ICP;
            ViewState["ID"] = config.ID.ToString();
        }
        return strTEXT;
    }
    /// <summary>
    /// 转换页面图片
    /// </summary>
    protected void CreatePic(string ICP)
    {
        // The canvas is 10 pixels wide per character and a fixed 15 pixels high. An empty string
        // would give a zero-width Bitmap, so the width is raised to 1. Example: "ABC12" gives a
        // 50x15 image.
        int w = ICP.Length * 10;
        if (w == 0)
        {
            w = 1;
        }
        Bitmap bitMap = new Bitmap(w, 15);
        Graphics g = Graphics.FromImage(bitMap);
        g.SmoothingMode = SmoothingMode.HighQuality;
        g.CompositingQuality = CompositingQuality.HighQuality;
        g.CompositingMode = CompositingMode.SourceOver;
        g.Clear(Color.Transparent);
        // The text is drawn with a half-transparent brush (alpha 128) over a cleared, transparent
        // background.
        g.DrawString(ICP, new Font("宋体", 9), new SolidBrush(Color.FromArgb(128, 0, 0, 60)), 0, 0);
        string FileName = Server.MapPath("Images//ICP.Gif");
        FileInfo fi = new FileInfo(FileName);
        if (fi.Exists)
        {
            try
            {
                File.Delete(FileName);
            }
            catch
            {
                Response.Write("系统没有修改文件的权限，请与管理员联系！");
                Response.End();
            }

        }
        bitMap.Save(FileName, ImageFormat.Gif);
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Config content = new Config();
        int intReturn = 0;
        try
        {
            // Only checks that an ID entry exists in ViewState. A missing entry shows an alert,
            // sends the browser back and ends the request.
            ViewState["ID"].ToString();
        }
        catch
        {
            JScript.Alert("请先填写网站基本信息");
            JScript.GoBack();
            Response.End();
        }
        try
        {
            // The image is written before the database update, so it is replaced even when
            // update_ICP then fails. Both failures show the same message.
            CreatePic(this.txtICP.Text.Trim());
            intReturn = content.update_ICP(strValid.strfiller(this.txtICP.Text.Trim()), int.Parse(ViewState["ID"].ToString()));
        }
        catch
        {
            Response.Write("系统没有修改文件的权限，请与管理员联系！");
            Response.End();
        }
        // Success is reported only when update_ICP returns exactly 1.
        if (intReturn == 1)
        {
            JScript.Alert("修改成功!");
        }
    }

}
