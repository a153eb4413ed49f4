/*
 * Sends the file named by the fn query value as an attachment, but only when its resolved full
 * path lies inside the folder that holds this page. The header is set first and exceptions are
 * swallowed, so a rejected or failing request still arrives as an attachment with an empty body.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class UploadFile_DowmLoad : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Clear();

        string filepath = Request.QueryString["fn"];
        Response.ContentType = "application/*.*";

        Response.AddHeader("content-disposition", "attachment;filename=" + System.Web.HttpUtility.UrlEncode(System.IO.Path.GetFileName(filepath), System.Text.Encoding.UTF8));

        try
        {
            string fullPath = ResolveApplicationFile(filepath);
            if (fullPath != null)
            {
                Response.WriteFile(fullPath);
            }
        }
        catch
        {
        }
        Response.End();


    }

    private string ResolveApplicationFile(string filepath)
    {
        // A physical path on Linux has no drive letter: it starts with "/" like a virtual one.
        string physical = (filepath.IndexOf(':') >= 0 || filepath.StartsWith(@"\\") || System.IO.File.Exists(filepath)) ? filepath : Request.MapPath(filepath);
        // GetFullPath collapses . and .. segments, so a path that climbs out of the folder
        // resolves outside root and yields null. For a page at D:\site\UploadFile\DowmLoad.aspx,
        // docs/a.pdf maps inside and is streamed.
        string fullPath = System.IO.Path.GetFullPath(physical);
        string root = System.IO.Path.GetFullPath(System.IO.Path.GetDirectoryName(Request.PhysicalPath));
        if (!root.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
        {
            // The trailing separator stops a sibling folder such as UploadFile2 from matching a
            // root of UploadFile.
            root += System.IO.Path.DirectorySeparatorChar;
        }
        return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase) ? fullPath : null;
    }
}
