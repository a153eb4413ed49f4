/*
 * Fills lowercase {{tag}} placeholders in page template fragments with values from DataTable rows,
 * from menu rows and from included header and footer files. Each section method either fills a
 * fragment string and returns it (concatenated once per row for list sections) or replaces in
 * place on a StringBuilder. The overloads without data clear that section's known tags instead.
 * Every path ends in the shared Fill helper, which replaces a {{column}} tag for each column of
 * the row, so section-specific tags are substituted first and the generic column pass comes last.
 * Menu rows looked up by cateID or inURL are cached per instance, so one instance reuses those
 * database lookups across all items of a page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BLL
{
    /// <summary>
    /// 模板标签替换。UIBLL 先把注释与 {{标签}} 转成小写，再把每个版块交给这里填充；
    /// 版块的开始、结束标记留在结果里，由 UIBLL.OutEnd 清除。
    /// 字段标签 {{列名}} 取当前行同名列的值；图片列（名字以 picurl 结尾、AdvPic、CompanyLogo、CompanyBanner）经 strValid.ReplacePath 转成前台地址。
    /// </summary>
    public class TemplateReplace
    {
        public TemplateReplace(int LanguageID)
        {
            this.LanguageID = LanguageID;
        }
        /// <summary>
        /// Folder maps this to the template subfolder used by IncludeFile: 1 gives EN, 25 gives FN,
        /// and any other value gives CN.
        /// </summary>
        private int LanguageID = 0;

        /// <summary>
        /// 已查过的菜单（按 T_SysMenu.ID）
        /// </summary>
        private Dictionary<int, DataRow> MenuRows = new Dictionary<int, DataRow>();

        /// <summary>
        /// Tag lowercases each name, so these mixed-case names match the lowercased template tags
        /// that ConfigReplace(s) blanks out when there is no config table.
        /// </summary>
        private static readonly string[] ConfigTags = { "CompanyName", "CompanyShortName", "CompanyAddress", "CompanyTel", "CompanyFax", "CompanyEmail", "CompanyHomepage", "CompanyLogo", "CopyrightInfo", "ICP", "PageKeyWords", "PageDescription", "CompanyBanner", "PageCharset", "PagelanguageId", "PowerBy" };
        /// <summary>
        /// Cleared after filling, so a home slot with no matching CateID row is left empty instead
        /// of showing the raw tag.
        /// </summary>
        private static readonly string[] HomeTags = { "HomeTitle1", "HomeTitle2", "HomeTitle3", "HomeTitle4", "HomeContent1", "HomeContent2", "HomeContent3", "HomeContent4" };
        /// <summary>
        /// Used only by PicInfoReplace(s) to blank the picture detail tags when no row is
        /// available.
        /// </summary>
        private static readonly string[] PicTags = { "PicTitle", "PicListHref", "ID", "cateID", "Title", "sPicUrl", "picUrl", "Discription", "orderID", "IsTop", "IsGood", "IsHidden", "Parameter", "ViewNum", "AddDate" };
        private static readonly string[] ProductTags = { "ProductTitle", "ProductInfoHref", "ProductCateHref", "ProductCateInfo", "ProductBuyHref", "ID", "cateID", "Title", "partNumber", "unit", "Price", "Quanlity", "sPicUrl", "picUrl", "Description", "Parameter", "IsTop", "IsGood", "IsHidden", "IsBuy", "orderID", "ViewNum", "AddDate" };

        #region 标记查找
        /// <summary>
        /// 取第一个从 BeginFlag 到 EndFlag 的字符串（含两个标记），找不到返回空串
        /// </summary>
        public string GetStringByFlag(string BeginFlag, string EndFlag, string Str)
        {
            return GetStringByFlag(BeginFlag, EndFlag, Str, 0);
        }
        /// <summary>
        /// 取第 IC 个（从 0 起）从 BeginFlag 到 EndFlag 的字符串（含两个标记），找不到返回空串
        /// </summary>
        public string GetStringByFlag(string BeginFlag, string EndFlag, string Str, int IC)
        {
            // Start moves past each full match, so matches never overlap. Example: Str
            // "[a]x[/a][a]y[/a]", IC 1: the first match spans 0–8, Start becomes 8, and the second
            // pass returns "[a]y[/a]". A negative IC never equals i, so the loop runs until Begin
            // < 0 and returns empty.
            int Start = 0;
            for (int i = 0; ; i++)
            {
                int Begin = Str.IndexOf(BeginFlag, Start, StringComparison.Ordinal);
                if (Begin < 0)
                    return string.Empty;
                // The end search begins after the begin flag, so a flag that contains the end text
                // cannot end the block on itself.
                int End = Str.IndexOf(EndFlag, Begin + BeginFlag.Length, StringComparison.Ordinal);
                if (End < 0)
                    return string.Empty;
                End += EndFlag.Length;
                if (i == IC)
                    return Str.Substring(Begin, End - Begin);
                Start = End;
            }
        }
        /// <summary>
        /// 取从 BeginFlag 起到 EndFlag 前的字符串（含开始标记，不含结束标记），找不到返回空串
        /// </summary>
        public string GetExegesisByFlag(string BeginFlag, string EndFlag, string Str)
        {
            // Only the first occurrence is used, and the end flag is left out of the result.
            int Begin = Str.IndexOf(BeginFlag, StringComparison.Ordinal);
            if (Begin < 0)
                return string.Empty;
            int End = Str.IndexOf(EndFlag, Begin + BeginFlag.Length, StringComparison.Ordinal);
            if (End < 0)
                return string.Empty;
            return Str.Substring(Begin, End - Begin);
        }
        /// <summary>
        /// 标记参数：BeginFlag 与 EndFlag 之间的文字按空格拆开，[0] 为空，[1] 起是参数；找不到标记返回空数组
        /// </summary>
        public string[] GetFlagParameter(string BeginFlag, string EndFlag, string Str)
        {
            // Example: Str "<!--begin 3 20-->", BeginFlag "<!--begin", EndFlag "-->" yields " 3
            // 20", which splits into ["", "3", "20"]. The leading space is what makes [0] empty.
            // Doubled spaces add empty entries that shift later indexes.
            int Begin = Str.IndexOf(BeginFlag, StringComparison.Ordinal);
            if (Begin < 0)
                return new string[0];
            Begin += BeginFlag.Length;
            int End = Str.IndexOf(EndFlag, Begin, StringComparison.Ordinal);
            if (End < 0)
                return new string[0];
            return Str.Substring(Begin, End - Begin).Split(' ');
        }
        #endregion

        #region 网站配置、头尾、首页内容
        /// <summary>
        /// 网站配置：{{列名}}（CompanyName、CompanyLogo、CopyrightInfo、ICP、PageKeyWords…）与 {{PowerBy}}
        /// </summary>
        public System.Text.StringBuilder ConfigReplace(System.Text.StringBuilder s, DataTable dt)
        {
            // An empty table makes Rows[0] throw, so callers with no config row must use the
            // overload without a table.
            DataRow row = dt.Rows[0];
            // Replaced before Fill so the generated text wins over any column of that name. Flag
            // means only a value whose text parses as true shows the line.
            s.Replace(Tag("PowerBy"), Flag(row["IsShowPowerBy"]) ? "Powered by ASP.NET" : "");
            return Fill(s, row);
        }
        public System.Text.StringBuilder ConfigReplace(System.Text.StringBuilder s)
        {
            return Clear(s, ConfigTags);
        }
        /// <summary>
        /// 语言切换列表：T_Config.LanguageIDList（如 "0,1,25,"）中的语言
        /// </summary>
        public string[] LanguageList(string LanguageIDList)
        {
            // Example: "0,1,25," gives ["0","1","25"]; the trailing comma's empty entry is
            // dropped.
            return LanguageIDList.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        }
        /// <summary>
        /// 语言切换项：{{LanguageName}}、{{LanguageHref}}
        /// </summary>
        public string LanguageReplace(string ConfigStr, string LanguageID)
        {
            int ID;
            // A failed parse leaves ID at 0, which falls through to the simplified Chinese name
            // and the CN folder.
            int.TryParse(LanguageID, out ID);
            string Name = ID == 1 ? "English" : ID == 25 ? "繁體中文" : "简体中文";
            ConfigStr = ConfigStr.Replace(Tag("LanguageName"), Name);
            // The link is relative, e.g. ID 1 gives "../EN/Default.aspx".
            return ConfigStr.Replace(Tag("LanguageHref"), "../" + Folder(ID) + "/Default.aspx");
        }
        /// <summary>
        /// {{Header}}：模板目录下本语言的 Header.htm
        /// </summary>
        public System.Text.StringBuilder HeaderReplace(System.Text.StringBuilder s, string Address)
        {
            return IncludeFile(s, "Header", Address);
        }
        /// <summary>
        /// {{Footer}}：模板目录下本语言的 Footer.htm
        /// </summary>
        public System.Text.StringBuilder FooterReplace(System.Text.StringBuilder s, string Address)
        {
            return IncludeFile(s, "Footer", Address);
        }
        private System.Text.StringBuilder IncludeFile(System.Text.StringBuilder s, string Name, string Address)
        {
            // Checked first so the file is only read when the fragment actually uses the tag.
            if (s.ToString().IndexOf(Tag(Name), StringComparison.Ordinal) < 0)
                return s;
            string Text = string.Empty;
            // Example: Address "Blue", LanguageID 1, Name "Header" maps
            // ~/Template/Blue/EN/Header.htm. MapPath needs HttpContext.Current, so this only works
            // inside a request.
            string FileName = HttpContext.Current.Server.MapPath("~/Template/" + Address + "/" + Folder(LanguageID) + "/" + Name + ".htm");
            // A missing file leaves Text empty, so the tag is removed rather than left in the
            // page.
            if (System.IO.File.Exists(FileName))
                Text = System.IO.File.ReadAllText(FileName, System.Text.Encoding.UTF8);
            // Tags inside the included text are only filled by replacements made on s after this
            // call, so the order of calls matters.
            return s.Replace(Tag(Name), Text);
        }
        /// <summary>
        /// 首页内容（T_Home 的 4 块）：{{HomeTitle1}}…{{HomeTitle4}}、{{HomeContent1}}…{{HomeContent4}}
        /// </summary>
        public System.Text.StringBuilder HomeContentReplace(System.Text.StringBuilder s, DataTable dt)
        {
            foreach (DataRow row in dt.Rows)
            {
                // CateID is appended to the name, e.g. CateID 2 targets {{hometitle2}} and
                // {{hometitle2}}'s content pair.
                s.Replace(Tag("HomeTitle" + row["CateID"]), row["Title"].ToString());
                s.Replace(Tag("HomeContent" + row["CateID"]), row["Content"].ToString());
            }
            return Clear(s, HomeTags);
        }
        public System.Text.StringBuilder HomeContentReplace(System.Text.StringBuilder s)
        {
            return Clear(s, HomeTags);
        }
        #endregion

        #region 菜单
        /// <summary>
        /// 菜单（主菜单、底部菜单）：每个一级栏目一项（下级栏目由子菜单列出），{{MenuTitle}}、{{MenuHref}}、{{MenuTarget}} 及各列
        /// </summary>
        public string MenuReplace(string ConfigStr, DataTable dt)
        {
            string Result = string.Empty;
            foreach (DataRow row in dt.Rows)
                if (row["Code"].ToString().Length == 4)
                    Result += MenuFill(ConfigStr, row, 0);
            return Result;
        }
        /// <summary>
        /// 首页产品分类菜单：每行一项，标签同 MenuReplace
        /// </summary>
        public string MeiMenuReplace(string ConfigStr, DataTable dt)
        {
            string Result = string.Empty;
            foreach (DataRow row in dt.Rows)
                Result += MenuFill(ConfigStr, row, 0);
            return Result;
        }
        /// <summary>
        /// 当前一级栏目：{{MenuName}}、{{MenuNameHref}}（dt 按 Code 排序，第一行为一级栏目）
        /// </summary>
        public System.Text.StringBuilder MenuNameReplace(System.Text.StringBuilder s, DataTable dt)
        {
            // Relies on dt being sorted by Code and non-empty; an empty table throws here.
            s.Replace(Tag("MenuName"), dt.Rows[0]["MenuTitle"].ToString());
            return s.Replace(Tag("MenuNameHref"), MenuHref(dt.Rows[0]));
        }
        public System.Text.StringBuilder MenuNameReplace(System.Text.StringBuilder s)
        {
            s.Replace(Tag("MenuName"), "");
            return s.Replace(Tag("MenuNameHref"), "");
        }
        /// <summary>
        /// 子菜单：参数 [1] 显示的层数（默认 1，即一级栏目的下级），[2] 标题长度；
        /// 标签同 MenuReplace，另有 {{MenuLevel}}（层数）、{{MenuCurrent}}（当前栏目及其上级为 current）
        /// </summary>
        public string SubMenuReplace(string ConfigStr, DataTable dt, string[] Parameter, string Code)
        {
            // Parameter normally comes from GetFlagParameter. A missing or non-numeric value falls
            // back to the default, so Level is 1 and Len is 0 (no truncation).
            int Level = Number(Parameter, 1, 1);
            int Len = Number(Parameter, 2, 0);
            string Result = string.Empty;
            foreach (DataRow row in dt.Rows)
            {
                string RowCode = row["Code"].ToString();
                // Example: "0001" is depth 0 and "00010002" is depth 1. Integer division truncates
                // lengths that are not multiples of 4, e.g. 10 characters gives depth 1.
                int Depth = RowCode.Length / 4 - 1;
                // Top-level rows are skipped because MenuReplace already lists them, and rows
                // deeper than Level are dropped.
                if (Depth < 1 || Depth > Level)
                    continue;
                string Str = ConfigStr.Replace(Tag("MenuLevel"), Depth.ToString());
                // Prefix match marks the current entry and its ancestors. Example: Code
                // "000100020003" marks rows "00010002" and "000100020003", but not "00010003".
                Str = Str.Replace(Tag("MenuCurrent"), Code.StartsWith(RowCode) ? "current" : "");
                Result += MenuFill(Str, row, Len);
            }
            return Result;
        }
        /// <summary>
        /// 站内链接菜单（Isin）指向的栏目地址
        /// </summary>
        public string getCode(int inURL)
        {
            // Goes through the per-instance cache, so repeated links to the same entry query the
            // database once.
            DataRow row = MenuRow(inURL);
            if (row == null)
                return string.Empty;
            using (DA.UIDA uda = new DA.UIDA())
            {
                // PageType must be numeric text or int.Parse throws. The page address comes from
                // the data layer, with the target's Code appended.
                return uda.get_T_SysPageType_Template(int.Parse(row["PageType"].ToString())) + "?Code=" + row["Code"].ToString();
            }
        }
        private string MenuFill(string Str, DataRow row, int Len)
        {
            // The specific tags are replaced before Fill, so the truncated title and computed link
            // win over the raw MenuTitle column.
            Str = Str.Replace(Tag("MenuTitle"), Cut(row["MenuTitle"].ToString(), Len));
            Str = Str.Replace(Tag("MenuHref"), MenuHref(row));
            Str = Str.Replace(Tag("MenuTarget"), row["OpenType"].ToString());
            return Fill(Str, row);
        }
        /// <summary>
        /// 菜单地址：外部链接用 OutURL，站内链接用所指栏目，其余为 页面类型地址?Code=
        /// </summary>
        private string MenuHref(DataRow row)
        {
            // Precedence: an external link first, then an internal link with a numeric inURL.
            // Anything else, including Isin with a non-numeric inURL, uses PageURL.
            if (Flag(row["IsOut"]))
                return row["OutURL"].ToString();
            int inURL;
            if (Flag(row["Isin"]) && int.TryParse(row["inURL"].ToString(), out inURL))
                return getCode(inURL);
            return row["PageURL"].ToString() + "?Code=" + row["Code"].ToString();
        }
        #endregion

        #region 资讯
        /// <summary>
        /// 首页最新资讯：dt 每行一项，len 为标题长度
        /// </summary>
        public string NewsReplace(string ConfigStr, DataTable dt, int len)
        {
            string Result = string.Empty;
            for (int i = 0; i < dt.Rows.Count; i++)
                Result += NewsFill(ConfigStr, dt.Rows[i], len, i + 1);
            return Result;
        }
        /// <summary>
        /// 首页栏目资讯的第 i 项：Model 为标题长度，Order / GameOrder 依次作为单数项、双数项的 {{NewsRowClass}}
        /// </summary>
        public string NewsReplace(string ConfigStr, DataTable dt, int Model, int i, string Order, string GameOrder)
        {
            // Example: i 0 is item 1 and gets Order; i 1 is item 2 and gets GameOrder. The class
            // is set before NewsFill, so it cannot collide with a column.
            ConfigStr = ConfigStr.Replace(Tag("NewsRowClass"), i % 2 == 0 ? Order : GameOrder);
            return NewsFill(ConfigStr, dt.Rows[i], Model, i + 1);
        }
        /// <summary>
        /// 资讯项，标签与 UIBLL 的资讯列表相同：{{NewsTitle}}、{{NewsInfoHref}}、{{NewsCateHref}}、{{NewsCateInfo}}、{{NewsPic}}、{{NewsKeyWord}}、{{NewsListNo}}、{{addDateShort}}… 及条件块
        /// </summary>
        private string NewsFill(string Str, DataRow row, int Len, int No)
        {
            // A missing category gives an empty Code and title, but the links are still built with
            // "Code=" and no value.
            DataRow Menu = MenuRow(row["cateID"]);
            string Code = Menu == null ? "" : Menu["Code"].ToString();
            string PicUrl = row["picUrl"].ToString();
            Str = Str.Replace(Tag("NewsCateHref"), "List.aspx?Code=" + Code);
            Str = Str.Replace(Tag("NewsCateInfo"), Menu == null ? "" : Menu["MenuTitle"].ToString());
            Str = Str.Replace(Tag("NewsInfoHref"), "ListInfo.aspx?ID=" + row["ID"].ToString() + "&Code=" + Code);
            Str = Str.Replace(Tag("NewsTitle"), Cut(row["Title"].ToString(), Len));
            Str = Str.Replace(Tag("NewsKeyWord"), row["KeyWord"].ToString());
            Str = Str.Replace(Tag("NewsPic"), UrlPath(PicUrl));
            Str = Str.Replace(Tag("NewsListNo"), No.ToString());
            // DateTime.Parse throws on text that is not a date, including an empty DBNull value.
            // The short date uses the current culture's format.
            Str = Str.Replace(Tag("addDateShort"), DateTime.Parse(row["addDate"].ToString()).ToShortDateString());
            if (!Flag(row["IsGood"]))
                Str = RemoveBlock(Str, "<!--!BeginNewsIf-->", "<!--!EndNewsIf-->");
            // A .swf file keeps the movie block and drops the picture block; any other file,
            // including no file, keeps the picture block.
            if (PicUrl.ToLower().EndsWith(".swf"))
                Str = RemoveBlock(Str, "<!--!BeginNewsPicIf-->", "<!--!EndNewsPic->");
            else
                Str = RemoveBlock(Str, "<!--!BeginNewsMovieIf-->", "<!--!EndNewsMovie->");
            // Fill runs last so the generic column pass cannot override the computed tags above.
            return Fill(Str, row);
        }
        #endregion

        #region 产品
        /// <summary>
        /// 产品列表项：{{ProductTitle}}（len 截断）、{{ProductInfoHref}}、{{ProductCateHref}}、{{ProductCateInfo}}、{{ProductBuyHref}}、{{Price}} 及各列；
        /// &lt;!--!BeginBuyIf--&gt;…&lt;!--!EndBuyIf--&gt; 只在可购买（IsBuy）时保留
        /// </summary>
        public string ProductReplace(string ConfigStr, DataTable dt, int Row, int len)
        {
            // Row is a zero-based index into dt, and an out-of-range value throws.
            return ProductFill(ConfigStr, dt.Rows[Row], len);
        }
        /// <summary>
        /// 产品详细页，标签同 ProductReplace（标题不截断）
        /// </summary>
        public System.Text.StringBuilder ProductInfoReplace(System.Text.StringBuilder s, DataTable dt)
        {
            // ProductFill works on strings, so the builder's text is filled as a string and then
            // written back into the same builder.
            string Str = ProductFill(s.ToString(), dt.Rows[0], 0);
            return s.Clear().Append(Str);
        }
        public System.Text.StringBuilder ProductInfoReplace(System.Text.StringBuilder s)
        {
            return Clear(s, ProductTags);
        }
        private string ProductFill(string Str, DataRow row, int Len)
        {
            DataRow Menu = MenuRow(row["cateID"]);
            string Code = Menu == null ? "" : Menu["Code"].ToString();
            decimal Price;
            // A price that does not parse stays 0. N2 formats with the current culture, e.g.
            // 1234.5 gives "1,234.50" in an en-US culture.
            decimal.TryParse(row["Price"].ToString(), out Price);
            Str = Str.Replace(Tag("ProductTitle"), Cut(row["Title"].ToString(), Len));
            Str = Str.Replace(Tag("ProductInfoHref"), "ProductInfo.aspx?ID=" + row["ID"].ToString() + "&Code=" + Code);
            Str = Str.Replace(Tag("ProductCateHref"), "ProductList.aspx?Code=" + Code);
            Str = Str.Replace(Tag("ProductCateInfo"), Menu == null ? "" : Menu["MenuTitle"].ToString());
            Str = Str.Replace(Tag("ProductBuyHref"), "BuyBag.aspx?ID=" + row["ID"].ToString());
            Str = Str.Replace(Tag("Price"), String.Format("{0:N2}", Price));
            // Without IsBuy parsing as true, the buy block is removed, so the buy link disappears
            // with it.
            if (!Flag(row["IsBuy"]))
                Str = RemoveBlock(Str, "<!--!BeginBuyIf-->", "<!--!EndBuyIf-->");
            return Fill(Str, row);
        }
        #endregion

        #region 图片
        /// <summary>
        /// 图片列表项：{{PicTitle}}（len 截断）、{{PicInfoHref}} 及各列（{{sPicUrl}}、{{picUrl}}、{{Discription}}…）
        /// </summary>
        public string PicListReplace(string ConfigStr, DataTable dt, int Row, int len, string Code)
        {
            DataRow row = dt.Rows[Row];
            ConfigStr = ConfigStr.Replace(Tag("PicTitle"), Cut(row["Title"].ToString(), len));
            // Code is supplied by the caller rather than looked up from the row's category.
            ConfigStr = ConfigStr.Replace(Tag("PicInfoHref"), "PicInfo.aspx?ID=" + row["ID"].ToString() + "&Code=" + Code);
            return Fill(ConfigStr, row);
        }
        /// <summary>
        /// 图片详细页：{{PicTitle}}、{{PicListHref}} 及各列
        /// </summary>
        public System.Text.StringBuilder PicInfoReplace(System.Text.StringBuilder s, DataTable dt, string Code)
        {
            // Only the first row is used, so dt must hold at least one row.
            s.Replace(Tag("PicTitle"), dt.Rows[0]["Title"].ToString());
            s.Replace(Tag("PicListHref"), "PicList.aspx?Code=" + Code);
            return Fill(s, dt.Rows[0]);
        }
        public System.Text.StringBuilder PicInfoReplace(System.Text.StringBuilder s)
        {
            return Clear(s, PicTags);
        }
        #endregion

        #region 链接、广告、在线客服
        /// <summary>
        /// 友情链接项：{{LinkTitle}}（len 截断）、{{LinkShow}}（图片链接显示图片，文字链接显示标题）及各列（{{url}}、{{picurl}}…）
        /// </summary>
        public string LinkReplace(string ConfigStr, DataTable dt, int Row, int len)
        {
            DataRow row = dt.Rows[Row];
            string Title = Cut(row["Title"].ToString(), len);
            string Show = Title;
            // TypeID "1" marks a picture link. The title is attribute-encoded only inside alt,
            // while {{LinkTitle}} gets the plain truncated title.
            if (row["TypeID"].ToString() == "1")
                Show = "<img src='" + UrlPath(row["picurl"].ToString()) + "' alt='" + HttpUtility.HtmlAttributeEncode(Title) + "' border='0' />";
            ConfigStr = ConfigStr.Replace(Tag("LinkTitle"), Title);
            ConfigStr = ConfigStr.Replace(Tag("LinkShow"), Show);
            return Fill(ConfigStr, row);
        }
        /// <summary>
        /// 广告项：{{AdvTitle}}（len 截断）、{{AdvShow}}（swf 用 embed，其余用 img）及各列（{{AdvPic}}、{{AdvUrl}}…）
        /// </summary>
        public string AdvReplace(string ConfigStr, DataTable dt, int Row, int len)
        {
            DataRow row = dt.Rows[Row];
            string Title = Cut(row["Title"].ToString(), len);
            // The path is converted before the .swf test. The extension check is case-insensitive,
            // e.g. "A.SWF" embeds.
            string Pic = UrlPath(row["AdvPic"].ToString());
            string Show;
            if (Pic.ToLower().EndsWith(".swf"))
                Show = "<embed src='" + Pic + "' type='application/x-shockwave-flash'></embed>";
            else
                Show = "<img src='" + Pic + "' alt='" + HttpUtility.HtmlAttributeEncode(Title) + "' border='0' />";
            ConfigStr = ConfigStr.Replace(Tag("AdvTitle"), Title);
            ConfigStr = ConfigStr.Replace(Tag("AdvShow"), Show);
            return Fill(ConfigStr, row);
        }
        /// <summary>
        /// 在线客服：每行一项，{{QQ}}、{{WebName}}、{{Message}}、{{Pic}}
        /// </summary>
        public string QQOnlineReplace(string ConfigStr, DataTable dt)
        {
            return Rows(ConfigStr, dt);
        }
        #endregion

        #region 留言、问答、会员、订单
        /// <summary>
        /// 留言：每行一项，{{Title}}（len 截断）、{{Author}}（留言人；{{UserName}} 在此之前已换成当前会员）、{{addDateShort}} 及各列（{{Content}}、{{Reply}}…）
        /// </summary>
        public string gBookReplace(string ConfigStr, DataTable dt, int len)
        {
            string Result = string.Empty;
            foreach (DataRow row in dt.Rows)
            {
                string Str = ConfigStr.Replace(Tag("Title"), Cut(row["Title"].ToString(), len));
                // {{Author}} is taken from the row's UserName column, so templates need this tag
                // to show the poster.
                Str = Str.Replace(Tag("Author"), row["UserName"].ToString());
                // Parse failures throw as in NewsFill; note the column is read as AddDate here.
                Str = Str.Replace(Tag("addDateShort"), DateTime.Parse(row["AddDate"].ToString()).ToShortDateString());
                Result += Fill(Str, row);
            }
            return Result;
        }
        /// <summary>
        /// 问答：每行一项，{{Question}}、{{Answer}}
        /// </summary>
        public string QAReplace(string ConfigStr, DataTable dt)
        {
            return Rows(ConfigStr, dt);
        }
        /// <summary>
        /// 会员资料：T_Member 的各列（{{RealName}}、{{Address}}、{{Phone}}、{{Email}}…）
        /// </summary>
        public string MemberInfoReplace(string ConfigStr, DataTable dt)
        {
            return Fill(ConfigStr, dt.Rows[0]);
        }
        public string MemberInfoReplace(string ConfigStr)
        {
            // Removes every {{...}} without braces inside, not just member columns. Example:
            // "Name: {{realname}}" becomes "Name: ".
            return System.Text.RegularExpressions.Regex.Replace(ConfigStr, @"\{\{[^{}]*\}\}", "");
        }
        /// <summary>
        /// 订单完成：{{OrderID}}
        /// </summary>
        public System.Text.StringBuilder OrderCompleteReplace(System.Text.StringBuilder s, string OrderID)
        {
            // The order ID is HTML-encoded before it is inserted into the page.
            return s.Replace(Tag("OrderID"), HttpUtility.HtmlEncode(OrderID));
        }
        #endregion

        #region 调查
        /// <summary>
        /// 调查：{{VoteTitle}}、{{VoteContent}}、{{VoteHref}}（结果页）
        /// </summary>
        public string VoteReplace(string ConfigStr, DataTable dt, int IC)
        {
            // IC is a zero-based row index.
            DataRow row = dt.Rows[IC];
            ConfigStr = ConfigStr.Replace(Tag("VoteTitle"), row["Title"].ToString());
            ConfigStr = ConfigStr.Replace(Tag("VoteContent"), row["VoteContent"].ToString());
            return ConfigStr.Replace(Tag("VoteHref"), "VoteReturn.aspx?ID=" + row["ID"].ToString());
        }
        /// <summary>
        /// 调查选项：{{VoteOptionID}}、{{VoteOption}}、{{VoteType}}（多选 checkbox，单选 radio）
        /// </summary>
        public string VoteOptionReplace(string ConfigStr, DataTable dt, int IC)
        {
            DataRow row = dt.Rows[IC];
            ConfigStr = ConfigStr.Replace(Tag("VoteOptionID"), row["VoteID"].ToString());
            ConfigStr = ConfigStr.Replace(Tag("VoteOption"), row["VoteOption"].ToString());
            // Flag accepts only text that parses as true; anything else, including an empty value,
            // gives radio.
            return ConfigStr.Replace(Tag("VoteType"), Flag(row["IsCheck"]) ? "checkbox" : "radio");
        }
        /// <summary>
        /// 调查结果：{{VoteTitle}}、{{VoteContent}}、{{VoteTotal}}
        /// </summary>
        public System.Text.StringBuilder VoteReturnReplace(System.Text.StringBuilder s, DataTable dt, int AllVoteNum)
        {
            s.Replace(Tag("VoteTitle"), dt.Rows[0]["Title"].ToString());
            s.Replace(Tag("VoteContent"), dt.Rows[0]["VoteContent"].ToString());
            return s.Replace(Tag("VoteTotal"), AllVoteNum.ToString());
        }
        /// <summary>
        /// 调查结果选项：{{VoteOption}}、{{VoteNum}}、{{VotePercent}}（占总票数的百分比，整数）
        /// </summary>
        public string VoteOptionReturnReplace(string ConfigStr, DataTable dt, int IC, int AllVoteNum)
        {
            int Num;
            // A vote count that does not parse counts as 0.
            int.TryParse(dt.Rows[IC]["VoteNum"].ToString(), out Num);
            ConfigStr = ConfigStr.Replace(Tag("VoteOption"), dt.Rows[IC]["VoteOption"].ToString());
            ConfigStr = ConfigStr.Replace(Tag("VoteNum"), Num.ToString());
            // Integer division truncates: 1 of 3 votes gives 33, so the percentages may total
            // under 100. A zero total yields 0 instead of dividing by zero.
            return ConfigStr.Replace(Tag("VotePercent"), (AllVoteNum == 0 ? 0 : Num * 100 / AllVoteNum).ToString());
        }
        #endregion

        #region 公用
        private static string Tag(string Name)
        {
            // Example: "CompanyName" gives "{{companyname}}"; templates must already be lowercased
            // for tags to match.
            return "{{" + Name.ToLower() + "}}";
        }
        private static bool Flag(object Value)
        {
            bool Result;
            // Only case-insensitive "true"/"false" parse; "1" or an empty DBNull value give false.
            return bool.TryParse(Value.ToString(), out Result) && Result;
        }
        private static int Number(string[] Parameter, int Index, int Default)
        {
            int Result;
            // The length check keeps a short parameter array from throwing, e.g. ["", "2"] with
            // Index 2 returns Default.
            if (Parameter.Length > Index && int.TryParse(Parameter[Index], out Result))
                return Result;
            return Default;
        }
        /// <summary>
        /// 标题截断，与 UIBLL 的资讯列表相同（len 为 0 不截断）
        /// </summary>
        private static string Cut(string Text, int Len)
        {
            // Example: "abcdef" with Len 4 gives "abcd……". The suffix makes the result longer than
            // Len.
            if (Len > 0 && Text.Length > Len)
                return Text.Substring(0, Len) + "……";
            return Text;
        }
        private static string UrlPath(string Url)
        {
            // An empty value is returned as is without being passed to ReplacePath.
            return Url == string.Empty ? Url : Comman.strValid.ReplacePath(Url);
        }
        private static string Folder(int LanguageID)
        {
            return LanguageID == 1 ? "EN" : LanguageID == 25 ? "FN" : "CN";
        }
        /// <summary>
        /// 列值，图片列转成前台地址
        /// </summary>
        private static string Value(DataRow row, DataColumn Column)
        {
            string Name = Column.ColumnName.ToLower();
            string Text = row[Column].ToString();
            // EndsWith covers both spicurl and picurl columns, along with the three named image
            // columns.
            if (Name.EndsWith("picurl") || Name == "advpic" || Name == "companylogo" || Name == "companybanner")
                return UrlPath(Text);
            return Text;
        }
        private static string Fill(string Str, DataRow row)
        {
            // Replaces one tag per column of the row's table, in column order, on a string that
            // already has the specific tags filled.
            foreach (DataColumn Column in row.Table.Columns)
                Str = Str.Replace(Tag(Column.ColumnName), Value(row, Column));
            return Str;
        }
        private static System.Text.StringBuilder Fill(System.Text.StringBuilder s, DataRow row)
        {
            foreach (DataColumn Column in row.Table.Columns)
                s.Replace(Tag(Column.ColumnName), Value(row, Column));
            return s;
        }
        private static string Rows(string ConfigStr, DataTable dt)
        {
            // Each row fills a fresh copy of the same template, and the copies are concatenated in
            // row order.
            string Result = string.Empty;
            foreach (DataRow row in dt.Rows)
                Result += Fill(ConfigStr, row);
            return Result;
        }
        private static System.Text.StringBuilder Clear(System.Text.StringBuilder s, string[] Names)
        {
            // Used by the no-data overloads so known tags of an absent section do not show up as
            // literal {{...}} text.
            foreach (string Name in Names)
                s.Replace(Tag(Name), "");
            return s;
        }
        private string RemoveBlock(string Str, string BeginFlag, string EndFlag)
        {
            string Block = GetStringByFlag(BeginFlag.ToLower(), EndFlag.ToLower(), Str);
            // When the block is not found the string is returned unchanged.
            return Block == string.Empty ? Str : Str.Replace(Block, "");
        }
        /// <summary>
        /// 菜单行（T_SysMenu.ID），查不到为 null
        /// </summary>
        private DataRow MenuRow(object ID)
        {
            int MenuID;
            // A non-numeric ID, such as an empty DBNull cateID, returns null without querying.
            if (!int.TryParse(ID.ToString(), out MenuID))
                return null;
            if (!MenuRows.ContainsKey(MenuID))
            {
                using (DA.CommanDA da = new DA.CommanDA())
                {
                    DataView dv = da.Get_T_SysMenuByID(MenuID);
                    // A null entry is cached too, so an ID with no menu row is not queried again
                    // by this instance.
                    MenuRows[MenuID] = dv.Count > 0 ? dv[0].Row : null;
                }
            }
            return MenuRows[MenuID];
        }
        #endregion
    }
}
