/*
 * Requests the front pages as a visitor in each language and checks that the template engine
 * filled them: no placeholder markers are left, and menus, home news, numbered and paged lists and
 * per-row item repeats come out as the seeded data gives. Filled is the common check, and First
 * follows list items to their detail pages.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The default template filled by BLL.UIBLL / TemplateReplace, read over HTTP from the front pages
/// (UIBLL needs the request's session), on the seeded database.</summary>
public class TemplateTests
{
    /// <summary>
    /// Page paths with seeded column codes; each test puts a language folder in front of them.
    /// </summary>
    static readonly string[] Pages = { "Default.aspx", "Info.aspx?Code=0001", "List.aspx?Code=0002", "NewsSelect.aspx?KeyWord=a",
        "PicList.aspx?Code=0004", "ProductList.aspx?Code=0003", "selectProduct.aspx?KeyWord=", "Download.aspx?Code=0005",
        "LinkList.aspx?Code=0009", "gBook.aspx?Code=0007", "Feedback.aspx?Code=0008", "QA.aspx?Code=0006", "Member.aspx",
        "OrderComplete.aspx?OrderID=1", "OrderList.aspx?orderID=1" };

    static void Filled(string html)
    {
        // Leftover "{{" or "<!--!" markers mean a placeholder or block was not replaced.
        Assert.DoesNotContain("{{", html);
        Assert.DoesNotContain("<!--!", html);
    }

    /// <summary>The first link of the page's list items of the given kind, e.g. "ListInfo.aspx?ID=1&amp;Code=0002".</summary>
    static string First(string html, string page)
    {
        // Returns an empty string when no list link of that kind is found, which the caller
        // asserts against.
        return Regex.Match(html, "href=\"(" + Regex.Escape(page) + "\\?ID=\\d+&Code=\\d+)\"").Groups[1].Value;
    }

    [Theory]
    [InlineData("CN", "新闻中心", "会员中心", "<h3>最新资讯</h3>", ">公司网站开通<")]
    [InlineData("EN", "News", "Members", "<h3>Latest news</h3>", ">Our web site is open<")]
    [InlineData("FN", "新聞中心", "會員中心", "<h3>最新資訊</h3>", ">公司網站開通<")]
    public void EveryPageIsFilledInItsLanguage(string lang, string menu, string text, string homeTitle, string homeNews)
    {
        // A single Site keeps one cookie session, so the bag filled below is the one order.aspx
        // reads.
        var s = new Site();
        var home = s.Get(lang + "/Default.aspx");
        Assert.Contains(homeTitle, home);
        Assert.Contains(homeNews, home);
        foreach (var page in Pages)
        {
            var html = s.Get(lang + "/" + page);
            Filled(html);
            Assert.Contains(">" + menu + "</a>", html);
            Assert.Contains(text, html);
        }
        foreach (var list in new[] { "List.aspx?Code=0002", "ProductList.aspx?Code=0003", "PicList.aspx?Code=0004", "Download.aspx?Code=0005" })
        {
            var html = s.Get(lang + "/" + list);
            // Takes the detail page name from the list's first *Info link: for List.aspx this is
            // "ListInfo", so First looks for ListInfo.aspx?ID=n&Code=m.
            var detail = First(html, Regex.Match(html, "href=\"(\\w+Info)\\.aspx\\?ID=").Groups[1].Value + ".aspx");
            Assert.NotEqual("", detail);
            Filled(s.Get(lang + "/" + detail));
        }
        var vote = Regex.Match(s.Get(lang + "/Default.aspx"), "href=\"(VoteReturn.aspx\\?ID=\\d+)\"").Groups[1].Value;
        Filled(s.Get(lang + "/" + vote));
        // Turns the first product link into BuyBag.aspx with the same query, which puts that
        // product in the session's bag before the order page is read.
        s.Get(lang + "/" + First(s.Get(lang + "/ProductList.aspx?Code=0003"), "ProductInfo.aspx").Replace("ProductInfo", "BuyBag"));
        Filled(s.Get(lang + "/order.aspx"));
    }

    [Fact]
    public void HomeFillsTheMainMenuAndColumnNewsOnce()
    {
        var html = new Site().Get("CN/Default.aspx");
        // "." stops at a newline, so only the rest of the menu line from the home link is checked.
        var menu = Regex.Match(html, "<a href=\"Default.aspx\">首页</a>.*").Value;
        Assert.Contains("<a href=\"Info.aspx?Code=0001\" target=\"_self\">公司简介</a>", menu);
        Assert.Contains("<a href=\"List.aspx?Code=0002\" target=\"_self\">新闻中心</a>", menu);
        Assert.DoesNotContain("在线反馈", menu);
        // The news column's heading link appears exactly once on the home page.
        Assert.Single(Regex.Matches(html, "<b><a href=\"List.aspx\\?Code=0002\"").Cast<Match>());
    }

    [Fact]
    public void NewsListIsNumberedAndPaged()
    {
        var html = new Site().Get("CN/List.aspx?Code=0002");
        Assert.Contains("<tr><td>1</td>", html);
        Assert.Contains("<tr><td>2</td>", html);
        Assert.Contains("每页10条 第1/", html);
        Assert.DoesNotContain(">Flash</a>", html);
        // Page 9 is past the end of the list, so no first row is shown.
        Assert.DoesNotContain("<tr><td>1</td>", new Site().Get("CN/List.aspx?Code=0002&currentPage=9"));
    }

    [Fact]
    public void RowParametersRepeatItemsPerRow()
    {
        var products = new Site().Get("CN/ProductList.aspx?Code=0003");
        // All products fit in one table row holding two product links, which means two items are
        // repeated per row.
        var rows = Regex.Matches(products, "<tr>(.*?)</tr>").Cast<Match>().Where(m => m.Value.Contains("ProductInfo.aspx")).ToList();
        Assert.Single(rows);
        Assert.Equal(2, Regex.Matches(rows[0].Value, "href=\"ProductInfo.aspx").Count);
        var links = new Site().Get("CN/LinkList.aspx?Code=0009");
        var linkRows = Regex.Matches(links, "<tr>(.*?)</tr>").Cast<Match>().Where(m => m.Value.StartsWith("<tr><td><a ")).ToList();
        Assert.Equal(2, linkRows.Count);
        // Links are laid out one per row.
        Assert.All(linkRows, r => Assert.Single(Regex.Matches(r.Value, "<a ").Cast<Match>()));
    }

    [Fact]
    public void VisitorSeesTheLoginBlockAndTheBagAsksForLogin()
    {
        var s = new Site();
        var home = s.Get("CN/Default.aspx");
        Assert.Contains("<form action=\"Login.aspx\" method=\"post\">", home);
        Assert.DoesNotContain("loginout.aspx", home);
        // An anonymous visitor can still put product 1 in the bag; Buy.aspx then asks for a login
        // while keeping the product ID in its form.
        s.Get("CN/BuyBag.aspx?ID=1");
        var bag = s.Get("CN/Buy.aspx");
        Assert.Contains("alert('请先登录！')", bag);
        Assert.Contains("name=\"ProductID\" value=\"1\"", bag);
        Filled(bag);
    }
}
