using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using Comman;
using DA;
using Xunit;

/// <summary>Makes a fresh database (db/makedb.py) in the test output folder, which App.config's
/// ConnString names.</summary>
public class DataFixture
{
    public DataFixture()
    {
        string root = AppDomain.CurrentDomain.BaseDirectory, repo = root;
        while (!File.Exists(Path.Combine(repo, "db", "makedb.py")))
            repo = Path.GetDirectoryName(repo.TrimEnd(Path.DirectorySeparatorChar));
        File.Delete(Path.Combine(root, "App_Data", "cms2.mdb"));
        Process p = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(repo, "db", "makedb.py") + "\" \"" + root + "\"") { UseShellExecute = false });
        p.WaitForExit();
        Assert.Equal(0, p.ExitCode);
    }
}

/// <summary>The data layer as the site calls it: DA over DALFactory with WebDAL=AccessDAL.</summary>
public class DataTests : IClassFixture<DataFixture>
{
    static string Unique() { return Guid.NewGuid().ToString("N").Substring(0, 8); }

    static string[] Login(string password, string ip)
    {
        UserDA user = default(UserDA);
        user.UserID = "admin";
        user.PassWord = strValid.ToMD5("admin" + password);
        user.LatestLoginIP = ip;
        return new SecurityDA().Login(user);
    }

    [Fact]
    public void AdminLoginGivesNameAndIdAndRecordsTheVisit()
    {
        string ip = Unique();
        string[] info = Login("admin888", ip);
        Assert.Equal("管理员", info[0]);
        Assert.Equal("1", info[2]);
        Assert.Equal(ip, new SecurityDA().Get_T_AdminUser(1)[0].LatestLoginIP);
    }

    [Fact]
    public void WrongPasswordIsRefusedAndLogged()
    {
        string ip = Unique();
        string[] info = Login("wrong", ip);
        Assert.Equal("-1", info[2]);
        Assert.Equal("密码错误!", info[1]);
        new SecurityDA().WriteLog("admin", -1, false, ip, info[1]);
        using (CommanDA da = new CommanDA())
        {
            DataView log = da.Get_T_AdminLogInfo(1, 1000);
            log.RowFilter = "IP = '" + ip + "'";
            Assert.Equal(1, log.Count);
            Assert.Equal(false, log[0]["Valid"]);
            Assert.Equal(-1, log[0]["AdminID"]);
        }
    }

    static int AddNews(int cateID, string title)
    {
        InfoListDA news = default(InfoListDA);
        news.CateID = cateID;
        news.Title = title;
        news.Content = "<p>" + title + "</p>";
        using (Contents c = new Contents())
            return c.addInfoList(news)[1];
    }

    [Fact]
    public void SecondPageOfAFrontEndList()
    {
        int cate = new Random().Next(100000, 900000);
        int first = AddNews(cate, "a"), second = AddNews(cate, "b"), third = AddNews(cate, "c");
        using (UIDA ui = new UIDA())
        {
            // Newest first: page 2 of 2-row pages holds the oldest row only.
            DataTable page = ui.get_T_List("T_10_List", "*", 2, 2, "[cateID] = " + cate, "").Tables[0];
            Assert.Equal(3, ui.RecordCount);
            Assert.Single(page.Rows);
            Assert.Equal(first, page.Rows[0]["ID"]);
        }
        using (CommanDA da = new CommanDA())
        {
            DataView admin = da.get_T_List(2, 2, "T_10_List", cate, "[ID] Desc");
            Assert.Equal(1, admin.Count);
            Assert.Equal(first, admin[0]["ID"]);
        }
    }

    [Fact]
    public void NewsInsertUpdateDelete()
    {
        int cate = new Random().Next(100000, 900000);
        int id = AddNews(cate, "draft");
        InfoListDA news = default(InfoListDA);
        news.ID = id;
        news.CateID = cate;
        news.Title = "final";
        news.IsTop = true;
        using (Contents c = new Contents())
            Assert.Equal(1, c.updateInfoList(ref news));
        using (CommanDA da = new CommanDA())
        {
            DataView row = da.get_T_10_List(id);
            Assert.Equal("final", row[0]["Title"]);
            Assert.Equal(true, row[0]["IsTop"]);
            Assert.IsType<DateTime>(row[0]["AddDate"]);
        }
        using (Contents c = new Contents())
            Assert.Equal(1, c.del_List("T_10_List", id.ToString()));
        using (CommanDA da = new CommanDA())
            Assert.Equal(0, da.get_T_10_List(id).Count);
    }
}
