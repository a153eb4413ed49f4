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
/// domain rooted at the site: the member check the front end makes, what only the front end writes,
/// the calls the member pages make behind the captcha, and switches the tests set.</summary>
public class SiteData : MarshalByRefObject
{
    public static readonly Lazy<SiteData> Shared = new Lazy<SiteData>(Open);

    public static SiteData Open()
    {
        var setup = new AppDomainSetup { ApplicationBase = Site.Root, PrivateBinPath = "Bin", ConfigurationFile = Path.Combine(Site.Root, "Web.config") };
        return (SiteData)AppDomain.CreateDomain("site", null, setup).CreateInstanceFromAndUnwrap(typeof(SiteData).Assembly.Location, typeof(SiteData).FullName);
    }

    /// <summary>The front end's Login.aspx check: 0 = right, 1 = unknown or locked, 2 = wrong password.</summary>
    public int MemberLogin(string name, string pass)
    {
        using (var da = new DA.CommanDA()) return da.memberLogin(name, Comman.strValid.ToMD5(name + pass));
    }

    public string Code(int columnID)
    {
        using (var da = new DA.CommanDA()) return da.DynamicSql("T_SysMenu", "Code", "ID", columnID.ToString());
    }

    /// <summary>An order of two of a product, as the front end's order page writes it; returns its ID.</summary>
    public int AddOrder(string name, string number, int productID)
    {
        using (var da = new DA.OrderDA())
        {
            int id = da.intsert_Order(name, "addr", "123", "b@example.com", number, 25m, 0)[1];
            da.intsert_Product(id, 2, productID);
            return id;
        }
    }

    /// <summary>eidtMemberC.aspx's update; returns the stored real name as eidtMember shows it.</summary>
    public string EditProfile(string name, string realName)
    {
        using (var da = new DA.CommanDA())
        {
            da.DynamicExecuteSql("update T_Member set Sex=1,RealName='" + realName + "' where UserName='" + name + "'");
            return da.DynamicSql("T_Member", "RealName", "UserName", "'" + name + "'");
        }
    }

    /// <summary>editPassC.aspx: the old password is checked against the stored hash before the new one is stored.</summary>
    public bool ChangePass(string name, string oldPass, string newPass)
    {
        using (var da = new DA.CommanDA())
        {
            if (Comman.strValid.ToMD5(name + oldPass) != da.DynamicSql("T_Member", "Pass", "UserName", "'" + name + "'")) return false;
            da.DynamicExecuteSql("update T_Member set Pass = '" + Comman.strValid.ToMD5(name + newPass) + "' where UserName='" + name + "'");
            return true;
        }
    }

    /// <summary>Turns the members-only switch on and adds a hidden CN info column marked encrypted; returns its code.</summary>
    public string MembersOnlyColumn()
    {
        string code = "0001" + new Random().Next(5000, 9000); // a hidden child of the seeded info column
        using (var da = new DA.CommanDA())
        {
            da.DynamicExecuteSql("insert into T_SysMenu (Code, MenuTitle, PageType, LanguageID, MenuType, IsHidden, IsEncrypt) values ('" + code + "', 'members', 0, 0, 1, true, true)");
        }
        MembersOnly(true);
        return code;
    }

    public void DeleteColumn(string code)
    {
        using (var da = new DA.CommanDA()) da.DynamicExecuteSql("update T_SysMenu set IsDelete = true where Code = '" + code + "'");
    }

    public void MembersOnly(bool on)
    {
        using (var da = new DA.CommanDA()) da.DynamicExecuteSql("update T_Config set Member = " + (on ? "true" : "false"));
    }
}
