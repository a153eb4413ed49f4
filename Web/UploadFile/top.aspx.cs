/*
 * Shows the current folder under the upload root in a text box and handles the two actions on it:
 * creating a subfolder and uploading a file. The folder comes from the dirValue query string, is
 * checked to lie under the root, and is kept in ViewState. Each successful action writes scripts
 * that reload FileManage.aspx in the main frame and FileTree.aspx in the left frame, so those
 * views pick up the change.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

public partial class UploadFile_top : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            base.PageBegin(15);
            string mapAP = Server.MapPath("..//UploadFile//");
            try
            {
                // An out-of-root value is replaced by the root rather than rejected. A missing
                // value throws on ToString and also falls back to the root.
                ViewState["dirValue"] = Request.QueryString["dirValue"].ToString();
                if (!IsInUploadFolder(HttpUtility.UrlDecode(ViewState["dirValue"].ToString(), System.Text.Encoding.UTF8), mapAP))
                {
                    ViewState["dirValue"] = mapAP;
                }
            }
            catch
            {
                ViewState["dirValue"] = Server.MapPath("..//UploadFile//");
            }
            // Example: with root C:\web\UploadFile\ and folder C:\web\UploadFile\img, the box
            // shows UploadFile/img. The width is 8 pixels per character of the full physical path.
            txtPath.Text = "UploadFile/" + ViewState["dirValue"].ToString().Remove(0, mapAP.Length);
            txtPath.Width = ViewState["dirValue"].ToString().Length * 8;
        }
    }

    /// <summary>
    /// The resolved path must start with the root plus a trailing separator, ignoring case, so '..'
    /// segments and sibling folders sharing the root's name prefix are refused.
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

    protected void Button_Click(object sender, EventArgs e)
    {
        string UploadFile = HttpUtility.UrlDecode(ViewState["dirValue"].ToString(), System.Text.Encoding.UTF8);
        // Button1 creates a folder; any other button uploads.
        switch (((Button)sender).ID)
        {
            case "Button1":
                string dirname = txtDirName.Text.Trim();
                if (dirname.Length != 0)
                {
                    if (UploadFile == Server.MapPath("..//UploadFile//"))
                    {
                        Comman.JScript.Alert("不允许在此目录下建立目录!");
                        return;
                    }

                    // The name is joined to the current folder and resolved by DirectoryInfo, so a
                    // name containing .. that leaves the upload root fails the check below.
                    // Nothing happens if the folder already exists.
                    DirectoryInfo dir = new DirectoryInfo(UploadFile + "\\" + dirname);
                    if (!IsInUploadFolder(dir.FullName, Server.MapPath("..//UploadFile//")))
                    {
                        Comman.JScript.Alert("目录名称错误!");
                        return;
                    }
                    if (!dir.Exists)
                    {
                        dir.Create();

                        Response.Write("<script language=javascript>");
                        Response.Write("parent.main.location.href = 'FileManage.aspx?dirValue=");
                        Response.Write(HttpUtility.UrlEncode(ViewState["dirValue"].ToString(), System.Text.Encoding.UTF8) + "';");
                        Response.Write("</script>");

                        Response.Write("<script language=javascript>");
                        Response.Write("parent.leftFrame.location.href = 'FileTree.aspx'");
                        Response.Write("</script>");
                    }
                }
                else
                {
                    Comman.JScript.Alert("请填写文件名!");
                }
                break;
            default:
                string FileDir = HttpUtility.UrlDecode(ViewState["dirValue"].ToString(), System.Text.Encoding.UTF8);
                // GetExtension includes the leading dot and is lowercased before
                // ValidfileExtension checks it. A name without a dot gives an empty string.
                string Extension = Path.GetExtension(FileUpload1.FileName).ToLower();
                bool Vbool = Comman.strValid.ValidfileExtension(Extension);
                if (Vbool)
                {
                    // The target must lie under the root and must not be the root itself.
                    if (Server.MapPath("..//UploadFile//") != FileDir && IsInUploadFolder(FileDir, Server.MapPath("..//UploadFile//")))
                    {
                        if (FileUpload1.PostedFile.ContentLength != 0)
                        {
                            // RadioButton1 chooses a generated name built from the date and time
                            // parts, RollDice(4) and the last dot-separated piece of the client
                            // name. Otherwise the client name is kept, with GetFileName dropping
                            // any directory part the browser sent.
                            if (RadioButton1.Checked)
                            {
                                string ReName = string.Empty;
                                string[] b = Comman.strValid.ToSplit(FileUpload1.FileName, '.');
                                ReName = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Minute.ToString() + Comman.strValid.RollDice(4) + "." + b[b.Length - 1];
                                FileUpload1.PostedFile.SaveAs(FileDir + "\\" + ReName);
                            }
                            else
                            {
                                FileUpload1.PostedFile.SaveAs(FileDir + "\\" + Path.GetFileName(FileUpload1.FileName));
                            }

                            Response.Write("<script language=javascript>");
                            Response.Write("parent.main.location.href = 'FileManage.aspx?dirValue=");
                            Response.Write(HttpUtility.UrlEncode(ViewState["dirValue"].ToString(), System.Text.Encoding.UTF8) + "';");
                            Response.Write("</script>");

                            Response.Write("<script language=javascript>");
                            Response.Write("parent.leftFrame.location.href = 'FileTree.aspx'");
                            Response.Write("</script>");

                            Comman.JScript.Alert("上传成功");
                        }
                        else
                        {
                            Comman.JScript.Alert("文件错误");
                        }
                    }
                    else
                    {
                        Comman.JScript.Alert("不允许上传到此目录");
                    }
                }
                else
                {
                    Comman.JScript.Alert("不允许上传此类型的文件");
                }
                break;
        }
    }
}
