/*
 * Exercises the public pages as a visitor would, with a fresh Site per test and mostly through the
 * CN pages; EN and FN each get a page or two. Tests read titles, links, counters and LastUrl from
 * the responses. The bag, member and order tests keep one session across all their steps, so the
 * bag and the login carry from one step to the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;
using static Site;

/// <summary>The public front end as a new visitor and a member use it (CN over HTTP; EN and FN
/// through their own templates).</summary>
public class FrontEndTests
{
    /// <summary>
    /// Returns the first capture of the pattern as an int. With no match the group is empty and
    /// int.Parse throws, so a missing counter fails the test rather than reading as zero.
    /// </summary>
    static int Num(string html, string pattern) { return int.Parse(Regex.Match(html, pattern).Groups[1].Value); }

    [Fact]
    public void Root_SendsVisitorToDefaultLanguageHome()
    {
        var s = new Site();
        Assert.Contains("<title>首页 - 示例有限公司", s.Get("Default.aspx"));
        Assert.EndsWith("/CN/Default.aspx", s.LastUrl);
    }

    [Fact]
    public void EnglishOrderList_RendersEnglishTemplate()
    {
        var s = new Site();
        s.Get("EN/BuyBag.aspx?ID=3");
        var ok = s.Post("EN/OrderOK.aspx", Fields("RealName", "Ann", "Address", "1 Road", "Tel", "123", "Email", "a@example.com"));
        // The order number comes from the OrderID=OR… link that OrderOK returns.
        var html = s.Get("EN/OrderList.aspx?orderID=" + Regex.Match(ok, "OrderID=(OR\\d+)").Groups[1].Value);
        Assert.Contains("<title>Order details - Example Company Ltd.", html);
        Assert.Contains("<tr><td>Sample product one</td><td>100.00</td><td>1</td>", html);
    }

    [Fact]
    public void InfoAndJoin_ShowTheColumnText()
    {
        var s = new Site();
        Assert.Contains("示例有限公司成立于2008年", s.Get("CN/Info.aspx?Code=0001"));
        Assert.Contains("示例有限公司成立于2008年", s.Get("CN/Join.aspx?Code=0001"));
    }

    [Fact]
    public void News_ListDetailCountsViews()
    {
        var s = new Site();
        Assert.Contains("ListInfo.aspx?ID=1&Code=0002", s.Get("CN/List.aspx?Code=0002"));
        int before = Num(s.Get("CN/ListInfo.aspx?ID=1&Code=0002"), "浏览: (\\d+)");
        // A second visit to the same item must show a higher view count than the first.
        Assert.True(Num(s.Get("CN/ListInfo.aspx?ID=1&Code=0002"), "浏览: (\\d+)") > before);
    }

    [Fact]
    public void News_KeywordSearch()
    {
        // The Chinese keyword is URL-encoded. The result must hold one news title and leave out
        // the other.
        var html = new Site().Get("CN/NewsSelect.aspx?KeyWord=" + WebUtility.UrlEncode("产品"));
        Assert.Contains(">新产品发布<", html);
        Assert.DoesNotContain(">公司网站开通<", html);
    }

    [Fact]
    public void Products_ListDetailAndSearch()
    {
        var s = new Site();
        Assert.Contains("ProductInfo.aspx?ID=2&Code=0003", s.Get("CN/ProductList.aspx?Code=0003"));
        Assert.Contains("<title>示例产品一", s.Get("CN/ProductInfo.aspx?ID=1&Code=0003"));
        var found = s.Get("CN/selectProduct.aspx?KeyWord=" + WebUtility.UrlEncode("产品二"));
        Assert.Contains("示例产品二", found);
        Assert.DoesNotContain("示例产品一", found);
    }

    [Fact]
    public void Pictures_ListAndDetail()
    {
        var s = new Site();
        Assert.Contains("PicInfo.aspx?ID=1&Code=0004", s.Get("CN/PicList.aspx?Code=0004"));
        Assert.Contains("<title>公司大楼", s.Get("CN/PicInfo.aspx?ID=1&Code=0004"));
    }

    [Fact]
    public void Downloads_ListDetailAndFile()
    {
        var s = new Site();
        Assert.Contains("DownloadInfo.aspx?ID=1&Code=0005", s.Get("CN/Download.aspx?Code=0005"));
        // The link on the detail page is HTML-encoded, so &amp; is turned back into & before a
        // plain WebClient fetches the file. The header must name small_img.jpg as an attachment,
        // and the bytes must equal the template file.
        var link = Regex.Match(s.Get("CN/DownloadInfo.aspx?ID=1&Code=0005"), "LoadDownFile\\.aspx\\?fn=[^\"']*").Value.Replace("&amp;", "&");
        var client = new WebClient();
        byte[] file = client.DownloadData(Site.Url + "CN/" + link);
        Assert.Equal("attachment;filename=small_img.jpg", client.ResponseHeaders["content-disposition"]);
        Assert.Equal(File.ReadAllBytes(Path.Combine(Site.Root, "Template/default/small_img.jpg")), file);
    }

    [Fact]
    public void LinksAndQA_Listed()
    {
        var s = new Site();
        Assert.Contains("http://www.example.org", s.Get("CN/LinkList.aspx?Code=0009"));
        Assert.Contains("如何订购产品？", s.Get("CN/QA.aspx?Code=0006"));
    }

    [Fact]
    public void Vote_CountsInResult()
    {
        var s = new Site();
        const string row = "<td>一般</td><td>(\\d+)</td>";
        int before = Num(s.Get("CN/VoteReturn.aspx?ID=1"), row);
        // Posting voteso "2" must raise the count in that answer's row by exactly one, for example
        // from 5 to 6.
        Assert.Contains("感谢您的参与", s.Post("CN/VoteOK.aspx", Fields("voteso", "2")));
        Assert.Equal(before + 1, Num(s.Get("CN/VoteReturn.aspx?ID=1"), row));
    }

    [Fact]
    public void PopUpAd_ShowsPictureWithLink()
    {
        // The url parameter joins a picture and a link with "|". The page must wrap the picture in
        // that link, and FN must build the same link.
        var html = new Site().Get("CN/pop.aspx?url=" + WebUtility.UrlEncode("ad.gif|http://ad.example.com/"));
        Assert.Contains("<a href='http://ad.example.com/' target='_blank'><img src='ad.gif'", html);
        Assert.Contains("<a href='http://ad.example.com/'", new Site().Get("FN/pop.aspx?url=" + WebUtility.UrlEncode("ad.gif|http://ad.example.com/")));
    }

    [Fact]
    public void Register_NewNameOnceOnly()
    {
        string name = Unique("m");
        var s = new Site();
        Assert.Contains("注册成功", s.Post("CN/register.aspx", Fields("UserName", name, "PassWord", "abc123", "RealName", "张三")));
        Assert.Contains("用户名已存在", s.Post("CN/register.aspx", Fields("UserName", name, "PassWord", "abc123")));
    }

    [Fact]
    public void Login_CaptchaImageAndWrongCodeRefused()
    {
        byte[] image = new WebClient().DownloadData(Site.Url + "CN/validCode.aspx");
        Assert.Equal(new byte[] { 0xFF, 0xD8 }, new[] { image[0], image[1] }); // a JPEG
        var s = new Site();
        Assert.Contains("验证码错误", s.Post("CN/Login.aspx", Fields("UserName", "nobody", "PassWord", "abc123", "Valid", "0000")));
    }

    [Fact]
    public void MemberPages_NeedLogin()
    {
        var s = new Site();
        Assert.Contains("name=\"Valid\"", s.Get("CN/Member.aspx"));
        Assert.Contains("请先登录", s.Get("CN/eidtMember.aspx"));
        Assert.Contains("请先登陆", s.Get("CN/editPass.aspx"));
        // Without a login, each member page refuses in its own way: a login form, a prompt, or an
        // empty body for the order list. Logging out works even with no one logged in.
        Assert.Equal("", s.Get("CN/UserOrderList.aspx"));
        Assert.Contains("成功登出", s.Get("CN/loginout.aspx"));
    }

    [Fact]
    public void Member_LogsInEditsProfileChangesPasswordSeesOwnOrdersAndLogsOut()
    {
        string name = Unique("m");
        var s = new Site();
        s.Post("CN/register.aspx", Fields("UserName", name, "PassWord", "abc123", "RealName", "张三"));
        Assert.Contains("密码错误", s.MemberLogin(name, "wrong1"));
        s.MemberLogin(name, "abc123");
        Assert.EndsWith("/CN/Default.aspx", s.LastUrl);
        Assert.Contains("更新成功", s.Post("CN/eidtMemberC.aspx", Fields("Sex", "1", "RealName", "李四")));
        Assert.Contains("name=\"RealName\" value=\"李四\"", s.Get("CN/eidtMember.aspx"));
        // The change checks the old password first. Afterwards the old password fails at login and
        // the new one reaches CN/Default.aspx.
        Assert.Contains("旧密码错误", s.Post("CN/editPassC.aspx", Fields("oldPass", "wrong1", "newPass", "new123", "rePass", "new123")));
        Assert.Contains("修改成功", s.Post("CN/editPassC.aspx", Fields("oldPass", "abc123", "newPass", "new123", "rePass", "new123")));
        Assert.Contains("密码错误", s.MemberLogin(name, "abc123"));
        s.MemberLogin(name, "new123");
        Assert.EndsWith("/CN/Default.aspx", s.LastUrl);
        s.Get("CN/BuyBag.aspx?ID=1");
        var no = Regex.Match(s.Post("CN/OrderOK.aspx", Fields("RealName", "李四", "Address", "路1号", "Tel", "123", "Email", "m@example.com")), "OrderID=(OR\\d+)").Groups[1].Value;
        // The member's own order list must show the new order, and it must be empty again after
        // logout.
        Assert.Contains("orderID=" + no + "\"", s.Get("CN/UserOrderList.aspx"));
        Assert.Contains("成功登出", s.Get("CN/loginout.aspx"));
        Assert.Equal("", s.Get("CN/UserOrderList.aspx"));
    }

    [Fact]
    public void Shopping_BagOrderConfirmationAndOrderList()
    {
        var s = new Site();
        s.Get("CN/BuyBag.aspx?ID=1");
        // Adding product 1 twice must give one line with quantity 2.
        s.Get("CN/BuyBag.aspx?ID=1");
        s.Get("CN/BuyBag.aspx?ID=2");
        Assert.Contains("name=\"ProductID\" value=\"1\" /><input type=\"text\" name=\"num\" value=\"2\"", s.Get("CN/Buy.aspx"));
        s.Post("CN/EditBuybag.aspx", Fields("ProductID", "2", "num", "3"));
        // A quantity that is not a number is refused, so product 2 keeps the 3 set just before.
        Assert.Contains("更新失败", s.Post("CN/EditBuybag.aspx", Fields("ProductID", "2", "num", "three")));
        s.Get("CN/delBag.aspx?ID=1");
        var bag = s.Get("CN/Buy.aspx");
        Assert.Contains("name=\"ProductID\" value=\"2\" /><input type=\"text\" name=\"num\" value=\"3\"", bag);
        Assert.DoesNotContain("示例产品一", bag);
        Assert.Contains("action=\"OrderOK.aspx\"", s.Get("CN/order.aspx"));
        var ok = s.Post("CN/OrderOK.aspx", Fields("RealName", "王五", "Address", "路1号", "Tel", "123", "Email", "w@example.com"));
        string no = Regex.Match(ok, "OrderComplete\\.aspx\\?OrderID=(OR\\d+)").Groups[1].Value;
        Assert.Contains("提交订单失败", s.Post("CN/OrderOK.aspx", Fields("RealName", "王五", "Address", "路1号", "Tel", "123", "Email", "w@example.com")));
        Assert.Contains("OrderList.aspx?orderID=" + no, s.Get("CN/OrderComplete.aspx?OrderID=" + no));
        var list = s.Get("CN/OrderList.aspx?orderID=" + no);
        // The line shows price, quantity and total: 250.50 × 3 = 751.50.
        Assert.Contains("<tr><td>示例产品二</td><td>250.50</td><td>3</td><td>751.50</td></tr>", list);
        Assert.Contains("王五", list);
    }
}
