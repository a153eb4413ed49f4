/*
 * Holds two admin pages for the remote template store. The first reads the store's XML list, flags
 * entries already present in T_Template, and renders the list through an XSL file. The second
 * takes a zip URL from the "path" query string and saves it into the Template folder. It then
 * passes the result to client_DownloadFileCompleted, which extracts the zip, deletes it and
 * registers the template from its updateTemplate.xml. The second page keeps the saved file path in
 * ViewState["f"] between the download and the completion handler.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DA;
using Comman;
using System.Net;

public partial class Admin_TemplateManage_TemplateStoreroom : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        //判断是否登录
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");
        }
        base.PageBegin(18);

        // The list location comes from the TemplateStoreroom app setting, with a built-in fallback
        // when the setting is absent.
        XmlTextReader reader = new XmlTextReader(System.Configuration.ConfigurationManager.AppSettings["TemplateStoreroom"] ?? "http://cms.lorratro.example/Update/v2/Template/TemplateStoreroom.xml");
        // With a null resolver, external references in the XML such as DTDs are not fetched.
        reader.XmlResolver = null;
        try
        {
            DataSet dsStore = new DataSet();
            dsStore.ReadXml(reader);
            reader.Close(); // an open list response holds one of the two connections to the store
            using (CommanDA da = new CommanDA())
            {
                DataView dv = new DataView();
                try
                {
                    // Installed templates are read in full; a query failure ends the response.
                    dv = da.DynamicSql("select * from T_Template").Tables[0].DefaultView;
                }
                catch (Exception ex)
                {
                    Response.Write(ex.Message);
                    Response.End();
                }
                //标记已安装的模版
                if (dv.Table.Rows.Count > 0)
                {
                    // Compares every installed address with every store entry, ignoring case and
                    // surrounding spaces. A matched store row has its Address replaced by "1",
                    // which the XSL can use to mark the entry as installed. AcceptChanges commits
                    // each replacement at once.
                    for (int i = 0; i < dv.Table.Rows.Count; i++)
                    {
                        for (int s = 0; s < dsStore.Tables[0].Rows.Count; s++)
                        {
                            if (dv.Table.Rows[i]["Address"].ToString().ToLower().Trim() == dsStore.Tables[0].Rows[s]["Address"].ToString().ToLower().Trim())
                            {
                                dsStore.Tables[0].Rows[s]["Address"] = "1";
                                dsStore.AcceptChanges();
                            }
                        }
                    }
                }
            }

            // XmlDataDocument exposes the DataSet, including the "1" markers, as XML for the Xml
            // control to transform.
            XmlDataDocument xmlDoc = new XmlDataDocument(dsStore);
            XslTransform xsl = new XslTransform();
            xsl.Load(Server.MapPath("TemplateStoreroom.xsl"));
            Xml1.Document = xmlDoc;
            Xml1.Transform = xsl;
        }
        catch
        {
            // Any failure in the block shows the "cannot connect to update server" message,
            // whether it comes from reading the list, querying the database or loading the XSL.
            Response.Write("与升级服务器连接失败！");
            Response.End();
        }
    }
}

public partial class Admin_TemplateManage_DownTemplate : System.Web.UI.Page
{
    #region 使用异步线程下载远程文件
    protected void Page_Load(object sender, EventArgs e)
    {
        //判断是否登录
        if (string.IsNullOrEmpty((string)Session["uID"]))
        {
            Response.Redirect("../../Login.aspx");
            return;
        }
        string DestAdd = string.Empty;
        if (Request.QueryString["path"] != null)
        {
            DestAdd = Request.QueryString["path"].ToString();
            client = new WebClient();
            client.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(client_DownloadFileCompleted);
            if (this.isBusy)
            {
                client.CancelAsync();
                this.isBusy = false;
            }
            else
            {
                try
                {
                    Uri URL = new Uri(DestAdd);
                    // The file name is the text after the last '/'; for ".../abc.zip" it is
                    // "abc.zip". An empty name or one with characters invalid in file names is
                    // rejected.
                    string name = DestAdd.Substring(DestAdd.LastIndexOf('/') + 1);
                    if (name.Length == 0 || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                    {
                        Comman.JScript.Alert("参数错误！", -1);
                        return;
                    }
                    // Only .zip files are accepted, compared without regard to case.
                    if (Path.GetExtension(name).ToLower() != ".zip")
                    {
                        Comman.JScript.Alert("格式错误！", -1);
                        return;
                    }
                    // The target is Template\abc.zip. The path is saved in ViewState["f"] for the
                    // completion handler.
                    string filename = MapPath("../../Template");
                    filename += "\\" + name;
                    ViewState["f"] = filename;
                    // Mono raises the async completion on a pool thread without the request (its
                    // alert then ends the server), so the file is fetched here and the handler called.
                    Exception error = null;
                    // Only a WebException is captured and passed on as the error; other exceptions
                    // propagate.
                    try { client.DownloadFile(URL, filename); } catch (WebException ex) { error = ex; }
                    client_DownloadFileCompleted(client, new System.ComponentModel.AsyncCompletedEventArgs(error, false, null));
                    this.isBusy = true;
                }
                catch (UriFormatException ex)
                {
                    // new Uri throws UriFormatException when path is not an absolute URI.
                    Response.Write(ex.Message);
                    Response.End();
                }
            }
        }
        else
        {
            Comman.JScript.Alert("参数错误！", -1);
        }
    }

    private void client_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
    {
        this.isBusy = false;
        string tFolderName = string.Empty;
        if (e.Error == null)
        {
            // For "...\Template\abc.zip" the substring from the last backslash is "\abc.zip".
            // Lowercasing it and removing ".zip" gives "\abc", and the trailing backslash makes
            // "\abc\".
            tFolderName = ViewState["f"].ToString().Substring(ViewState["f"].ToString().LastIndexOf("\\")).ToLower().Replace(".zip", "") + "\\";
            // The DeZip arguments are the zip path, its folder with a trailing backslash, and the
            // folder name computed above.
            string[] dir = { ViewState["f"].ToString(), ViewState["f"].ToString().Substring(0, ViewState["f"].ToString().LastIndexOf("\\")) + "\\", tFolderName };
            string Zip = dir[0];
            string contentsPath = dir[1] + Path.GetFileNameWithoutExtension(ViewState["f"].ToString()) + "\\updateTemplate.xml";
            if (Path.GetExtension(dir[0]).ToLower() == ".zip")
            {
                Comman.ZipClass zip = new Comman.ZipClass();
                try
                {
                    zip.DeZip(dir);
                }
                catch
                {
                    Comman.JScript.Alert("下载失败！", -1);
                    Response.End();
                }
                // The zip is removed only after a successful extraction. The manifest is then
                // registered, and the alert sends the browser back to the store list.
                File.Delete(Zip);
                updateTemplateDate(contentsPath);
                Comman.JScript.Alert("下载更新完成！", "TemplateStoreroom.aspx");
            }
            else
            {
                Comman.JScript.Alert("格式错误！", -1);
            }
        }
        else
        {
            Comman.JScript.Alert("下载失败！", -1);
        }
    }

    private void updateTemplateDate(string fileName)
    {
        System.IO.FileInfo fi = new System.IO.FileInfo(fileName);
        string TypeName = string.Empty;
        // If the manifest is absent, the user is told to add the template by hand through the add
        // page.
        if (fi.Exists)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(fileName);
            Comman.Template template = new Comman.Template();
            try
            {
                // Every value comes from the first row of the first table. The three language
                // fields must read "True" or "False", or bool.Parse throws.
                template.TemplateName = Comman.strValid.strfiller2(ds.Tables[0].Rows[0]["TemplateName"].ToString());
                template.TypeId = Comman.strValid.strfiller2(ds.Tables[0].Rows[0]["TypeId"].ToString());
                template.Address = Comman.strValid.strfiller2(ds.Tables[0].Rows[0]["Address"].ToString());
                template.Explain = Comman.strValid.strfiller2(ds.Tables[0].Rows[0]["Explain"].ToString());
                template.Image = Comman.strValid.strfiller2(ds.Tables[0].Rows[0]["Image"].ToString());
                template.Preview = Comman.strValid.strfiller2(ds.Tables[0].Rows[0]["Preview"].ToString());
                template.TemplateCN = bool.Parse(ds.Tables[0].Rows[0]["TemplateCN"].ToString());
                template.TemplateEN = bool.Parse(ds.Tables[0].Rows[0]["TemplateEN"].ToString());
                template.TemplateFN = bool.Parse(ds.Tables[0].Rows[0]["TemplateFN"].ToString());
                TypeName = Comman.strValid.strfiller2(ds.Tables[0].Rows[0]["ModeName"].ToString().Trim().Replace("\"", ""));
            }
            catch (Exception ex)
            {
                Response.Write(ex);
                Response.End();
            }


            using (TemplateDA da = new TemplateDA())
            {
                try
                {
                    int result = 0;
                    // The insert result is not checked; only an exception stops the page.
                    result = da.insert_T_Template(ref template);
                }
                catch (Exception ex)
                {
                    Response.Write(ex.Message);
                    Response.End();
                }
            }

            using (CommanDA da = new CommanDA())
            {
                DataSet templateType = new DataSet();
                try
                {
                    // Looks up the manifest's ModeName as a type name, with its double quotes
                    // removed. If no such type exists, it inserts one through a second CommanDA
                    // while the first is still open.
                    templateType = da.DynamicSql("select * from T_TemplateType where TypeName = '" + TypeName + "'");
                    if (templateType.Tables[0].Rows.Count == 0)
                    {
                        using (CommanDA da2 = new CommanDA())
                        {
                            da2.DynamicExecuteSql("insert into T_TemplateType(TypeName) values ('" + TypeName + "')");
                        }
                    }
                }
                catch (Exception ex)
                {
                    Response.Write(ex.Message);
                    Response.End();
                }
            }
        }
        else
        {
            Comman.JScript.Alert("更新失败！请在添加模版中手动更新！", -1);
        }
    }

    private bool isBusy;
    private WebClient client;
    #endregion
}
