/*
 * Streams a download file as an attachment and counts the download. The fn path is served only
 * when it equals the stored loadUrl of the given ID after ReplacePath, and the view counter is
 * raised before the file is sent.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class CN_LoadDownFile : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Clear();
        string filename = Request["fn"];
        int id = 0;
        try
        {
            id = int.Parse(Request["ID"]);
        }
        catch
        {
            Response.Write("参数错误");
            Response.End();
        }

        using (DA.CommanDA comm = new DA.CommanDA())
        {
            // Comparing with the stored path limits fn to the one file recorded for that ID, and
            // any mismatch ends the response.
            if (Comman.strValid.ReplacePath(comm.DynamicSql("T_30_Download", "loadUrl", "[ID]", id.ToString())) != filename)
            {
                Response.Write("参数错误");
                Response.End();
            }
            try
            {
                comm.DynamicExecuteSql("update T_30_Download set  viewNum = viewNum + 1 where [ID]=" + id);
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
        }

        string fn = string.Empty;
        try
        {
            fn = Server.MapPath(filename);
            Response.ContentType = "application/*.*";
            Response.AddHeader("content-disposition", "attachment;filename=" + HttpUtility.UrlEncode(System.IO.Path.GetFileName(fn), System.Text.Encoding.UTF8));
            Response.WriteFile(fn);
        }
        catch
        {
            // If mapping or writing the file throws, the browser is sent to the same path instead.
            Response.Redirect(filename);
        }
        Response.End();

    }
}
