/*
 * Drives the site's back office and front end over HTTP and checks that site columns, home blocks,
 * the items inside a column, guestbook and feedback messages, members and orders can be added,
 * listed, reordered, edited and deleted. Each test signs in through Admin, makes its own column
 * with AddColumn and works on the returned HTML as plain strings. It finds rows, IDs and click
 * targets with the regex helpers Row, Name, Id, Target and Pager. A click is replayed through
 * PostBack together with the page it came from. Order on a page is checked with Before.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static Site;

/// <summary>Back office II over HTTP: site columns, home blocks, column content, members, orders.
/// Each test makes its own site column (unique title) so none depends on another.</summary>
[Collection("Site columns")] // both add columns through SysMenu, which gives each the next free code: never side by side
public class BackOfficeIITests
{
    /// <summary>
    /// Menu pages manage the columns themselves. Pt pages manage the items of one column, which
    /// they take as the cateID query value.
    /// </summary>
    const string Menu = "Admin/MenuManage/", Pt = "Admin/PageType/";

    /// <summary>An administrator working in the admin language 1 (CN), 2 (EN) or 26 (FN), as Left sets it.</summary>
    static Site Admin(int lang = 1)
    {
        var s = Site.Admin();
        // Left is requested only for this effect, and its HTML is thrown away.
        s.Get("Admin/Left.aspx?LanguageID=" + lang);
        return s;
    }

    /// <summary>Adds a hidden site column through SysMenu as the page's script would post it (with
    /// extra fields such as the members-only box); returns its ID.</summary>
    internal static int AddColumn(Site s, string title, int pageType, string parentCode = "", params string[] extra)
    {
        // The form is loaded first because the postback is sent together with this page, and the
        // menu type value can only be read from its rendered radio list.
        var page = s.Get(Menu + "SysMenu.aspx");
        // This takes the first RBLMenuType radio in the markup, checked or not. If there is none
        // it yields "" and that value is posted.
        var menuType = Regex.Match(page, "name=\"RBLMenuType\" value=\"([^\"]*)\"").Groups[1].Value;
        // The base fields and the extra pairs are joined before ToDictionary, so an extra key that
        // repeats a base one, such as CBIsHidden, throws ArgumentException instead of replacing
        // it.
        s.PostBack(Menu + "SysMenu.aspx", Fields("txtMenuTitle", title, "txtDescription", "", "ddlfType", parentCode,
            "txtPageTypeHid", pageType.ToString(), "txtOutURLHid", "", "txtInURLHid", "", "RBLMenuType", menuType,
            "ddlOpenType", "_self", "CBIsHidden", "on", "Button1", "保存").Concat(Fields(extra)).ToDictionary(f => f.Key, f => f.Value), page: page);
        // The new ID is read back from the MenuList edit link that shows the title. If no link
        // matches, Id returns "" and int.Parse throws FormatException.
        return int.Parse(Id(s.Get(Menu + "MenuList.aspx"), "editSysMenu.aspx", title));
    }

    /// <summary>The form name of the input <paramref name="id"/> in the grid row holding <paramref name="rowText"/>.</summary>
    static string Name(string html, string rowText, string id)
    {
        // Row first narrows the HTML to the grid row holding rowText. The name must end in "$"
        // followed by id, which is how ASP.NET names a control inside a grid row. The result is ""
        // when nothing matches.
        return Regex.Match(Row(html, rowText), "name=\"([^\"]*\\$" + id + ")\"").Groups[1].Value;
    }

    /// <summary>
    /// The quote after "(" may be raw or HTML-encoded as &amp;#39;. id is used as a regex fragment.
    /// Paging_Rules relies on a false result to show that the last page has no next link.
    /// </summary>
    static bool Pager(string html, string id) { return Regex.IsMatch(html, "__doPostBack\\((?:'|&#39;)" + id); }

    /// <summary>Clicks a LinkButton (grid command or pager) on a page already loaded.</summary>
    static string Click(Site s, string path, string html, string target)
    {
        // An empty target means Target found no such link in that row, so a failed lookup stops
        // the test here instead of posting a click on nothing.
        Assert.NotEqual("", target);
        // Only the event target is sent, with "" as the event argument, and html supplies the page
        // the click is made on.
        return s.PostBack(path, Fields(), target, "", html);
    }

    /// <summary>The ID in the edit link <paramref name="page"/>?ID=.. that shows <paramref name="text"/>.</summary>
    static string Id(string html, string page, string text)
    {
        // The link must be closed by "'>" and text must be its whole link text. For example
        // "editListInfo.aspx?ID=42&cateID=7'>t1<" with text t1 gives "42". The result is "" when
        // nothing matches.
        return Regex.Match(html, page + "\\?ID=(\\d+)[^']*'>" + text + "<").Groups[1].Value;
    }

    /// <summary>
    /// Gives 1 when the first occurrence of a comes before the first occurrence of b, and 0
    /// otherwise, comparing positions in the raw HTML.
    /// </summary>
    static int Before(string html, string a, string b) { return html.IndexOf(a) < html.IndexOf(b) ? 1 : 0; }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(26)]
    public void Column_AddedInSysMenu_ShowsInMenuListAndLeft_EditsAndDeletes(int lang)
    {
        var s = Admin(lang);
        var t = Unique("col");
        var id = AddColumn(s, t, 10);
        // The column must appear in Left for the language it was added in.
        Assert.Contains(t, s.Get("Admin/Left.aspx?LanguageID=" + lang));
        // For language 1 the other language is 2; for 2 and 26 it is 1.
        var other = lang == 1 ? 2 : 1;
        Assert.DoesNotContain(t, s.Get("Admin/Left.aspx?LanguageID=" + other));
        // Viewing the other language's Left changed the admin language, so it is set back before
        // the edit below runs in lang.
        s.Get("Admin/Left.aspx?LanguageID=" + lang);

        var edit = Menu + "editSysMenu.aspx?ID=" + id;
        var page = s.Get(edit);
        Assert.Contains("value=\"" + t + "\"", page);
        // Unlike AddColumn, this pattern requires "checked" after the value, so the edit keeps the
        // column's saved menu type.
        var menuType = Regex.Match(page, "name=\"RBLMenuType\" value=\"([^\"]*)\"[^>]*checked").Groups[1].Value;
        var saved = s.PostBack(edit, Fields("txtMenuTitle", t + "e", "txtPageTypeHid", "10", "txtInURLHid", "", "RBLMenuType", menuType,
            "ddlOpenType", "_blank", "CBIsHidden", "on", "Button1", "保存"), page: page);
        // After saving, the response must reload the left frame in the same language.
        Assert.Contains("parent.leftFrame.location.href='../left.aspx?LanguageID=" + lang, saved);
        // The admin operation log must record the change together with the new title.
        Assert.Contains("修改栏目,名称是:" + t + "e<", s.Get("Admin/AdminLog/AdminOpt.aspx"));
        var list = s.Get(Menu + "MenuList.aspx");
        Assert.Contains(">" + t + "e<", list);

        // The delete link is taken from the row showing the new title. The list is then fetched
        // again because the click response is not checked.
        list = Click(s, Menu + "MenuList.aspx", list, Target(list, t + "e<", "delLB"));
        Assert.DoesNotContain(t + "e", s.Get(Menu + "MenuList.aspx"));
    }

    [Fact]
    public void Column_FrontEndMenu_ShowsAColumnAddedInSysMenu()
    {
        var s = Admin(1);
        var t = Unique("front");
        AddColumn(s, t, 10);
        // A new Site without an admin session reads the CN front page, and the column must show
        // there even though AddColumn posts CBIsHidden.
        Assert.Contains(t, new Site().Get("CN/Default.aspx"));
    }

    /// <summary>Up/down swaps a column with its sibling (also in FN, where the list once passed the
    /// admin language 26 as the data language); the first sibling cannot move up, the last not down.</summary>
    [Theory]
    [InlineData(1)]
    [InlineData(26)]
    public void Column_UpDown_SwapsSiblings_EndsDisabled(int lang)
    {
        var s = Admin(lang);
        string a = Unique("ua"), b = Unique("ub");
        AddColumn(s, a, 10);
        AddColumn(s, b, 10);
        var list = s.Get(Menu + "MenuList.aspx");
        // a was added first, so it is listed before b.
        Assert.Equal(1, Before(list, a, b));
        Assert.NotEqual("", Target(list, a + "<", "downLB"));
        // b is the last sibling, so its row has no down link and Target gives "".
        Assert.Equal("", Target(list, b + "<", "downLB"));

        // Clicking b's up link must swap the two siblings.
        Click(s, Menu + "MenuList.aspx", list, Target(list, b + "<", "upLB"));
        Assert.Equal(1, Before(s.Get(Menu + "MenuList.aspx"), b, a));
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(26)]
    public void HomeBlock_EditedInEditHome_ShowsInHomelist(int lang)
    {
        var s = Admin(lang);
        var list = s.Get("Admin/HomeManage/Homelist.aspx");
        var id = Regex.Matches(list, "EditHome.aspx\\?ID=(\\d+)").Cast<Match>().Last().Groups[1].Value; // the last block, put back below
        var path = "Admin/HomeManage/EditHome.aspx?ID=" + id;
        var page = s.Get(path);
        // The title is read from the value attribute of the txtTitle input, so it is still
        // HTML-encoded here.
        var title = Regex.Match(Regex.Match(page, "<input[^>]*id=\"txtTitle\"[^>]*>").Value, "value=\"([^\"]*)\"").Groups[1].Value;
        // The textarea body is HTML-decoded so that the same content can be posted back unchanged.
        var content = System.Net.WebUtility.HtmlDecode(Regex.Match(page, "<textarea[^>]*name=\"content1\"[^>]*>([^<]*)</textarea>").Groups[1].Value);
        var t = Unique("home");
        s.PostBack(path, Fields("txtTitle", t, "content1", content, "btnSubmit", "保存"), page: page);
        Assert.Contains(">" + t + "<", s.Get("Admin/HomeManage/Homelist.aspx"));
        // This second post puts the block back as it was, with the title decoded to match the raw
        // form value.
        s.PostBack(path, Fields("txtTitle", System.Net.WebUtility.HtmlDecode(title), "content1", content, "btnSubmit", "保存"));
    }

    static void AddNews(Site s, int cate, string title, string keyWord = "k")
    {
        // Item fields are posted straight to addListInfo for the column, with keyWord defaulting
        // to "k".
        s.PostBack(Pt + "addListInfo.aspx?cateID=" + cate, Fields("txtTitle", title, "txtKeyWord", keyWord, "txtAuthor", "a", "txtSource", "s",
            "txtPicURL", "", "content1", "body of " + title, "Button1", "保存"));
    }

    /// <summary>An item opened for editing under another column than its own is refused.</summary>
    static void RefusedUnderAnotherColumn(Site s, string page, string id)
    {
        // cateID=2 is used as a column other than the item's own.
        s.Get(Pt + page + "?ID=" + id + "&cateID=2");
        Assert.EndsWith("noRight.htm", s.LastUrl);
    }

    [Fact]
    public void News_AddedUnderAColumn_ShowsInListInfo_AndOnPage2WhenLong()
    {
        var s = Admin();
        var cate = AddColumn(s, Unique("news"), 10);
        var p = Unique("n");
        // This adds 21 items, x00 to x20, zero-padded so their titles sort and match exactly.
        // Every item shares a keyword that contains a "+".
        for (int i = 0; i <= 20; i++) AddNews(s, cate, p + "x" + i.ToString("00"), "x+" + p);
        var path = Pt + "ListInfo.aspx?cateID=" + cate;
        var list = s.Get(path);
        // The pager must show 21 records on two pages. The newest item, x20, is on page 1 and the
        // oldest, x00, is not.
        Assert.Contains("共21记录，第1/2页", list);
        Assert.Contains(">" + p + "x20<", list);
        Assert.DoesNotContain(">" + p + "x00<", list);

        var page2 = Click(s, path, list, "lbNext");
        Assert.Contains("第2/2页", page2);
        Assert.Contains(">" + p + "x00<", page2);
        Assert.DoesNotContain(">" + p + "x20<", page2);

        // The front-end search's next page keeps the keyword whole.
        var found = s.Get("CN/NewsSelect.aspx?KeyWord=" + System.Net.WebUtility.UrlEncode("x+" + p));
        // The href of the search's page-2 link is HTML-decoded so that any &amp; becomes &, and is
        // then requested relative to NewsSelect.aspx.
        var next = System.Net.WebUtility.HtmlDecode(Regex.Match(found, "href = '(\\?currentPage=2[^']*)'").Groups[1].Value);
        Assert.Contains(p + "x", s.Get("CN/NewsSelect.aspx" + next));

        // Pinning the oldest item brings it to the top of page 1.
        Click(s, path, page2, Target(page2, p + "x00<", "btnTop"));
        // The list is loaded again because the pin click's own response is not used.
        list = s.Get(path);
        Assert.Equal(1, Before(list, p + "x00<", p + "x20<"));
    }

    [Fact]
    public void News_EditedHiddenAndDeleted()
    {
        var s = Admin();
        var cate = AddColumn(s, Unique("news"), 10);
        var t = Unique("n");
        AddNews(s, cate, t);
        var path = Pt + "ListInfo.aspx?cateID=" + cate;
        var list = s.Get(path);
        // The item's ID is read from its edit link in the column list.
        var id = Id(list, "editListInfo.aspx", t);
        var edit = Pt + "editListInfo.aspx?ID=" + id + "&cateID=" + cate;
        Assert.Contains("body of " + t, s.Get(edit));
        s.PostBack(edit, Fields("txtTitle", t + "e", "content1", "new body", "Button1", "保存"));
        Assert.Contains("new body", s.Get(edit));
        // The same ID opened under cateID=2 must be refused.
        RefusedUnderAnotherColumn(s, "editListInfo.aspx", id);

        list = s.Get(path);
        // The row must show its visible state before the toggle and its hidden state after it.
        Assert.Contains(">显示<", Row(list, t + "e<"));
        list = Click(s, path, list, Target(list, t + "e<", "btnHidden"));
        Assert.Contains(">隐藏<", Row(list, t + "e<"));

        // Deleting posts the row's checkbox by its generated name together with the delete button.
        list = s.PostBack(path, Fields(Name(list, t + "e<", "chkSelect"), "on", "btnDelete", "删除所选"), page: list);
        Assert.Contains("共0记录", list);
    }

    /// <summary>The pager clamps a typed page into range, a new page size starts at page 1, the last
    /// page has no next link, and deleting the last page's only row falls back a page.</summary>
    [Fact]
    public void Paging_Rules()
    {
        var s = Admin();
        var cate = AddColumn(s, Unique("page"), 10);
        var p = Unique("g");
        for (int i = 0; i <= 10; i++) AddNews(s, cate, p + "x" + i.ToString("00"));
        var path = Pt + "ListInfo.aspx?cateID=" + cate;
        // Changing the page size posts back with ddlPageSize as the event target. 11 items at 10
        // per page give two pages.
        var list = s.PostBack(path, Fields("ddlPageSize", "10"), "ddlPageSize");
        Assert.Contains("共11记录，第1/2页", list);
        // Page 99 is out of range and must be clamped to the last page, 2.
        list = s.PostBack(path, Fields("txtToPageNo", "99", "btnGo", "转到"), page: list);
        Assert.Contains("第2/2页", list);
        Assert.False(Pager(list, "lbNext"));
        Assert.True(Pager(list, "lbFirst"));
        // An empty page number must go to page 1.
        list = s.PostBack(path, Fields("txtToPageNo", "", "btnGo", "转到"), page: list);
        Assert.Contains("第1/2页", list);
        list = s.PostBack(path, Fields("txtToPageNo", "2", "btnGo", "转到"), page: list);
        // Page 2 holds only x00, the oldest item, and deleting it must leave 10 records on a
        // single page.
        list = s.PostBack(path, Fields(Name(list, p + "x00<", "chkSelect"), "on", "btnDelete", "删除所选"), page: list);
        Assert.Contains("共10记录，第1/1页", list);
    }

    static void AddProduct(Site s, int cate, string title)
    {
        // ID=0 opens the product editor for a new row under the column.
        s.PostBack(Pt + "editproduct.aspx?ID=0&cateID=" + cate, Fields("txtTitle", title, "txtPartNumber", "pn", "txtunit", "pc", "txtPrice", "12.5",
            "txtQuanlity", "3", "txtsPicUrl", "", "txtPicUrl", "", "txtDescription", "d", "RadioButtonList1", "True", "content1", "c", "Button1", "保存"));
    }

    [Fact]
    public void Product_AddedShowsInProductList_MovesDown_Edits()
    {
        var s = Admin();
        var cate = AddColumn(s, Unique("prod"), 20);
        string a = Unique("pa"), b = Unique("pb");
        AddProduct(s, cate, a);
        AddProduct(s, cate, b);
        var path = Pt + "productList.aspx?cateID=" + cate;
        var list = s.Get(path);
        // b, added later, is listed before a.
        Assert.Equal(1, Before(list, b + "<", a + "<"));
        // Clicking b's down link must move it below a.
        Click(s, path, list, Target(list, b + "<", "btnDown"));
        list = s.Get(path);
        Assert.Equal(1, Before(list, a + "<", b + "<"));

        var id = Id(list, "editproduct.aspx", a);
        var edit = Pt + "editproduct.aspx?ID=" + id + "&cateID=" + cate;
        var page = s.Get(edit);
        Assert.Contains("12.5", page);
        RefusedUnderAnotherColumn(s, "editproduct.aspx", id);
        // Only some fields are posted, and the new title must then show in the list.
        s.PostBack(edit, Fields("txtTitle", a + "e", "txtPrice", "7", "RadioButtonList1", "False", "Button1", "保存"), page: page);
        Assert.Contains(">" + a + "e<", s.Get(path));
    }

    /// <summary>Up/down moves only among rows of the same pin state: an unpinned row never passes a pinned one.</summary>
    [Fact]
    public void UpDown_StaysWithinPinState()
    {
        var s = Admin();
        var cate = AddColumn(s, Unique("prod"), 20);
        string a = Unique("pa"), b = Unique("pb");
        AddProduct(s, cate, a);
        AddProduct(s, cate, b);
        var path = Pt + "productList.aspx?cateID=" + cate;
        var list = s.Get(path);
        // Pinning b leaves a as the only unpinned row.
        Click(s, path, list, Target(list, b + "<", "btnTop"));
        list = s.Get(path);
        // a's up click must not carry it past the pinned b.
        Click(s, path, list, Target(list, a + "<", "btnUp"));
        list = s.Get(path);
        // b's pin button is clicked again, and b must still come before a, so a's earlier up click
        // did not move it above b.
        Click(s, path, list, Target(list, b + "<", "btnTop"));
        Assert.Equal(1, Before(s.Get(path), b + "<", a + "<"));
    }

    [Fact]
    public void Picture_AddedShowsInPicList_AndMovesUp()
    {
        var s = Admin();
        var cate = AddColumn(s, Unique("pic"), 25);
        string a = Unique("ia"), b = Unique("ib");
        foreach (var t in new[] { a, b })
            s.PostBack(Pt + "editPicList.aspx?ID=0&cateID=" + cate, Fields("txtTitle", t, "txtsPicUrl", "/UploadFile/image/" + t + ".jpg",
                "txtPicUrl", "/UploadFile/image/" + t + ".jpg", "txtDiscription", "d", "content1", "c", "Button1", "保存"));
        var path = Pt + "PicList.aspx?cateID=" + cate;
        var list = s.Get(path);
        Assert.Contains("/UploadFile/image/" + a + ".jpg", list);
        // As with products, the later picture, b, is listed first, and a's up click must swap
        // them.
        Assert.Equal(1, Before(list, b + "<", a + "<"));
        Click(s, path, list, Target(list, a + "<", "btnUp"));
        Assert.Equal(1, Before(s.Get(path), a + "<", b + "<"));
        RefusedUnderAnotherColumn(s, "editPicList.aspx", Id(list, "editPicList.aspx", a));
    }

    [Fact]
    public void Download_AddedShowsInLoadList_AndEditShowsIt()
    {
        var s = Admin();
        var cate = AddColumn(s, Unique("down"), 30);
        var t = Unique("d");
        s.PostBack(Pt + "editloadlist.aspx?ID=0&cateID=" + cate, Fields("txtTitle", t, "txtloadUrl", "/UploadFile/f.zip", "txtpicUrl", "",
            "txtviesion", "1.0", "txtos", "any", "txtfilesize", "12KB", "ddlscore", "4", "txtDescription", "d", "content1", "c", "Button1", "保存"));
        var list = s.Get(Pt + "loadlist.aspx?cateID=" + cate);
        Assert.Contains(">" + t + "<", list);
        var id = Id(list, "editloadlist.aspx", t);
        var page = s.Get(Pt + "editloadlist.aspx?ID=" + id + "&cateID=" + cate);
        Assert.Contains("/UploadFile/f.zip", page);
        // The selected option for score 4 is accepted with its attributes in either order.
        Assert.Matches("selected=\"selected\" value=\"4\"|value=\"4\" selected", page);
        RefusedUnderAnotherColumn(s, "editloadlist.aspx", id);
    }

    [Fact]
    public void Link_AddedShowsInLinkList_AndEditShowsIt()
    {
        var s = Admin();
        var cate = AddColumn(s, Unique("link"), 90);
        var t = Unique("l");
        s.PostBack(Pt + "editLinkList.aspx?ID=0&cateID=" + cate, Fields("txtTitle", t, "txtUrl", "http://example.com/" + t, "txtPicURL", "",
            "RadioButtonList1", "0", "Button1", "保存"));
        var list = s.Get(Pt + "LinkList.aspx?cateID=" + cate);
        Assert.Contains(">" + t + "<", list);
        var id = Id(list, "editLinkList.aspx", t);
        Assert.Contains("http://example.com/" + t, s.Get(Pt + "editLinkList.aspx?ID=" + id + "&cateID=" + cate));
    }

    [Fact]
    public void QA_AddedShowsInQA_AndEditChangesTheAnswer()
    {
        var s = Admin();
        var cate = AddColumn(s, Unique("qa"), 70);
        var q = Unique("q");
        // content1 carries the question and content2 the answer. The edit below changes only the
        // answer.
        s.PostBack(Pt + "AddQA.aspx?cateID=" + cate, Fields("content1", q, "content2", "answer one", "Button1", "保存"));
        var list = s.Get(Pt + "QA.aspx?cateID=" + cate);
        Assert.Contains(">" + q + "<", list);
        var id = Id(list, "editQA.aspx", q);
        var edit = Pt + "editQA.aspx?ID=" + id + "&cateID=" + cate;
        s.PostBack(edit, Fields("content1", q, "content2", "answer two", "Button1", "保存"));
        Assert.Contains("answer two", s.Get(edit));
        RefusedUnderAnotherColumn(s, "editQA.aspx", id);
    }

    [Fact]
    public void InfoPage_ContentSavedAndShown()
    {
        var s = Admin();
        // Page type 0 keeps a single body per column, which Info.aspx saves and shows again.
        var cate = AddColumn(s, Unique("info"), 0);
        var t = Unique("body");
        s.PostBack(Pt + "Info.aspx?cateID=" + cate, Fields("content1", t, "Button1", "保存"));
        Assert.Contains(t, s.Get(Pt + "Info.aspx?cateID=" + cate));
    }

    /// <summary>
    /// This is one SiteData shared across tests and loaded on first use. Code gives the code that
    /// front-end forms use to name a column.
    /// </summary>
    static readonly Lazy<SiteData> Data = SiteData.Shared;

    [Fact]
    public void Guestbook_PostedOnFrontEnd_RepliedAndDeleted()
    {
        var s = Admin();
        var cate = AddColumn(s, Unique("gb"), 80, "", "CBIsShowHome", "on"); // the front-end list shows such columns
        string t = Unique("g"), older = Unique("o"), code = Data.Value.Code(cate);
        // An older message is posted first so that the reply's effect on order can be checked
        // below.
        new Site().Post("CN/LeaveWord.aspx", Fields("Code", code, "UserName", "visitor", "Title", older, "Content", "hi"));
        // The wait makes the second message more than a second later than the first.
        System.Threading.Thread.Sleep(1100);
        Assert.Contains("留言成功", new Site().Post("CN/LeaveWord.aspx", Fields("Code", code, "UserName", "visitor", "Title", t, "Content", "hello")));
        Assert.Contains(t, new Site().Get("CN/gBook.aspx?Code=" + code));
        var path = Pt + "leaveWordList.aspx?cateID=" + cate;
        var list = s.Get(path);
        var id = Id(list, "ansLeavaWord.aspx", t);
        var ans = Pt + "ansLeavaWord.aspx?ID=" + id + "&cateID=" + cate;
        var page = s.Get(ans);
        Assert.Contains("hello", page);
        s.PostBack(ans, Fields("content1", "reply " + t, "Button1", "回复"), page: page);
        list = s.Get(path);
        Assert.Contains("reply " + t, list);
        Assert.Equal(1, Before(list, t + "<", older + "<")); // the reply keeps the message's date
        list = s.PostBack(path, Fields(Name(list, t + "<", "chkSelect"), "on", "btnDelete", "删除所选"), page: list);
        Assert.DoesNotContain(t, list);
    }

    [Fact]
    public void Feedback_PostedOnFrontEnd_ListedAndDeleted()
    {
        var s = Admin();
        var cate = AddColumn(s, Unique("fb"), 85);
        var t = Unique("f");
        Assert.Contains("反馈成功", new Site().Post("CN/FeedbackOK.aspx", Fields("Code", Data.Value.Code(cate), "UserName", "visitor", "Title", t, "Content", "hi", "Email", "v@example.com")));
        var path = Pt + "Feedback.aspx?cateID=" + cate;
        var list = s.Get(path);
        Assert.Contains(t, list);
        list = s.PostBack(path, Fields(Name(list, t + "<", "chkSelect"), "on", "btnDelete", "删除所选"), page: list);
        Assert.DoesNotContain(t, list);
    }

    /// <summary>The front end's member login: 0 logs in, 2 wrong password, 1 unknown or locked member.</summary>
    static int MemberCheck(string name, string pass)
    {
        var s = new Site();
        var body = s.MemberLogin(name, pass);
        // Any other outcome gives -1, so an unexpected page fails the equality instead of passing
        // as one of the codes.
        return s.LastUrl.EndsWith("/CN/Default.aspx") ? 0 : body.Contains("密码错误") ? 2 : body.Contains("用户名错误或被冻结") ? 1 : -1;
    }

    [Fact]
    public void Member_RegisteredHere_PassesTheFrontEndCheck_EditAndLock()
    {
        var s = Admin();
        var n = Unique("m");
        var ok = s.PostBack("Member/UserReg.aspx", Fields("txtUserName", n, "txtPass", "pw1", "txtRealName", "Real " + n, "ddlSex", "1",
            "txtEmail", n + "@example.com", "btnSubmit", "保存"));
        Assert.Contains("Real " + n, ok);
        Assert.Contains("男性", ok);
        Assert.Equal(0, MemberCheck(n, "pw1"));

        // After registration the last URL carries the new member's ID.
        var id = Regex.Match(s.LastUrl, "ID=(\\d+)").Groups[1].Value;
        var edit = "Member/editUser.aspx?id=" + id;
        // An empty password field keeps the old password, as the check with pw1 below shows.
        s.PostBack(edit, Fields("txtPass", "", "txtRealName", "Other " + n, "ddlSex", "2", "btnSubmit", "保存"));
        Assert.Contains("Other " + n, s.Get("Member/userinfo.aspx?ID=" + id));
        var visitor = new Site();
        // A visitor without the admin session must not see the edited name on either page.
        Assert.DoesNotContain("Other " + n, visitor.Get("Member/userregok.aspx?ID=" + id) + visitor.Get(edit));
        Assert.Equal(0, MemberCheck(n, "pw1"));
        s.PostBack(edit, Fields("txtPass", "pw2", "txtRealName", "Other " + n, "ddlSex", "2", "btnSubmit", "保存"));
        Assert.Equal(0, MemberCheck(n, "pw2"));
        Assert.Equal(2, MemberCheck(n, "pw1"));

        var list = s.PostBack("Member/userlist.aspx", Fields("txtToPageNo", "9999", "btnGo", "转到")); // newest members are on the last page
        // The first btnAppearance click locks the member, so login gives 1. The second click
        // unlocks it, so login gives 0 again.
        list = Click(s, "Member/userlist.aspx", list, Target(list, n + "<", "btnAppearance"));
        Assert.Equal(1, MemberCheck(n, "pw2"));
        Click(s, "Member/userlist.aspx", list, Target(list, n + "<", "btnAppearance"));
        Assert.Equal(0, MemberCheck(n, "pw2"));
    }

    [Fact]
    public void Member_DuplicateNameRefused()
    {
        var s = Admin();
        var n = Unique("m");
        var f = Fields("txtUserName", n, "txtPass", "pw", "txtRealName", "r", "ddlSex", "0", "btnSubmit", "保存");
        s.PostBack("Member/UserReg.aspx", f);
        // Registering the same name again must be refused with the page's message.
        Assert.Contains("该用户名已经被注册", s.PostBack("Member/UserReg.aspx", f));
    }

    [Fact]
    public void Order_ListedStateChangedLinesShownAndDeleted()
    {
        var s = Admin();
        var cate = AddColumn(s, Unique("prod"), 20);
        var p = Unique("op");
        AddProduct(s, cate, p);
        var pid = int.Parse(Id(s.Get(Pt + "productList.aspx?cateID=" + cate), "editproduct.aspx", p));
        var buyer = new Site();
        // The product is put in the buyer's bag twice.
        buyer.Get("CN/BuyBag.aspx?ID=" + pid);
        buyer.Get("CN/BuyBag.aspx?ID=" + pid);
        var b = Unique("Buyer ");
        // The order number, OR followed by digits, is taken from the OrderOK response.
        var no = Regex.Match(buyer.Post("CN/OrderOK.aspx", Fields("RealName", b, "Address", "addr", "Tel", "123", "Email", "b@example.com")), "OrderID=(OR\\d+)").Groups[1].Value;
        var path = "Admin/order/orderList.aspx";
        var list = s.Get(path);
        // The numeric orderID for the detail page is read from the link in the order's row.
        var oid = Regex.Match(Row(list, no + "<"), "orderID=(\\d+)").Groups[1].Value;
        Assert.Contains(">" + no + "<", list);
        // appLB must change the order's state shown in its row.
        list = Click(s, path, list, Target(list, no + "<", "appLB"));
        Assert.Contains("成交", Row(list, no + "<"));

        var dpath = "Admin/order/orderDetailList.aspx?orderID=" + oid;
        var detail = s.Get(dpath);
        Assert.Contains(b, detail);
        Assert.Contains(">" + p + "<", detail);
        list = Click(s, path, list, Target(list, no + "<", "delLB"));
        // Deleting an order must be refused while it still has detail lines.
        Assert.Contains("请先删除订单明细", list);
        Click(s, dpath, detail, Target(detail, p + "<", "delLB"));
        Assert.DoesNotContain(">" + p + "<", s.Get(dpath));
        list = s.Get(path);
        // Once its only line is removed, the order itself can be deleted.
        Click(s, path, list, Target(list, no + "<", "delLB"));
        Assert.DoesNotContain(no, s.Get(path));
    }
}
