using System;
using System.Collections.Generic;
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
    public string LastUrl;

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

    string Read(HttpResponseMessage r)
    {
        LastUrl = r.RequestMessage.RequestUri.ToString();
        var body = r.Content.ReadAsStringAsync().Result;
        Assert.False((int)r.StatusCode >= 500 || body.Contains("Server Error in"), LastUrl + "\n" + body);
        return body;
    }

    public void Dispose() { client.Dispose(); }
}
