/*
 * Backs up the site's database file from an admin page. On the first load, it stores two paths in
 * ViewState: the database path and a timestamped backup directory path. The button handler reads
 * them back and calls BackDA, which copies the database into that directory, zips the directory,
 * then removes the copy and the directory.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using Comman;

public class Admin_backup_DAManage : PageBase
{
    protected TextBox txtBackPath;
    protected Button Button1;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Users without a session ID are sent to the login page.
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");
        }

        PageBegin(14);
        if (!Page.IsPostBack)
        {
            txtBackPath.Focus();
            ViewState["DAFPath"] = Get_DataBaseName();
            ViewState["BakFPath"] = Get_FilrPath();
            // The date parts are not zero-padded, so month 3 and day 5 add "35" to the name.
            ViewState["BakFPath"]
                        = ViewState["BakFPath"].ToString() + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + "Bak.dat";
            // The text box shows only the generated name, while ViewState keeps the full path.
            txtBackPath.Text = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + "Bak.dat";
            txtBackPath.Width = txtBackPath.Text.Length * 8;
        }
    }
    protected string Get_FilrPath()
    {
        return Server.MapPath(@"..\backup\");
    }
    protected void BackDA(string DAFPath, string BakFPath)
    {
        try {
                    // BakFPath is used as a folder name, even though it ends in ".dat".
                    DirectoryInfo dr = new DirectoryInfo(BakFPath);
                    if (!dr.Exists) {
                        dr.Create();
                    }
                    FileInfo fi = new FileInfo(DAFPath);
                    if (fi.Exists) {
                        fi.CopyTo(BakFPath + @"\" + "cms2BK.mdb", true);
                    }

                    FileInfo bakfi = new FileInfo(BakFPath + @"\" + "cms2BK.mdb");
                    if (bakfi.Exists) {
                        ZipClass Create1 = new ZipClass();
                        // The arguments are the source folder and the zip file path written beside
                        // it.
                        Create1.ZipFileMain(new string[] { BakFPath, BakFPath + ".zip" });
                    }
                    bakfi.Delete();
                    // Deleting a folder that is not empty throws, which leads to the failure
                    // alert.
                    dr.Delete();
                    JScript.Alert("备份数据库成功！", -1);
                } catch {
                    JScript.Alert("备份数据库失败！", -1);
                }

        
    }
    protected string Get_DataBaseName()
    {
        string str = string.Empty;
        str = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["ConnString"].ToString();
        // The connection string is used as a file path relative to two levels up.
        return Server.MapPath("../../" + str);
    }
    protected void Button_Click(object sender, EventArgs e)
    {
        try
        {
            // This depends on the ViewState values set during the first page load.
            BackDA(ViewState["DAFPath"].ToString(), ViewState["BakFPath"].ToString());
            WriteOpt("备份数据库");
        }
        catch (Exception ex)
        {
            Response.Write(ex.Message);
            Response.End();
        }
    }

}
