using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>A visitor of the test instance that test.sh starts (CMS_URL, site root in CMS_WEB).</summary>
public class Site : IDisposable
{
    public static readonly string Url = Environment.GetEnvironmentVariable("CMS_URL") ?? "http://127.0.0.1:8180/";
    public static readonly string Root = Environment.GetEnvironmentVariable("CMS_WEB") ?? "";
    public const string AdminUser = "admin", AdminPass = "admin888";
    readonly HttpClient client;
    public string LastUrl, LastFileName;

    public Site()
    {
        var handler = new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = true };
        client = new HttpClient(handler) { BaseAddress = new Uri(Url), Timeout = TimeSpan.FromMinutes(3) };
    }

    public string Get(string path) { return Read(client.GetAsync(path).Result); }

    public string Post(string path, IDictionary<string, string> fields)
    {
        return Read(client.PostAsync(path, new FormUrlEncodedContent(fields)).Result);
    }

    /// <summary>Loads a WebForms page and posts it back with its hidden fields, the given fields and
    /// an optional event target (a LinkButton's UniqueID) or a button name.</summary>
    public string PostBack(string path, IDictionary<string, string> fields, string eventTarget = "", string eventArgument = "", string page = null)
    {
        var form = HiddenFields(page ?? Get(path));
        form["__EVENTTARGET"] = eventTarget;
        form["__EVENTARGUMENT"] = eventArgument;
        foreach (var f in fields) form[f.Key] = f.Value;
        return Post(path, form);
    }

    /// <summary>Like PostBack without an event target, but as multipart/form-data with one file.</summary>
    public string PostFile(string path, IDictionary<string, string> fields, string fileField, string fileName, byte[] data)
    {
        var form = new MultipartFormDataContent();
        var values = HiddenFields(Get(path));
        foreach (var f in fields) values[f.Key] = f.Value;
        foreach (var f in values) form.Add(new ByteArrayContent(System.Text.Encoding.UTF8.GetBytes(f.Value)), "\"" + f.Key + "\"");
        form.Add(new ByteArrayContent(data), "\"" + fileField + "\"", "\"" + fileName + "\"");
        return Read(client.PostAsync(path, form).Result);
    }

    public static Dictionary<string, string> HiddenFields(string html)
    {
        var d = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(html, "<input[^>]*type=\"hidden\"[^>]*>", RegexOptions.IgnoreCase))
        {
            var name = Regex.Match(m.Value, "name=\"([^\"]*)\"").Groups[1].Value;
            var value = Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value;
            if (name.Length > 0) d[name] = WebUtility.HtmlDecode(value);
        }
        return d;
    }

    /// <summary>Logs in on /Login.aspx as the seeded super administrator (or another user).</summary>
    public string AdminLogin(string user = AdminUser, string pass = AdminPass)
    {
        Get("Login.aspx"); // the very first request only creates Admin/valid.txt
        return PostBack("Login.aspx", new Dictionary<string, string> {
            { "txtUserID", user }, { "txtPassWord", pass }, { "ImageButton1.x", "5" }, { "ImageButton1.y", "5" } });
    }

    /// <summary>The seeded super administrator, logged in.</summary>
    public static Site Admin() { var s = new Site(); s.AdminLogin(); return s; }

    /// <summary>A name no other test uses.</summary>
    public static string Unique(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 8); }

    /// <summary>Form fields from name, value pairs.</summary>
    public static Dictionary<string, string> Fields(params string[] kv)
    {
        var d = new Dictionary<string, string>();
        for (int i = 0; i < kv.Length; i += 2) d[kv[i]] = kv[i + 1];
        return d;
    }

    /// <summary>Every field a browser would post from the page's form (text, hidden, ticked boxes,
    /// chosen options, text areas), without the submit buttons.</summary>
    public static Dictionary<string, string> Form(string html)
    {
        var d = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(html, "<input[^>]*>", RegexOptions.IgnoreCase))
        {
            string name = Attr(m.Value, "name"), type = Attr(m.Value, "type").ToLower();
            if (name.Length == 0 || type == "submit" || type == "image" || type == "button") continue;
            if ((type == "checkbox" || type == "radio") && !m.Value.Contains("checked")) continue;
            d[name] = type == "checkbox" || type == "radio" ? (Attr(m.Value, "value") == "" ? "on" : Attr(m.Value, "value")) : Attr(m.Value, "value");
        }
        foreach (Match m in Regex.Matches(html, "<select[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
        {
            var opt = Regex.Match(m.Groups[2].Value, "<option[^>]*selected[^>]*>");
            if (!opt.Success) opt = Regex.Match(m.Groups[2].Value, "<option[^>]*>");
            d[m.Groups[1].Value] = Attr(opt.Value, "value");
        }
        foreach (Match m in Regex.Matches(html, "<textarea[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
            d[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value).TrimStart('\r', '\n');
        return d;
    }

    static string Attr(string tag, string name)
    {
        return WebUtility.HtmlDecode(Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"", RegexOptions.IgnoreCase).Groups[1].Value);
    }

    /// <summary>Posts the page's form with the given fields changed and the named button pressed.</summary>
    public static string Submit(Site s, string path, Dictionary<string, string> changes, string button = "Button1")
    {
        var form = Form(s.Get(path));
        foreach (var c in changes) form[c.Key] = c.Value;
        form[button] = "x";
        return s.Post(path, form);
    }

    /// <summary>The grid row (tr) that shows the text.</summary>
    public static string Row(string html, string text)
    {
        var row = Regex.Match(html, "<tr[^>]*>(?:(?!</tr>).)*" + Regex.Escape(text) + "(?:(?!</tr>).)*</tr>", RegexOptions.Singleline).Value;
        Assert.True(row.Length > 0, text + " is not listed");
        return row;
    }

    /// <summary>The postback target of the link button whose ID ends with idEnd in the row showing text.</summary>
    public static string Target(string html, string text, string idEnd)
    {
        return Regex.Match(Row(html, text), "__doPostBack\\((?:'|&#39;)([^'&]*\\$" + idEnd + ")(?:'|&#39;)").Groups[1].Value;
    }

    /// <summary>The record ID in the row's edit link (page.aspx?ID=n).</summary>
    public static string RowId(string html, string text, string page)
    {
        return Regex.Match(Row(html, text), Regex.Escape(page) + "\\?ID=(\\d+)").Groups[1].Value;
    }

    /// <summary>Adds an administrator (password "pw" + user) in the role given (-2: none) or the first
    /// listed; returns its ID.</summary>
    public static string AddUser(Site admin, string user, string roleId = null)
    {
        var page = admin.Get("Admin/UserManage/AddUser.aspx");
        roleId = roleId ?? Regex.Match(page, "<option[^>]*value=\"(\\d+)\"").Groups[1].Value;
        var body = Submit(admin, "Admin/UserManage/AddUser.aspx", new Dictionary<string, string> {
            { "txtUserID", user }, { "txtUserName", "N" + user }, { "txtPassWord", "pw" + user }, { "ddlRole", roleId } });
        return RowId(body, user, "editUser.aspx");
    }

    static readonly Lazy<string> ValidPage = new Lazy<string>(() =>
    {
        File.WriteAllText(Path.Combine(Root, "ValidValue.aspx"), "<%@ Page Language=\"C#\" %><%= Session[\"Valid\"] %>");
        return "ValidValue.aspx";
    });

    /// <summary>Logs in on lang/Login.aspx as a member does: fetches the captcha and reads its code from
    /// the session through a page written into the test instance's copy of the site.</summary>
    public string MemberLogin(string name, string pass, string lang = "CN")
    {
        Get(lang + "/validCode.aspx");
        return Post(lang + "/Login.aspx", Fields("UserName", name, "PassWord", pass, "Valid", Get(ValidPage.Value)));
    }

    string Read(HttpResponseMessage r)
    {
        LastUrl = r.RequestMessage.RequestUri.ToString();
        LastFileName = r.Content.Headers.ContentDisposition == null ? null : r.Content.Headers.ContentDisposition.FileName;
        var body = r.Content.ReadAsStringAsync().Result;
        Assert.False((int)r.StatusCode >= 500 || body.Contains("Server Error in"), LastUrl + "\n" + body);
        return body;
    }

    public void Dispose() { client.Dispose(); }
}

/// <summary>The site's own data layer (its Bin and Web.config, so its database) in an application
/// domain rooted at the site: a column's code, which the front-end forms post.</summary>
public class SiteData : MarshalByRefObject
{
    public static readonly Lazy<SiteData> Shared = new Lazy<SiteData>(Open);

    public static SiteData Open()
    {
        var setup = new AppDomainSetup { ApplicationBase = Site.Root, PrivateBinPath = "Bin", ConfigurationFile = Path.Combine(Site.Root, "Web.config") };
        return (SiteData)AppDomain.CreateDomain("site", null, setup).CreateInstanceFromAndUnwrap(typeof(SiteData).Assembly.Location, typeof(SiteData).FullName);
    }

    public string Code(int columnID)
    {
        using (var da = new DA.CommanDA()) return da.DynamicSql("T_SysMenu", "Code", "ID", columnID.ToString());
    }
}
