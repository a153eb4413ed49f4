/*
 * Tests the data layer directly against a freshly built Access database. DataFixture walks up from
 * the output folder to the folder that holds db/makedb.py, deletes App_Data/cms2.mdb and runs the
 * script with python3 on the output folder, failing on a non-zero exit code. DataTests reach the
 * data classes only through DataSide: Open creates a separate application domain using
 * Tests.dll.config and returns a proxy, so every SecurityDA, CommanDA, Contents and UIDA call runs
 * inside that domain. Results come back as plain arrays of values that the tests compare whole.
 */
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
        // TrimEnd drops the separator BaseDirectory ends with, so GetDirectoryName gives the
        // parent folder instead of the same one.
        while (!File.Exists(Path.Combine(repo, "db", "makedb.py")))
            repo = Path.GetDirectoryName(repo.TrimEnd(Path.DirectorySeparatorChar));
        // The old file is deleted first, so the script writes a new database.
        File.Delete(Path.Combine(root, "App_Data", "cms2.mdb"));
        // Both paths are quoted so spaces in them survive, and UseShellExecute false starts
        // python3 as a process of its own.
        Process p = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(repo, "db", "makedb.py") + "\" \"" + root + "\"") { UseShellExecute = false });
        p.WaitForExit();
        Assert.Equal(0, p.ExitCode);
    }
}

/// <summary>The data layer as the site calls it: DA over DALFactory with WebDAL=AccessDAL (App.config),
/// in an application domain of its own, as another test's site domain can spoil the loaded data layer.</summary>
public class DataTests : IClassFixture<DataFixture>
{
    /// <summary>
    /// Lazy creates the data domain once, on the first test that uses it, and all tests share it.
    /// </summary>
    static readonly Lazy<DataSide> Data = new Lazy<DataSide>(DataSide.Open);

    [Fact]
    public void AdminLoginGivesNameAndIdAndRecordsTheVisit()
    {
        // A unique string used as the IP lets the checks find this test's login among earlier
        // ones.
        string ip = Site.Unique("");
        string[] info = Data.Value.Login("admin888", ip);
        Assert.Equal("管理员", info[0]);
        Assert.Equal("1", info[2]);
        Assert.Equal(ip, Data.Value.AdminIP());
    }

    [Fact]
    public void WrongPasswordIsRefusedAndLogged()
    {
        string ip = Site.Unique("");
        string[] info = Data.Value.Login("wrong", ip);
        Assert.Equal("-1", info[2]);
        Assert.Equal("密码错误!", info[1]);
        // Exactly one log row must carry this IP, with Valid false and AdminID -1, as LogAndRead
        // writes it.
        Assert.Equal(new object[] { 1, false, -1 }, Data.Value.LogAndRead(ip, info[1]));
    }

    [Fact]
    public void SecondPageOfAFrontEndList()
    {
        int cate = new Random().Next(100000, 900000);
        // The first row added is the oldest, so its ID is the one expected alone on page 2.
        int first = Data.Value.AddNews(cate, "a");
        Data.Value.AddNews(cate, "b");
        Data.Value.AddNews(cate, "c");
        // Newest first: page 2 of 2-row pages holds the oldest row only, in the front end's pager
        // (sp_Page) and in the admin list.
        Assert.Equal(new object[] { 3, 1, first, 1, first }, Data.Value.SecondPages(cate));
    }

    [Fact]
    public void NewsInsertUpdateDelete()
    {
        // A random category keeps rows added by other tests and earlier runs out of the lists and
        // counts.
        int cate = new Random().Next(100000, 900000);
        int id = Data.Value.AddNews(cate, "draft");
        // Update must report one changed row, read back the new title with IsTop true, and still
        // hold AddDate as a DateTime.
        Assert.Equal(new object[] { 1, "final", true, typeof(DateTime).Name }, Data.Value.Update(id, cate, "final"));
        // Delete must report one removed row, after which no row with that ID is left.
        Assert.Equal(new object[] { 1, 0 }, Data.Value.Delete(id));
    }
}

