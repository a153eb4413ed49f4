/*
 * Runs the back office over HTTP with the Site helpers. Most tests log in as the administrator,
 * create a uniquely named user, role or entry through the admin pages, and then check the result
 * in one of two ways: by reading a list or edit page again, or by logging a fresh Site in as the
 * new user and seeing where LastUrl ends. Box and AddRole turn right labels into the check box IDs
 * that the rights forms expect. LogIn relies on each test user having the password "pw" followed
 * by its name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;
using static Site;

/// <summary>Back office I over HTTP: users, roles and rights, logs, backup, settings, ICP, eootv,
/// QQ online and advertisements, each job done as an administrator would on the running site.</summary>
[Collection("Site columns")] // adds a column through BackOfficeIITests.AddColumn
public class BackOfficeITests
{
    /// <summary>The check box ID of a right or menu shown with the given label in a rights table.</summary>
    static string Box(string html, string label)
    {
        // The backreference \1 ties the label to the box whose ID was just captured, so a label
        // belonging to another box never matches. The label is escaped so that its text is matched
        // literally. With no match the group is empty and the method returns "".
        return Regex.Match(html, "id=\"(CheckBox[0-9CEF]*)\"[^>]*/?>\\s*<label for=\"\\1\">" + Regex.Escape(label) + "</label>").Groups[1].Value;
    }

    /// <summary>
    /// Reads the Roles page first to look up each right's box ID, then posts the title with txtHid
    /// holding each ID followed by a comma: boxes A and B give "A,B,", and no rights give "". The
    /// role ID is taken from the editRoles.aspx link in the title's row of the returned page.
    /// </summary>
    static string AddRole(Site admin, string title, params string[] rights)
    {
        var page = admin.Get("Admin/UserManage/Roles.aspx");
        var body = Submit(admin, "Admin/UserManage/Roles.aspx", new Dictionary<string, string> {
            { "txtRoleTitle", title }, { "txtHid", string.Concat(rights.Select(r => Box(page, r) + ",")) } });
        return RowId(body, title, "editRoles.aspx");
    }

    /// <summary>
    /// Uses a new session, so this login never shares cookies with the administrator's session.
    /// </summary>
    static Site LogIn(string user)
    {
        var s = new Site();
        s.AdminLogin(user, "pw" + user);
        return s;
    }

    [Fact]
    public void AddedUserIsListedAndCanLogIn()
    {
        var admin = Admin();
        var user = Unique("u");
        AddUser(admin, user);
        Assert.Contains(user, admin.Get("Admin/UserManage/UserList.aspx"));
        // Ending on main.htm is the sign of a successful login.
        Assert.Contains("main.htm", LogIn(user).LastUrl);
    }

    [Fact]
    public void SameUserNameIsRefused()
    {
        var admin = Admin();
        var user = Unique("u");
        AddUser(admin, user);
        var body = Submit(admin, "Admin/UserManage/AddUser.aspx", new Dictionary<string, string> {
            { "txtUserID", user }, { "txtUserName", "x" }, { "txtPassWord", "x" } });
        Assert.Contains("有相同的用户名", body);
    }

    [Fact]
    public void LockedUserCannotLogIn()
    {
        var admin = Admin();
        var user = Unique("u");
        var id = AddUser(admin, user);
        // RadioButton1 locks the user. The user's list row must then show the locked marker, and
        // the user's login must no longer reach main.htm.
        Submit(admin, "Admin/UserManage/editUser.aspx?ID=" + id, new Dictionary<string, string> { { "IsLock", "RadioButton1" } });
        Assert.Contains("是", Row(admin.Get("Admin/UserManage/UserList.aspx"), user));
        Assert.DoesNotContain("main.htm", LogIn(user).LastUrl);
    }

    [Fact]
    public void EditedUserKeepsALoginIdOfItsOwn()
    {
        var admin = Admin();
        var user = Unique("u");
        var other = Unique("u");
        AddUser(admin, other);
        var edit = "Admin/UserManage/editUser.aspx?ID=" + AddUser(admin, user);
        // Changing only the login ID without a password is refused, and the next login shows that
        // the old ID still works.
        Assert.Contains("修改登录ID时请输入密码", Submit(admin, edit, new Dictionary<string, string> { { "txtUserID", Unique("u") } }));
        Assert.Contains("main.htm", LogIn(user).LastUrl);
        // Renames the user to another user's ID, this time with a password. The list must then
        // hold that name in exactly one cell, so no two users share a login ID. The ">" and "<"
        // keep longer names that start with it from counting.
        Submit(admin, edit, new Dictionary<string, string> { { "txtUserID", other }, { "txtPassWord", "pw" + other } });
        Assert.Single(Regex.Matches(admin.Get("Admin/UserManage/UserList.aspx"), ">" + other + "<").Cast<Match>());
    }

    [Fact]
    public void DeletedUserLeavesTheList()
    {
        var admin = Admin();
        var user = Unique("u");
        AddUser(admin, user);
        var list = admin.Get("Admin/UserManage/UserList.aspx");
        // Target picks the LBdel link in the user's row, and the list just fetched goes along as
        // the page for the postback.
        Assert.Contains("删除成功", admin.PostBack("Admin/UserManage/UserList.aspx", new Dictionary<string, string>(), Target(list, user, "LBdel"), page: list));
        Assert.DoesNotContain(user, admin.Get("Admin/UserManage/UserList.aspx"));
    }

    [Fact]
    public void RoleRightsLimitWhatItsUserReaches()
    {
        var admin = Admin();
        var role = Unique("r");
        var roleId = AddRole(admin, role, "数据库备份");
        Assert.Contains(role, admin.Get("Admin/UserManage/RolesList.aspx"));
        var user = Unique("u");
        AddUser(admin, user, roleId);
        var s = LogIn(user);
        s.Get("Admin/backup/DAManage.aspx");
        Assert.Contains("DAManage.aspx", s.LastUrl);
        s.Get("Admin/UserManage/UserList.aspx");
        Assert.Contains("noRight.htm", s.LastUrl);
    }

    [Fact]
    public void EditedRoleGivesItsUsersTheNewRight()
    {
        var admin = Admin();
        var role = Unique("r");
        var roleId = AddRole(admin, role, "QQ在线客服");
        var user = Unique("u");
        AddUser(admin, user, roleId);
        var path = "Admin/UserManage/editRoles.aspx?ID=" + roleId;
        var page = admin.Get(path);
        // Keeps the QQ right, adds advertisements and ticks CheckBoxUp. A user who held the role
        // before the edit must then reach AdvList.aspx.
        Submit(admin, path, new Dictionary<string, string> {
            { "txtHid", Box(page, "QQ在线客服") + "," + Box(page, "广告管理") + "," }, { "CheckBoxUp", "on" } });
        var s = LogIn(user);
        s.Get("Admin/AdvManage/AdvList.aspx");
        Assert.Contains("AdvList.aspx", s.LastUrl);
    }

    [Fact]
    public void RightsFollowTheUserWhoLogsInOverAnotherLogin()
    {
        var s = Admin();
        // The administrator's session first opens the menu and a column page, then the same Site
        // logs in as a backup-only user. The noRight.htm results prove that nothing from the first
        // login carries over.
        s.Get("Admin/Left.aspx");
        s.Get("Admin/PageType/Info.aspx?cateID=1");
        var user = Unique("u");
        AddUser(s, user, AddRole(s, Unique("r"), "数据库备份"));
        s.AdminLogin(user, "pw" + user);
        s.Get("Admin/UserManage/UserList.aspx");
        Assert.Contains("noRight.htm", s.LastUrl);
        s.Get("Admin/BaseSetting.aspx");
        Assert.Contains("noRight.htm", s.LastUrl);
    }

    [Fact]
    public void UserRightsSetOnEditPowerOpenThePage()
    {
        var admin = Admin();
        var user = Unique("u");
        // The role has no rights, so the eootv page can open only through the right set on the
        // user's own editPower page.
        var id = AddUser(admin, user, AddRole(admin, Unique("r")));
        var path = "Admin/UserManage/editPower.aspx?ID=" + id;
        Submit(admin, path, new Dictionary<string, string> { { "txtHid", Box(admin.Get(path), "eootv代码") + "," } });
        var s = LogIn(user);
        s.Get("Admin/eootv/eootv.aspx");
        Assert.Contains("eootv.aspx", s.LastUrl);
        s.Get("Admin/BaseSetting.aspx");
        Assert.Contains("noRight.htm", s.LastUrl);
    }

    [Fact]
    public void RoleIsDeletedOnlyWithoutUsers()
    {
        var admin = Admin();
        var role = Unique("r");
        var roleId = AddRole(admin, role);
        var user = Unique("u");
        AddUser(admin, user, roleId);
        var list = admin.Get("Admin/UserManage/RolesList.aspx");
        // The delete is refused while a user holds the role. After that user is deleted, the list
        // is fetched again so the second postback goes with the current page.
        Assert.Contains("alert('删除失败!\\n请先删除", admin.PostBack("Admin/UserManage/RolesList.aspx", new Dictionary<string, string>(), Target(list, role, "delLB"), page: list));
        var users = admin.Get("Admin/UserManage/UserList.aspx");
        admin.PostBack("Admin/UserManage/UserList.aspx", new Dictionary<string, string>(), Target(users, user, "LBdel"), page: users);
        list = admin.Get("Admin/UserManage/RolesList.aspx");
        Assert.Contains("删除成功", admin.PostBack("Admin/UserManage/RolesList.aspx", new Dictionary<string, string>(), Target(list, role, "delLB"), page: list));
        Assert.DoesNotContain(role, admin.Get("Admin/UserManage/RolesList.aspx"));
    }

    [Fact]
    public void LoginLogListsAFailedLoginAndIsCleared()
    {
        var name = Unique("bad");
        new Site().AdminLogin(name, "wrong");
        var admin = Admin();
        Assert.Contains(name, admin.Get("Admin/AdminLog/AdminLog.aspx"));
        Assert.Contains("删除成功", Submit(admin, "Admin/AdminLog/AdminLog.aspx", new Dictionary<string, string>(), "btnDelete"));
        Assert.DoesNotContain(name, admin.Get("Admin/AdminLog/AdminLog.aspx"));
    }

    [Fact]
    public void OperationLogListsAnActionAndDeletesTheTickedOne()
    {
        var admin = Admin();
        // The trailing "<" keeps an ID such as 12 from also matching an entry for 123.
        var entry = "添加用户,ID是：" + AddUser(admin, Unique("u")) + "<";
        var page = admin.Get("Admin/AdminLog/AdminOpt.aspx");
        // The row's check box is the input whose name ends in "$ID". The whole form is posted with
        // that box ticked and btnDelete as the pressed button.
        var box = Regex.Match(Row(page, entry), "name=\"([^\"]*\\$ID)\"").Groups[1].Value;
        var form = Form(page);
        form[box] = "on";
        form["btnDelete"] = "x";
        Assert.Contains("删除成功", admin.Post("Admin/AdminLog/AdminOpt.aspx", form));
        Assert.DoesNotContain(entry, admin.Get("Admin/AdminLog/AdminOpt.aspx"));
    }

    [Fact]
    public void BackupWritesAZip()
    {
        var admin = Admin();
        // Posting the form unchanged writes the default name from txtBackPath as a .zip file under
        // Admin/backup.
        var name = Form(admin.Get("Admin/backup/DAManage.aspx"))["txtBackPath"];
        Assert.Contains("备份数据库成功", Submit(admin, "Admin/backup/DAManage.aspx", new Dictionary<string, string>()));
        Assert.True(File.Exists(Path.Combine(Site.Root, "Admin", "backup", name + ".zip")));
    }

    [Fact]
    public void SavedSettingShowsOnReload()
    {
        var admin = Admin();
        var tel = Unique("tel");
        Assert.Contains("修改成功", Submit(admin, "Admin/BaseSetting.aspx", new Dictionary<string, string> { { "txtCompanyTel", tel } }));
        Assert.Equal(tel, Form(admin.Get("Admin/BaseSetting.aspx"))["txtCompanyTel"]);
    }

    /// <summary>An encrypted column refuses visitors while BaseSetting's member switch is on (in this
    /// class, as the other test that posts BaseSetting's whole form).</summary>
    [Fact]
    public void MembersOnlyColumnRefusesVisitorsWhileTheSwitchIsOn()
    {
        var admin = Admin();
        var title = Unique("members");
        var page = "CN/Info.aspx?Code=" + SiteData.Shared.Value.Code(BackOfficeIITests.AddColumn(admin, title, 0, "", "CBIsEncrypt", "on"));
        // Setting RBMember to "1" must make the column ask visitors to log in. The finally block
        // sets it back to "0" even if the assertion fails, so later tests never see the switch on.
        Submit(admin, "Admin/BaseSetting.aspx", Fields("RBMember", "1"));
        try
        {
            Assert.Contains("alert('请先登录')", new Site().Get(page));
        }
        finally { Submit(admin, "Admin/BaseSetting.aspx", Fields("RBMember", "0")); }
        Assert.DoesNotContain("请先登录", new Site().Get(page));
        var list = admin.Get("Admin/MenuManage/MenuList.aspx");
        // title + "<" keeps a longer title that starts with this one from being picked for
        // deletion.
        admin.PostBack("Admin/MenuManage/MenuList.aspx", Fields(), Target(list, title + "<", "delLB"), page: list);
    }

    [Fact]
    public void IcpIsSavedAndDrawn()
    {
        var admin = Admin();
        var icp = Unique("ICP");
        Assert.Contains("修改成功", Submit(admin, "Admin/ICP.aspx", new Dictionary<string, string> { { "txtICP", icp } }));
        Assert.Equal(icp, Form(admin.Get("Admin/ICP.aspx"))["txtICP"]);
        // Saving the ICP text must also leave a non-empty ICP.Gif image.
        Assert.True(new FileInfo(Path.Combine(Site.Root, "Admin", "Images", "ICP.Gif")).Length > 0);
    }

    [Fact]
    public void EootvCodeIsSavedHidden()
    {
        var admin = Admin();
        // The code holds markup, so the reload shows whether it comes back exactly as entered.
        var code = Unique("<b>tv") + "</b>";
        Assert.Contains("修改成功", Submit(admin, "Admin/eootv/eootv.aspx", new Dictionary<string, string> {
            { "txticode", code }, { "RBHidden", "1" }, { "RBstyle", "1" } }));
        var form = Form(admin.Get("Admin/eootv/eootv.aspx"));
        Assert.Equal(code, form["txticode"]);
        Assert.Equal("1", form["RBHidden"]);
    }

    [Fact]
    public void QQEntryIsAddedHiddenEditedAndDeleted()
    {
        var admin = Admin();
        var qq = Unique("9");
        Submit(admin, "Admin/QQOnline/QQ.aspx", new Dictionary<string, string> { { "txtQQ", qq }, { "txtWebName", "w" }, { "Pic", "rad3" } });
        var list = admin.Get("Admin/QQOnline/QQOnlineList.aspx");
        Assert.Contains("显示", Row(list, qq));
        // Each PostBack returns the updated list, and the next step reads from that page.
        list = admin.PostBack("Admin/QQOnline/QQOnlineList.aspx", new Dictionary<string, string>(), Target(list, qq, "btnIsHidden"), page: list);
        Assert.Contains("隐藏", Row(list, qq));
        var edit = "Admin/QQOnline/EditQQ.aspx?ID=" + RowId(list, qq, "EditQQ.aspx");
        Assert.Equal("rad3", Form(admin.Get(edit))["Pic"]);
        Submit(admin, edit, new Dictionary<string, string> { { "txtWebName", "renamed" + qq } });
        list = admin.Get("Admin/QQOnline/QQOnlineList.aspx");
        Assert.Contains("renamed" + qq, Row(list, qq));
        list = admin.PostBack("Admin/QQOnline/QQOnlineList.aspx", new Dictionary<string, string>(), Target(list, qq, "btnDelete"), page: list);
        Assert.DoesNotContain(qq, list);
    }

    [Fact]
    public void AdvertisementIsAddedToggledEditedAndDeleted()
    {
        var admin = Admin();
        var title = Unique("ad");
        Submit(admin, "Admin/AdvManage/addAdv.aspx", new Dictionary<string, string> { { "txtTitle", title }, { "txtPic", "/UploadFile/image/a.gif" }, { "chkIsTop", "on" } });
        var list = admin.Get("Admin/AdvManage/AdvList.aspx");
        list = admin.PostBack("Admin/AdvManage/AdvList.aspx", new Dictionary<string, string>(), Target(list, title, "btnIsLeft"), page: list);
        var id = RowId(list, title, "EditAdv.aspx");
        var edit = Form(admin.Get("Admin/AdvManage/EditAdv.aspx?ID=" + id));
        // A key missing from Form counts as an unticked box, so top and left must be on and pop
        // must be off.
        Assert.True(edit.ContainsKey("chkIsTop") && edit.ContainsKey("chkIsLeft") && !edit.ContainsKey("chkIsPop"));
        Submit(admin, "Admin/AdvManage/EditAdv.aspx?ID=" + id, new Dictionary<string, string> { { "txtUrl", "http://" + title } });
        Assert.Equal("http://" + title, Form(admin.Get("Admin/AdvManage/EditAdv.aspx?ID=" + id))["txtUrl"]);
        list = admin.Get("Admin/AdvManage/AdvList.aspx");
        var form = Form(list);
        // Ticks the row's chkSelect box and posts the whole list form with btnDelete as the
        // pressed button.
        form[Regex.Match(Row(list, title), "name=\"([^\"]*chkSelect)\"").Groups[1].Value] = "on";
        form["btnDelete"] = "x";
        Assert.DoesNotContain(title, admin.Post("Admin/AdvManage/AdvList.aspx", form));
    }
}
