/*
 * Lists one folder under the site's UploadFile directory in a grid and lets the user delete
 * entries from it. Page_Load reads the folder from the dirValue query string, refuses paths
 * outside the upload root, and records in ViewState whether the folder is the root. It then binds
 * the grid through BindGridView and Get_DirInfo. At the root only subfolders are listed and delete
 * buttons are hidden; below it files are listed too, with download links and image or Flash
 * previews. Deleting reloads the tree frame and rebinds the grid from the same ViewState folder.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class UploadFile_FileManage : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            base.PageBegin(15);
            try
            {
                string mapAP = Server.MapPath("..//UploadFile//");
                // The value is stored still URL-encoded, and later uses decode it with UTF-8
                // before touching the disk. A missing dirValue makes ToString throw on null, which
                // the catch below turns into a listing of the root.
                ViewState["dirValue"] = Request.QueryString["dirValue"].ToString();
                // The decoded path must resolve inside the upload root; otherwise an error message
                // is written and the response ends.
                if (!IsInUploadFolder(HttpUtility.UrlDecode(ViewState["dirValue"].ToString(), System.Text.Encoding.UTF8), mapAP))
                {
                    Response.Write("路径错误!");
                    Response.End();
                    return;
                }
                // ParentNodePath is 1 only when the stored value equals the mapped root exactly.
                // Get_DirInfo reads it to decide whether files are listed, so the root shows
                // folders only.
                if (ViewState["dirValue"].ToString() == mapAP)
                {
                    ViewState["ParentNodePath"] = 1;
                }
                else
                {
                    ViewState["ParentNodePath"] = 0;
                    // For a subfolder, a script points the top frame at Top.aspx with the same
                    // folder, so its path box and upload target follow navigation.
                    Response.Write("<script language=javascript>");
                    Response.Write("parent.topFrame.location.href = 'Top.aspx?dirValue=");
                    Response.Write(HttpUtility.UrlEncode(ViewState["dirValue"].ToString(), System.Text.Encoding.UTF8) + "';");

                    Response.Write("</script>");
                }
                BindGridView();
            }

            catch
            {
                // Any failure above falls back to listing the root, with ParentNodePath set to
                // match.
                ViewState["dirValue"] = Server.MapPath("..//UploadFile//");
                ViewState["ParentNodePath"] = 1;
                BindGridView();
            }
        }
    }

    /// <summary>
    /// Returns true when path resolves to a location below root. GetFullPath collapses '..'
    /// segments before comparing, and the appended separator stops a sibling such as UploadFile2
    /// from matching by prefix. For example, root C:\web\UploadFile\ and path
    /// C:\web\UploadFile\..\web.config resolve to C:\web\web.config, which fails. Case is ignored,
    /// and the root named without a trailing separator does not match.
    /// </summary>
    private static bool IsInUploadFolder(string path, string root)
    {
        string fullRoot = Path.GetFullPath(root);
        if (!fullRoot.EndsWith(Path.DirectorySeparatorChar.ToString()))
        {
            fullRoot += Path.DirectorySeparatorChar;
        }
        return Path.GetFullPath(path).StartsWith(fullRoot, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Rebuilds the grid from the folder held in ViewState, decoding it first. Page_Load and the
    /// delete handler both call it after setting or acting on that folder.
    /// </summary>
    public void BindGridView()
    {
        DataTable dt = new DataTable();
        string UploadFile = HttpUtility.UrlDecode(ViewState["dirValue"].ToString(), System.Text.Encoding.UTF8);
        dt = Get_DirInfo(UploadFile);
        this.gvFile.DataSource = dt;
        this.gvFile.DataBind();
    }

    protected DataTable Get_DirInfo(string Dir)
    {
        DataTable dt = new DataTable();
        dt.Columns.Add("Name", typeof(string));
        dt.Columns.Add("Size", typeof(string));
        dt.Columns.Add("Type", typeof(string));
        dt.Columns.Add("DateTime", typeof(string));
        dt.Columns.Add("FullName", typeof(string));
        dt.Columns.Add("img", typeof(string));
        dt.Columns.Add("Link", typeof(string));
        dt.Columns.Add("target", typeof(string));

        // A backslash is appended to the decoded path before enumerating. Subfolder rows are added
        // before file rows, so folders lead the list.
        DirectoryInfo di = new DirectoryInfo(Dir + "\\");
        DirectoryInfo[] dirs = di.GetDirectories();
        FileInfo[] fs = di.GetFiles();

        foreach (DirectoryInfo dir in dirs)
        {
            DataRow dr = dt.NewRow();
            dr["Name"] = dir.Name;
            // Folder size is the recursive byte total plus one, so an empty folder shows 1. Unlike
            // file sizes, it is not converted to kilobytes.
            long DirectorySize = Get_DirSize(dir);
            DirectorySize = DirectorySize + 1;
            dr["Size"] = DirectorySize.ToString();
            dr["DateTime"] = dir.CreationTime.ToString();
            dr["Type"] = Comman.strValid.GetFileType("dir");
            dr["FullName"] = dir.FullName;
            dr["img"] = Comman.strValid.ChangeImg("dir");
            // Folder rows link back to this page in the same frame, with the folder's full
            // physical path URL-encoded.
            dr["Link"] = "FileManage.aspx?dirValue=" + HttpUtility.UrlEncode(dir.FullName, System.Text.Encoding.UTF8);
            dr["target"] = "_self";
            dt.Rows.Add(dr);
        }

        // Files are listed only below the root; see ParentNodePath in Page_Load.
        if (int.Parse(ViewState["ParentNodePath"].ToString()) == 0)
        {
            foreach (FileInfo f in fs)
            {
                DataRow dr = dt.NewRow();
                dr["Name"] = f.Name;
                // Whole kilobytes rounded down, plus one: 500 bytes gives 0 + 1 = 1, and 2048
                // bytes gives 2 + 1 = 3.
                long FileSize = f.Length / 1024;
                FileSize = FileSize + 1;
                dr["Size"] = FileSize.ToString();
                dr["DateTime"] = f.CreationTime.ToString();
                dr["Type"] = Comman.strValid.GetFileType(f.Extension);
                dr["FullName"] = f.FullName;
                dr["img"] = Comman.strValid.ChangeImg(f.Extension.ToLower());
                // Files open through DownLoad.aspx in a new window, with the encoded full path
                // passed as fn.
                dr["Link"] = "DownLoad.aspx?fn=" + HttpUtility.UrlEncode(f.FullName, System.Text.Encoding.UTF8);
                dr["target"] = "_blank";
                dt.Rows.Add(dr);
            }
        }

        return dt;
    }

    /// <summary>
    /// Sums the byte lengths of every file in d and, recursively, in all its subfolders. A folder
    /// with no files anywhere below it yields 0.
    /// </summary>
    protected long Get_DirSize(DirectoryInfo d)
    {
        long Size = 0;
        // Add file sizes.
        FileInfo[] fis = d.GetFiles();
        foreach (FileInfo fi in fis)
        {
            Size += fi.Length;
        }
        // Add subdirectory sizes.
        DirectoryInfo[] dis = d.GetDirectories();
        foreach (DirectoryInfo di in dis)
        {
            Size += Get_DirSize(di);
        }
        return (Size);
    }

    /// <summary>
    /// Handles the grid's del command, whose argument is used as a full physical path. The path
    /// must resolve inside the upload root, and ValiddirORfile decides whether it goes down the
    /// file branch or the folder branch. A folder is removed only when it holds no files and no
    /// subfolders.
    /// </summary>
    protected void gvFile_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        switch (e.CommandName)
        {
            case "del":
                string FullName = e.CommandArgument.ToString();
                if (!IsInUploadFolder(FullName, Server.MapPath("..//UploadFile//")))
                {
                    Comman.JScript.Alert("不存在此文件!");
                    break;
                }
                bool Vbool = Comman.strValid.ValiddirORfile(FullName);
                if (Vbool == true)
                {
                    FileInfo fi = new FileInfo(FullName);
                    if (fi.Exists)
                    {
                        try
                        {
                            // If deletion throws, a message is written and the response ends, so
                            // the frame reload and rebind below do not run.
                            fi.Delete();
                        }
                        catch
                        {
                            Response.Write("系统没有修改文件的权限，请与管理员联系！");
                            Response.End();
                        }
                        Response.Write("<script language=javascript>");
                        // The tree frame is reloaded so it drops the removed entry, then the grid
                        // is rebound from the unchanged ViewState folder.
                        Response.Write("parent.leftFrame.location.href = 'FileTree.aspx'");
                        Response.Write("</script>");
                        this.BindGridView();
                    }
                    else
                    {
                        Comman.JScript.Alert("不存在此文件!");
                    }
                }
                else
                {
                    DirectoryInfo dir = new DirectoryInfo(FullName);
                    if (dir.Exists)
                    {
                        // Only empty folders are deleted; otherwise the user is told to delete the
                        // contents first.
                        if (dir.GetFiles().Length == 0 && dir.GetDirectories().Length == 0)
                        {
                            try
                            {
                                dir.Delete();
                            }
                            catch
                            {
                                Response.Write("系统没有修改文件的权限，请与管理员联系！");
                                Response.End();
                            }

                            Response.Write("<script language=javascript>");
                            Response.Write("parent.leftFrame.location.href = 'FileTree.aspx'");
                            Response.Write("</script>");
                            this.BindGridView();
                        }
                        else
                        {
                            Comman.JScript.Alert("请先删除下面的文件!");
                        }
                    }
                    else
                    {
                        Comman.JScript.Alert("不存在此目录!");
                    }
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// For each data row, this sets the delete prompt, hides delete at the root, and builds a 50 by
    /// 50 preview for image and Flash files.
    /// </summary>
    protected void gvFile_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        switch (e.Row.RowType)
        {
            case DataControlRowType.DataRow:

                // The delete button's CommandArgument is the path RowCommand later acts on. Here
                // it only selects the file or folder wording of the confirm prompt.
                string FullName = ((LinkButton)e.Row.FindControl("delBtn")).CommandArgument.ToString();
                string Filename = string.Empty;
                string strContent = string.Empty;
                int pos = 0;

                bool Vbool = Comman.strValid.ValiddirORfile(FullName);
                if (Vbool == true)
                {
                    ((LinkButton)e.Row.FindControl("delBtn")).Attributes.Add("onclick", "return confirm('确定要删除此文件吗?');");
                }
                else
                {
                    ((LinkButton)e.Row.FindControl("delBtn")).Attributes.Add("onclick", "return confirm('确定要删除此文件夹吗?');");
                }
                // This is the same raw comparison Page_Load uses for ParentNodePath, so the root
                // listing never offers delete.
                if (Server.MapPath("..//UploadFile//") == ViewState["dirValue"].ToString())
                {
                    ((LinkButton)e.Row.FindControl("delBtn")).Visible = false;
                }
                else
                {
                    string path = HttpUtility.UrlDecode(ViewState["dirValue"].ToString(), System.Text.Encoding.UTF8);
                    // Turns the physical folder into a page-relative URL by swapping the root
                    // prefix for ../UploadFile/. The file name is then appended after a backslash.
                    path = path.Replace(Server.MapPath("..//UploadFile//"), "../UploadFile/");
                    Filename = ((Label)e.Row.FindControl("Name")).Text;
                    pos = Filename.LastIndexOf(".");
                    // pos > 0 skips names with no dot (-1) and names whose only dot is the first
                    // character (0), so those rows get no preview. Extensions are compared in
                    // lower case, and unknown ones get a non-breaking space.
                    if (pos > 0)
                    {
                        string t = Filename.Substring(pos).ToLower();
                        switch (t)
                        {
                            case ".swf":
                                strContent = "<embed  src='" + path + "\\" + Filename + "'  wmode='high' quality='high' pluginspage=http://www.macromedia.com/go/getflashplayer type='application/x-shockwave-flash' width='50' height='50'></embed>";
                                break;
                            case ".gif":
                            case ".jpg":
                            case ".png":
                            case ".jpeg":
                            case ".bmp":
                                strContent = "<img src='" + path + "\\" + Filename + "' alt='' width='50' height='50' border='0' />";
                                break;
                            default:
                                strContent = "&nbsp;";
                                break;
                        }
                        ((Literal)e.Row.FindControl("ltView")).Text = strContent;
                    }
                }
                // Hover highlighting saves the row's colour in the page-wide script variable
                // currentcolor and restores it on mouse out.
                e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#f4faff';");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");
                break;
        }
    }
}
