/*
 * Checks the back-office shell: the licence file check, the admin login, the frameset and its
 * menus, refusals for wrong passwords and missing rights, the password change and the lock screen.
 * Each test opens its own Site and disposes it, and NewUser creates a user with no rights for the
 * tests that need one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;
using static Site;

/// <summary>The licence check deletes Admin/valid.txt, so it runs alone, after the parallel tests.</summary>
[CollectionDefinition("Licence", DisableParallelization = true)]
public class LicenceCollection { }

[Collection("Licence")]
public class LicenceTests
{
    [Fact]
    public void FirstLoginRequestIsRefusedAndCreatesValidTxt()
    {
        var valid = Path.Combine(Site.Root, "Admin", "valid.txt");
        // With valid.txt gone, the first login page must refuse with its register prompt and leave
        // an empty valid.txt behind.
        File.Delete(valid);
        using (var site = new Site())
        {
            Assert.Contains("请先注册", site.Get("Login.aspx"));
            Assert.Equal(0, new FileInfo(valid).Length);
            Assert.Contains("txtUserID", site.Get("Login.aspx")); // from 127.0.0.1 the next one passes
        }
    }
}

/// <summary>The admin login and the back-office frameset with its two menus (seeded T_AdminMenu, T_SysMenu).</summary>
public class ShellTests
{
    [Fact]
    public void AdminLogsInAndReachesTheFrameset()
    {
        using (var site = new Site())
        {
            var page = site.AdminLogin();
            Assert.EndsWith("Admin/main.htm", site.LastUrl);
            foreach (var frame in new[] { "topFrame", "leftFrame", "name=\"main\"" }) Assert.Contains(frame, page);
        }
    }

    [Fact]
    public void TopAndLeftShowTheMenusOfTheAdminsRights()
    {
        using (var site = new Site())
        {
            site.AdminLogin();
            // Apostrophes arrive as &#39;, so they are decoded before the script calls are
            // matched.
            var top = site.Get("Admin/Top.aspx").Replace("&#39;", "'");
            foreach (var item in new[] { "Redirect('1')", "中文版管理", "Redirect('2')", "Redirect('3')", "Redirect('26')", "UploadFile/main.htm" })
                Assert.Contains(item, top);
            var system = site.Get("Admin/Left.aspx?LanguageID=3").Replace("&#39;", "'");
            Assert.Contains("parent.main.location.href='BaseSetting.aspx'", system);
            // LanguageID=3 gives the system menu, in which the trHid3 row is rendered hidden.
            foreach (var item in new[] { "Redirect2('UserManage/UserList.aspx')", "Redirect2('AdminLog/AdminLog.aspx')", "trHid3\" style=\"display:none;" })
                Assert.Contains(item, system);
            var cn = site.Get("Admin/Left.aspx?LanguageID=1").Replace("&#39;", "'");
            foreach (var item in new[] { "Redirect2('HomeManage/Homelist.aspx')", "URL('PageType/ListInfo.aspx','2')", "新闻中心" })
                Assert.Contains(item, cn);
        }
    }

    [Fact]
    public void WrongPasswordIsRefusedAndLogged()
    {
        var name = NewUser();
        using (var site = new Site())
        {
            Assert.Contains("密码错误", site.AdminLogin(name, "wrong"));
            Assert.EndsWith("Login.aspx", site.LastUrl);
            site.AdminLogin();
            // (?s) lets . cross line breaks, and ((?!</tr>).)* stops at a row end, so the name and
            // the wrong-password message must sit in the same log row.
            Assert.Matches("(?s)" + name + "((?!</tr>).)*密码错误", site.Get("Admin/AdminLog/AdminLog.aspx"));
        }
    }

    [Fact]
    public void UserWithoutRightsSeesNoMenusAndGetsNoRight()
    {
        var name = NewUser();
        using (var site = new Site())
        {
            site.AdminLogin(name, "pw" + name);
            Assert.EndsWith("Admin/main.htm", site.LastUrl);
            Assert.DoesNotContain("Redirect(", site.Get("Admin/Top.aspx"));
            Assert.DoesNotContain("Redirect2(", site.Get("Admin/Left.aspx?LanguageID=3"));
            site.Get("Admin/AdminLog/AdminLog.aspx");
            Assert.EndsWith("/Admin/noRight.htm", site.LastUrl);
            site.Get("Admin/PageType/Info.aspx?cateID=1");
            // Column pages under PageType send the user to noRight.htm at the site root, not to
            // the one under Admin.
            Assert.Equal(Site.Url + "noRight.htm", site.LastUrl);
        }
    }

    [Fact]
    public void AdminChangesHisPassword()
    {
        var name = NewUser();
        using (var site = new Site())
        {
            site.AdminLogin(name, "pw" + name);
            Assert.Contains("原始密码错误", site.PostBack("Admin/UserManage/editPassWord.aspx", new Dictionary<string, string> { { "txtOldPas", "bad" }, { "txtNewPas", "pw2" }, { "Button1", "修改" } }));
            Assert.Contains("修改密码成功", site.PostBack("Admin/UserManage/editPassWord.aspx", new Dictionary<string, string> { { "txtOldPas", "pw" + name }, { "txtNewPas", "pw2" }, { "Button1", "修改" } }));
            site.AdminLogin(name, "pw2");
            Assert.EndsWith("Admin/main.htm", site.LastUrl);
        }
    }

    [Fact]
    public void LockScreenUnlocksOnlyWithThePassword()
    {
        using (var site = new Site())
        {
            site.AdminLogin();
            Assert.Contains("登陆失败", site.PostBack("LockWeb.aspx", new Dictionary<string, string> { { "txtPassWord", "bad" }, { "btnSubmit", "解锁" } }));
            // Only the administrator's own password unlocks the screen, which shows as the script
            // setting returnValue to 'true'.
            Assert.Contains("returnValue = 'true'", site.PostBack("LockWeb.aspx", new Dictionary<string, string> { { "txtPassWord", Site.AdminPass }, { "btnSubmit", "解锁" } }));
        }
    }

    /// <summary>Adds an administrator without a role (no rights), password "pw" + name.</summary>
    static string NewUser()
    {
        var name = Unique("u");
        // The admin session only creates the user and is then disposed; each test logs in as that
        // user in its own Site.
        using (var admin = Site.Admin()) AddUser(admin, name, "-2");
        return name;
    }
}