/// <summary>
/// As a MarshalByRefObject, its calls from the test domain run in the domain Open creates.
/// </summary>
public class DataSide : MarshalByRefObject
{
    public static DataSide Open()
    {
        string root = AppDomain.CurrentDomain.BaseDirectory;
        var setup = new AppDomainSetup { ApplicationBase = root, ConfigurationFile = Path.Combine(root, "Tests.dll.config") };
        // Loads this assembly into the new domain, creates DataSide there and returns a proxy to
        // it.
        return (DataSide)AppDomain.CreateDomain("data", null, setup).CreateInstanceFromAndUnwrap(typeof(DataSide).Assembly.Location, typeof(DataSide).FullName);
    }

    public string[] Login(string password, string ip)
    {
        // Setting fields on default(UserDA) works only because UserDA is a value type; every field
        // not set here stays zero or null.
        UserDA user = default(UserDA);
        user.UserID = "admin";
        // The hash is built from user name plus password, as the seeded super administrator is
        // stored.
        user.PassWord = strValid.ToMD5("admin" + password);
        user.LatestLoginIP = ip;
        return new SecurityDA().Login(user);
    }

    public string AdminIP() { return new SecurityDA().Get_T_AdminUser(1)[0].LatestLoginIP; }

    /// <summary>Writes the log line the login page writes; returns its count, Valid and AdminID.</summary>
    public object[] LogAndRead(string ip, string reason)
    {
        new SecurityDA().WriteLog("admin", -1, false, ip, reason);
        using (CommanDA da = new CommanDA())
        {
            DataView log = da.Get_T_AdminLogInfo(1, 1000);
            // The filter keeps only rows for this test's IP; log[0] throws when none is found.
            log.RowFilter = "IP = '" + ip + "'";
            return new object[] { log.Count, log[0]["Valid"], log[0]["AdminID"] };
        }
    }

    public int AddNews(int cateID, string title)
    {
        InfoListDA news = default(InfoListDA);
        news.CateID = cateID;
        news.Title = title;
        news.Content = "<p>" + title + "</p>";
        using (Contents c = new Contents())
            return c.addInfoList(news)[1];
    }

    public object[] SecondPages(int cateID)
    {
        using (UIDA ui = new UIDA())
        using (CommanDA da = new CommanDA())
        {
            // Both the front end's pager and the admin list are asked for page 2 with 2 rows per
            // page, newest first.
            DataTable page = ui.get_T_List("T_10_List", "*", 2, 2, "[cateID] = " + cateID, "").Tables[0];
            DataView admin = da.get_T_List(2, 2, "T_10_List", cateID, "[ID] Desc");
            // RecordCount is read after get_T_List, which sets it to the total rows in the
            // category.
            return new object[] { ui.RecordCount, page.Rows.Count, page.Rows[0]["ID"], admin.Count, admin[0]["ID"] };
        }
    }

    public object[] Update(int id, int cateID, string title)
    {
        InfoListDA news = default(InfoListDA);
        news.ID = id;
        news.CateID = cateID;
        news.Title = title;
        news.IsTop = true;
        int n;
        using (Contents c = new Contents())
            n = c.updateInfoList(ref news);
        using (CommanDA da = new CommanDA())
        {
            // The row is read back through CommanDA, separate from Contents, which wrote it.
            DataView row = da.get_T_10_List(id);
            return new object[] { n, row[0]["Title"], row[0]["IsTop"], row[0]["AddDate"].GetType().Name };
        }
    }

    public object[] Delete(int id)
    {
        int n;
        using (Contents c = new Contents())
            n = c.del_List("T_10_List", id.ToString());
        using (CommanDA da = new CommanDA())
            return new object[] { n, da.get_T_10_List(id).Count };
    }
}
