using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>Requests every .aspx that has markup under the test site root, logged in as the seeded
/// administrator, so a page that does not compile or ends in a server error fails here.</summary>
public class SmokeTests
{
    // Query strings for pages that need other values than the default (path as listed, e.g. "Admin/PageType/Info.aspx").
    static readonly Dictionary<string, string> Query = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
    {
        { "Admin/TemplateManage/TemplateList.aspx", "?TypeId=1" },
        { "CN/LoadDownFile.aspx", "?ID=1&fn=../Template/default/small_img.jpg" },
        { "EN/LoadDownFile.aspx", "?ID=1&fn=../Template/default/small_img.jpg" },
        { "FN/LoadDownFile.aspx", "?ID=1&fn=../Template/default/small_img.jpg" },
    };
    // Action pages that read a posted form: these fields (query-string syntax) are posted instead.
    static readonly Dictionary<string, string> Form = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
    {
        { "CN/register.aspx", "UserName=smokecn&PassWord=smoke1" },
        { "CN/OrderOK.aspx", "RealName=smoke&Address=a&Tel=1&Email=s@example.com" },
        { "EN/register.aspx", "UserName=smokeen&PassWord=smoke1" },
        { "EN/OrderOK.aspx", "RealName=smoke&Address=a&Tel=1&Email=s@example.com" },
        { "FN/register.aspx", "UserName=smokefn&PassWord=smoke1" },
        { "FN/OrderOK.aspx", "RealName=smoke&Address=a&Tel=1&Email=s@example.com" },
    };
    const string DefaultQuery = "?ID=1&cateID=1&Code=0001";

    static readonly Lazy<Site> Admin = new Lazy<Site>(Site.Admin);

    public static IEnumerable<object[]> Pages()
    {
        return Directory.GetFiles(Site.Root, "*.aspx", SearchOption.AllDirectories)
            .Select(f => f.Substring(Site.Root.Length).Replace('\\', '/').TrimStart('/'))
            .OrderBy(p => p, StringComparer.Ordinal)
            .Select(p => new object[] { p });
    }

    [Theory]
    [MemberData(nameof(Pages))]
    public void PageRuns(string page)
    {
        string query, form;
        if (Form.TryGetValue(page, out form))
        {
            var fields = System.Web.HttpUtility.ParseQueryString(form);
            Admin.Value.Post(page, fields.AllKeys.ToDictionary(k => k, k => fields[k]));
        }
        else Admin.Value.Get(page + (Query.TryGetValue(page, out query) ? query : DefaultQuery));
    }
}
