/*
 * Drives the back-office template and file-manager pages over HTTP as the seeded administrator,
 * using the Site helpers to load a page, find a control's generated name by regex and post it
 * back. Setup is done straight on disk under Site.Root (template folders, copied templates), and
 * results are checked both in the returned HTML and on disk. Using a template changes which
 * template the whole site shows, so the class sits in a collection that runs without parallelism,
 * and the test that switches templates puts "default" back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;
using static Site;

/// <summary>Back office III over HTTP: templates (add, use, the template store) and the file manager
/// (upload, list, download, delete), each job done as an administrator would on the running site.
/// Using a template clears the language's template before it sets the new one, so the front pages
/// find none for a moment: these run alone, after the parallel tests.</summary>
[CollectionDefinition("Template switch", DisableParallelization = true)]
public class TemplateSwitchCollection { }

[Collection("Template switch")]
public class TemplateFileTests
{
    /// <summary>
    /// Template list that Use reads and most assertions check; it shows each template as "name
    /// (address)".
    /// </summary>
    const string List = "Admin/TemplateManage/TemplateList.aspx?TypeId=0";

    /// <summary>
    /// Absolute disk path of the image upload folder; the file-manager pages take it as dirValue,
    /// and the tests look for results there.
    /// </summary>
    static string UploadDir { get { return Path.Combine(Site.Root, "UploadFile", "image"); } }

    /// <summary>
    /// Recursive copy of files and subfolders; File.Copy throws if a target file exists, so callers
    /// copy into a freshly named folder.
    /// </summary>
    static void Copy(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (var f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
        foreach (var d in Directory.GetDirectories(from)) Copy(d, Path.Combine(to, Path.GetFileName(d)));
    }

    /// <summary>Presses a button ("use" for the admin's current language, CN after login) on the listed template.</summary>
    static string Use(Site s, string address, string button = "btnUse", string value = "使用")
    {
        var list = s.Get(List);
        // Finds the "(address)" text, then lazily the first later input whose name ends with the
        // button suffix, so the match is the button in that template's own row.
        var name = Regex.Match(list, "\\(" + Regex.Escape(address) + "\\)[\\s\\S]*?name=\"([^\"]*" + button + ")\"").Groups[1].Value;
        Assert.NotEqual("", name);
        // The delete control is posted as an image button (name.x/name.y click coordinates); the
        // others are posted as name=value. Passing the list already fetched keeps the posted
        // hidden fields in step with the page the name came from.
        return s.PostBack(List, button == "btnDelete" ? Fields(name + ".x", "5", name + ".y", "5") : Fields(name, value), page: list);
    }

    /// <summary>Adds a template named and placed in a new folder of that name (or the given folder).</summary>
    static string AddTemplate(Site s, string name, string folder = null)
    {
        // With no folder given, creates Template/<name> and uses the name as the address; a given
        // folder such as "nosuch" is not created, so the page must refuse it.
        if (folder == null) Directory.CreateDirectory(Path.Combine(Site.Root, "Template", folder = name));
        return s.PostBack("Admin/TemplateManage/addTemplate.aspx", Fields("txtTemplateName", name, "txtAddress", folder, "txtExplain", "test", "btnSubmit", "提交"));
    }

    [Fact]
    public void TemplateFolderMustExist_OnAddAndEdit()
    {
        var s = Admin();
        var name = Unique("t");
        Assert.Contains("目录不存在", AddTemplate(s, name, "nosuch"));
        // The refused add must not leave a row behind.
        Assert.DoesNotContain(name, s.Get(List));
        AddTemplate(s, name);
        // The edit button redirects to the edit page, so LastUrl holds that page's address with
        // its id.
        var edit = Use(s, name, "btnEdit", "修改");
        Assert.Contains("editTemplate.aspx?id=", s.LastUrl);
        // Strips the base URL to get a path relative to the client's BaseAddress.
        var path = s.LastUrl.Substring(Site.Url.Length);
        Assert.Contains("目录不存在", s.PostBack(path, Fields("txtTemplateName", name, "txtAddress", "nosuch", "txtExplain", "", "btnSubmit", "提交"), page: edit));
        // The refused edit keeps the old name and address.
        Assert.Contains(name + " (" + name + ")", s.Get(List));
        s.PostBack(path, Fields("txtTemplateName", name + "e", "txtAddress", name, "txtExplain", "", "btnSubmit", "提交"), page: edit);
        Assert.Contains(name + "e (" + name + ")", s.Get(List));
    }

    [Fact]
    public void TemplateInUseIsNotDeletedNorItsHomeBlocks_AnUnusedOneIs()
    {
        var s = Admin();
        // Counts the home blocks first, so the refused delete of the template in use can be shown
        // to leave them all.
        int blocks = Regex.Matches(s.Get("Admin/HomeManage/Homelist.aspx"), "EditHome.aspx\\?ID=").Count;
        Assert.Contains("该模版正被使用", Use(s, "default", "btnDelete"));
        Assert.Contains("(default)", s.Get(List));
        Assert.Equal(blocks, Regex.Matches(s.Get("Admin/HomeManage/Homelist.aspx"), "EditHome.aspx\\?ID=").Count);
        var name = Unique("t");
        AddTemplate(s, name);
        // An unused template disappears from the list in the postback response.
        Assert.DoesNotContain("(" + name + ")", Use(s, name, "btnDelete"));
    }

    [Fact]
    public void AddedTemplateInUseChangesTheChineseHome()
    {
        var s = Admin();
        var name = Unique("t");
        Copy(Path.Combine(Site.Root, "Template", "default"), Path.Combine(Site.Root, "Template", name));
        var index = Path.Combine(Site.Root, "Template", name, "CN", "index.htm");
        // Marks the copy's CN home page with the unique name before </body>, so the name shows on
        // the front page only while this template is in use.
        File.WriteAllText(index, File.ReadAllText(index).Replace("</body>", name + "</body>"));
        var body = s.PostBack("Admin/TemplateManage/addTemplate.aspx", new Dictionary<string, string> {
            { "txtTemplateName", name }, { "txtAddress", name }, { "txtExplain", "test" }, { "btnSubmit", "提交" } });
        Assert.Contains("(" + name + ")", body);
        try
        {
            Use(s, name);
            // A fresh Site has no login cookie, so this is what a visitor sees.
            Assert.Contains(name, new Site().Get("CN/Default.aspx"));
        }
        finally { Use(s, "default"); }
        // Once default is back, the marker must be gone.
        Assert.DoesNotContain(name, new Site().Get("CN/Default.aspx"));
    }

    [Fact]
    public void StoreTemplateDownloadsUnzipsAndIsListed()
    {
        var s = Admin();
        var store = s.Get("Admin/TemplateManage/TemplateStoreroom.aspx");
        Assert.Contains("已安装", store); // the seeded default template
        // WebClient has no base address, so the preview's src must be an absolute URL for the
        // download to work.
        Assert.NotEmpty(new WebClient().DownloadData(Regex.Match(store, "src=\"([^\"]*simple.jpg)\"").Groups[1].Value));
        Assert.Contains("src='../../Template/default/small_img.jpg'", s.Get(List));
        // HtmlDecode turns &amp; in the href back into & before the link is requested.
        var link = WebUtility.HtmlDecode(Regex.Match(store, "href=\"(DownTemplate.aspx\\?path=[^\"]*simple.zip)\"").Groups[1].Value);
        Assert.Contains("下载更新完成", s.Get("Admin/TemplateManage/" + link));
        // The zip's contents, including its updateTemplate.xml, must land in Template/simple.
        Assert.True(File.Exists(Path.Combine(Site.Root, "Template", "simple", "updateTemplate.xml")));
        Assert.Contains("(simple)", s.Get(List));
        Assert.DoesNotContain("simple.zip", s.Get("Admin/TemplateManage/TemplateStoreroom.aspx"));
    }

    [Fact]
    public void UploadedFileIsListedDownloadedAndDeleted()
    {
        var s = Admin();
        var name = Unique("f") + ".txt";
        var query = "?dirValue=" + WebUtility.UrlEncode(UploadDir);
        // Posts the upload button and the rename choice along with the page's hidden fields.
        s.PostFile("UploadFile/top.aspx" + query, new Dictionary<string, string> { { "Button2", "上传" }, { "rename", "RadioButton2" } },
            "FileUpload1", name, Encoding.UTF8.GetBytes("hello " + name));
        var list = s.Get("UploadFile/FileManage.aspx" + query);
        var link = WebUtility.HtmlDecode(Regex.Match(list, "href=\"(DownLoad.aspx\\?fn=[^\"]*" + Regex.Escape(name) + ")\"").Groups[1].Value);
        Assert.Equal("hello " + name, s.Get("UploadFile/" + link));
        // The download must also name the file in its Content-Disposition header.
        Assert.Equal(name, s.LastFileName);
        // Lazily takes the first delete postback after the file name, that is, the one in the
        // file's own row.
        var target = Regex.Match(list, Regex.Escape(name) + "[\\s\\S]*?__doPostBack\\((?:'|&#39;)([^'&]*delBtn)").Groups[1].Value;
        // No extra fields: the event target alone runs the delete.
        Assert.DoesNotContain(name, s.PostBack("UploadFile/FileManage.aspx" + query, new Dictionary<string, string>(), target, page: list));
        Assert.False(File.Exists(Path.Combine(UploadDir, name)));
    }

    [Fact]
    public void NewFolderIsMade_AnEmptyNameRefused()
    {
        var s = Admin();
        var name = Unique("d");
        var path = "UploadFile/top.aspx?dirValue=" + WebUtility.UrlEncode(UploadDir);
        // An empty folder name is refused with the page's message.
        Assert.Contains("请填写文件名", Submit(s, path, Fields("txtDirName", "")));
        // A valid name sends the browser back to the file list.
        Assert.Contains("FileManage.aspx?dirValue=", Submit(s, path, Fields("txtDirName", name)));
        Assert.True(Directory.Exists(Path.Combine(UploadDir, name)));
    }

    [Fact]
    public void PickerUploadsAPictureAndOffersItToTheForm()
    {
        var s = Admin();
        const string path = "UploadFile/select.aspx?FormName=form1&id=txtPicURL&View=1&objView=pic";
        // Lists the GIFs before uploading; the file may be renamed on upload, so the new one is
        // found as the only GIF not there before.
        var before = Directory.GetFiles(UploadDir, "*.gif");
        // Sends whichever folder option the page has selected.
        var body = s.PostFile(path, Fields("DropDownList1", Form(s.Get(path))["DropDownList1"], "Button1", "上传"),
            "FileUpload1", "pick.gif", Encoding.ASCII.GetBytes("GIF89a"));
        Assert.Contains("上传成功", body);
        var added = Path.GetFileName(Directory.GetFiles(UploadDir, "*.gif").Except(before).Single());
        // Single quotes are HTML-encoded in the body, so they are turned back before looking for
        // the opener script call with the saved path.
        Assert.Contains("window.opener.setPath('form1','txtPicURL','~/UploadFile/image/" + added + "','1','pic')", body.Replace("&#39;", "'"));
    }

    [Fact]
    public void FolderOutsideUploadFileIsRefused()
    {
        // The ".." climbs out of UploadFile into App_Data, so the listing must be refused.
        var outside = Path.Combine(Site.Root, "UploadFile", "..", "App_Data");
        Assert.Contains("路径错误!", Admin().Get("UploadFile/FileManage.aspx?dirValue=" + WebUtility.UrlEncode(outside)));
    }

    [Fact]
    public void FileOutsideTheSiteIsNotDownloaded()
    {
        var outside = typeof(TemplateFileTests).Assembly.Location;
        // The test assembly lies outside the site, so its download must return an empty body.
        Assert.Equal("", Admin().Get("UploadFile/DownLoad.aspx?fn=" + WebUtility.UrlEncode(outside)));
    }
}
