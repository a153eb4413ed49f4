/*
 * Sends a download by record ID after checking that the requested path fn equals the stored
 * loadUrl for that ID once passed through ReplacePath. A match increments the record's viewNum and
 * streams the mapped file as an attachment.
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
        string fileURL = Request["fn"];
        //判断参数是否合法
        int ID = 0;
        try
        {
            // A missing or non-numeric ID makes int.Parse throw, which ends the response with the
            // error text.
            ID = int.Parse(Request["ID"]);
        }
        catch
        {
            //参数不合法
            Response.Write("parameter is wrong!");
            Response.End();
        }
        using (DA.CommanDA cda = new DA.CommanDA())
        {
            if (Comman.strValid.ReplacePath(cda.DynamicSql("T_30_Download", "loadUrl", "[ID]", ID.ToString())) != fileURL)
            {
                Response.Write("parameter is wrong!");
                Response.End();
            }
            try
            {
                cda.DynamicExecuteSql("update T_30_Download set "
                    + " viewNum = viewNum + 1 where [ID]=" + ID
                );
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
        }
        {
            string Path = string.Empty;
            try
            {
                Path = Server.MapPath(fileURL);
                Response.ContentType = "application/*.*";
                // The file name is URL-encoded as UTF-8 so non-ASCII names survive in the header;
                // if mapping or writing fails, the browser is redirected to fn instead.
                Response.AddHeader("content-disposition", "attachment;filename=" + System.Web.HttpUtility.UrlEncode(System.IO.Path.GetFileName(Path), System.Text.Encoding.UTF8));
                Response.WriteFile(Path);
            }
            catch
            {
                Response.Redirect(fileURL);
            }
            Response.End();
        }
    }
    
}
