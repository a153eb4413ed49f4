/*
 * Streams a download file to the browser as an attachment, after checking that the requested link
 * matches the link stored for the given record, and counts each allowed request. The record ID
 * from the query selects loadUrl from T_30_Download. That value is passed through
 * strValid.ReplacePath and must equal the fn parameter exactly; otherwise the request ends with an
 * error message.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.IO;
using Comman;

public partial class CN_LoadDownFile : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Clear();
        string fileLink = Request["fn"];
        int ID = 0;
        try
        {
            // int.Parse throws on a missing or non-numeric ID, and the catch ends the response, so
            // the lookups below never run with the default 0.
            ID = int.Parse(Request["ID"]);
        }
        catch
        {
            Response.Write("參數錯誤");
            Response.End();
        }
        using (DA.CommanDA commanDA = new DA.CommanDA())
        {
            if (strValid.ReplacePath(commanDA.DynamicSql("T_30_Download", "loadUrl", "[ID]", ID.ToString())) != fileLink)
            {
                Response.Write("參數錯誤");
                Response.End();
            }
            try
            {
                // The view count is raised before the file is touched, so a request whose file
                // write later fails still adds one.
                commanDA.DynamicExecuteSql("update T_30_Download set  viewNum = viewNum + 1 where [ID]=" + ID);            
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
                Response.End();
            }
        }
        string fileName = string.Empty;
        try
        {
            fileName = Server.MapPath(fileLink);
            Response.ContentType = "application/*.*";
            Response.AddHeader("content-disposition", "attachment;filename=" + HttpUtility.UrlEncode(Path.GetFileName(fileName), Encoding.UTF8));
            // If mapping or writing the file throws, the browser is redirected to the link itself
            // instead.
            Response.WriteFile(fileName);                  
        }
        catch
        {
            Response.Redirect(fileLink);
        }
        Response.End();
    }
}
