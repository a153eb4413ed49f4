/*
 * Builds finished HTML pages from template strings by filling lowercase placeholder tokens and
 * marker-delimited blocks with database rows, for the one language ID given to the UIBLL
 * constructor. Each public *Analyse entry point wraps its template in a StringBuilder and runs the
 * same steps in order. InStar lowercases HTML comments and {{...}} tokens. WebConfig fills the
 * regions shared by all pages: header, footer, menus, ads, votes, links and the member area. Then
 * come the page's own filler, usually the default product block, and finally OutEnd, which strips
 * the remaining "<!--!" comments. Every private filler takes and returns the same builder, so call
 * order decides which step claims a token, such as {{pagelist}}, that several could fill. Rows
 * come from the DA classes, per-row text comes from TemplateReplace methods, and the logged-in
 * member name comes from the "Member" session entry.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace BLL
{
    /// <summary>
    /// UIBLL 的摘要说明
    /// </summary>
    public class UIBLL
    {
        /// <summary>
        /// Stores the language ID that the menu, config and list queries and each TemplateReplace
        /// created in this class are built with, so one instance renders pages for one language.
        /// </summary>
        public UIBLL(int LanguageID)
        {
            // The assignment happens after the field initializer below has run, so the constructor
            // argument is the value the rest of the class sees.
            this.LanguageID = LanguageID;
        }
        /// <summary>
        /// Field initializers run before the constructor body, so this 0 is always overwritten by
        /// the constructor; 0, 1 and 25 are the IDs that the hard-coded labels in navigation, Page
        /// and DefaultAnalyse branch on.
        /// </summary>
        private int LanguageID = 0;

        
        #region 各模板默认首页
        /// <summary>
        /// 各模板默认首页
        /// </summary>
        /// <param name="modString">模板html源字符串</param>
        public string DefaultAnalyse(string modString)
        {
            // Menu code of the home page's default product category; WebConfig uses it for the
            // location trail and the sub-menu.
            string Code = string.Empty;
            // Placeholder DataSet; it is replaced by the query result inside the try.
            DataSet ds = new DataSet();

            // The builder wraps a copy of the template text, and every step below edits this one
            // builder.
            System.Text.StringBuilder s = new System.Text.StringBuilder(modString);
            // The using block disposes the data object even when the query throws.
            using (DA.CommanDA da = new DA.CommanDA())
            {
                try
                {
                    // Picks the first non-deleted, visible, home-shown menu of page type 20 in
                    // this language; each boolean flag is written in the literal form that
                    // CommanDA.SqlAdatpter returns for true or false.
                    ds = da.DynamicSql("Select Top 1 [Code] From [T_Sysmenu] Where [PageType] = 20 And [IsDelete] = " +
                        da.SqlAdatpter(false) + " And [IsHidden] = " + da.SqlAdatpter(false) + " And [IsShowHome] = " +
                        da.SqlAdatpter(true) + " And [LanguageID] = " + LanguageID.ToString() + "");
                    // With no matching menu the root code "0000" is used, the same code most other
                    // entry points pass for site-wide content.
                    if (ds.Tables[0].Rows.Count > 0)
                        Code = ds.Tables[0].Rows[0]["Code"].ToString();
                    else
                        Code = "0000";
                }
                catch
                {
                    // Any query failure also falls back to "0000" here instead of propagating,
                    // unlike most data steps in this class, which rethrow.
                    Code = "0000";
                }
            }

            // InStar must run first: every later lookup searches for lowercased text such as
            // "{{pagetitle}}", so a template token written as {{PageTitle}} only matches after
            // this pass.
            s = InStar(s);
            // LanguageID 1 gets the English title "Home"; any other ID, including 25, gets the 首页
            // title here.
            if (LanguageID == 1)
                s = s.Replace("{{PageTitle}}".ToLower(), "Home");
            else
                s = s.Replace("{{PageTitle}}".ToLower(), "首页");

            // Shared regions are filled before the home-page lists; since each step edits the same
            // builder, moving a step changes which later steps see tokens that an earlier one
            // wrote in.
            s = WebConfig(s, Code);
            // NewsString fills the latest-news block from the page-type-10 categories under the
            // root code.
            s = NewsString(s);
            // NewsObraRixString fills the home grid in which each cell is one news menu with its
            // newest items.
            s = NewsObraRixString(s);
            // Page 1, root code "0000" and an empty keyword render the default product block; the
            // empty keyword makes each Like pattern '%%'.
            s = ProductString(s, 1, "0000", "");
            // OutEnd runs last so that block markers are still present while the fillers above
            // search for them.
            s = OutEnd(s);
            // The builder is turned back into a string only once, at the end.
            return s.ToString();
        }
        #endregion
        /// <summary>
        /// Fills every template region shared by all pages; Code is the current menu code and is
        /// used only by navigation and SubMenuString.
        /// </summary>
        private System.Text.StringBuilder WebConfig(System.Text.StringBuilder s, string Code)
        {
            string MemberInfo = string.Empty;
            string Member = string.Empty;

            //所有页面的来自于网站配置的内容
            s = HeaderString(s);
            // HeaderString and FooterString run first because each passes the builder through
            // TemplateReplace and then re-runs InStar, so any tokens that step writes in are
            // lowercase before the fillers below look for them.
            s = FooterString(s);
            // The location trail is built from Code before the menus, and it only touches
            // {{location}}.
            s = navigation(s, Code);
            // Home content is filled on every page, not only on the home page, so any template may
            // use those tokens.
            s = HomeContentString(s);
            // ConfigString fills site configuration, the language switcher, the QQ list and
            // {{username}}.
            s = ConfigString(s);
            // eootv fills or clears the {{feootv}} and {{ieootv}} tokens from the first T_eootv
            // row.
            s = eootv(s);
            // Main menu, sub-menu, bottom menu and product menu follow; only SubMenuString depends
            // on Code.
            s = MenuString(s);
            s = SubMenuString(s, Code);
            s = ButtomMenuString(s);
            s = ProductMenuString(s);
            // The five ad fillers each look for their own marker pair, so their order among
            // themselves does not matter; PopAdvString appends scripts at the end of the text.
            s = TopAdvString(s);
            s = LeftAdvString(s);
            s = RightAdvString(s);
            s = FloatAdvString(s);
            s = PopAdvString(s);
            s = AdvString(s);
            // ImgNewsAnalyes fills the picture-news block from all visible picture items of the
            // type-10 categories.
            s = ImgNewsAnalyes(s);
            // The parameterless VoteString renders every visible vote of this language as a form
            // block.
            s = VoteString(s);
            // LinkString fills the site-wide link block from page-type-90 categories under the
            // root code.
            s = LinkString(s);
            // The session entry "Member" holds the logged-in member name; an absent entry becomes
            // the empty string, which MemberString treats as not logged in.
            if (HttpContext.Current.Session["Member"] == null)
                Member = "";
            else
                Member = HttpContext.Current.Session["Member"].ToString();

            // MemberString runs last in this group because it removes either the Login or the
            // Member block, depending on whether Member is empty.
            s = MemberString(s, Member);
            // The same builder instance comes back, edited in place by the steps above.
            return s;
        }
        #region 各模板内页
        /// <summary>
        /// 内容页
        /// </summary>
        /// <param name="modString">模板html源字符串</param>
        /// <param name="Code">菜单Code</param>
        public string InfoAnalyse(string modString, string Code)
        {
            // Passes the incoming code through Comman.strValid.strfiller before WebConfig and
            // infoContents use it.
            Code = Comman.strValid.strfiller(Code);
            System.Text.StringBuilder s = new System.Text.StringBuilder(modString);
            // Every entry point below follows the same InStar, WebConfig, page filler,
            // ProductString and OutEnd order as DefaultAnalyse.
            s = InStar(s);
            // WebConfig gets this page's code, so the location trail and sub-menu follow the
            // current menu.
            s = WebConfig(s, Code);
            // infoContents fills {{contents}} with the info text of the menu whose code is Code.
            s = infoContents(s, Code);
            // The default product block runs after the page's own content; its paging step fills
            // {{pagelist}} only if no earlier step has already consumed the token.
            s = ProductString(s, 1, "0000", "");
            // Marker comments are removed only after all fillers have finished with them.
            s = OutEnd(s);
            return s.ToString();
        }
        /// <summary>
        /// 图片列表页
        /// </summary>
        /// <param name="modString">模板html源字符串</param>
        /// <param name="Code">菜单编码</param>
        public string PicListAnalyse(string modString, string Code, int currentPage)
        {
            // Picture-list pages take the same code pass as the other code-based pages before any
            // query uses Code.
            Code = Comman.strValid.strfiller(Code);
            System.Text.StringBuilder s = new System.Text.StringBuilder(modString);
            s = InStar(s);
            s = WebConfig(s, Code);
            // PicListString fills the picture grid and claims {{pagelist}} with Code-based paging
            // links before the trailing ProductString call can.
            s = PicListString(s, currentPage, Code);
            // With {{pagelist}} already consumed, this call adds only the default product block.
            s = ProductString(s, 1, "0000", "");
            s = OutEnd(s);
            return s.ToString();
        }
        /// <summary>
        /// 图片详细
        /// </summary>
        /// <param name="modString">模板html源字符串</param>
        /// <param name="Code">图片编码</param>
        public string PicInfoAnalyse(string modString, string Code, int ID)
        {
            // Here Code is the menu code of the picture's category, used for the trail and passed
            // on to PicInfoReplace.
            Code = Comman.strValid.strfiller(Code);
            System.Text.StringBuilder s = new System.Text.StringBuilder(modString);
            s = InStar(s);
            s = WebConfig(s, Code);
            // PicInfoString fills the detail tokens of the picture with this ID; failures there
            // are swallowed.
            s = PicInfoString(s, ID, Code);
            s = ProductString(s, 1, "0000", "");
            s = OutEnd(s);
            return s.ToString();
        }
        /// <summary>
        /// 留言页
        /// </summary>
        /// <param name="modString">模板html源字符串</param>
        /// <param name="Code">菜单编码</param>
        public string gBookAnalyse(string modString, string Code, int currentPage, int ID)
        {
            // The guestbook code gets the same strfiller pass before it is written into the
            // template.
            Code = Comman.strValid.strfiller(Code);
            System.Text.StringBuilder s = new System.Text.StringBuilder(modString);
            s = InStar(s);
            // {{gbookcode}} is filled before WebConfig, so the code is in place even inside
            // regions that later steps rewrite.
            s = s.Replace("{{gbookCode}}".ToLower(), Code);
            s = WebConfig(s, Code);
            // gBookString fills the guestbook list for this code and page, and writes the paging
            // links.
            s = gBookString(s, Code, currentPage);
            s = ProductString(s, 1, "0000", "");
            s = OutEnd(s);
            return s.ToString();
        }
        /// <summary>
        /// 反馈信息页
        /// </summary>
        /// <param name="modString">模板html源字符串</param>
        /// <param name="Code">菜单编码</param>
        public string FeedbackAnalyse(string modString, string Code)
        {
            // The feedback page has no list, so Code is used only for the shared regions and the
            // {{feedbackcode}} token.
            Code = Comman.strValid.strfiller(Code);
            System.Text.StringBuilder s = new System.Text.StringBuilder(modString);
            s = InStar(s);
            s = WebConfig(s, Code);
            // This token is filled after WebConfig, unlike {{gbookcode}} on the guestbook page, so
            // it is not inside any region that WebConfig rewrites.
            s = s.Replace("{{FeedbackCode}}".ToLower(), Code);
            s = ProductString(s, 1, "0000", "");
            s = OutEnd(s);
            return s.ToString();
        }
        /// <summary>
        /// 链接列表页
        /// </summary>
        /// <param name="modString">模板html源字符串</param>
        /// <param name="Code">菜单编码</param>
        public string LinkListAnalyse(string modString, string Code, int currentPage, int ID)
        {
            // ID is accepted but not used by this entry point; the list depends on Code and
            // currentPage only.
            Code = Comman.strValid.strfiller(Code);
            System.Text.StringBuilder s = new System.Text.StringBuilder(modString);
            s = InStar(s);
            s = WebConfig(s, Code);
            // LinkListString pages the links of the page-type-90 categories under Code and claims
            // {{pagelist}}.
            s = LinkListString(s, Code, currentPage);
            s = ProductString(s, 1, "0000", "");
            s = OutEnd(s);
            return s.ToString();
        }
        /// <summary>
        /// 产品列表页
        /// </summary>
        /// <param name="modString">模板html源字符串</param>
        /// <param name="Code">菜单编码</param>
        public string ProductListAnalyse(string modString, string Code, int currentPage)
        {
            // Product list pages need the code to choose categories as well as for the shared
            // regions.
            Code = Comman.strValid.strfiller(Code);
            System.Text.StringBuilder s = new System.Text.StringBuilder(modString);
            s = InStar(s);
            s = WebConfig(s, Code);
            // Here the product list is the page's main list: the three-argument overload uses Code
            // to choose categories and currentPage to choose the page, and its paging links carry
            // Code.
            s = ProductString(s, currentPage, Code);
            // No trailing default product call follows, because the main list has already consumed
            // the product block.
            s = OutEnd(s);
            return s.ToString();
        }
        /// <summary>
        /// 产品列表详细
        /// </summary>
        /// <param name="modString">模板html源字符串</param>
        /// <param name="Code">菜单编码</param>
        public string ProductInfoAnalyse(string modString, string Code, int ID)
        {
            // The code only affects the shared regions on a product detail page; the product is
            // chosen by ID.
            Code = Comman.strValid.strfiller(Code);
            System.Text.StringBuilder s = new System.Text.StringBuilder(modString);
            s = InStar(s);
            s = WebConfig(s, Code);
            // ProductInfoString fills the detail tokens of the product with this ID; this entry
            // point adds no default product list.
            s = ProductInfoString(s, ID);
            s = OutEnd(s);
            return s.ToString();
        }
        /// <summary>
        /// 产品搜索页详细
        /// </summary>
        /// <param name="modString">模板html源字符串</param>
        /// <param name="KeyWords">搜索</param>
        public string ProductSelectAnalyse(string modString, string KeyWords, int currentPage)
        {
            // Search pages have no menu code, so nothing here runs strfiller on a code.
            System.Text.StringBuilder s = new System.Text.StringBuilder(modString);
            s = InStar(s);
            // Searches cover all categories, so WebConfig gets the root code "0000".
            s = WebConfig(s, "0000");
            // The keyword goes through strfiller and then to the four-argument ProductString,
            // whose paging links carry the keyword instead of a code.
            s = ProductString(s, currentPage, "0000", Comman.strValid.strfiller(KeyWords));
            s = OutEnd(s);
            return s.ToString();
        }
        /// <summary>
        /// 订单信息
        /// </summary>
        /// <param name="modString">模板html源字符串</param>
        /// <param name="Member">会员名</param>
        public string OrderAnalyse(string modString, string Member)
        {
            // Order pages use the root code and no default product block.
            System.Text.StringBuilder s = new System.Text.StringBuilder(modString);
            s = InStar(s);
            s = WebConfig(s, "0000");
            // MemberString also runs inside WebConfig with the session member; this call repeats
            // the member step on the already-filled builder with the caller's Member value.
            s = MemberString(s, Member);
            s = OutEnd(s);
            return s.ToString();
        }
        /// <summary>
        /// 订单完成信息
        /// </summary>
        /// <param name="modString">模板html源字符串</param>
        /// <param name="OrderID">订单编号</param>
        public string OrderCompleteAnalyse(string modString, string OrderID)
        {
            // The order-complete page likewise uses only the shared regions plus one filler.
            System.Text.StringBuilder s = new System.Text.StringBuilder(modString);
            s = InStar(s);
            s = WebConfig(s, "0000");
            // OrderCompleteString hands the order ID to TemplateReplace.OrderCompleteReplace.
            s = OrderCompleteString(s, OrderID);
            s = OutEnd(s);
            return s.ToString();
        }
        /// <summary>
        /// 调查页
        /// </summary>
        /// <param name="modString">模板html源字符串</param>
        /// <param name="Code">菜单编码</param>
        /// <param name="ID">ID</param>
        public string VoteAnalyse(string modString, string Code, int ID)
        {
            // Vote result pages take a menu code for the shared regions and a vote ID for the
            // results.
            Code = Comman.strValid.strfiller(Code);
            System.Text.StringBuilder s = new System.Text.StringBuilder(modString);
            s = InStar(s);
            s = WebConfig(s, Code);
            // The ID overload renders the results of one vote; the parameterless overload has
            // already rendered any vote form blocks inside WebConfig.
            s = VoteString(s, ID);
            s = ProductString(s, 1, "0000", "");
            s = OutEnd(s);
            return s.ToString();
        }
        /// <summary>
        /// 问答页面
        /// </summary>
        /// <param name="modString">模板html源字符串</param>
        /// <param name="Code">菜单编码</param>
        public string QAAnalyse(string modString, string Code, int currentPage)
        {
            // The QA code gets the same strfiller pass as the other menu codes.
            Code = Comman.strValid.strfiller(Code);
            System.Text.StringBuilder s = new System.Text.StringBuilder(modString);
            s = InStar(s);
            // {{code}} is filled with the QA menu code before WebConfig and QAString run.
            s = s.Replace("{{Code}}".ToLower(), Code);
            s = WebConfig(s, Code);
            // QAString fills the QA list for this code and page, and claims {{pagelist}}.
            s = QAString(s, Code, currentPage);
            s = ProductString(s, 1, "0000", "");
            s = OutEnd(s);
            return s.ToString();
        }
        #endregion

        #region 网站通用配置
        /// <summary>
        /// 网站通用配置
        /// </summary>
        /// <param name="s">HTML字符串</param>
        public System.Text.StringBuilder ConfigString(System.Text.StringBuilder s)
        {
            // ConfigStr is reused for the language block, then for the QQ block, and finally as
            // the QQ row template.
            string ConfigStr = string.Empty;
            string SubConfigStr = string.Empty;
            string tmpStr = string.Empty;
            // QQNum starts at 1 and is multiplied by the QQ marker's second parameter, so an
            // absent or non-numeric parameter still fetches one row.
            int QQNum = 1;

            // Each filler creates its own TemplateReplace for the current language; none is kept
            // between calls.
            TemplateReplace tr = new TemplateReplace(LanguageID);
            System.Data.DataSet ds = new System.Data.DataSet();
            // The data object is disposed in the finally, so it is created again before the second
            // query below.
            DA.UIDA uda = new DA.UIDA();
            try
            {
                // Loads the configuration rows for this language; the first row also supplies the
                // LanguageIDList used by the language switcher.
                ds = uda.get_T_Config_Template(LanguageID);
            }
            catch (Exception ex)
            {
                // throw ex rethrows the same exception, with its stack trace starting again here;
                // the finally still disposes uda first.
                throw ex;
            }
            finally
            {
                if (uda != null)
                    uda.Dispose();
            }

            // With no config row, ConfigReplace is called without a table, so the template's
            // config tokens still get processed.
            if (ds.Tables[0].Rows.Count > 0)
                s = tr.ConfigReplace(s, ds.Tables[0]);
            else
                s = tr.ConfigReplace(s);
            //语言切换
            string[] LanguageIDList = tr.LanguageList(ds.Tables[0].Rows.Count > 0 ? ds.Tables[0].Rows[0]["LanguageIDList"].ToString() : "");
            // The LanguageList block is the per-language template: it is swapped out for a
            // placeholder, rendered once per language ID, and the joined copies are written back.
            ConfigStr = tr.GetStringByFlag("<!--!BeginBlock LanguageList-->".ToLower(), "<!--!EndBlock LanguageList-->".ToLower(), s.ToString());
            // The guard is needed because StringBuilder.Replace throws ArgumentException when the
            // old value is empty.
            if (ConfigStr != string.Empty && ConfigStr != "")
            {
                s = s.Replace(ConfigStr, "{{LanguageList}}".ToLower());
                tmpStr = string.Empty;
                // GetUpperBound(0) is the last index, so the loop visits each slot of the array;
                // null slots are skipped.
                for (int i = 0; i <= LanguageIDList.GetUpperBound(0); i++)
                {
                    if (LanguageIDList[i] != null)
                    {
                        // Each rendered copy starts from the untouched block, so one language's
                        // values never leak into the next copy.
                        SubConfigStr = tr.LanguageReplace(ConfigStr, LanguageIDList[i]);
                        tmpStr += SubConfigStr;
                    }
                }
                // When no language IDs are listed, tmpStr stays empty and the switcher disappears
                // from the page.
                s = s.Replace("{{LanguageList}}".ToLower(), tmpStr);
            }

            // The QQ begin marker is searched without its closing "-->" so the marker can carry
            // parameters; for example, a second parameter of 5 asks for five rows.
            ConfigStr = tr.GetStringByFlag("<!--!BeginBlock QQ".ToLower(), "<!--!EndBlock QQ-->".ToLower(), s.ToString());
            if (ConfigStr != string.Empty && ConfigStr != "")
            {
                // The QQ block stays in ConfigStr as the row template for QQOnlineReplace after
                // being swapped out of the page.
                s = s.Replace(ConfigStr, "{{QQList}}".ToLower());

                // The parameters are read from the extracted block; element [1] is the row count.
                string[] QQParameter = tr.GetFlagParameter("<!--!BeginBlock QQ".ToLower(), "-->", ConfigStr);
                try
                {
                    // A non-numeric count is caught and QQNum stays 1.
                    QQNum *= int.Parse(QQParameter[1]);
                }
                catch { }
            }

            // A fresh UIDA is needed because the previous one was disposed in the finally above.
            uda = new DA.UIDA();
            try
            {
                // A CommanDA is created here only to get the literal for false from SqlAdatpter.
                DA.CommanDA da = new DA.CommanDA();
                // The config tables are cleared before ds is reused for the QQ rows.
                ds.Tables.Clear();
                // Fetches QQNum visible T_QQOnline rows from page 1, sorted by [QQ]; a failure
                // here is swallowed by the empty catch.
                ds = uda.get_T_List("[T_QQOnline]", "*", QQNum, 1, "[IsHidden] = " + da.SqlAdatpter(false), "[QQ]");
            }
            catch { }
            finally
            {
                if (uda != null)
                    uda.Dispose();
            }
            // When rows exist, the saved QQ block is filled and put back; otherwise the
            // placeholder is dropped, so no unfilled block is left behind.
            if (ds.Tables[0].Rows.Count > 0)
            {
                ConfigStr = tr.QQOnlineReplace(ConfigStr, ds.Tables[0]);
                s = s.Replace("{{QQList}}".ToLower(), ConfigStr);
            }
            else
                s = s.Replace("{{QQList}}".ToLower(), "");

            // {{username}} shows the session member name, or nothing for an anonymous visitor.
            if (HttpContext.Current.Session["Member"] == null)
                s = s.Replace("{{UserName}}".ToLower(), "");
            else
                s = s.Replace("{{UserName}}".ToLower(), HttpContext.Current.Session["Member"].ToString());
            // Returns the same builder that was passed in, now edited.
            return s;
        }
        #endregion

        #region 网页菜单列表处理
        /// <summary>
        /// 网页菜单列表处理
        /// </summary>
        /// <param name="s">HTML字符串</param>
        private System.Text.StringBuilder MenuString(System.Text.StringBuilder s)
        {
            // SubConfigStr stays empty unless menu rows exist, which decides whether the block is
            // filled or removed.
            string ConfigStr = string.Empty;
            string SubConfigStr = string.Empty;
            string tmpStr = string.Empty;

            System.Data.DataSet ds = new System.Data.DataSet();
            // A TemplateReplace for the current language; MenuReplace does the per-menu rendering.
            TemplateReplace tr = new TemplateReplace(LanguageID);
            DA.UIDA uda = new DA.UIDA();
            //得到网页顶部菜单列表
            try
            {

                // Menu set 1 from get_T_SysMenu_Template feeds the main menu; ButtomMenuString
                // reads set 2 the same way.
                ds = uda.get_T_SysMenu_Template(LanguageID, 1);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (uda != null)
                    uda.Dispose();
            }

            // The MainMenu markers are matched with their closing "-->", so this block takes no
            // parameters.
            ConfigStr = tr.GetStringByFlag("<!--!BeginBlock MainMenu-->".ToLower(), "<!--!EndBlock MainMenu-->".ToLower(), s.ToString());
            if (ConfigStr != string.Empty && ConfigStr != "")
            {
                // The block is swapped for {{mainmenu}} first, then the placeholder receives the
                // rendered menu.
                s = s.Replace(ConfigStr, "{{MainMenu}}".ToLower());
                // With no menu rows SubConfigStr stays empty, so the block is removed rather than
                // left as template text.
                if (ds.Tables[0].Rows.Count > 0)
                    SubConfigStr = tr.MenuReplace(ConfigStr, ds.Tables[0]);
                // StringBuilder.Replace edits the builder in place, so this result needs no
                // assignment.
                s.Replace("{{MainMenu}}".ToLower(), SubConfigStr);
            }
            return s;
        }
        #endregion

        #region 最新资讯处理
        /// <summary>
        /// 最新资讯处理
        /// </summary>
        /// <param name="s">HTML字符串</param>
        private System.Text.StringBuilder NewsString(System.Text.StringBuilder s)
        {
            string ConfigStr = string.Empty;
            string SubConfigStr = string.Empty;
            string MenuIDStr = string.Empty;
            // NewsNum stays at 1 when the NewsList marker has no numeric second parameter.
            int NewsNum = 1;

            // CommanDA is used here only for SqlAdatpter and TranSort text, not for a query.
            DA.CommanDA da = new DA.CommanDA();
            System.Data.DataSet ds = new System.Data.DataSet();
            TemplateReplace tr = new TemplateReplace(LanguageID);

            // The block is looked up at this point only for its parameters; the replacement below
            // looks it up again in s.
            ConfigStr = tr.GetStringByFlag("<!--!BeginBlock NewsList".ToLower(), "<!--!EndBlock NewsList-->".ToLower(), s.ToString());
            // Element [1] of the marker parameters is the row count and [2] is handed to
            // NewsReplace.
            string[] NewsListParameter = tr.GetFlagParameter("<!--!BeginBlock NewsList".ToLower(), "-->", ConfigStr.ToString());
            try
            {
                // Trim lets the marker carry spaces around the number; a parse failure keeps the
                // count at 1.
                NewsNum *= int.Parse(NewsListParameter[1].Trim());
            }
            catch
            {
            }

            DA.UIDA uda = new DA.UIDA();
            try
            {
                // Category rows of page type 10 under the root code "0000"; their IDs become the
                // cateID filter.
                ds = uda.get_T_SysMenu_CateID(LanguageID, 10, "0000");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (uda != null)
                    uda.Dispose();
            }

            // Builds an OR list from the category IDs; for example, IDs 3 and 7 give "( [cateID]=3
            // Or [cateID]=7)".
            if (ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    if (MenuIDStr == string.Empty)
                        MenuIDStr = "(";
                    else
                        MenuIDStr += " Or";
                    // int.Parse turns each ID into a number before it is spliced into the filter,
                    // so only numeric text enters it.
                    MenuIDStr += " [cateID]=" + int.Parse(ds.Tables[0].Rows[i]["ID"].ToString()) + "";
                }
                MenuIDStr += ")";
            }
            else
                MenuIDStr = "[cateID] = 0";
            // Both branches end with the visibility condition; with no category the filter reads
            // "[cateID] = 0 And [IsHidden]=" plus the literal for false.
            MenuIDStr += " And [IsHidden]=" + da.SqlAdatpter(false);


            // A new data object for the list query, since the previous one was disposed.
            uda = new DA.UIDA();
            try
            {
                // Only page 1 is fetched: pinned rows first, with the sort direction text from
                // TranSort, then the newest addDate.
                ds = uda.get_T_List("T_10_List", "*", NewsNum, 1, MenuIDStr, "[IsTop] " + da.TranSort("Desc") + ",[addDate] Desc");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (uda != null)
                    uda.Dispose();
            }
            // s has not changed since the first lookup, so this returns the same block text.
            ConfigStr = tr.GetStringByFlag("<!--!BeginBlock NewsList".ToLower(), "<!--!EndBlock NewsList-->".ToLower(), s.ToString());
            if (ConfigStr != string.Empty && ConfigStr != "")
            {
                NewsListParameter = tr.GetFlagParameter("<!--!BeginBlock NewsList".ToLower(), "-->", ConfigStr.ToString());
                if (ConfigStr != string.Empty && ConfigStr != "")
                {
                    // The block is swapped for {{newslist}} and the placeholder then gets the
                    // rendered rows; if NewsReplace throws, the placeholder gets the empty string.
                    s = s.Replace(ConfigStr, "{{NewsList}}".ToLower());
                    try
                    {
                        // With no rows SubConfigStr stays empty, so the block vanishes from the
                        // page.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // The marker's third parameter is passed to NewsReplace; an absent or
                            // non-numeric value lands in the empty catch and leaves SubConfigStr
                            // empty.
                            SubConfigStr = tr.NewsReplace(ConfigStr, ds.Tables[0], int.Parse(NewsListParameter[2]));
                        }
                    }
                    catch { }
                    // This runs whether or not rendering succeeded, so the placeholder never
                    // remains in the output.
                    s = s.Replace("{{NewsList}}".ToLower(), SubConfigStr);
                }
            }
            return s;
        }
        #endregion

        #region 首页默认产品信息版块
        /// <summary>
        /// 默认产品列表
        /// </summary>
        /// <param name="s">HTML字符串</param>
        private System.Text.StringBuilder ProductString(System.Text.StringBuilder s, int Page, string Code)
        {
            string ConfigStr = string.Empty;
            string SubConfigStr = string.Empty;
            string NewlineConfigStr = string.Empty;
            // ProductNum becomes the page size: the ProductList marker's second parameter (rows)
            // times the ProductListTR marker's second parameter (items per row), for example 3
            // rows of 4 gives 12; each absent factor counts as 1.
            int ProductNum = 1;
            string MenuIDStr = string.Empty;
            string TmpStr = string.Empty;
            string TmpStrValue = string.Empty;
            int RecordCount = 0;

            // CommanDA provides SqlAdatpter and TranSort text only; the queries go through UIDA.
            DA.CommanDA da = new DA.CommanDA();
            System.Data.DataSet ds = new System.Data.DataSet();

            TemplateReplace tr = new TemplateReplace(LanguageID);

            // The whole ProductList block, including its inner TR block, is taken from the page;
            // NewlineConfigStr keeps it as the row wrapper template.
            NewlineConfigStr = s.ToString();
            NewlineConfigStr = tr.GetStringByFlag("<!--!BeginBlock ProductList".ToLower(), "<!--!EndBlock ProductList-->".ToLower(), NewlineConfigStr);
            // The block in the page is replaced by {{productlist}} at once, so the page no longer
            // holds the raw markers.
            if (NewlineConfigStr != string.Empty && NewlineConfigStr != "")
                s = s.Replace(NewlineConfigStr, "{{ProductList}}".ToLower());

            // 获得一共的条数
            string[] ProductListParameter = tr.GetFlagParameter("<!--!BeginBlock ProductList".ToLower(), "-->", NewlineConfigStr);
            try
            {
                // A parse failure leaves this factor at 1 and the page size rests on the TR factor
                // alone.
                ProductNum *= int.Parse(ProductListParameter[1]);
            }
            catch { }

            #region 对需要每行必须显示数的处理
            // 对换行标记的处理
            ConfigStr = tr.GetStringByFlag("<!--!BeginBlock ProductListTR".ToLower(), "<!--!EndBlock ProductListTR-->".ToLower(), NewlineConfigStr);
            // ConfigStr is the TR block, the template for one product cell; it is searched for
            // inside the outer block only.
            ProductListParameter = tr.GetFlagParameter("<!--!BeginBlock ProductListTR".ToLower(), "-->", ConfigStr);
            try
            {
                // Second factor of the page size; the TR marker's element [2] is read later as the
                // ProductReplace argument.
                ProductNum *= int.Parse(ProductListParameter[1]);
            }
            catch { }
            #endregion
            #region 获得非隐藏菜单列表
            DA.UIDA uda = new DA.UIDA();
            try
            {
                // Category rows of page type 20 under Code; with "0000" this is the default set
                // used by most pages.
                ds = uda.get_T_SysMenu_CateID(LanguageID, 20, Code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (uda != null)
                    uda.Dispose();
            }

            // The cateID OR list is built the same way as in NewsString; for example, IDs 2, 5 and
            // 9 give "( [cateID]=2 Or [cateID]=5 Or [cateID]=9)".
            if (ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    if (MenuIDStr == string.Empty)
                        MenuIDStr = "(";
                    else
                        MenuIDStr += " Or";
                    MenuIDStr += " [cateID]=" + int.Parse(ds.Tables[0].Rows[i]["ID"].ToString()) + "";
                }
                MenuIDStr += ")";
            }
            else
                MenuIDStr = "[cateID]=0";
            // Hidden products are excluded in both branches.
            MenuIDStr += " And [IsHidden]=" + da.SqlAdatpter(false);

            #endregion


            uda = new DA.UIDA();
            try
            {
                // Fetches page Page of ProductNum products, pinned first and then by orderID
                // descending.
                ds = uda.get_T_List("T_20_Product", "*", ProductNum, Page, MenuIDStr, "[IsTop] " + da.TranSort("Desc") + ",[orderID] Desc");
                // RecordCount is the total match count for paging; it has to be read here, before
                // the finally disposes uda.
                RecordCount = uda.RecordCount;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (uda != null)
                    uda.Dispose();
            }
            if (ds.Tables[0].Rows.Count > 0)
            {
                string SubConfigStrValue = string.Empty;
                int ColumnNo = 0;
                int RowNum = 0;

                #region 换行设置
                //换行处理
                ProductListParameter = tr.GetFlagParameter("<!--!BeginBlock ProductList".ToLower(), "-->", NewlineConfigStr);
                // Turns the outer block into a row wrapper by putting {{productlisttr}} where the
                // cell template was.
                if (ConfigStr != string.Empty && ConfigStr != "")
                    NewlineConfigStr = NewlineConfigStr.Replace(ConfigStr, "{{ProductListTR}}".ToLower());
                try
                {
                    // RowNum starts as the requested row count from the outer marker.
                    RowNum = int.Parse(ProductListParameter[1]);
                }
                catch { }
                // From here on, the parameters are those of the TR marker: [1] cells per row, [2]
                // the ProductReplace argument.
                ProductListParameter = tr.GetFlagParameter("<!--!BeginBlock ProductListTR".ToLower(), "-->", ConfigStr);
                try
                {
                    // Caps the row count to the products actually returned: with 3 rows requested,
                    // 4 per row and 6 products, 6 / 4 = 1 is less than 3, so RowNum becomes 1 + 1
                    // = 2.
                    if (RowNum > ds.Tables[0].Rows.Count / int.Parse(ProductListParameter[1]))
                        RowNum = ds.Tables[0].Rows.Count / int.Parse(ProductListParameter[1]) + 1;
                }
                catch { }
                #endregion

                #region 替换处理
                try
                {
                    // Each pass builds one row: up to the per-row count of cells from consecutive
                    // products, wrapped in the outer block template.
                    for (int j = 0; j < RowNum; j++)
                    {
                        // TmpStrValue collects the cells of one row and is reset at the start of
                        // each row.
                        TmpStrValue = "";
                        for (int i = 0; i < int.Parse(ProductListParameter[1]); i++)
                        {
                            // Every cell starts from the untouched TR template before one
                            // product's values are filled in.
                            SubConfigStrValue = ConfigStr;
                            // ColumnNo is the running product index across all rows, not a column
                            // within the row; when the products run out, the row ends early.
                            if (ColumnNo < ds.Tables[0].Rows.Count)
                                SubConfigStrValue = tr.ProductReplace(SubConfigStrValue, ds.Tables[0], ColumnNo, int.Parse(ProductListParameter[2]));
                            else
                                break;

                            ColumnNo++;
                            TmpStrValue += SubConfigStrValue;
                        }
                        // Rows accumulate in TmpStr and replace the single placeholder once, after
                        // the loop.
                        TmpStr += NewlineConfigStr.Replace("{{ProductListTR}}".ToLower(), TmpStrValue);
                    }
                    s = s.Replace("{{ProductList}}".ToLower(), TmpStr);
                }
                catch
                { }
                // Clears the placeholder when an exception inside the try left it unreplaced;
                // after a successful replace there is nothing left to match.
                s = s.Replace("{{ProductList}}".ToLower(), "");
                #endregion
            }
            else
            {
                // With no products, the whole block disappears.
                s = s.Replace("{{ProductList}}".ToLower(), "");
            }
            // Writes paging links that carry Code for the total; this fills every {{pagelist}}
            // token, so a later Page call finds none.
            s = this.Page(s, Code, Page, RecordCount, ProductNum);
            return s;
        }
        #endregion
        #region 首页默认产品信息版块（按关键词查找）
        /// <summary>
        /// 默认产品列表
        /// </summary>
        /// <param name="s">HTML字符串</param>
        private System.Text.StringBuilder ProductString(System.Text.StringBuilder s, int Page, string Code, string KeyWords)
        {
            string ConfigStr = string.Empty;
            string SubConfigStr = string.Empty;
            string NewlineConfigStr = string.Empty;
            // Same page-size rule as the code-based overload: outer rows times cells per row, 1
            // for each absent factor.
            int ProductNum = 1;
            string MenuIDStr = string.Empty;
            string TmpStr = string.Empty;
            string TmpStrValue = string.Empty;
            int RecordCount = 0;

            DA.CommanDA da = new DA.CommanDA();
            System.Data.DataSet ds = new System.Data.DataSet();

            TemplateReplace tr = new TemplateReplace(LanguageID);

            NewlineConfigStr = s.ToString();
            // The keyword overload extracts and replaces the block exactly as the code-based one
            // does.
            NewlineConfigStr = tr.GetStringByFlag("<!--!BeginBlock ProductList".ToLower(), "<!--!EndBlock ProductList-->".ToLower(), NewlineConfigStr);
            if (NewlineConfigStr != string.Empty && NewlineConfigStr != "")
                s = s.Replace(NewlineConfigStr, "{{ProductList}}".ToLower());

            // 获得一共的条数
            string[] ProductListParameter = tr.GetFlagParameter("<!--!BeginBlock ProductList".ToLower(), "-->", NewlineConfigStr);
            try
            {
                ProductNum *= int.Parse(ProductListParameter[1]);
            }
            catch { }

            #region 对需要每行必须显示数的处理
            // 对换行标记的处理
            ConfigStr = tr.GetStringByFlag("<!--!BeginBlock ProductListTR".ToLower(), "<!--!EndBlock ProductListTR-->".ToLower(), NewlineConfigStr);
            // Cell template and per-row count come from the TR marker inside the outer block.
            ProductListParameter = tr.GetFlagParameter("<!--!BeginBlock ProductListTR".ToLower(), "-->", ConfigStr);
            try
            {
                ProductNum *= int.Parse(ProductListParameter[1]);
            }
            catch { }
            #endregion
            #region 获得非隐藏菜单列表
            DA.UIDA uda = new DA.UIDA();
            try
            {
                // Categories of page type 20 under Code; the search entry point passes "0000".
                ds = uda.get_T_SysMenu_CateID(LanguageID, 20, Code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (uda != null)
                    uda.Dispose();
            }

            if (ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    if (MenuIDStr == string.Empty)
                        MenuIDStr = "(";
                    else
                        MenuIDStr += " Or";
                    MenuIDStr += " [cateID]=" + int.Parse(ds.Tables[0].Rows[i]["ID"].ToString()) + "";
                }
                MenuIDStr += ")";
            }
            else
                MenuIDStr = "[cateID]=0";
            MenuIDStr += " And [IsHidden]=" + da.SqlAdatpter(false);
            // SqlText doubles single quotes so the keyword stays inside the quoted Like patterns.
            string KeyWordText = SqlText(KeyWords);
            // The keyword must appear in at least one of six product columns; with an empty
            // keyword each pattern is '%%'.
            MenuIDStr += " And ([Title] Like '%" + KeyWordText + "%' Or [partNumber] Like '%" + KeyWordText + "%' Or [unit] Like '%" + KeyWordText + "%' Or [Quanlity] Like '%" + KeyWordText + "%' Or [Description] Like '%" + KeyWordText + "%' Or [parameter] Like '%" + KeyWordText + "%')";

            #endregion


            uda = new DA.UIDA();
            try
            {
                // Same page fetch and order as the code-based overload, narrowed by the keyword
                // condition.
                ds = uda.get_T_List("T_20_Product", "*", ProductNum, Page, MenuIDStr, "[IsTop] " + da.TranSort("Desc") + ",[orderID] Desc");
                // Total matches for paging, read before uda is disposed.
                RecordCount = uda.RecordCount;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (uda != null)
                    uda.Dispose();
            }
            if (ds.Tables[0].Rows.Count > 0)
            {
                string SubConfigStrValue = string.Empty;
                int ColumnNo = 0;
                int RowNum = 0;

                #region 换行设置
                //换行处理
                ProductListParameter = tr.GetFlagParameter("<!--!BeginBlock ProductList".ToLower(), "-->", NewlineConfigStr);
                // Row wrapper setup and the row cap below follow the same steps as the code-based
                // overload.
                if (ConfigStr != string.Empty && ConfigStr != "")
                    NewlineConfigStr = NewlineConfigStr.Replace(ConfigStr, "{{ProductListTR}}".ToLower());
                try
                {
                    RowNum = int.Parse(ProductListParameter[1]);
                }
                catch { }
                ProductListParameter = tr.GetFlagParameter("<!--!BeginBlock ProductListTR".ToLower(), "-->", ConfigStr);
                try
                {
                    // Row cap example: 2 rows of 5 requested and 7 products; 7 / 5 = 1 is less
                    // than 2, so RowNum becomes 1 + 1 = 2 and the second row holds two products.
                    if (RowNum > ds.Tables[0].Rows.Count / int.Parse(ProductListParameter[1]))
                        RowNum = ds.Tables[0].Rows.Count / int.Parse(ProductListParameter[1]) + 1;
                }
                catch { }
                #endregion

                #region 替换处理
                try
                {
                    // Row assembly is the same as above: cells from consecutive products, each row
                    // wrapped in the outer template.
                    for (int j = 0; j < RowNum; j++)
                    {
                        TmpStrValue = "";
                        for (int i = 0; i < int.Parse(ProductListParameter[1]); i++)
                        {
                            SubConfigStrValue = ConfigStr;
                            if (ColumnNo < ds.Tables[0].Rows.Count)
                                SubConfigStrValue = tr.ProductReplace(SubConfigStrValue, ds.Tables[0], ColumnNo, int.Parse(ProductListParameter[2]));
                            else
                                break;

                            ColumnNo++;
                            TmpStrValue += SubConfigStrValue;
                        }
                        TmpStr += NewlineConfigStr.Replace("{{ProductListTR}}".ToLower(), TmpStrValue);
                    }
                    s = s.Replace("{{ProductList}}".ToLower(), TmpStr);
                }
                catch
                { }
                // This clears the placeholder if the try failed before its replace.
                s = s.Replace("{{ProductList}}".ToLower(), "");
                #endregion
            }
            else
            {
                s = s.Replace("{{ProductList}}".ToLower(), "");
            }

            // Keyword paging: Page URL-encodes the keyword for its links and carries no menu code.
            s = this.Page(s, Page, RecordCount, ProductNum, KeyWords);
            return s;
        }
        #endregion


        #region 默认链接版块
        /// <summary>
        /// 默认链接列表
        /// </summary>
        /// <param name="s">HTML字符串</param>
        private System.Text.StringBuilder LinkString(System.Text.StringBuilder s)
        {
            string ConfigStr = string.Empty;
            string SubConfigStr = string.Empty;
            string NewlineConfigStr = string.Empty;
            string Str = string.Empty;
            // LinkNum is the Link marker's row count times the LinkTR marker's per-row count, with
            // 1 for each absent factor.
            int LinkNum = 1;
            DA.CommanDA da = new DA.CommanDA();
            System.Data.DataSet ds = new System.Data.DataSet();

            TemplateReplace tr = new TemplateReplace(LanguageID);

            NewlineConfigStr = s.ToString();
            // Marker names here are "link" and "linktr"; InStar has already lowercased the
            // template's markers to match.
            NewlineConfigStr = tr.GetStringByFlag("<!--!BeginBlock Link".ToLower(), "<!--!EndBlock Link-->".ToLower(), NewlineConfigStr);
            if (NewlineConfigStr != string.Empty && NewlineConfigStr != "")
                s = s.Replace(NewlineConfigStr, "{{Link}}".ToLower());

            // 获得一共的条数
            string[] ProductListParameter = tr.GetFlagParameter("<!--!BeginBlock Link".ToLower(), "-->", NewlineConfigStr);
            try
            {
                LinkNum *= int.Parse(ProductListParameter[1]);
            }
            catch { }

            #region 对需要每行必须显示数的处理
            // 对换行标记的处理
            ConfigStr = tr.GetStringByFlag("<!--!BeginBlock LinkTR".ToLower(), "<!--!EndBlock LinkTR-->".ToLower(), NewlineConfigStr);
            ProductListParameter = tr.GetFlagParameter("<!--!BeginBlock LinkTR".ToLower(), "-->", ConfigStr);
            try
            {
                LinkNum *= int.Parse(ProductListParameter[1]);
            }
            catch { }
            #endregion
            #region 获得非隐藏菜单列表
            DA.UIDA uda = new DA.UIDA();
            try
            {
                // Link categories of page type 90 under root "0000", with no Code filter, so this
                // block lists links site-wide.
                ds = uda.get_T_SysMenu_CateID(LanguageID, 90, "0000");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (uda != null)
                    uda.Dispose();
            }
            string MenuIDStr = string.Empty;
            if (ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    if (MenuIDStr == string.Empty)
                        MenuIDStr = "(";
                    else
                        MenuIDStr += " Or";
                    MenuIDStr += " [cateID]=" + int.Parse(ds.Tables[0].Rows[i]["ID"].ToString()) + "";
                }
                MenuIDStr += ")";
            }
            else
                MenuIDStr = "[cateID]=0";
            MenuIDStr += " And [IsHidden]=" + da.SqlAdatpter(false);

            #endregion

            uda = new DA.UIDA();
            try
            {
                // Only page 1 is fetched, since this block has no paging.
                ds = uda.get_T_List("T_90_Link", "*", LinkNum, 1, MenuIDStr, "[IsTop] " + da.TranSort("Desc") + ",[orderID] Desc");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (uda != null)
                    uda.Dispose();
            }
            if (ds.Tables[0].Rows.Count > 0)
            {
                string SubConfigStrValue = string.Empty;
                int ColumnNo = 0;
                int RowNum = 0;

                #region 换行设置
                //换行处理
                ProductListParameter = tr.GetFlagParameter("<!--!BeginBlock Link".ToLower(), "-->", NewlineConfigStr);
                // The inner TR block in the wrapper is replaced by {{linktr}}, which each row then
                // fills.
                if (ConfigStr != string.Empty && ConfigStr != "")
                    NewlineConfigStr = NewlineConfigStr.Replace(ConfigStr, "{{LinkTR}}".ToLower());
                // GetUpperBound(0) > 0 means a second element exists; only then is the row count
                // parsed, and a non-numeric value here throws out of the method, because there is
                // no try.
                if (ProductListParameter.GetUpperBound(0) > 0)
                    RowNum = int.Parse(ProductListParameter[1]);
                ProductListParameter = tr.GetFlagParameter("<!--!BeginBlock LinkTR".ToLower(), "-->", ConfigStr);
                try
                {
                    // A per-row count of 0 skips the cap and leaves RowNum as requested; the inner
                    // loop then renders no cells.
                    if (int.Parse(ProductListParameter[1]) != 0)
                    {
                        if (RowNum > ds.Tables[0].Rows.Count / int.Parse(ProductListParameter[1]))
                            RowNum = ds.Tables[0].Rows.Count / int.Parse(ProductListParameter[1]) + 1;
                    }
                }
                catch { }
                #endregion

                #region 替换处理
                // Unlike the product grid, each row has its own try, so a failure in one row drops
                // that row while the others still render.
                for (int j = 0; j < RowNum; j++)
                {
                    SubConfigStr = "";
                    try
                    {
                        for (int i = 0; i < int.Parse(ProductListParameter[1]); i++)
                        {
                            // Stops the row when the link rows run out; ColumnNo keeps counting
                            // across rows.
                            if (ColumnNo >= ds.Tables[0].Rows.Count)
                                break;

                            // The TR marker's third parameter goes to LinkReplace together with
                            // the row index.
                            SubConfigStrValue = tr.LinkReplace(ConfigStr, ds.Tables[0], ColumnNo, int.Parse(ProductListParameter[2]));

                            ColumnNo++;
                            SubConfigStr += SubConfigStrValue;
                        }
                        // Str gathers the wrapped rows; SubConfigStr holds the cells of the
                        // current row.
                        Str += NewlineConfigStr.Replace("{{LinkTR}}".ToLower(), SubConfigStr);
                    }
                    catch { }
                }
                #endregion
                // The placeholder is replaced only when links exist; the branch below clears it
                // otherwise.
                s = s.Replace("{{Link}}".ToLower(), Str);
            }
            else
            {
                s = s.Replace("{{Link}}".ToLower(), "");
            }
            return s;
        }
        #endregion

        #region 首页内容处理
        /// <summary>
        /// 首页内容处理
        /// </summary>
        /// <param name="s">HTML字符串</param>
        private System.Text.StringBuilder HomeContentString(System.Text.StringBuilder s)
        {
            System.Data.DataView dv = new System.Data.DataView();
            TemplateReplace tr = new TemplateReplace(LanguageID);
            // HomeManageDA supplies the home content rows and is disposed in the finally.
            DA.HomeManageDA hmda = new DA.HomeManageDA();
            try
            {
                // Loads this language's home content; HomeContentReplace has an overload without a
                // table for when no row exists.
                dv = hmda.Get_Home(LanguageID);
                //替换首页内容
                if (dv.Table.Rows.Count > 0)
                    s = tr.HomeContentReplace(s, dv.Table);
                else
                    s = tr.HomeContentReplace(s);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (hmda != null)
                    hmda.Dispose();
            }
            return s;
        }
        #endregion

        #region 内容处理
        /// <summary>
        /// 内容处理
        /// </summary>
        /// <param name="s">HTML字符串</param>
        /// <param name="Code">菜单代码</param>
        private System.Text.StringBuilder infoContents(System.Text.StringBuilder s, string Code)
        {
            //取得菜单ID
            int MenuISD = 0;
            // Two separate data objects are used: one to find the menu ID, a new one to load its
            // content.
            DA.CommanDA da = new DA.CommanDA();
            System.Data.DataSet ds;
            try
            {
                ds = new System.Data.DataSet();
                // Finds the non-deleted menu with this Code in this language; the code is
                // quote-escaped by SqlText, and MenuISD stays 0 when nothing matches.
                ds = da.DynamicSql("Select [ID] From [T_SysMenu] where [Code]='" + SqlText(Code) + "' And [IsDelete]=" + da.SqlAdatpter(false) + " And [LanguageID]=" + LanguageID + "");
                if (ds.Tables[0].Rows.Count > 0)
                    MenuISD = int.Parse(ds.Tables[0].Rows[0]["ID"].ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (da != null)
                    da.Dispose();
            }

            //内容
            da = new DA.CommanDA();
            try
            {
                System.Data.DataView dv = new System.Data.DataView();
                // Fetches the info row of the menu ID; an absent row clears {{contents}}.
                dv = da.Get_T_00_Info(MenuISD);
                // Only the first row's Content column is used.
                if (dv.Table.Rows.Count != 0)
                    s = s.Replace("{{Contents}}".ToLower(), dv.Table.Rows[0]["Content"].ToString());
                else
                    s = s.Replace("{{Contents}}".ToLower(), "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (da != null)
                    da.Dispose();
            }

            return s;
        }
        #endregion

        #region 网页头部信息处理
        /// <summary>
        /// 网页头部信息处理
        /// </summary>
        /// <param name="s">HTML字符串</param>
        private System.Text.StringBuilder HeaderString(System.Text.StringBuilder s)
        {
            string Address = string.Empty;
            TemplateReplace tr = new TemplateReplace(LanguageID);
            // The using block disposes uda once the address is read.
            using (DA.UIDA uda = new DA.UIDA())
            {
                try
                {
                    // The template address for this language is passed to HeaderReplace.
                    Address = uda.get_Template_Address(LanguageID);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            // InStar runs both before and after HeaderReplace, so the tokens it looks for are
            // lowercase and anything it writes in is lowercased before later steps.
            s = InStar(s);
            s = tr.HeaderReplace(s, Address);
            s = InStar(s);
            return s;
        }
        #endregion

        #region 网页底部数据处理
        /// <summary>
        /// 网页底部数据处理
        /// </summary>
        /// <param name="s">HTML字符串</param>
        private System.Text.StringBuilder FooterString(System.Text.StringBuilder s)
        {
            string Address = string.Empty;
            TemplateReplace tr = new TemplateReplace(LanguageID);
            using (DA.UIDA uda = new DA.UIDA())
            {
                try
                {
                    Address = uda.get_Template_Address(LanguageID);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            // Same InStar sandwich as HeaderString, around FooterReplace with the same template
            // address.
            s = InStar(s);
            s = tr.FooterReplace(s, Address);
            s = InStar(s);
            return s;
        }
        #endregion

        #region 当前位置处理
        /// <summary>
        /// 当前位置处理
        /// </summary>
        /// <param name="s">HTML字符串</param>
        /// <param name="Code">菜单代码</param>
        private System.Text.StringBuilder navigation(System.Text.StringBuilder s, string Code)
        {
            // returnVal accumulates the trail HTML, starting with the home link.
            string returnVal = string.Empty;
            string tmpStr = string.Empty;
            System.Data.DataView dv = new System.Data.DataView();

            TemplateReplace tr = new TemplateReplace(LanguageID);
            DA.CommanDA da = new DA.CommanDA();
            try
            {
                // Loads menu rows via Get_T_SysMenu with LanguageID + 1 as its argument; the
                // single pass below finds a child only if its parent's row comes earlier in this
                // view.
                dv = da.Get_T_SysMenu(LanguageID + 1);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (da != null)
                    da.Dispose();
            }


            // The trail starts with a home link labelled for language 0, 1 or 25; any other ID
            // starts with an empty string.
            if (LanguageID == 0)
                returnVal = "<a href='default.aspx' class='location'>首页</a>";
            else if (LanguageID == 1)
                returnVal = "<a href='default.aspx' class='location'>Home</a>";
            else if (LanguageID == 25)
                returnVal = "<a href='default.aspx' class='location'>首頁</a>";

            // Menu codes nest in four-character steps: for Code "00030001" the loop looks for
            // "0003" first and then "00030001".
            int i = 4;
            // Codes shorter than four characters produce only the home link.
            if (Code.Length >= 4)
            {
                for (int j = 0; j < dv.Table.Rows.Count; j++)
                {
                    // Once i equals Code.Length it stops growing, so later rows are compared
                    // against the full code.
                    if (i <= Code.Length)
                    {
                        if (Code.Substring(0, i) == dv.Table.Rows[j]["Code"].ToString())
                        {
                            // Rows with Isin set link through tr.getCode with their inURL number;
                            // other rows link to their PageURL with ?Code= appended.
                            if ((bool)dv.Table.Rows[j]["Isin"])
                                tmpStr = tr.getCode(int.Parse(dv.Table.Rows[j]["inURL"].ToString()));
                            else
                                tmpStr = dv.Table.Rows[j]["PageURL"].ToString() + "?Code=" + dv.Table.Rows[j]["Code"].ToString();
                            // Each match appends '>' and an anchor that uses the row's OpenType as
                            // target, giving a trail such as home > first level > second level.
                            returnVal += "><a href='" + tmpStr + "' class='location' target='" + dv.Table.Rows[j]["OpenType"].ToString() + "'>" + dv.Table.Rows[j]["MenuTitle"].ToString() + "</a>";
                            // The prefix grows only while it is shorter than Code, so the next row
                            // match is looked for one level deeper.
                            if (i < Code.Length) i += 4;
                        }
                    }
                }
            }
            // {{location}} is replaced even when only the home link was built.
            s = s.Replace("{{Location}}".ToLower(), returnVal);
            return s;
        }
        #endregion

        #region 子菜单处理
        /// <summary>
        /// 子菜单处理
        /// </summary>
        /// <param name="s">HTML字符串</param>
        /// <param name="Code">菜单代码</param>
        private System.Text.StringBuilder SubMenuString(System.Text.StringBuilder s, string Code)
        {
            string ConfigStr = string.Empty;
            string SubConfigStr = string.Empty;
            System.Data.DataSet ds = new System.Data.DataSet();

            TemplateReplace tr = new TemplateReplace(LanguageID);
            DA.UIDA uda = new DA.UIDA();
            try
            {
                // Codes shorter than four characters are replaced by "0000" so that Substring(0,
                // 4) cannot throw; the sub-menu is always taken from the first-level ancestor, so
                // "00030001" uses "0003".
                if (Code.Length < 4) Code = "0000";
                ds = uda.get_T_SysMenu_Template(LanguageID, Code.Substring(0, 4));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (uda != null)
                    uda.Dispose();
            }

            // MenuNameReplace fills the section-name tokens from the first-level menu rows, or
            // runs its no-table overload.
            if (ds.Tables[0].Rows.Count > 0)
                s = tr.MenuNameReplace(s, ds.Tables[0]);
            else
                s = tr.MenuNameReplace(s);
            //处理子菜单
            ConfigStr = tr.GetStringByFlag("<!--!BeginBlock SubMenu".ToLower(), "<!--!EndBlock SubMenu-->".ToLower(), s.ToString());
            // The SubMenu marker's parameters are passed whole to SubMenuReplace, together with
            // the full Code.
            string[] SubMenuParameter = tr.GetFlagParameter("<!--!BeginBlock SubMenu".ToLower(), "-->", ConfigStr);
            // The block is swapped for {{submenu}} only when the template has it; the replacement
            // below then fills or clears the placeholder.
            if (ConfigStr != string.Empty && ConfigStr != "")
                s = s.Replace(ConfigStr, "{{SubMenu}}".ToLower());
            if (ds.Tables[0].Rows.Count > 0)
            {
                // SubMenuReplace renders the block against all rows of the first-level menu set.
                SubConfigStr = tr.SubMenuReplace(ConfigStr, ds.Tables[0], SubMenuParameter, Code);
                s = s.Replace("{{SubMenu}}".ToLower(), SubConfigStr);
            }
            else
                s = s.Replace("{{SubMenu}}".ToLower(), "");
            return s;
        }
        #endregion

        #region 最新图片
        /// <summary>
        /// 最新图片
        /// </summary>
        /// <param name="s">HTML字符串</param>
        private System.Text.StringBuilder PicListString(System.Text.StringBuilder s, int Page, string Code)
        {
            string ConfigStr = string.Empty;
            string SubConfigStr = string.Empty;
            string NewlineConfigStr = string.Empty;
            string MenuIDStr = string.Empty;
            string TmpStr = string.Empty;
            // NewsNum here is the picture page size: PicList rows times PicListTR items per row.
            int NewsNum = 1;
            int RecordCount = 0;

            DA.CommanDA da = new DA.CommanDA();
            System.Data.DataSet ds = new System.Data.DataSet();
            TemplateReplace tr = new TemplateReplace(LanguageID);

            // The PicList block becomes the row wrapper and is taken out of the page at once.
            NewlineConfigStr = tr.GetStringByFlag("<!--!BeginBlock PicList".ToLower(), "<!--!EndBlock PicList-->".ToLower(), s.ToString());
            if (NewlineConfigStr != string.Empty && NewlineConfigStr != "")
                s = s.Replace(NewlineConfigStr, "{{PicList}}".ToLower());

            // 获得一共的条数
            string[] NewsListParameter = tr.GetFlagParameter("<!--!BeginBlock PicList".ToLower(), "-->", NewlineConfigStr);
            try
            {
                NewsNum *= int.Parse(NewsListParameter[1]);
            }
            catch { }
            #region 对需要每行必须显示数的处理
            // 对换行标记的处理
            ConfigStr = tr.GetStringByFlag("<!--!BeginBlock PicListTR".ToLower(), "<!--!EndBlock PicListTR-->".ToLower(), NewlineConfigStr);
            // ConfigStr is the per-picture cell template found inside the outer block.
            NewsListParameter = tr.GetFlagParameter("<!--!BeginBlock PicListTR".ToLower(), "-->", ConfigStr);
            try
            {
                NewsNum *= int.Parse(NewsListParameter[1]);
            }
            catch { }
            #endregion

            #region 获得非隐藏菜单列表
            DA.UIDA uda = new DA.UIDA();
            try
            {
                // Picture categories of page type 25 under Code.
                ds = uda.get_T_SysMenu_CateID(LanguageID, 25, Code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (uda != null)
                    uda.Dispose();
            }

            if (ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    if (MenuIDStr == string.Empty)
                        MenuIDStr = "(";
                    else
                        MenuIDStr += " Or";
                    // The same cateID OR-list construction as in the other list fillers.
                    MenuIDStr += " [cateID]=" + int.Parse(ds.Tables[0].Rows[i]["ID"].ToString()) + "";
                }
                MenuIDStr += ")";
            }
            else
                MenuIDStr = "[cateID]=0";
            MenuIDStr += " And [IsHidden]=" + da.SqlAdatpter(false);

            #endregion
            uda = new DA.UIDA();
            try
            {
                // Fetches page Page of pictures, pinned first and then by OrderID descending.
                ds = uda.get_T_List("T_25_PicList", "*", NewsNum, Page, MenuIDStr, "[IsTop] " + da.TranSort("Desc") + ",[OrderID] Desc");
                // Total count for the paging links, read before the data object is disposed.
                RecordCount = uda.RecordCount;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (uda != null)
                    uda.Dispose();
            }

            if (ds.Tables[0].Rows.Count > 0)
            {
                string SubConfigStrValue = string.Empty;
                int ColumnNo = 0;
                int RowNum = 0;

                #region 换行设置
                //换行处理
                NewsListParameter = tr.GetFlagParameter("<!--!BeginBlock PicList".ToLower(), "-->", NewlineConfigStr);
                // The cell template inside the wrapper is swapped for {{piclisttr}}.
                if (ConfigStr != string.Empty && ConfigStr != "")
                    NewlineConfigStr = NewlineConfigStr.Replace(ConfigStr, "{{PicListTR}}".ToLower());
                // The row count is parsed only when the outer marker has a second element; a
                // non-numeric value throws out of the method.
                if (NewsListParameter.GetUpperBound(0) > 0)
                    RowNum = int.Parse(NewsListParameter[1]);
                NewsListParameter = tr.GetFlagParameter("<!--!BeginBlock PicListTR".ToLower(), "-->", ConfigStr);
                try
                {
                    // The row cap is skipped when the per-row count is 0, which also avoids a
                    // division by zero.
                    if (int.Parse(NewsListParameter[1]) != 0)
                    {
                        if (RowNum > ds.Tables[0].Rows.Count / int.Parse(NewsListParameter[1]))
                            RowNum = ds.Tables[0].Rows.Count / int.Parse(NewsListParameter[1]) + 1;
                    }
                }
                catch { }
                #endregion

                #region 对内容进行开始替换
                // Each row is built inside its own try, so one failing row is dropped and the rest
                // remain.
                for (int j = 0; j < RowNum; j++)
                {
                    SubConfigStr = "";
                    try
                    {
                        for (int i = 0; i < int.Parse(NewsListParameter[1]); i++)
                        {
                            if (ColumnNo >= ds.Tables[0].Rows.Count)
                                break;

                            // PicListReplace also receives Code, unlike the link and ad cells.
                            SubConfigStrValue = tr.PicListReplace(ConfigStr, ds.Tables[0], ColumnNo, int.Parse(NewsListParameter[2]), Code);
                            ColumnNo++;
                            SubConfigStr += SubConfigStrValue;
                        }
                        TmpStr += NewlineConfigStr.Replace("{{PicListTR}}".ToLower(), SubConfigStr);
                    }
                    catch { }
                }
                #endregion
                // The joined rows replace the {{piclist}} placeholder.
                s = s.Replace("{{PicList}}".ToLower(), TmpStr);
            }
            else
            {
                s = s.Replace("{{PicList}}".ToLower(), "");
            }
            // Picture paging links carry Code and use NewsNum as the page size.
            s = this.Page(s, Code, Page, RecordCount, NewsNum);
            return s;
        }
        #endregion

        #region 单个图片
        /// <summary>
        /// Fills the picture detail tokens from the T_25_PicList row with this ID; any exception,
        /// including one from PicInfoReplace, is swallowed and the builder is returned as it stood.
        /// </summary>
        public System.Text.StringBuilder PicInfoString(System.Text.StringBuilder s, int ID, string Code)
        {
            System.Data.DataSet ds = new System.Data.DataSet();

            TemplateReplace tr = new TemplateReplace(LanguageID);

            DA.UIDA uda = new DA.UIDA();
            try
            {
                DA.CommanDA da = new DA.CommanDA();
                // ID is an int, so the filter is numeric; one row from page 1, sorted by IsTop.
                ds = uda.get_T_List("T_25_PicList", "*", 1, 1, "ID =" + ID, "[IsTop] " + da.TranSort("asc") + "");
                // With no row the no-table overload of PicInfoReplace runs, so the tokens are
                // still processed.
                if (ds.Tables[0].Rows.Count > 0)
                    s = tr.PicInfoReplace(s, ds.Tables[0], Code);
                else
                    s = tr.PicInfoReplace(s);
            }
            catch
            {
            }
            finally
            {
                if (uda != null)
                    uda.Dispose();
            }
            return s;
        }
        #endregion

        #region 留言列表
        /// <summary>
        /// 留言列表
        /// </summary>
        /// <param name="s">HTML字符串</param>
        private System.Text.StringBuilder gBookString(System.Text.StringBuilder s, string Code, int Page)
        {
            string ConfigStr = string.Empty;
            string SubConfigStr = string.Empty;
            string NewlineConfigStr = string.Empty;
            string MenuIDStr = string.Empty;
            // NewsNum is the guestbook page size from the gBookList marker, 1 by default.
            int NewsNum = 1;
            int RecordCount = 0;
            DA.CommanDA da = new DA.CommanDA();
            System.Data.DataSet ds = new System.Data.DataSet();
            TemplateReplace tr = new TemplateReplace(LanguageID);

            // The block is looked up here only for its parameters; it is replaced further below.
            NewlineConfigStr = tr.GetStringByFlag("<!--!BeginBlock gBookList".ToLower(), "<!--!EndBlock gBookList-->".ToLower(), s.ToString());
            string[] NewsListParameter = tr.GetFlagParameter("<!--!BeginBlock gBookList".ToLower(), "-->", NewlineConfigStr);
            try
            {
                // Trim lets the number carry spaces; a parse failure keeps the page size at 1.
                NewsNum *= int.Parse(NewsListParameter[1].Trim());
            }
            catch
            {
            }

            DA.UIDA uda = new DA.UIDA();
            try
            {
                // Guestbook categories of page type 80 under Code; the cateID OR list is built
                // inside the same try.
                ds = uda.get_T_SysMenu_CateID(LanguageID, 80, Code);

                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        if (MenuIDStr == string.Empty)
                            MenuIDStr = "(";
                        else
                            MenuIDStr += " Or";
                        MenuIDStr += " [cateID]=" + int.Parse(ds.Tables[0].Rows[i]["ID"].ToString()) + "";
                    }
                    MenuIDStr += ")";
                }
                else
                    MenuIDStr = "[cateID]=0";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (uda != null)
                    uda.Dispose();
            }
            // Guestbook rows are filtered on the [Hidden] column where the other tables use
            // [IsHidden].
            MenuIDStr += " And [Hidden]=" + da.SqlAdatpter(false);

            uda = new DA.UIDA();
            try
            {
                // Fetches page Page of guestbook entries, newest AddDate first, and the total
                // count.
                ds = uda.get_T_List("T_80_gBook", "*", NewsNum, Page, MenuIDStr, "[AddDate] Desc");
                RecordCount = uda.RecordCount;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (uda != null)
                    uda.Dispose();
            }

            // s is unchanged since the first lookup, so the same block text is found again.
            NewlineConfigStr = tr.GetStringByFlag("<!--!BeginBlock gBookList".ToLower(), "<!--!EndBlock gBookList-->".ToLower(), s.ToString());
            if (NewlineConfigStr != string.Empty && NewlineConfigStr != "")
            {
                NewsListParameter = tr.GetFlagParameter("<!--!BeginBlock gBookList".ToLower(), "-->", NewlineConfigStr);
                if (NewlineConfigStr != string.Empty && NewlineConfigStr != "")
                {
                    // The whole block is swapped for {{gbooklist}}; it is not split into a wrapper
                    // and cells.
                    s = s.Replace(NewlineConfigStr, "{{gBookList}}".ToLower());
                    try
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // The whole gBookList block and its third parameter are passed as the
                            // template; gBookReplace receives all fetched rows at once.
                            SubConfigStr = tr.gBookReplace(NewlineConfigStr, ds.Tables[0], int.Parse(NewsListParameter[2]));
                        }
                    }
                    catch { }
                    // This runs even when rendering failed, so the placeholder never reaches the
                    // output.
                    s = s.Replace("{{gBookList}}".ToLower(), SubConfigStr);
                }
            }
            // Guestbook paging links carry Code; they fill {{pagelist}} before the trailing
            // default product call.
            s = this.Page(s, Code, Page, RecordCount, NewsNum);

            return s;
        }
        #endregion



        #region 链接列表
        /// <summary>
        /// 链接列表
        /// </summary>
        /// <param name="s">HTML字符串</param>
        private System.Text.StringBuilder LinkListString(System.Text.StringBuilder s, string Code, int Page)
        {
            string ConfigStr = string.Empty;
            string SubConfigStr = string.Empty;
            string NewlineConfigStr = string.Empty;
            string Str = string.Empty;
            string MenuIDStr = string.Empty;
            // NewsNum is the link page size: the LinkList row count times the LinkListTR per-row
            // count.
            int NewsNum = 1;
            int RecordCount = 0;

            DA.CommanDA da = new DA.CommanDA();
            System.Data.DataSet ds = new System.Data.DataSet();
            TemplateReplace tr = new TemplateReplace(LanguageID);

            // LinkList is a paged list, separate from the site-wide Link block filled by
            // LinkString.
            NewlineConfigStr = tr.GetStringByFlag("<!--!BeginBlock LinkList".ToLower(), "<!--!EndBlock LinkList-->".ToLower(), s.ToString());
            if (NewlineConfigStr != string.Empty && NewlineConfigStr != "")
                s = s.Replace(NewlineConfigStr, "{{LinkList}}".ToLower());

            // 获得一共的条数
            string[] NewsListParameter = tr.GetFlagParameter("<!--!BeginBlock LinkList".ToLower(), "-->", NewlineConfigStr);
            try
            {
                NewsNum *= int.Parse(NewsListParameter[1]);
            }
            catch { }
            #region 对需要每行必须显示数的处理
            // 对换行标记的处理
            ConfigStr = tr.GetStringByFlag("<!--!BeginBlock LinkListTR".ToLower(), "<!--!EndBlock LinkListTR-->".ToLower(), NewlineConfigStr);
            // Cell template and per-row count come from the LinkListTR marker inside the outer
            // block.
            NewsListParameter = tr.GetFlagParameter("<!--!BeginBlock LinkListTR".ToLower(), "-->", ConfigStr);
            try
            {
                NewsNum *= int.Parse(NewsListParameter[1]);
            }
            catch { }
            #endregion

            #region 获得非隐藏菜单列表
            DA.UIDA uda = new DA.UIDA();
            try
            {
                // Same page type 90 as LinkString but scoped to Code and paged.
                ds = uda.get_T_SysMenu_CateID(LanguageID, 90, Code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (uda != null)
                    uda.Dispose();
            }

            if (ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    if (MenuIDStr == string.Empty)
                        MenuIDStr = "(";
                    else
                        MenuIDStr += " Or";
                    MenuIDStr += " [cateID]=" + int.Parse(ds.Tables[0].Rows[i]["ID"].ToString()) + "";
                }
                MenuIDStr += ")";
            }
            else
                MenuIDStr = "[cateID]=0";
            MenuIDStr += " And [IsHidden]=" + da.SqlAdatpter(false);

            #endregion

            uda = new DA.UIDA();
            try
            {
                // Fetches page Page of links, pinned first and then by orderID descending.
                ds = uda.get_T_List("T_90_Link", "*", NewsNum, Page, MenuIDStr, "[IsTop] " + da.TranSort("Desc") + ",[orderID] Desc");
                // Total link count for paging, read before disposal.
                RecordCount = uda.RecordCount;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (uda != null)
                    uda.Dispose();
            }

            if (ds.Tables[0].Rows.Count > 0)
            {
                string SubConfigStrValue = string.Empty;
                int ColumnNo = 0;
                int RowNum = 0;

                #region 换行设置
                //换行处理
                NewsListParameter = tr.GetFlagParameter("<!--!BeginBlock LinkList".ToLower(), "-->", NewlineConfigStr);
                // The cell template inside the wrapper becomes {{linklisttr}}.
                if (ConfigStr != string.Empty && ConfigStr != "")
                    NewlineConfigStr = NewlineConfigStr.Replace(ConfigStr, "{{LinkListTR}}".ToLower());
                // Parses the row count only when the marker has a second element; a non-numeric
                // value throws out of the method.
                if (NewsListParameter.GetUpperBound(0) > 0)
                    RowNum = int.Parse(NewsListParameter[1]);
                NewsListParameter = tr.GetFlagParameter("<!--!BeginBlock LinkListTR".ToLower(), "-->", ConfigStr);
                try
                {
                    // A per-row count of 0 skips the cap and renders no cells.
                    if (int.Parse(NewsListParameter[1]) != 0)
                    {
                        if (RowNum > ds.Tables[0].Rows.Count / int.Parse(NewsListParameter[1]))
                            RowNum = ds.Tables[0].Rows.Count / int.Parse(NewsListParameter[1]) + 1;
                    }
                }
                catch { }
                #endregion

                #region 对内容进行开始替换
                // Rows are built as in LinkString, each in its own try.
                for (int j = 0; j < RowNum; j++)
                {
                    SubConfigStr = "";
                    try
                    {
                        for (int i = 0; i < int.Parse(NewsListParameter[1]); i++)
                        {
                            if (ColumnNo >= ds.Tables[0].Rows.Count)
                                break;

                            // The TR marker's third parameter goes to LinkReplace with the running
                            // row index.
                            SubConfigStrValue = tr.LinkReplace(ConfigStr, ds.Tables[0], ColumnNo, int.Parse(NewsListParameter[2]));
                            ColumnNo++;
                            SubConfigStr += SubConfigStrValue;
                        }
                        Str += NewlineConfigStr.Replace("{{LinkListTR}}".ToLower(), SubConfigStr);
                    }
                    catch { }
                }
                #endregion
                // Joined rows replace the {{linklist}} placeholder.
                s = s.Replace("{{LinkList}}".ToLower(), Str);
            }
            else
            {
                s = s.Replace("{{LinkList}}".ToLower(), "");
            }
            // Link paging links carry Code.
            s = this.Page(s, Code, Page, RecordCount, NewsNum);
            return s;
        }
        #endregion


        #region 底部并列菜单列表
        /// <summary>
        /// 网页底部菜单列表处理
        /// </summary>
        /// <param name="s">HTML字符串</param>
        private System.Text.StringBuilder ButtomMenuString(System.Text.StringBuilder s)
        {
            string ConfigStr = string.Empty;
            string SubConfigStr = string.Empty;
            string NewlineConfigStr = string.Empty;
            string tmpStr = string.Empty;

            System.Data.DataSet ds = new System.Data.DataSet();
            TemplateReplace tr = new TemplateReplace(LanguageID);
            //得到底部菜单列表
            DA.UIDA uda = new DA.UIDA();
            try
            {
                // Menu set 2 from get_T_SysMenu_Template feeds the bottom menu.
                ds = uda.get_T_SysMenu_Template(LanguageID, 2);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (uda != null)
                    uda.Dispose();
            }

            // The ButtomMenu markers are matched with their closing "-->", so this block takes no
            // parameters.
            NewlineConfigStr = tr.GetStringByFlag("<!--!BeginBlock ButtomMenu-->".ToLower(), "<!--!EndBlock ButtomMenu-->".ToLower(), s.ToString());
            if (NewlineConfigStr != string.Empty && NewlineConfigStr != "")
            {
                s = s.Replace(NewlineConfigStr, "{{ButtomMenu}}".ToLower());
                // With no rows SubConfigStr stays empty and the block is removed.
                if (ds.Tables[0].Rows.Count > 0)
                    SubConfigStr = tr.MenuReplace(NewlineConfigStr, ds.Tables[0]);
                // Edits the builder in place; the return value is not needed.
                s.Replace("{{ButtomMenu}}".ToLower(), SubConfigStr);
            }
            return s;
        }
        #endregion


        #region 产品内页
        /// <summary>
        /// 产品内页
        /// </summary>
        /// <param name="s">HTML字符串</param>
        /// <param name="ID">产品ID</param>
        public System.Text.StringBuilder ProductInfoString(System.Text.StringBuilder s, int ID)
        {
            System.Data.DataSet ds = new System.Data.DataSet();

            TemplateReplace tr = new TemplateReplace(LanguageID);

            // The data object is disposed in the finally even when ProductInfoReplace throws.
            DA.UIDA uda = new DA.UIDA();
            try
            {
                DA.CommanDA da = new DA.CommanDA();
                // One product by integer ID, from page 1; the sort only affects which row comes
                // first if more than one matched.
                ds = uda.get_T_List("T_20_Product", "*", 1, 1, "ID =" + ID, "[IsTop] " + da.TranSort("asc") + "");
                // With no row the no-table overload runs; exceptions are swallowed and the builder
                // is returned unchanged from that point.
                if (ds.Tables[0].Rows.Count > 0)
                    s = tr.ProductInfoReplace(s, ds.Tables[0]);
                else
                    s = tr.ProductInfoReplace(s);
            }
            catch
            {
            }
            finally
            {
                if (uda != null)
                    uda.Dispose();
            }
            return s;
        }
        #endregion

        #region 会员Flash登陆
        /// <summary>
        /// 会员Flash登陆
        /// </summary>
        /// <param name="s">HTML字符串</param>
        /// <param name="Member">会员名</param>
        public System.Text.StringBuilder MemberString(System.Text.StringBuilder s, string Member)
        {
            string ConfigStr = string.Empty;
            string MenuIDStr = string.Empty;
            System.Data.DataSet ds = new System.Data.DataSet();

            TemplateReplace tr = new TemplateReplace(LanguageID);
            //会员查询
            ConfigStr = tr.GetExegesisByFlag("<!--!BeginBlock MemberInfo-->".ToLower(), "<!--!EndBlock MemberInfo-->".ToLower(), s.ToString());
            // Without a MemberInfo block no member query runs.
            if (ConfigStr.Length > 0)
            {
                s = s.Replace(ConfigStr, "{{MemberInfo}}".ToLower());
                DA.UIDA uda = new DA.UIDA();
                try
                {
                    // Looks up the named member with [Appearance] = 0, quote-escaped; when no row
                    // comes back, the no-table overload of MemberInfoReplace fills the block.
                    ds = uda.get_T_List("[T_Member]", "*", 1, 1, "[UserName] = '" + SqlText(Member) + "' And [Appearance] = 0", "[UserName]");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (uda != null)
                        uda.Dispose();
                }
                if (ds.Tables[0].Rows.Count > 0)
                    ConfigStr = tr.MemberInfoReplace(ConfigStr, ds.Tables[0]);
                else
                    ConfigStr = tr.MemberInfoReplace(ConfigStr);
                // The filled block replaces the placeholder; the {{valid}} step below runs whether
                // or not the block existed.
                s = s.Replace("{{MemberInfo}}".ToLower(), ConfigStr);
            }
            //验证码
            if (HttpContext.Current.Session["Valid"] != null)
                s = s.Replace("{{Valid}}".ToLower(), HttpContext.Current.Session["Valid"].ToString());
            else
                s = s.Replace("{{Valid}}".ToLower(), "");
            //对会员标记的匹配
            if (Member != "")
                MenuIDStr = tr.GetStringByFlag("<!--!BeginBlock Login -->".ToLower(), "<!--!EndBlock Login-->".ToLower(), s.ToString());
            else
                MenuIDStr = tr.GetStringByFlag("<!--!BeginBlock Member -->".ToLower(), "<!--!EndBlock Member-->".ToLower(), s.ToString());
            // A logged-in member (non-empty Member) loses the Login block and an anonymous visitor
            // loses the Member block; the other one stays. The begin markers include a space
            // before "-->", so templates must use that spelling.
            if (MenuIDStr != string.Empty && MenuIDStr != "")
                s = s.Replace(MenuIDStr, "");
            return s;
        }
        #endregion

        #region 订单完成等待页
        /// <summary>
        /// 订单完成等待页
        /// </summary>
        /// <param name="s">HTML字符串</param>
        /// <param name="OrderID">订单编号</param>
        public System.Text.StringBuilder OrderCompleteString(System.Text.StringBuilder s, string OrderID)
        {
            TemplateReplace tr = new TemplateReplace(LanguageID);
            // All order-complete rendering is delegated to OrderCompleteReplace with the order ID
            // as given.
            s = tr.OrderCompleteReplace(s, OrderID);
            return s;
        }
        #endregion

        #region 顶部广告栏
        /// <summary>
        /// 顶部广告栏
        /// </summary>
        /// <param name="s">HTML字符串</param>
        private System.Text.StringBuilder TopAdvString(System.Text.StringBuilder s)
        {
            string ConfigStr = string.Empty;
            string SubConfigStr = string.Empty;
            string NewlineConfigStr = string.Empty;
            string Str = string.Empty;
            // LinkNum is the number of top ads to fetch: TopAdv rows times TopAdvTR per-row count.
            int LinkNum = 1;

            System.Data.DataSet ds = new System.Data.DataSet();
            TemplateReplace tr = new TemplateReplace(LanguageID);

            // The TopAdv block becomes the row wrapper and is taken out of the page.
            NewlineConfigStr = tr.GetStringByFlag("<!--!BeginBlock TopAdv".ToLower(), "<!--!EndBlock TopAdv-->".ToLower(), s.ToString());
            if (NewlineConfigStr != string.Empty && NewlineConfigStr != "")
                s = s.Replace(NewlineConfigStr, "{{TopAdv}}".ToLower());

            // 获得一共的条数
            string[] LinkParameter = tr.GetFlagParameter("<!--!BeginBlock TopAdv".ToLower(), "-->", NewlineConfigStr);
            try
            {
                LinkNum *= int.Parse(LinkParameter[1]);
            }
            catch { }
            #region 对需要每行必须显示数的处理
            // 对换行标记的处理
            ConfigStr = tr.GetStringByFlag("<!--!BeginBlock TopAdvTR".ToLower(), "<!--!EndBlock TopAdvTR-->".ToLower(), NewlineConfigStr);
            // ConfigStr is the per-ad cell template inside the outer block.
            LinkParameter = tr.GetFlagParameter("<!--!BeginBlock TopAdvTR".ToLower(), "-->", ConfigStr);
            try
            {
                LinkNum *= int.Parse(LinkParameter[1]);
            }
            catch { }
            #endregion

            #region 获得非隐藏广告列表
            DA.UIDA uda = new DA.UIDA();
            try
            {
                DA.CommanDA cda = new DA.CommanDA();
                // Fetches LinkNum visible ads flagged IsTop, sorted by Title, from page 1.
                ds = uda.get_T_List("[T_Advertisement]", "*", LinkNum, 1, "[IsHidden] = " + cda.SqlAdatpter(false) + " And [IsTop] = " + cda.SqlAdatpter(true) + "", "[Title]");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (uda != null)
                    uda.Dispose();
            }
            #endregion

            if (ds.Tables[0].Rows.Count > 0)
            {
                string SubConfigStrValue = string.Empty;
                int ColumnNo = 0;
                int RowNum = 0;
                // ColNum is fixed at 1 and never read from the marker, so each row holds one ad;
                // the TR marker's second parameter still affects LinkNum and RowNum.
                int ColNum = 1;
                // AdvNum, the TR marker's third parameter, goes to AdvReplace; it stays 0 when the
                // marker has fewer than three elements.
                int AdvNum = 0;

                #region 换行设置
                //换行处理
                LinkParameter = tr.GetFlagParameter("<!--!BeginBlock TopAdv".ToLower(), "-->", NewlineConfigStr);
                // The cell template inside the wrapper becomes {{topadvtr}}.
                if (ConfigStr != string.Empty && ConfigStr != "")
                    NewlineConfigStr = NewlineConfigStr.Replace(ConfigStr, "{{TopAdvTR}}".ToLower());
                //得到行数
                if (LinkParameter.GetUpperBound(0) > 0)
                {
                    try
                    {
                        // The row-count parse is guarded here, unlike the other ad fillers;
                        // failure leaves RowNum at 0 and no rows render.
                        RowNum = int.Parse(LinkParameter[1]);
                    }
                    catch { }
                }
                LinkParameter = tr.GetFlagParameter("<!--!BeginBlock TopAdvTR".ToLower(), "-->", ConfigStr);
                //每行个数不为0
                if (LinkParameter.GetUpperBound(0) > 0)
                {
                    try
                    {
                        if (int.Parse(LinkParameter[1]) != 0)
                        {
                            // Example: 4 rows requested, per-row value 2, 3 ads returned; 3 / 2 =
                            // 1 is less than 4, so RowNum = 2, and with one ad per row the first
                            // two ads are rendered.
                            if (RowNum > ds.Tables[0].Rows.Count / int.Parse(LinkParameter[1]))
                                RowNum = ds.Tables[0].Rows.Count / int.Parse(LinkParameter[1]) + 1;
                        }
                    }
                    catch { }
                }
                // GetUpperBound(0) > 1 means a third element exists, so AdvNum can be read.
                if (LinkParameter.GetUpperBound(0) > 1)
                {
                    try
                    {
                        AdvNum = int.Parse(LinkParameter[2]);
                    }
                    catch { }
                }
                #endregion

                #region 替换处理
                // Each row is built in its own try; a failure drops that row.
                for (int j = 0; j < RowNum; j++)
                {
                    SubConfigStr = "";
                    try
                    {
                        for (int i = 0; i < ColNum; i++)
                        {
                            if (ColumnNo >= ds.Tables[0].Rows.Count)
                                break;

                            // AdvReplace fills one ad cell from row ColumnNo.
                            SubConfigStrValue = tr.AdvReplace(ConfigStr, ds.Tables[0], ColumnNo, AdvNum);
                            ColumnNo++;
                            SubConfigStr += SubConfigStrValue;
                        }
                        Str += NewlineConfigStr.Replace("{{TopAdvTR}}".ToLower(), SubConfigStr);
                    }
                    catch { }
                }
                #endregion
                // Joined rows replace the {{topadv}} placeholder.
                s = s.Replace("{{TopAdv}}".ToLower(), Str);
            }
            else
            {
                s = s.Replace("{{TopAdv}}".ToLower(), "");
            }
            return s;
        }
        #endregion

        #region 左侧广告栏
        /// <summary>
        /// 左侧广告栏
        /// </summary>
        /// <param name="s">HTML字符串</param>
        private System.Text.StringBuilder LeftAdvString(System.Text.StringBuilder s)
        {
            string ConfigStr = string.Empty;
            string SubConfigStr = string.Empty;
            string NewlineConfigStr = string.Empty;
            string Str = string.Empty;
            // LinkNum is the number of left ads to fetch: LeftAdv rows times LeftAdvTR per-row
            // count.
            int LinkNum = 1;

            System.Data.DataSet ds = new System.Data.DataSet();
            TemplateReplace tr = new TemplateReplace(LanguageID);

            // The LeftAdv block becomes the wrapper, and the page holds {{leftadv}} from here on.
            NewlineConfigStr = tr.GetStringByFlag("<!--!BeginBlock LeftAdv".ToLower(), "<!--!EndBlock LeftAdv-->".ToLower(), s.ToString());
            if (NewlineConfigStr != string.Empty && NewlineConfigStr != "")
                s = s.Replace(NewlineConfigStr, "{{LeftAdv}}".ToLower());

            // 获得一共的条数
            string[] LinkParameter = tr.GetFlagParameter("<!--!BeginBlock LeftAdv".ToLower(), "-->", NewlineConfigStr);
            try
            {
                LinkNum *= int.Parse(LinkParameter[1]);
            }
            catch { }
            #region 对需要每行必须显示数的处理
            // 对换行标记的处理
            ConfigStr = tr.GetStringByFlag("<!--!BeginBlock LeftAdvTR".ToLower(), "<!--!EndBlock LeftAdvTR-->".ToLower(), NewlineConfigStr);
            // Per-ad cell template and per-row count come from LeftAdvTR.
            LinkParameter = tr.GetFlagParameter("<!--!BeginBlock LeftAdvTR".ToLower(), "-->", ConfigStr);
            try
            {
                LinkNum *= int.Parse(LinkParameter[1]);
            }
            catch { }
            #endregion

            #region 获得非隐藏广告列表
            DA.UIDA uda = new DA.UIDA();
            try
            {
                DA.CommanDA cda = new DA.CommanDA();
                // Visible ads flagged IsLeft, sorted by Title.
                ds = uda.get_T_List("[T_Advertisement]", "*", LinkNum, 1, "[IsHidden] = " + cda.SqlAdatpter(false) + " And [IsLeft] = " + cda.SqlAdatpter(true) + "", "[Title]");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (uda != null)
                    uda.Dispose();
            }
            #endregion

            if (ds.Tables[0].Rows.Count > 0)
            {
                string SubConfigStrValue = string.Empty;
                int ColumnNo = 0;
                int RowNum = 0;

                #region 换行设置
                //换行处理
                LinkParameter = tr.GetFlagParameter("<!--!BeginBlock LeftAdv".ToLower(), "-->", NewlineConfigStr);
                // The cell template inside the wrapper becomes {{leftadvtr}}.
                if (ConfigStr != string.Empty && ConfigStr != "")
                    NewlineConfigStr = NewlineConfigStr.Replace(ConfigStr, "{{LeftAdvTR}}".ToLower());
                // The row count is parsed without a try; a non-numeric value throws out of the
                // method.
                if (LinkParameter.GetUpperBound(0) > 0)
                    RowNum = int.Parse(LinkParameter[1]);
                LinkParameter = tr.GetFlagParameter("<!--!BeginBlock LeftAdvTR".ToLower(), "-->", ConfigStr);
                try
                {
                    // A per-row count of 0 skips the row cap.
                    if (int.Parse(LinkParameter[1]) != 0)
                    {
                        if (RowNum > ds.Tables[0].Rows.Count / int.Parse(LinkParameter[1]))
                            RowNum = ds.Tables[0].Rows.Count / int.Parse(LinkParameter[1]) + 1;
                    }
                }
                catch { }
                #endregion

                #region 替换处理
                for (int j = 0; j < RowNum; j++)
                {
                    SubConfigStr = "";
                    try
                    {
                        // Here the per-row count comes from the TR marker, unlike TopAdvString,
                        // which fixes it at 1.
                        for (int i = 0; i < int.Parse(LinkParameter[1]); i++)
                        {
                            if (ColumnNo >= ds.Tables[0].Rows.Count)
                                break;

                            // The TR marker's third parameter is parsed on every cell; a parse
                            // failure drops the row through its catch.
                            SubConfigStrValue = tr.AdvReplace(ConfigStr, ds.Tables[0], ColumnNo, int.Parse(LinkParameter[2]));
                            ColumnNo++;
                            SubConfigStr += SubConfigStrValue;
                        }
                        Str += NewlineConfigStr.Replace("{{LeftAdvTR}}".ToLower(), SubConfigStr);
                    }
                    catch { }
                }
                #endregion
                // Joined rows replace {{leftadv}}; with no ads the branch below clears it.
                s = s.Replace("{{LeftAdv}}".ToLower(), Str);
            }
            else
            {
                s = s.Replace("{{LeftAdv}}".ToLower(), "");
            }
            return s;
        }
        #endregion

        #region 右侧广告栏
        /// <summary>
        /// 右侧广告栏
        /// </summary>
        /// <param name="s">HTML字符串</param>
        private System.Text.StringBuilder RightAdvString(System.Text.StringBuilder s)
        {
            string ConfigStr = string.Empty;
            string SubConfigStr = string.Empty;
            string NewlineConfigStr = string.Empty;
            string Str = string.Empty;
            // Same layout as LeftAdvString with the RightAdv and RightAdvTR markers.
            int LinkNum = 1;

            System.Data.DataSet ds = new System.Data.DataSet();
            TemplateReplace tr = new TemplateReplace(LanguageID);

            NewlineConfigStr = tr.GetStringByFlag("<!--!BeginBlock RightAdv".ToLower(), "<!--!EndBlock RightAdv-->".ToLower(), s.ToString());
            if (NewlineConfigStr != string.Empty && NewlineConfigStr != "")
                s = s.Replace(NewlineConfigStr, "{{RightAdv}}".ToLower());

            // 获得一共的条数
            string[] LinkParameter = tr.GetFlagParameter("<!--!BeginBlock RightAdv".ToLower(), "-->", NewlineConfigStr);
            try
            {
                LinkNum *= int.Parse(LinkParameter[1]);
            }
            catch { }
            #region 对需要每行必须显示数的处理
            // 对换行标记的处理
            ConfigStr = tr.GetStringByFlag("<!--!BeginBlock RightAdvTR".ToLower(), "<!--!EndBlock RightAdvTR-->".ToLower(), NewlineConfigStr);
            LinkParameter = tr.GetFlagParameter("<!--!BeginBlock RightAdvTR".ToLower(), "-->", ConfigStr);
            try
            {
                LinkNum *= int.Parse(LinkParameter[1]);
            }
            catch { }
            #endregion

            #region 获得非隐藏广告列表
            DA.UIDA uda = new DA.UIDA();
            try
            {
                DA.CommanDA cda = new DA.CommanDA();
                // Visible ads flagged IsRight, sorted by Title.
                ds = uda.get_T_List("[T_Advertisement]", "*", LinkNum, 1, "[IsHidden] = " + cda.SqlAdatpter(false) + " And [IsRight] = " + cda.SqlAdatpter(true) + "", "[Title] ");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (uda != null)
                    uda.Dispose();
            }
            #endregion

            if (ds.Tables[0].Rows.Count > 0)
            {
                string SubConfigStrValue = string.Empty;
                int ColumnNo = 0;
                int RowNum = 0;

                #region 换行设置
                //换行处理
                LinkParameter = tr.GetFlagParameter("<!--!BeginBlock RightAdv".ToLower(), "-->", NewlineConfigStr);
                // The cell template inside the wrapper becomes {{rightadvtr}}.
                if (ConfigStr != string.Empty && ConfigStr != "")
                    NewlineConfigStr = NewlineConfigStr.Replace(ConfigStr, "{{RightAdvTR}}".ToLower());
                // Unguarded parse of the row count, as in LeftAdvString.
                if (LinkParameter.GetUpperBound(0) > 0)
                    RowNum = int.Parse(LinkParameter[1]);
                LinkParameter = tr.GetFlagParameter("<!--!BeginBlock RightAdvTR".ToLower(), "-->", ConfigStr);
                try
                {
                    // The row cap is applied only for a non-zero per-row count.
                    if (int.Parse(LinkParameter[1]) != 0)
                    {
                        if (RowNum > ds.Tables[0].Rows.Count / int.Parse(LinkParameter[1]))
                            RowNum = ds.Tables[0].Rows.Count / int.Parse(LinkParameter[1]) + 1;
                    }
                }
                catch { }
                #endregion

                #region 替换处理
                for (int j = 0; j < RowNum; j++)
                {
                    SubConfigStr = "";
                    try
                    {
                        for (int i = 0; i < int.Parse(LinkParameter[1]); i++)
                        {
                            if (ColumnNo >= ds.Tables[0].Rows.Count)
                                break;

                            // Each cell gets the TR marker's third parameter as its AdvReplace
                            // argument.
                            SubConfigStrValue = tr.AdvReplace(ConfigStr, ds.Tables[0], ColumnNo, int.Parse(LinkParameter[2]));
                            ColumnNo++;
                            SubConfigStr += SubConfigStrValue;
                        }
                        Str += NewlineConfigStr.Replace("{{RightAdvTR}}".ToLower(), SubConfigStr);
                    }
                    catch { }
                }
                #endregion
                // Joined rows replace {{rightadv}}.
                s = s.Replace("{{RightAdv}}".ToLower(), Str);
            }
            else
            {
                s = s.Replace("{{RightAdv}}".ToLower(), "");
            }
            return s;
        }
        #endregion

        #region 飘浮广告
        /// <summary>
        /// 飘浮广告
        /// </summary>
        /// <param name="s">HTML字符串</param>
        private System.Text.StringBuilder FloatAdvString(System.Text.StringBuilder s)
        {
            string ConfigStr = string.Empty;
            string SubConfigStr = string.Empty;
            string NewlineConfigStr = string.Empty;
            string Str = string.Empty;
            // Same layout with the FloatAdv and FloatAdvTR markers.
            int LinkNum = 1;

            System.Data.DataSet ds = new System.Data.DataSet();
            TemplateReplace tr = new TemplateReplace(LanguageID);

            NewlineConfigStr = tr.GetStringByFlag("<!--!BeginBlock FloatAdv".ToLower(), "<!--!EndBlock FloatAdv-->".ToLower(), s.ToString());
            if (NewlineConfigStr != string.Empty && NewlineConfigStr != "")
                s = s.Replace(NewlineConfigStr, "{{FloatAdv}}".ToLower());

            // 获得一共的条数
            string[] LinkParameter = tr.GetFlagParameter("<!--!BeginBlock FloatAdv".ToLower(), "-->", NewlineConfigStr);
            try
            {
                LinkNum *= int.Parse(LinkParameter[1]);
            }
            catch { }
            #region 对需要每行必须显示数的处理
            // 对换行标记的处理
            ConfigStr = tr.GetStringByFlag("<!--!BeginBlock FloatAdvTR".ToLower(), "<!--!EndBlock FloatAdvTR-->".ToLower(), NewlineConfigStr);
            LinkParameter = tr.GetFlagParameter("<!--!BeginBlock FloatAdvTR".ToLower(), "-->", ConfigStr);
            try
            {
                LinkNum *= int.Parse(LinkParameter[1]);
            }
            catch { }
            #endregion

            #region 获得非隐藏广告列表
            DA.UIDA uda = new DA.UIDA();
            try
            {
                DA.CommanDA cda = new DA.CommanDA();
                // Visible ads flagged IsFloat, sorted by Title.
                ds = uda.get_T_List("[T_Advertisement]", "*", LinkNum, 1, "[IsHidden] = " + cda.SqlAdatpter(false) + " And [IsFloat] = " + cda.SqlAdatpter(true) + "", "[Title] ");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (uda != null)
                    uda.Dispose();
            }
            #endregion

            if (ds.Tables[0].Rows.Count > 0)
            {
                string SubConfigStrValue = string.Empty;
                int ColumnNo = 0;
                int RowNum = 0;

                #region 换行设置
                //换行处理
                LinkParameter = tr.GetFlagParameter("<!--!BeginBlock FloatAdv".ToLower(), "-->", NewlineConfigStr);
                if (ConfigStr != string.Empty && ConfigStr != "")
                    NewlineConfigStr = NewlineConfigStr.Replace(ConfigStr, "{{FloatAdvTR}}".ToLower());
                // Unguarded row-count parse; a non-numeric value throws.
                if (LinkParameter.GetUpperBound(0) > 0)
                    RowNum = int.Parse(LinkParameter[1]);
                LinkParameter = tr.GetFlagParameter("<!--!BeginBlock FloatAdvTR".ToLower(), "-->", ConfigStr);
                try
                {
                    // With per-row 3 and 7 ads, for example, 7 / 3 = 2, so a request for 4 rows
                    // becomes 3.
                    if (int.Parse(LinkParameter[1]) != 0)
                    {
                        if (RowNum > ds.Tables[0].Rows.Count / int.Parse(LinkParameter[1]))
                            RowNum = ds.Tables[0].Rows.Count / int.Parse(LinkParameter[1]) + 1;
                    }
                }
                catch { }
                #endregion

                #region 替换处理
                for (int j = 0; j < RowNum; j++)
                {
                    SubConfigStr = "";
                    try
                    {
                        for (int i = 0; i < int.Parse(LinkParameter[1]); i++)
                        {
                            if (ColumnNo >= ds.Tables[0].Rows.Count)
                                break;

                            // Cells are filled by AdvReplace with the running ad index.
                            SubConfigStrValue = tr.AdvReplace(ConfigStr, ds.Tables[0], ColumnNo, int.Parse(LinkParameter[2]));
                            ColumnNo++;
                            SubConfigStr += SubConfigStrValue;
                        }
                        Str += NewlineConfigStr.Replace("{{FloatAdvTR}}".ToLower(), SubConfigStr);
                    }
                    catch { }
                }
                #endregion
                // Joined rows replace {{floatadv}}.
                s = s.Replace("{{FloatAdv}}".ToLower(), Str);
            }
            else
            {
                s = s.Replace("{{FloatAdv}}".ToLower(), "");
            }
            return s;
        }
        #endregion

        #region 弹出窗口广告栏
        /// <summary>
        /// 弹出窗口广告栏
        /// </summary>
        /// <param name="s">HTML字符串</param>
        private System.Text.StringBuilder PopAdvString(System.Text.StringBuilder s)
        {
            // AdvNum and the four position strings stay at their defaults when the marker gives
            // fewer values.
            int AdvNum = 0;
            string AdvWidht = string.Empty;
            string AdvHeight = string.Empty;
            string AdvLeft = string.Empty;
            string AdvTop = string.Empty;
            string NewCode = string.Empty;
            System.Data.DataSet ds = new System.Data.DataSet();
            TemplateReplace tr = new TemplateReplace(LanguageID);

            // The PopAdv marker ends with "!-->", and its parameters are read from the whole page
            // text, not from an extracted block: element 1 is the ad count, then width, height,
            // left and top.
            string[] Parameter = tr.GetFlagParameter("<!--!PopAdv".ToLower(), "!-->", s.ToString());

            // Each element is read only when the array extends one element past it; for example,
            // AdvNum needs an upper bound above 1, that is, at least three elements.
            if (Parameter.GetUpperBound(0) > 1)
                AdvNum = int.Parse(Parameter[1].ToString());
            // Width, height, left and top are kept as text and pasted directly into the window
            // features string.
            if (Parameter.GetUpperBound(0) > 2)
                AdvWidht = Parameter[2].ToString();
            if (Parameter.GetUpperBound(0) > 3)
                AdvHeight = Parameter[3].ToString();
            if (Parameter.GetUpperBound(0) > 4)
                AdvLeft = Parameter[4].ToString();
            if (Parameter.GetUpperBound(0) > 5)
                AdvTop = Parameter[5].ToString();
            // The data object is disposed in the finally whether or not the query succeeds.
            DA.UIDA uda = new DA.UIDA();
            try
            {
                DA.CommanDA cda = new DA.CommanDA();
                // Popup ads are visible ads flagged IsPop, fetched AdvNum at a time with no sort
                // order; a query failure is swallowed.
                ds = uda.get_T_List("[T_Advertisement]", "*", AdvNum, 1, "[IsHidden] = " + cda.SqlAdatpter(false) + " And [IsPop] = " + cda.SqlAdatpter(true) + "", "");
            }
            catch
            { }
            finally
            {
                if (uda != null)
                    uda.Dispose();
            }

            // Without popup rows nothing is appended.
            if (ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // Builds one window.open script per ad, with the ReplacePath form of the
                    // picture and the ad URL joined by '|' in pop.aspx's url argument; 'pop_' + i
                    // gives each window its own name.
                    NewCode = "<Script Language='javascript'>\r\n                                window.open('pop.aspx?url=" + Comman.strValid.ReplacePath(ds.Tables[0].Rows[i]["AdvPic"].ToString()) + "|" + ds.Tables[0].Rows[i]["AdvUrl"].ToString() + "','pop_" + i + "','directories:no,height=" + AdvHeight + ",left=" + AdvLeft + ",width=" + AdvWidht + ",top=" + AdvTop + ",location=no,menubar=no,resizable=no,scrollbars=no,status=no,toolbar=no');\r\n" +
                            "                            </script>";
                    // Scripts are appended at the end of the page text rather than at a
                    // placeholder.
                    s.Append(NewCode);
                }
            }

            return s;
        }
        #endregion

        #region 默认广告栏
        /// <summary>
        /// 默认广告栏
        /// </summary>
        /// <param name="s">HTML字符串</param>
        private System.Text.StringBuilder AdvString(System.Text.StringBuilder s)
        {
            string ConfigStr = string.Empty;
            string SubConfigStr = string.Empty;
            string NewlineConfigStr = string.Empty;
            string Str = string.Empty;
            // Same layout as the positional ad fillers, with the Adv and AdvTR markers.
            int LinkNum = 1;

            System.Data.DataSet ds = new System.Data.DataSet();
            TemplateReplace tr = new TemplateReplace(LanguageID);

            // The outer Adv block is taken out of the page and kept as the row wrapper.
            NewlineConfigStr = tr.GetStringByFlag("<!--!BeginBlock Adv".ToLower(), "<!--!EndBlock Adv-->".ToLower(), s.ToString());
            if (NewlineConfigStr != string.Empty && NewlineConfigStr != "")
                s = s.Replace(NewlineConfigStr, "{{Adv}}".ToLower());

            // 获得一共的条数
            string[] LinkParameter = tr.GetFlagParameter("<!--!BeginBlock Adv".ToLower(), "-->", NewlineConfigStr);
            try
            {
                LinkNum *= int.Parse(LinkParameter[1]);
            }
            catch { }
            #region 对需要每行必须显示数的处理
            // 对换行标记的处理
            ConfigStr = tr.GetStringByFlag("<!--!BeginBlock AdvTR".ToLower(), "<!--!EndBlock AdvTR-->".ToLower(), NewlineConfigStr);
            LinkParameter = tr.GetFlagParameter("<!--!BeginBlock AdvTR".ToLower(), "-->", ConfigStr);
            try
            {
                LinkNum *= int.Parse(LinkParameter[1]);
            }
            catch { }
            #endregion

            #region 获得非隐藏广告列表
            DA.UIDA uda = new DA.UIDA();
            try
            {
                DA.CommanDA cda = new DA.CommanDA();
                // The default ad block takes all visible ads, with no position flag, sorted by
                // Title.
                ds = uda.get_T_List("[T_Advertisement]", "*", LinkNum, 1, "[IsHidden] = " + cda.SqlAdatpter(false) + "", "[Title] ");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (uda != null)
                    uda.Dispose();
            }
            #endregion

            if (ds.Tables[0].Rows.Count > 0)
            {
                string SubConfigStrValue = string.Empty;
                int ColumnNo = 0;
                int RowNum = 0;

                #region 换行设置
                //换行处理
                LinkParameter = tr.GetFlagParameter("<!--!BeginBlock Adv".ToLower(), "-->", NewlineConfigStr);
                if (ConfigStr != string.Empty && ConfigStr != "")
                    NewlineConfigStr = NewlineConfigStr.Replace(ConfigStr, "{{AdvTR}}".ToLower());
                // Unguarded row-count parse, as in the positional ad fillers.
                if (LinkParameter.GetUpperBound(0) > 0)
                    RowNum = int.Parse(LinkParameter[1]);
                LinkParameter = tr.GetFlagParameter("<!--!BeginBlock AdvTR".ToLower(), "-->", ConfigStr);
                try
                {
                    if (int.Parse(LinkParameter[1]) != 0)
                    {
                        if (RowNum > ds.Tables[0].Rows.Count / int.Parse(LinkParameter[1]))
                            RowNum = ds.Tables[0].Rows.Count / int.Parse(LinkParameter[1]) + 1;
                    }
                }
                catch { }
                #endregion

                #region 替换处理
                for (int j = 0; j < RowNum; j++)
                {
                    SubConfigStr = "";
                    try
                    {
                        // Per-row count from the AdvTR marker, parsed on every row.
                        for (int i = 0; i < int.Parse(LinkParameter[1]); i++)
                        {
                            if (ColumnNo >= ds.Tables[0].Rows.Count)
                                break;

                            SubConfigStrValue = tr.AdvReplace(ConfigStr, ds.Tables[0], ColumnNo, int.Parse(LinkParameter[2]));
                            ColumnNo++;
                            SubConfigStr += SubConfigStrValue;
                        }
                        Str += NewlineConfigStr.Replace("{{AdvTR}}".ToLower(), SubConfigStr);
                    }
                    catch { }
                }
                #endregion
                // Joined rows replace {{adv}}.
                s = s.Replace("{{Adv}}".ToLower(), Str);
            }
            else
            {
                s = s.Replace("{{Adv}}".ToLower(), "");
            }
            return s;
        }
        #endregion

        #region 调查
        /// <summary>
        /// 调查
        /// </summary>
        /// <param name="s">HTML字符串</param>
        private System.Text.StringBuilder VoteString(System.Text.StringBuilder s)
        {
            string ConfigStr = string.Empty;
            string SubConfigStr = string.Empty;
            string NewlineConfigStr = string.Empty;
            string Str = string.Empty;
            string TmpStr = string.Empty;

            System.Data.DataSet ds = new System.Data.DataSet();
            TemplateReplace tr = new TemplateReplace(LanguageID);

            // Vote is the per-vote template; the VoteTR block inside it is the per-option template
            // and is swapped for {{votetr}}.
            NewlineConfigStr = tr.GetStringByFlag("<!--!BeginBlock Vote-->".ToLower(), "<!--!EndBlock Vote-->".ToLower(), s.ToString());
            // The Vote block in the page becomes {{vote}}.
            if (NewlineConfigStr != string.Empty && NewlineConfigStr != "")
                s = s.Replace(NewlineConfigStr, "{{Vote}}".ToLower());

            ConfigStr = tr.GetStringByFlag("<!--!BeginBlock VoteTR-->".ToLower(), "<!--!EndBlock VoteTR-->".ToLower(), NewlineConfigStr);
            // After this line NewlineConfigStr holds the vote wrapper and ConfigStr the option
            // cell.
            if (ConfigStr != string.Empty && ConfigStr != "")
                NewlineConfigStr = NewlineConfigStr.Replace(ConfigStr, "{{VoteTR}}".ToLower());

            DA.CommanDA da = new DA.CommanDA();
            try
            {
                // One joined row per vote option, for visible votes of this language; a vote with
                // no option still yields one row from the left join.
                ds = da.DynamicSql("Select [T_Vote].[ID] As ID,[T_VoteOption].[ID] As VoteID," +
                        "[T_Vote].[Title] As Title,[T_Vote].[VoteContent] As VoteContent," +
                        "[T_Vote].[IsCheck] As IsCheck,[T_VoteOption].[Vote_Option] As [VoteOption] " +
                        "From [T_Vote] Left Join [T_VoteOption] On [T_VoteOption].[CateID]=[T_Vote].[ID] " +
                        "Where [T_Vote].[IsHidden]=" + da.SqlAdatpter(false) + " And " +
                        "[T_Vote].[LanguageID]=" + LanguageID + "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (da != null)
                    da.Dispose();
            }

            // With no rows the vote block is removed.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // IC is the running row index into the joined rows, shared across all votes.
                string SubConfigStrValue = NewlineConfigStr;
                int IC = 0;
                int ColumnNumber = 0;
                int Count = 0;

                da = new DA.CommanDA();
                try
                {
                    // The four-argument DynamicSql result is parsed as an int: the count of
                    // visible votes of this language, or 0 if that fails.
                    ColumnNumber = int.Parse(da.DynamicSql("[T_Vote]", "Count(*)", "[IsHidden]", da.SqlAdatpter(false) + " And [LanguageID]=" + LanguageID + ""));
                }
                catch
                {
                    ColumnNumber = 0;
                }
                finally
                {
                    if (da != null)
                        da.Dispose();
                }
                // Walks the joined rows in vote order: IC points at a vote's first option row,
                // VoteReplace fills the vote header from that row, and the inner loop consumes
                // Count option rows. Votes with 3 and 2 options move IC from 0 to 3, then from 3
                // to 5.
                for (int j = 0; j < ColumnNumber; j++)
                {
                    // Str collects the option cells of the current vote and is reset per vote.
                    Str = "";
                    try
                    {
                        da = new DA.CommanDA();
                        try
                        {
                            // Counts the options of the vote in row IC; a failure sets Count to 0.
                            Count = int.Parse(da.DynamicSql("[T_VoteOption]", "Count(*)", "[CateID]", ds.Tables[0].Rows[IC]["ID"].ToString()));
                        }
                        catch
                        {
                            Count = 0;
                        }
                        finally
                        {
                            if (da != null)
                                da.Dispose();
                        }
                        // The vote wrapper is filled from row IC before any option row is
                        // consumed.
                        SubConfigStrValue = tr.VoteReplace(NewlineConfigStr, ds.Tables[0], IC);
                        for (int i = 0; i < Count; i++)
                        {
                            // Stops when the joined rows run out, even if Count asked for more.
                            if (IC >= ds.Tables[0].Rows.Count)
                                break;
                            else
                            {
                                SubConfigStr = tr.VoteOptionReplace(ConfigStr, ds.Tables[0], IC);
                            }
                            IC++;
                            Str += SubConfigStr;
                        }
                        // The option cells go into the vote's {{votetr}} spot, and the vote is
                        // appended to the output.
                        TmpStr += SubConfigStrValue.Replace("{{VoteTR}}".ToLower(), Str);
                    }
                    catch { }
                }
                // All rendered votes replace the single {{vote}} placeholder.
                s = s.Replace("{{Vote}}".ToLower(), TmpStr);
            }
            else
            {
                s = s.Replace("{{Vote}}".ToLower(), "");
            }
            return s;
        }
        /// <summary>
        /// 调查结果
        /// </summary>
        /// <param name="s">HTML字符串</param>
        /// <param name="ID">调查ID</param>
        private System.Text.StringBuilder VoteString(System.Text.StringBuilder s, int ID)
        {
            string ConfigStr = string.Empty;
            string SubConfigStr = string.Empty;
            string NewlineConfigStr = string.Empty;
            string Str = string.Empty;
            // AllVoteNum holds the total of all options' vote counts, 0 when unavailable.
            int AllVoteNum = 0;
            System.Data.DataSet ds = new System.Data.DataSet();
            TemplateReplace tr = new TemplateReplace(LanguageID);

            // The VoteOption block is the per-option result template and is swapped for
            // {{voteoption}}.
            NewlineConfigStr = tr.GetStringByFlag("<!--!BeginBlock VoteOption-->".ToLower(), "<!--!EndBlock VoteOption-->".ToLower(), s.ToString());
            if (NewlineConfigStr != string.Empty && NewlineConfigStr != "")
                s = s.Replace(NewlineConfigStr, "{{VoteOption}}".ToLower());

            DA.CommanDA da = new DA.CommanDA();
            try
            {
                // Selects every option of the vote with this ID, with its vote count; ID is an
                // int, so the filter is numeric.
                ds = da.DynamicSql("Select [T_Vote].[VoteContent] As VoteContent,[T_Vote].[Title] As Title,[T_VoteOption].[Vote_Option] As VoteOption,[T_VoteOption].[Vote_Num] As VoteNum " +
                    "From [T_Vote] Left Join [T_VoteOption] On [T_VoteOption].[CateID]=[T_Vote].[ID] Where [T_Vote].[ID]=" + ID + "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (da != null)
                    da.Dispose();
            }
            da = new DA.CommanDA();
            try
            {
                // Sum of Vote_Num over this vote's options; a null sum or any failure leaves 0.
                AllVoteNum = int.Parse(da.DynamicSql("[T_VoteOption]", "Sum([Vote_Num]) As VoteAllNum", "[CateID]", ID.ToString()));
            }
            catch
            {
                AllVoteNum = 0;
            }
            finally
            {
                if (da != null)
                    da.Dispose();
            }
            // With no rows the option placeholder is cleared.
            if (ds.Tables[0].Rows.Count > 0)
            {
                int IC = 0;
                int ColumnNumber = 0;
                Str = "";
                try
                {
                    da = new DA.CommanDA();
                    try
                    {
                        // Number of options of this vote; it bounds the loop below.
                        ColumnNumber = int.Parse(da.DynamicSql("[T_VoteOption]", "Count(*)", "[CateID]", ID.ToString()));
                    }
                    catch
                    {
                        ColumnNumber = 0;
                    }
                    finally
                    {
                        if (da != null)
                            da.Dispose();
                    }
                    // VoteReturnReplace fills the vote's title and content on the whole page
                    // before the option rows are built.
                    s = tr.VoteReturnReplace(s, ds.Tables[0], AllVoteNum);
                    // Renders one result cell per option row, passing the total so that each
                    // option can be shown against it.
                    for (int i = 0; i < ColumnNumber; i++)
                    {
                        if (IC >= ds.Tables[0].Rows.Count)
                            break;
                        else
                        {
                            SubConfigStr = tr.VoteOptionReturnReplace(NewlineConfigStr, ds.Tables[0], IC, AllVoteNum);
                        }
                        IC++;
                        Str += SubConfigStr;
                    }
                }
                catch { }
                // Joined option cells replace {{voteoption}}.
                s = s.Replace("{{VoteOption}}".ToLower(), Str);
            }
            else
            {
                s = s.Replace("{{VoteOption}}".ToLower(), "");
            }
            return s;
        }
        #endregion

        #region qa列表
        /// <summary>
        /// 问答列表
        /// </summary>
        /// <param name="s">HTML字符串</param>
        private System.Text.StringBuilder QAString(System.Text.StringBuilder s, string Code, int Page)
        {
            string ConfigStr = string.Empty;
            string SubConfigStr = string.Empty;
            string NewlineConfigStr = string.Empty;
            string MenuIDStr = string.Empty;
            // NewsNum is the QA page size from the QA marker's second parameter, 1 by default.
            int NewsNum = 1;
            int RecordCount = 0;

            DA.CommanDA da = new DA.CommanDA();
            System.Data.DataSet ds = new System.Data.DataSet();
            TemplateReplace tr = new TemplateReplace(LanguageID);

            // The QA block is looked up here only for its parameters.
            NewlineConfigStr = tr.GetStringByFlag("<!--!BeginBlock QA".ToLower(), "<!--!EndBlock QA-->".ToLower(), s.ToString());
            string[] NewsListParameter = tr.GetFlagParameter("<!--!BeginBlock QA".ToLower(), "-->", NewlineConfigStr);
            try
            {
                // Trim accepts spaces around the number; a parse failure keeps the page size at 1.
                NewsNum *= int.Parse(NewsListParameter[1].Trim());
            }
            catch
            {
            }

            DA.UIDA uda = new DA.UIDA();
            try
            {
                // QA categories of page type 70 under Code; the cateID OR list follows.
                ds = uda.get_T_SysMenu_CateID(LanguageID, 70, Code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (uda != null)
                    uda.Dispose();
            }

            if (ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    if (MenuIDStr == string.Empty)
                        MenuIDStr = "(";
                    else
                        MenuIDStr += " Or";
                    MenuIDStr += " [cateID]=" + int.Parse(ds.Tables[0].Rows[i]["ID"].ToString()) + "";
                }
                MenuIDStr += ")";
            }
            else
                MenuIDStr = "[cateID]=0";
            // Hidden QA rows are excluded.
            MenuIDStr += " And [IsHidden]=" + da.SqlAdatpter(false);

            uda = new DA.UIDA();
            try
            {
                // Fetches page Page of QA rows, pinned first, then by orderID descending.
                ds = uda.get_T_List("T_70_QA", "*", NewsNum, Page, MenuIDStr, "[IsTop] " + da.TranSort("Desc") + ",[orderID] Desc");
                RecordCount = uda.RecordCount;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (uda != null)
                    uda.Dispose();
            }

            // Looked up again from s, which is unchanged, then swapped for {{qa}}.
            NewlineConfigStr = tr.GetStringByFlag("<!--!BeginBlock QA".ToLower(), "<!--!EndBlock QA-->".ToLower(), s.ToString());
            if (NewlineConfigStr != string.Empty && NewlineConfigStr != "")
            {
                NewsListParameter = tr.GetFlagParameter("<!--!BeginBlock QA".ToLower(), "-->", NewlineConfigStr);
                if (NewlineConfigStr != string.Empty && NewlineConfigStr != "")
                {
                    s = s.Replace(NewlineConfigStr, "{{QA}}".ToLower());
                    try
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // QAReplace gets the whole block and all fetched rows; no marker
                            // parameter is passed.
                            SubConfigStr = tr.QAReplace(NewlineConfigStr, ds.Tables[0]);
                        }
                    }
                    catch { }
                    s = s.Replace("{{QA}}".ToLower(), SubConfigStr);
                }
            }
            // QA paging links carry Code.
            s = this.Page(s, Code, Page, RecordCount, NewsNum);

            return s;
        }
        #endregion

        #region 首页栏目资讯
        /// <summary>
        /// 首页栏目资讯处理
        /// </summary>
        /// <param name="s">HTML字符串</param>
        private System.Text.StringBuilder NewsObraRixString(System.Text.StringBuilder s)
        {
            string TmpStr = string.Empty;
            string SubConfigStr = string.Empty;
            string MenuIDStr = string.Empty;
            string NewListConfigStr = string.Empty;
            string NewListTrConfigStr = string.Empty;
            string NewListTrStr = string.Empty;
            string NewsListConfigStr = string.Empty;
            string tmpStr = string.Empty;
            string tempStr = string.Empty;
            string RenewStr = string.Empty;
            string Order = string.Empty;
            string GameOrder = string.Empty;
            string TrConfigStr = string.Empty;

            // NewsNum first holds the number of home menus to fetch and is later reused as the
            // per-cell item count.
            int NewsNum = 1;
            // Cols is the number of grid rows and ColNum the cells per row.
            int Cols = 0;
            int ColNum = 0;
            // Model and the two order strings come from the inner marker and are handed to
            // NewsReplace.
            int Model = 0;
            // NewRow is the running menu index across all cells.
            int NewRow = 0;

            System.Data.DataSet ds = new System.Data.DataSet();
            System.Data.DataSet ds1 = new System.Data.DataSet();

            DA.CommanDA da = new DA.CommanDA();
            TemplateReplace tr = new TemplateReplace(LanguageID);

            // The ObrarixNewList block is the grid wrapper and is swapped for {{newlist}}.
            NewListConfigStr = tr.GetStringByFlag("<!--!BeginBlock ObrarixNewList".ToLower(), "<!--!EndBlock ObrarixNewList-->".ToLower(), s.ToString());
            if (NewListConfigStr != string.Empty && NewListConfigStr != "")
                s = s.Replace(NewListConfigStr, "{{NewList}}".ToLower());

            string[] NewsListParameter = tr.GetFlagParameter("<!--!BeginBlock ObrarixNewList".ToLower(), "-->", NewListConfigStr);
            try
            {
                // The outer marker's second parameter is both a factor of the menu count and Cols,
                // the number of grid rows.
                NewsNum *= int.Parse(NewsListParameter[1].Trim());
                Cols = int.Parse(NewsListParameter[1].Trim());
            }
            catch { }

            // The begin marker "<!--!Begin ObrarixNewListTR" and end marker "<!--!EndBlock
            // ObrarixNewTR-->" use different wording; templates must use exactly these strings.
            NewListTrConfigStr = tr.GetStringByFlag("<!--!Begin ObrarixNewListTR".ToLower(), "<!--!EndBlock ObrarixNewTR-->".ToLower(), NewListConfigStr);
            if (NewListTrConfigStr != string.Empty && NewListTrConfigStr != "")
                NewListConfigStr = NewListConfigStr.Replace(NewListTrConfigStr, "{{NewListTR}}".ToLower());

            string[] NewsListTrParameter = tr.GetFlagParameter("<!--!Begin ObrarixNewListTR".ToLower(), "-->", NewListTrConfigStr);
            try
            {
                // ColNum, the TR marker's second parameter, is the number of cells per row; for
                // example 2 rows of 3 cells asks for 6 home menus.
                NewsNum *= int.Parse(NewsListTrParameter[1].Trim());
                ColNum = int.Parse(NewsListTrParameter[1].Trim());
            }
            catch { }

            DA.UIDA uda = new DA.UIDA();
            try
            {
                // Up to NewsNum non-deleted menus of page type 10 shown on the home page, ordered
                // by Code; each one becomes one cell.
                ds = uda.get_T_List("[T_SysMenu]", "*", NewsNum, 1, "[LanguageID]=" + LanguageID + " And [IsShowHome] = " + da.SqlAdatpter(true) + " And ([PageType] = 10) And [IsDelete] = " + da.SqlAdatpter(false), "[Code]");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (uda != null)
                    uda.Dispose();
            }

            if (ds.Tables[0].Rows.Count > 0)
            {
                // TrConfigStr keeps the untouched TR template so the inner news block can be found
                // on every pass, after NewListTrConfigStr has had that block swapped for a
                // placeholder.
                TrConfigStr = NewListTrConfigStr;
                // One pass per grid row; each pass appends one filled copy of the outer template.
                for (int j = 0; j < Cols; j++)
                {
                    tempStr = string.Empty;
                    NewListTrStr = string.Empty;
                    // NewsNum is reset and reused as the per-cell item count from here on.
                    NewsNum = 1;

                    // The inner block's end marker is spelled "<!--!EndBegin NewsList_obrarix-->",
                    // and templates must use that spelling.
                    NewsListConfigStr = tr.GetStringByFlag("<!--!BeginBlock NewsList_obrarix".ToLower(), "<!--!EndBegin NewsList_obrarix-->".ToLower(), TrConfigStr);
                    // The swap only changes text on the first pass; later passes find the
                    // placeholder already in place.
                    if (NewsListConfigStr != string.Empty && NewsListConfigStr != "")
                        NewListTrConfigStr = NewListTrConfigStr.Replace(NewsListConfigStr, "{{NewsList_obrarix}}".ToLower());

                    string[] NewsListParameter1 = tr.GetFlagParameter("<!--!BeginBlock NewsList_obrarix".ToLower(), "-->", NewsListConfigStr);
                    try
                    {
                        // Per-cell parameters: item count, Model, then two order strings; when the
                        // list is short, the values read before the failure are kept and the rest
                        // keep their values from the previous pass.
                        NewsNum = int.Parse(NewsListParameter1[1].Trim());
                        Model = int.Parse(NewsListParameter1[2].Trim());

                        Order = NewsListParameter1[3].Trim();
                        GameOrder = NewsListParameter1[4].Trim();
                    }
                    catch { }

                    // NewRow runs across rows; the loop breaks as soon as the menus run out,
                    // leaving a shorter last row.
                    for (int i = 0; i < ColNum; i++)
                    {

                        if (ds.Tables[0].Rows.Count > i && ds.Tables[0].Rows.Count > NewRow)
                        {
                            // Filter on one menu's ID, with hidden items excluded by a literal 0.
                            MenuIDStr = " [cateID]=" + int.Parse(ds.Tables[0].Rows[NewRow]["ID"].ToString()) + "";
                            MenuIDStr += " And [IsHidden]=0";

                            uda = new DA.UIDA();
                            try
                            {
                                // Fetches the newest NewsNum items of this menu, pinned first.
                                ds1 = uda.get_T_List("T_10_List", "*", NewsNum, 1, MenuIDStr, "[IsTop] Desc,[addDate] Desc");
                            }
                            catch (Exception ex)
                            {
                                throw ex;
                            }
                            finally
                            {
                                if (uda != null)
                                    uda.Dispose();
                            }
                            if (ds1.Tables[0].Rows.Count > 0)
                            {
                                RenewStr = string.Empty;
                                SubConfigStr = string.Empty;
                                // NewsReplace is called once per item with its row index, Model
                                // and the two order strings.
                                for (int ii = 0; ii < ds1.Tables[0].Rows.Count; ii++)
                                {
                                    tmpStr = NewsListConfigStr;
                                    RenewStr = tr.NewsReplace(tmpStr, ds1.Tables[0], Model, ii, Order, GameOrder);
                                    SubConfigStr += RenewStr;
                                }
                                // tempStr collects every cell of the current row, each a copy of
                                // the TR template holding one menu's items.
                                tempStr += NewListTrConfigStr.Replace("{{NewsList_obrarix}}".ToLower(), SubConfigStr);
                            }
                            else
                                tempStr += NewListTrConfigStr.Replace("{{NewsList_obrarix}}".ToLower(), "");
                            // Cell tokens are replaced on the accumulated row text; cells added
                            // earlier no longer contain them, so only the newest cell is affected.
                            tempStr = tempStr.Replace("{{NewsColName}}".ToLower(), ds.Tables[0].Rows[NewRow]["MenuTitle"].ToString());
                            // Each cell links to List.aspx with its menu code and uses the menu's
                            // OpenType as target.
                            tempStr = tempStr.Replace("{{NewsCode}}".ToLower(), "List.aspx?Code=" + ds.Tables[0].Rows[NewRow]["Code"].ToString());
                            tempStr = tempStr.Replace("{{NewsTarget}}".ToLower(), ds.Tables[0].Rows[NewRow]["OpenType"].ToString());
                            NewRow++;
                            // Each cell rebuilds NewListTrStr from the outer template, so after
                            // the inner loop it holds the row with all its cells.
                            NewListTrStr = NewListConfigStr.Replace("{{NewListTR}}".ToLower(), tempStr);
                        }
                        else
                            break;
                    }
                    // The finished row is appended; a row whose first cell found no menu appends
                    // the previous row's text again, since NewListTrStr is not reset.
                    TmpStr = TmpStr + NewListTrStr;
                }
                // With no menus TmpStr is still empty, so both branches clear the placeholder in
                // that case.
                s = s.Replace("{{NewList}}".ToLower(), TmpStr);
            }
            else
                s = s.Replace("{{NewList}}".ToLower(), TmpStr);

            return s;
        }
        #endregion

        /// <summary>
        /// Fills or clears the two eootv tokens from the first T_eootv row.
        /// </summary>
        private System.Text.StringBuilder eootv(System.Text.StringBuilder s)
        {
            using (DA.CommanDA da = new DA.CommanDA())
            {
                System.Data.DataSet ds = new System.Data.DataSet();
                // Reads the first T_eootv row; its isHidden and style fields decide which token,
                // if any, gets a code snippet.
                ds = da.DynamicSql("select top 1 * from T_eootv");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    Comman.eootvDA eootv = new Comman.eootvDA();
                    eootv.Fcode = ds.Tables[0].Rows[0]["fcode"].ToString();
                    eootv.Icode = ds.Tables[0].Rows[0]["icode"].ToString();
                    // bool.Parse and int.Parse throw on unexpected text, and that exception leaves
                    // the method, since there is no catch.
                    eootv.IsHidden = bool.Parse(ds.Tables[0].Rows[0]["isHidden"].ToString());
                    eootv.Style = int.Parse(ds.Tables[0].Rows[0]["style"].ToString());
                    if (!eootv.IsHidden)
                    {
                        // Style 0 fills {{feootv}} with fcode and style 1 fills {{ieootv}} with
                        // icode; any other style fills neither.
                        if (eootv.Style == 0)
                        {
                            s.Replace("{{feootv}}".ToLower(), eootv.Fcode);
                        }
                        else if (eootv.Style == 1)
                        {
                            s.Replace("{{ieootv}}".ToLower(), eootv.Icode);
                        }
                    }
                }
                // Both tokens are cleared afterwards, so whichever one was not filled disappears;
                // Replace edits the builder in place.
                s.Replace("{{ieootv}}".ToLower(), "");
                s.Replace("{{feootv}}".ToLower(), "");
            }
            return s;
        }

        /// <summary>
        /// 产品菜单列表
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private System.Text.StringBuilder ProductMenuString(System.Text.StringBuilder s)
        {
            string ConfigStr = string.Empty;
            string SubConfigStr = string.Empty;
            string tmpStr = string.Empty;
            System.Data.DataSet ds = new System.Data.DataSet();
            TemplateReplace tr = new TemplateReplace(LanguageID);
            //得到产品菜单列表
            using (DA.CommanDA da = new DA.CommanDA())
            {
                try
                {
                    // Joins each menu with its page type's PageURL, keeping visible, non-deleted,
                    // home-shown menus of menu type 1 and page type 20 in this language, in Code
                    // order.
                    ds = da.DynamicSql("Select [T_SysMenu].[ID] As ID,[T_SysMenu].[Code] As Code,[T_SysMenu].[MenuTitle] As MenuTitle," +
                            "[T_SysMenu].[PageType] As PageType,[T_SysMenu].[IsOut] As IsOut,[T_SysMenu].[OutURL] As OutURL," +
                            "[T_SysMenu].[OpenType] As OpenType,[T_SysMenu].[IsEncrypt] As IsEncrypt,[T_SysMenu].[IsShowHome] As IsShowHome," +
                            "[T_SysPageType].[PageURL] As PageURL,[T_SysMenu].[Isin] As Isin,[T_SysMenu].[inURL] As inURL " +
                            "From [T_SysMenu] Left Join [T_SysPageType] On" +
                            "\t[T_SysPageType].[ID] = [T_SysMenu].[PageType] " +
                            "Where [T_SysMenu].[IsDelete] = " + da.SqlAdatpter(false) + " And [T_SysMenu].[IsHidden] = " + da.SqlAdatpter(false) + " And " +
                            "[T_SysMenu].[LanguageID] = " + LanguageID + " And [T_SysMenu].[MenuType] = 1 And [T_SysMenu].[PageType] = 20 And [T_SysMenu].[IsShowHome] = " + da.SqlAdatpter(true) + " Order By [T_SysMenu].[Code]");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            // The ProductMenu markers include "-->", so this block takes no parameters.
            ConfigStr = tr.GetStringByFlag("<!--!BeginBlock ProductMenu-->".ToLower(), "<!--!EndBlock ProductMenu-->".ToLower(), s.ToString());
            if (ConfigStr != string.Empty && ConfigStr != "")
            {
                s = s.Replace(ConfigStr, "{{ProductMenu}}".ToLower());
                // MeiMenuReplace renders the block for all selected menus; with none, the block is
                // removed.
                if (ds.Tables[0].Rows.Count > 0)
                    SubConfigStr = tr.MeiMenuReplace(ConfigStr, ds.Tables[0]);
                // In-place replace; no assignment is needed.
                s.Replace("{{ProductMenu}}".ToLower(), SubConfigStr);
            }
            return s;
        }

        /// <summary>
        /// 列表页
        /// </summary>
        /// <param name="modString">模板html源字符串</param>
        /// <param name="Code">菜单编码</param>
        public string ListAnalyse(string modString, string Code, int currentPage)
        {
            // The news list page takes the code through strfiller like the other list pages.
            Code = Comman.strValid.strfiller(Code);
            System.Text.StringBuilder s = new System.Text.StringBuilder(modString);
            s = InStar(s);
            s = WebConfig(s, Code);
            // NewsList fills the list and claims {{pagelist}} with Code-based links before the
            // trailing ProductString call.
            s = NewsList(s, Code, currentPage);
            s = ProductString(s, 1, "0000", "");
            s = OutEnd(s);
            return s.ToString();
        }
        /// <summary>
        /// 资讯列表处理
        /// </summary>
        /// <param name="s">HTML字符串</param>
        private System.Text.StringBuilder NewsList(System.Text.StringBuilder s, string Code, int currentPage)
        {
            // tmpStr becomes a comma-terminated list of menu IDs in the subtree of Code.
            string tmpStr = string.Empty;
            using (DA.CommanDA da = new DA.CommanDA())
            {
                System.Data.DataSet ds;
                try
                {
                    ds = new System.Data.DataSet();
                    // Collects the IDs of every visible menu whose Code starts with Code, so a
                    // parent code lists news from its whole subtree, for example "5,9,12,".
                    ds = da.DynamicSql("select ID from T_SysMenu where Code like'" + SqlText(Code) + "%' and IsDelete=" + da.SqlAdatpter(false) + " and IsHidden=" + da.SqlAdatpter(false) + " and languageID=" + LanguageID + "");
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {

                            tmpStr = tmpStr + ds.Tables[0].Rows[i]["ID"].ToString() + ",";
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw (ex);
                }
            }

            TemplateReplace tr = new TemplateReplace(LanguageID);
            int NewsNum = 0;
            int ShortNum = 0;
            int Count = 0;

            // The NewsList block is the per-item template; its marker parameters give the page
            // size and title length.
            string ConfigStr = tr.GetStringByFlag("<!--!BeginBlock NewsList".ToLower(), "<!--!EndBlock NewsList-->".ToLower(), s.ToString());
            string[] NewsListConfigStr = tr.GetFlagParameter("<!--!BeginBlock NewsList".ToLower(), "-->", ConfigStr.ToString());

            using (DA.CommanDA da = new DA.CommanDA())
            {
                System.Data.DataSet ds;
                try
                {
                    ds = new System.Data.DataSet();
                    // With no matching menu "0000" is used, and after the Substring below trims
                    // one character it reads "000".
                    if (tmpStr == "")
                        tmpStr = "0000";
                    // Substring(0, Length - 1) drops the trailing comma, so "5,9,12," becomes
                    // "5,9,12"; the count covers visible items whose menu is visible and not
                    // deleted.
                    ds = da.DynamicSql("select count(*) from T_10_List left outer join T_SysMenu on T_10_List.cateID=T_SysMenu.[ID] where T_10_List.IsHidden=" + da.SqlAdatpter(false) + " and T_10_List.cateID in (" + tmpStr.Substring(0, tmpStr.Length - 1) + ") and T_SysMenu.isHidden=" + da.SqlAdatpter(false) + " and T_SysMenu.isdelete=" + da.SqlAdatpter(false) + "");
                    // count(*) comes back as an int, so the direct cast works.
                    if (ds.Tables[0].Rows.Count > 0)
                        Count = (int)ds.Tables[0].Rows[0].ItemArray[0];
                }
                catch (Exception ex)
                {
                    throw (ex);
                }
            }

            // NewsListConfigStr holds the marker parameters: [1] is the page size and [2] the
            // title length; if either fails, both reset to 0.
            if (NewsListConfigStr.Length > 0)
            {
                try
                {
                    NewsNum = int.Parse(NewsListConfigStr[1]);
                    ShortNum = int.Parse(NewsListConfigStr[2]);
                }
                catch
                {
                    NewsNum = 0;
                    ShortNum = 0;
                }

                string ListStr = string.Empty;
                // No query runs when the template has no NewsList block.
                if (ConfigStr.Length > 0)
                {
                    using (DA.CommanDA da = new DA.CommanDA())
                    {
                        System.Data.DataSet ds = new System.Data.DataSet();
                        try
                        {
                            // This DynamicSql overload takes currentPage and NewsNum and fetches
                            // one page of the joined rows, pinned items first, then newest first.
                            ds = da.DynamicSql("select T_10_List.*,T_SysMenu.MenuTitle,T_SysMenu.code from T_10_List left outer join T_SysMenu on T_10_List.cateID=T_SysMenu.[ID] where T_10_List.IsHidden=" + da.SqlAdatpter(false) + " and T_10_List.cateID in (" + tmpStr.Substring(0, tmpStr.Length - 1) + ") and T_SysMenu.isHidden=" + da.SqlAdatpter(false) + " and T_SysMenu.isdelete=" + da.SqlAdatpter(false) + " order by T_10_List.IsTop " + da.TranSort("desc") + ",T_10_List.addDate desc", currentPage, NewsNum);
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // i runs to NewsNum, but only the rows actually returned are rendered,
                            // so a short last page shows fewer items.
                            for (int i = 0; i < NewsNum; i++)
                            {

                                if (i < ds.Tables[0].Rows.Count)
                                {
                                    // Each item starts from the untouched block template.
                                    string tmpStr1 = ConfigStr;
                                    string tvStr = string.Empty;
                                    string fixType = string.Empty;
                                    int No = 0;
                                    // Titles longer than ShortNum characters are cut and followed
                                    // by "……"; with ShortNum 0, every non-empty title becomes just
                                    // the ellipsis.
                                    if (ds.Tables[0].Rows[i]["Title"].ToString().Length > ShortNum)
                                        tvStr = ds.Tables[0].Rows[i]["Title"].ToString().Substring(0, ShortNum) + "……";
                                    else
                                        tvStr = ds.Tables[0].Rows[i]["Title"].ToString();
                                    tmpStr1 = tmpStr1.Replace("{{NewsCateHref}}".ToLower(), "List.aspx?Code=" + ds.Tables[0].Rows[i]["code"].ToString());
                                    tmpStr1 = tmpStr1.Replace("{{NewsCateInfo}}".ToLower(), ds.Tables[0].Rows[i]["MenuTitle"].ToString());
                                    // The detail link carries both the item ID and its menu code.
                                    tmpStr1 = tmpStr1.Replace("{{NewsInfoHref}}".ToLower(), "ListInfo.aspx?ID=" + ds.Tables[0].Rows[i]["ID"].ToString() + "&Code=" + ds.Tables[0].Rows[i]["code"].ToString());
                                    tmpStr1 = tmpStr1.Replace("{{NewsTitle}}".ToLower(), tvStr);
                                    tmpStr1 = tmpStr1.Replace("{{Author}}".ToLower(), ds.Tables[0].Rows[i]["Author"].ToString());
                                    tmpStr1 = tmpStr1.Replace("{{Source}}".ToLower(), ds.Tables[0].Rows[i]["Source"].ToString());
                                    tmpStr1 = tmpStr1.Replace("{{ViewNum}}".ToLower(), ds.Tables[0].Rows[i]["ViewNum"].ToString());
                                    tmpStr1 = tmpStr1.Replace("{{NewsKeyWord}}".ToLower(), ds.Tables[0].Rows[i]["KeyWord"].ToString());
                                    // The picture path goes through Comman.strValid.ReplacePath
                                    // here.
                                    tmpStr1 = tmpStr1.Replace("{{NewsPic}}".ToLower(), Comman.strValid.ReplacePath(ds.Tables[0].Rows[i]["picUrl"].ToString()));
                                    // Running number across pages: page 3 at 10 per page gives 21
                                    // for the first item.
                                    No = (currentPage - 1) * NewsNum + i + 1;
                                    tmpStr1 = tmpStr1.Replace("{{NewsListNo}}".ToLower(), No.ToString());

                                    // The NewsIf block stays only for items with IsGood true;
                                    // bool.Parse throws on any text other than True or False.
                                    fixType = tr.GetStringByFlag("<!--!BeginNewsIf-->".ToLower(), "<!--!EndNewsIf-->".ToLower(), tmpStr1);
                                    if (fixType != string.Empty && fixType != "")
                                    {
                                        if (!bool.Parse(ds.Tables[0].Rows[i]["IsGood"].ToString()))
                                            tmpStr1 = tmpStr1.Replace(fixType, "");
                                    }
                                    tmpStr1 = tmpStr1.Replace("{{addDate}}".ToLower(), ds.Tables[0].Rows[i]["addDate"].ToString());
                                    // DateTime.Parse reads the stored date text, and
                                    // ToShortDateString formats it in the current culture.
                                    tmpStr1 = tmpStr1.Replace("{{addDateShort}}".ToLower(), DateTime.Parse(ds.Tables[0].Rows[i]["addDate"].ToString()).ToShortDateString());
                                    string fix = string.Empty;
                                    // The extension is taken from the last '.'; p > 0 also rules
                                    // out a path that starts with the dot.
                                    int p = ds.Tables[0].Rows[i]["picUrl"].ToString().LastIndexOf('.');
                                    if (p > 0)
                                        fix = ds.Tables[0].Rows[i]["picUrl"].ToString().Substring(p);
                                    // A .swf picture removes the NewsPic block and keeps the
                                    // NewsMovie one; any other extension does the opposite. These
                                    // end markers have a single hyphen before '>'.
                                    if (fix.ToLower() == ".swf")
                                        fixType = tr.GetStringByFlag("<!--!BeginNewsPicIf-->".ToLower(), "<!--!EndNewsPic->".ToLower(), tmpStr1);
                                    else
                                        fixType = tr.GetStringByFlag("<!--!BeginNewsMovieIf-->".ToLower(), "<!--!EndNewsMovie->".ToLower(), tmpStr1);
                                    if (fixType != string.Empty && fixType != "")
                                        tmpStr1 = tmpStr1.Replace(fixType, "");


                                    // Filled items are concatenated in query order.
                                    ListStr += tmpStr1;
                                }
                            }
                        }
                        else
                        {
                            ListStr = "";
                        }
                    }
                }
                // StringBuilder.Replace throws on an empty old value, hence the guard; the block
                // itself, not a placeholder, is replaced by the items.
                if (ConfigStr != "")
                    s = s.Replace(ConfigStr, ListStr);
            }
            // Count-based paging with this Code; a page size of 0 makes Page show zeros.
            s = Page(s, Code, currentPage, Count, NewsNum);
            return s;
        }

        /// <summary>
        /// 分页控制
        /// </summary>
        /// <param name="s">HTML字符串</param>
        /// <param name="currentPage">当前页数</param>
        /// <param name="Count">总数</param>
        /// <param name="pageSize">每页显示数</param>
        private System.Text.StringBuilder Page(System.Text.StringBuilder s, string Code, int currentPage, int Count, int pageSize)
        {
            string pageInfo = string.Empty;
            // PageCount stays 0 when pageSize is 0.
            int PageCount = 0;
            // A zero page size would divide by zero below, so all figures are zeroed and the
            // plain-label branch runs.
            if (pageSize == 0)
            {
                pageSize = 0;
                Count = 0;
                currentPage = 0;
            }
            else
            {
                // Ceiling division: 23 items at 10 per page gives 2 + 1 = 3 pages, and 20 items
                // gives 2.
                if (Count % pageSize == 0)
                    PageCount = Count / pageSize;
                else
                    PageCount = Count / pageSize + 1;
            }

            string tmpStr1 = string.Empty;
            string tmpStr2 = string.Empty;
            string tmpStr3 = string.Empty;
            string tmpStr4 = string.Empty;

            // Only language IDs 0, 1 and 25 get paging text; any other ID replaces {{pagelist}}
            // with an empty string.
            if (LanguageID == 0)
            {
                // With no items all four labels are plain text.
                if (Count == 0)
                {
                    tmpStr1 = "[首页]";
                    tmpStr2 = "[上一页]";
                    tmpStr3 = "[下一页]";
                    tmpStr4 = "[末页]";
                }
                else
                {
                    // On page 1 of several, first and previous stay plain text while next and last
                    // become links; on the last page it is the other way round; middle pages link
                    // all four.
                    if (currentPage == 1 && PageCount > 1)
                    {
                        tmpStr1 = "[首页]";
                        tmpStr2 = "[上一页]";
                        // Links are query-string only, so they stay on the current page path and
                        // carry Code and the target page number.
                        tmpStr3 = "[<a href = '?Code=" + Code + "&currentPage=" + (currentPage + 1) + "'>下一页</a>]";
                        tmpStr4 = "[<a href = '?Code=" + Code + "&currentPage=" + PageCount + "'>末页</a>]";
                    }
                    else if ((currentPage == 1 && PageCount == 1) || (currentPage == 0 && Count == 0 && pageSize == 0))
                    {
                        tmpStr1 = "[首页]";
                        tmpStr2 = "[上一页]";
                        tmpStr3 = "[下一页]";
                        tmpStr4 = "[末页]";
                    }
                    else
                    {
                        // currentPage equal to PageCount means the last page.
                        if (currentPage == PageCount)
                        {
                            tmpStr1 = "[<a href = '?Code=" + Code + "&currentPage=1'>首页</a>]";
                            tmpStr2 = "[<a href = '?Code=" + Code + "&currentPage=" + (currentPage - 1) + "'>上一页</a>]";
                            tmpStr3 = "[下一页]";
                            tmpStr4 = "[末页]";
                        }
                        else
                        {
                            tmpStr1 = "[<a href = '?Code=" + Code + "&currentPage=1'>首页</a>]";
                            tmpStr2 = "[<a href = '?Code=" + Code + "&currentPage=" + (currentPage - 1) + "'>上一页</a>]";
                            tmpStr3 = "[<a href = '?Code=" + Code + "&currentPage=" + (currentPage + 1) + "'>下一页</a>]";
                            tmpStr4 = "[<a href = '?Code=" + Code + "&currentPage=" + PageCount + "'>末页</a>]";
                        }
                    }
                }
                // For language 0 with 23 items, 10 per page, on page 2, the summary reads 共23条
                // 每页10条 第2/3页 followed by the four labels.
                pageInfo = "共" + Count + "条 每页" + pageSize + "条 第" + currentPage + "/" + PageCount + "页  " + tmpStr1
                    + " " + tmpStr2 + " " + tmpStr3 + " " + tmpStr4;
            }
            else if (LanguageID == 1)
            {
                // Language 1 uses the same branch structure with English labels.
                if (Count == 0)
                {
                    tmpStr1 = "[First]";
                    tmpStr2 = "[Previous]";
                    tmpStr3 = "[Next]";
                    tmpStr4 = "[Last]";
                }
                else
                {
                    if (currentPage == 1 && PageCount > 1)
                    {
                        tmpStr1 = "[First]";
                        tmpStr2 = "[Previous]";
                        tmpStr3 = "[<a href = '?Code=" + Code + "&currentPage=" + (currentPage + 1) + "'>Next</a>]";
                        tmpStr4 = "[<a href = '?Code=" + Code + "&currentPage=" + PageCount + "'>Last</a>]";
                    }
                    else if ((currentPage == 1 && PageCount == 1) || (currentPage == 0 && Count == 0 && pageSize == 0))
                    {
                        tmpStr1 = "[First]";
                        tmpStr2 = "[Previous]";
                        tmpStr3 = "[Next]";
                        tmpStr4 = "[Last]";
                    }
                    else
                    {
                        if (currentPage == PageCount)
                        {
                            tmpStr1 = "[<a href = '?Code=" + Code + "&currentPage=1'>First</a>]";
                            tmpStr2 = "[<a href = '?Code=" + Code + "&currentPage=" + (currentPage - 1) + "'>Previous</a>]";
                            tmpStr3 = "[Next]";
                            tmpStr4 = "[Last]";
                        }
                        else
                        {
                            tmpStr1 = "[<a href = '?Code=" + Code + "&currentPage=1'>First</a>]";
                            tmpStr2 = "[<a href = '?Code=" + Code + "&currentPage=" + (currentPage - 1) + "'>Previous</a>]";
                            tmpStr3 = "[<a href = '?Code=" + Code + "&currentPage=" + (currentPage + 1) + "'>Next</a>]";
                            tmpStr4 = "[<a href = '?Code=" + Code + "&currentPage=" + PageCount + "'>Last</a>]";
                        }
                    }
                }
                // English summary: count, page/total pages, then the page size, then the four
                // labels.
                pageInfo = "" + Count + " results found   results" + currentPage + "/" + PageCount + "-" + pageSize + "shown  "
                    + tmpStr1 + " " + tmpStr2 + " " + tmpStr3 + " " + tmpStr4;
            }
            else if (LanguageID == 25)
            {
                // Language 25 uses the same structure with its own labels.
                if (Count == 0)
                {
                    tmpStr1 = "[首頁]";
                    tmpStr2 = "[上一頁]";
                    tmpStr3 = "[下一頁]";
                    tmpStr4 = "[末頁]";
                }
                else
                {
                    if (currentPage == 1 && PageCount > 1)
                    {
                        tmpStr1 = "[首頁]";
                        tmpStr2 = "[上一頁]";
                        tmpStr3 = "[<a href = '?Code=" + Code + "&currentPage=" + (currentPage + 1) + "'>下一頁</a>]";
                        tmpStr4 = "[<a href = '?Code=" + Code + "&currentPage=" + PageCount + "'>末頁</a>]";
                    }
                    else if ((currentPage == 1 && PageCount == 1) || (currentPage == 0 && Count == 0 && pageSize == 0))
                    {
                        tmpStr1 = "[首頁]";
                        tmpStr2 = "[上一頁]";
                        tmpStr3 = "[下一頁]";
                        tmpStr4 = "[末頁]";
                    }
                    else
                    {
                        if (currentPage == PageCount)
                        {
                            tmpStr1 = "[<a href = '?Code=" + Code + "&currentPage=1'>首頁</a>]";
                            tmpStr2 = "[<a href = '?Code=" + Code + "&currentPage=" + (currentPage - 1) + "'>上一頁</a>]";
                            tmpStr3 = "[下一頁]";
                            tmpStr4 = "[末頁]";
                        }
                        else
                        {
                            tmpStr1 = "[<a href = '?Code=" + Code + "&currentPage=1'>首頁</a>]";
                            tmpStr2 = "[<a href = '?Code=" + Code + "&currentPage=" + (currentPage - 1) + "'>上一頁</a>]";
                            tmpStr3 = "[<a href = '?Code=" + Code + "&currentPage=" + (currentPage + 1) + "'>下一頁</a>]";
                            tmpStr4 = "[<a href = '?Code=" + Code + "&currentPage=" + PageCount + "'>末頁</a>]";
                        }
                    }
                }
                pageInfo = "共" + Count + "条 每頁" + pageSize + "条 第" + currentPage + "/" + PageCount + "頁  " + tmpStr1
                  + " " + tmpStr2 + " " + tmpStr3 + " " + tmpStr4;
            }
            // Replace covers every {{pagelist}} in the page, so the first Page call to run fills
            // them all.
            return s.Replace("{{PageList}}".ToLower(), pageInfo);
        }
        /// <summary>
        /// 新闻详细
        /// </summary>
        /// <param name="modString">模板html源字符串</param>
        /// <param name="Code">新闻编码</param>
        public string ListInfoAnalyse(string modString, int ID, string Code)
        {
            // The builder is created before the code pass; the order makes no difference, since
            // the template is not touched by it.
            System.Text.StringBuilder s = new System.Text.StringBuilder(modString);
            Code = Comman.strValid.strfiller(Code);
            s = InStar(s);
            s = WebConfig(s, Code);
            // ListInfoContent fills the detail tokens of the news item with this ID.
            s = ListInfoContent(s, ID);
            s = ProductString(s, 1, "0000", "");
            s = OutEnd(s);
            return s.ToString();
        }
        /// <summary>
        /// Fills the news detail tokens from the T_10_List row with this ID, or clears them and
        /// removes all three conditional blocks when no row exists; any exception is rethrown after
        /// disposal.
        /// </summary>
        public System.Text.StringBuilder ListInfoContent(System.Text.StringBuilder s, int ID)
        {

            string Img = string.Empty;
            int p = 0;
            TemplateReplace tr = new TemplateReplace(LanguageID);
            string newStr = string.Empty;
            using (DA.CommanDA da = new DA.CommanDA())
            {
                System.Data.DataView dv = new System.Data.DataView();
                try
                {
                    // GetTableById looks the item up by ID only, with no language or visibility
                    // filter.
                    dv = da.GetTableById("T_10_List", ID);

                    if (dv.Table.Rows.Count > 0)
                    {
                        s = s.Replace("{{Title}}".ToLower(), dv.Table.Rows[0]["Title"].ToString());
                        s = s.Replace("{{Author}}".ToLower(), dv.Table.Rows[0]["Author"].ToString());
                        s = s.Replace("{{addDate}}".ToLower(), dv.Table.Rows[0]["AddDate"].ToString());
                        s = s.Replace("{{addDateShort}}".ToLower(), DateTime.Parse(dv.Table.Rows[0]["AddDate"].ToString()).ToShortDateString());
                        s = s.Replace("{{ViewNum}}".ToLower(), dv.Table.Rows[0]["ViewNum"].ToString());
                        // {{content}} gets the stored content as is.
                        s = s.Replace("{{Content}}".ToLower(), dv.Table.Rows[0]["Content"].ToString());
                        s = s.Replace("{{Source}}".ToLower(), dv.Table.Rows[0]["Source"].ToString());
                        // {{newspic}} gets the raw picUrl here, without the ReplacePath step the
                        // list uses.
                        s = s.Replace("{{NewsPic}}".ToLower(), dv.Table.Rows[0]["picUrl"].ToString());
                        s = s.Replace("{{NewsKeyWord}}".ToLower(), dv.Table.Rows[0]["KeyWord"].ToString());
                        newStr = tr.GetStringByFlag("<!--!BeginNewsIf-->".ToLower(), "<!--!EndNewsIf-->".ToLower(), s.ToString());
                        if (newStr != string.Empty && newStr != "")
                        {
                            // IsGood false removes the NewsIf block; the value must parse as a
                            // bool.
                            if (!bool.Parse(dv.Table.Rows[0]["IsGood"].ToString()))
                                s = s.Replace(newStr, "");
                        }
                        p = dv.Table.Rows[0]["picUrl"].ToString().LastIndexOf('.');
                        if (p > 0)
                            Img = dv.Table.Rows[0]["picUrl"].ToString().Substring(p);
                        // The same .swf rule as the list: .swf removes the NewsPic block, any
                        // other extension removes the NewsMovie block.
                        if (Img.ToLower() == ".swf")
                            newStr = tr.GetStringByFlag("<!--!BeginNewsPicIf-->".ToLower(), "<!--!EndNewsPic->".ToLower(), s.ToString());
                        else
                            newStr = tr.GetStringByFlag("<!--!BeginNewsMovieIf-->".ToLower(), "<!--!EndNewsMovie->".ToLower(), s.ToString());
                        if (newStr != string.Empty && newStr != "")
                            s = s.Replace(newStr, "");
                    }
                    else
                    {
                        // With no row, every detail token is cleared so none remains in the
                        // output.
                        s = s.Replace("{{Title}}".ToLower(), "");
                        s = s.Replace("{{Author}}".ToLower(), "");
                        s = s.Replace("{{addDate}}".ToLower(), "");
                        s = s.Replace("{{addDateShort}}".ToLower(), "");
                        s = s.Replace("{{ViewNum}}".ToLower(), "");
                        s = s.Replace("{{Content}}".ToLower(), "");
                        s = s.Replace("{{Source}}".ToLower(), "");
                        s = s.Replace("{{NewsPic}}".ToLower(), "");
                        s = s.Replace("{{NewsKeyWord}}".ToLower(), "");
                        // All three conditional blocks are removed, since there is no item to
                        // decide between them.
                        newStr = tr.GetStringByFlag("<!--!BeginNewsIf-->".ToLower(), "<!--!EndNewsIf-->".ToLower(), s.ToString());
                        if (newStr != string.Empty && newStr != "")
                            s = s.Replace(newStr, "");
                        newStr = tr.GetStringByFlag("<!--!BeginNewsPicIf-->".ToLower(), "<!--!EndNewsPic->".ToLower(), s.ToString());
                        if (newStr != string.Empty && newStr != "")
                            s = s.Replace(newStr, "");
                        newStr = tr.GetStringByFlag("<!--!BeginNewsMovieIf-->".ToLower(), "<!--!EndNewsMovie->".ToLower(), s.ToString());
                        if (newStr != string.Empty && newStr != "")
                            s = s.Replace(newStr, "");
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            return s;
        }

        /// <summary>
        /// 下载页
        /// </summary>
        /// <param name="modString">模板html源字符串</param>
        /// <param name="Code">Download编码</param>
        public string DownloadAnalyse(string modString, string Code, int currentPage)
        {
            // The download list page follows the same entry sequence.
            Code = Comman.strValid.strfiller(Code);
            System.Text.StringBuilder s = new System.Text.StringBuilder(modString);
            s = InStar(s);
            s = WebConfig(s, Code);
            // DownloadList fills the list and claims {{pagelist}}.
            s = DownloadList(s, Code, currentPage);
            s = ProductString(s, 1, "0000", "");
            s = OutEnd(s);
            return s.ToString();
        }

        /// <summary>
        /// 下载列表
        /// </summary>
        /// <param name="s">HTML字符串</param>
        private System.Text.StringBuilder DownloadList(System.Text.StringBuilder s, string Code, int currentPage)
        {
            string tmpStr = string.Empty;
            using (DA.CommanDA da = new DA.CommanDA())
            {
                System.Data.DataSet ds;
                try
                {
                    ds = new System.Data.DataSet();
                    // Collects the visible menu IDs in the subtree of Code; here the "0000"
                    // fallback is set in the else branch of the same query.
                    ds = da.DynamicSql("select ID from T_SysMenu where Code like'" + SqlText(Code) + "%' and IsDelete=" + da.SqlAdatpter(false) + " and IsHidden=" + da.SqlAdatpter(false) + " and languageID=" + LanguageID + "");
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {

                            tmpStr = tmpStr + ds.Tables[0].Rows[i]["ID"].ToString() + ",";
                        }
                    }
                    else
                        tmpStr = "0000";
                }
                catch (Exception ex)
                {
                    throw (ex);
                }
            }

            TemplateReplace tr = new TemplateReplace(LanguageID);
            int NewsNum = 0;
            int ShortNum = 0;
            int Count = 0;

            // The DownloadList block is the per-item template; its marker parameters give the page
            // size and title length.
            string ConfigStr = tr.GetStringByFlag("<!--!BeginBlock DownloadList".ToLower(), "<!--!EndBlock DownloadList-->".ToLower(), s.ToString());
            string[] DownloadListConfigStr = tr.GetFlagParameter("<!--!BeginBlock DownloadList".ToLower(), "-->", ConfigStr.ToString());
            using (DA.CommanDA da = new DA.CommanDA())
            {
                System.Data.DataSet ds;
                try
                {
                    ds = new System.Data.DataSet();
                    // Counts visible downloads in those menus whose menu is visible and not
                    // deleted.
                    ds = da.DynamicSql("select count(*) from T_30_Download left outer join T_SysMenu on T_30_Download.cateID=T_SysMenu.[ID] where T_30_Download.IsHidden=" + da.SqlAdatpter(false) + " and T_30_Download.cateID in (" + tmpStr.Substring(0, tmpStr.Length - 1) + ") and T_SysMenu.isHidden=" + da.SqlAdatpter(false) + " and T_SysMenu.isdelete=" + da.SqlAdatpter(false) + "");
                    if (ds.Tables[0].Rows.Count > 0)
                        Count = (int)ds.Tables[0].Rows[0].ItemArray[0];
                }
                catch (Exception ex)
                {
                    throw (ex);
                }
            }
            if (DownloadListConfigStr.Length > 0)
            {
                try
                {
                    // [1] page size, [2] title length; both reset to 0 if either fails to parse.
                    NewsNum = int.Parse(DownloadListConfigStr[1]);
                    ShortNum = int.Parse(DownloadListConfigStr[2]);
                }
                catch
                {
                    NewsNum = 0;
                    ShortNum = 0;
                }

                string ListStr = string.Empty;
                string NewStr = string.Empty;
                int p = 0;
                if (ConfigStr.Length > 0)
                {
                    using (DA.CommanDA da = new DA.CommanDA())
                    {
                        System.Data.DataSet ds = new System.Data.DataSet();
                        try
                        {
                            // One page of downloads, pinned first, then by orderid descending.
                            ds = da.DynamicSql("select T_30_Download.*,T_SysMenu.MenuTitle,T_SysMenu.code from T_30_Download left outer join T_SysMenu on T_30_Download.cateID=T_SysMenu.[ID] where T_30_Download.IsHidden=" + da.SqlAdatpter(false) + " and T_30_Download.cateID in (" + tmpStr.Substring(0, tmpStr.Length - 1) + ") and T_SysMenu.isHidden=" + da.SqlAdatpter(false) + " and T_SysMenu.isdelete=" + da.SqlAdatpter(false) + " order by T_30_Download.IsTop " + da.TranSort("desc") + ",T_30_Download.orderid desc", currentPage, NewsNum);
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            for (int i = 0; i < NewsNum; i++)
                            {
                                if (i < ds.Tables[0].Rows.Count)
                                {
                                    string tmpStr1 = ConfigStr;
                                    string tvStr = string.Empty;
                                    string fixType = string.Empty;
                                    // Titles are cut to ShortNum characters plus "……" as in the
                                    // news list.
                                    if (ds.Tables[0].Rows[i]["Title"].ToString().Length > ShortNum)
                                        tvStr = ds.Tables[0].Rows[i]["Title"].ToString().Substring(0, ShortNum) + "……";
                                    else
                                        tvStr = ds.Tables[0].Rows[i]["Title"].ToString();
                                    tmpStr1 = tmpStr1.Replace("{{Title}}".ToLower(), tvStr);
                                    // picUrl goes through ReplacePath for the {{picurl}} token.
                                    tmpStr1 = tmpStr1.Replace("{{picUrl}}".ToLower(), Comman.strValid.ReplacePath(ds.Tables[0].Rows[i]["picUrl"].ToString()));
                                    tmpStr1 = tmpStr1.Replace("{{Viesion}}".ToLower(), ds.Tables[0].Rows[i]["viesion"].ToString());
                                    tmpStr1 = tmpStr1.Replace("{{ViewNum}}".ToLower(), ds.Tables[0].Rows[i]["viewnum"].ToString());
                                    tmpStr1 = tmpStr1.Replace("{{addDate}}".ToLower(), ds.Tables[0].Rows[i]["AddDate"].ToString());
                                    tmpStr1 = tmpStr1.Replace("{{addDateShort}}".ToLower(), DateTime.Parse(ds.Tables[0].Rows[i]["AddDate"].ToString()).ToShortDateString());
                                    tmpStr1 = tmpStr1.Replace("{{Score}}".ToLower(), ds.Tables[0].Rows[i]["score"].ToString());
                                    tmpStr1 = tmpStr1.Replace("{{FileSize}}".ToLower(), ds.Tables[0].Rows[i]["FileSize"].ToString());
                                    // {{downloaddescription}} reads the column spelled
                                    // Discription.
                                    tmpStr1 = tmpStr1.Replace("{{DownloadDescription}}".ToLower(), ds.Tables[0].Rows[i]["Discription"].ToString());
                                    tmpStr1 = tmpStr1.Replace("{{DownloadInfoHref}}".ToLower(), "DownloadInfo.aspx?ID=" + ds.Tables[0].Rows[i]["ID"].ToString() + "&Code=" + ds.Tables[0].Rows[i]["code"].ToString());
                                    tmpStr1 = tmpStr1.Replace("{{DownloadCateHref}}".ToLower(), "Download.aspx?Code=" + ds.Tables[0].Rows[i]["code"].ToString());
                                    tmpStr1 = tmpStr1.Replace("{{DownloadInfo}}".ToLower(), ds.Tables[0].Rows[i]["MenuTitle"].ToString());
                                    tmpStr1 = tmpStr1.Replace("{{Parameter}}".ToLower(), ds.Tables[0].Rows[i]["parameter"].ToString());
                                    // {{url}} gets the raw loadUrl in the list, whereas the detail
                                    // page sends it through LoadDownFile.aspx.
                                    tmpStr1 = tmpStr1.Replace("{{Url}}".ToLower(), ds.Tables[0].Rows[i]["loadUrl"].ToString());

                                    // Running number across pages, for example page 2 at 8 per
                                    // page gives 9 for the first item.
                                    int No = (currentPage - 1) * NewsNum + i + 1;
                                    tmpStr1 = tmpStr1.Replace("{{DownListNo}}".ToLower(), No.ToString());

                                    // The DownIf block stays only for IsGood items.
                                    fixType = tr.GetStringByFlag("<!--!BeginDownIf-->".ToLower(), "<!--!EndDownIf-->".ToLower(), tmpStr1);
                                    if (fixType != string.Empty && fixType != "")
                                    {
                                        if (!bool.Parse(ds.Tables[0].Rows[i]["IsGood"].ToString()))
                                            tmpStr1 = tmpStr1.Replace(fixType, "");
                                    }
                                    // The extension is taken after ReplacePath; NewStr is declared
                                    // outside the loop, so a path without a dot keeps the previous
                                    // item's extension.
                                    p = Comman.strValid.ReplacePath(ds.Tables[0].Rows[i]["picUrl"].ToString()).LastIndexOf('.');
                                    if (p > 0)
                                        NewStr = Comman.strValid.ReplacePath(ds.Tables[0].Rows[i]["picUrl"].ToString()).Substring(p);
                                    // .swf removes the DownPic block, and other extensions remove
                                    // the DownMovie block; these end markers end with the usual
                                    // "-->".
                                    if (NewStr.ToLower() == ".swf")
                                        fixType = tr.GetStringByFlag("<!--!BeginDownPicIf-->".ToLower(), "<!--!EndDownPic-->".ToLower(), tmpStr1);
                                    else
                                        fixType = tr.GetStringByFlag("<!--!BeginDownMovieIf-->".ToLower(), "<!--!EndDownMovie-->".ToLower(), tmpStr1);
                                    if (fixType != string.Empty && fixType != "")
                                        tmpStr1 = tmpStr1.Replace(fixType, "");
                                    ListStr += tmpStr1;

                                }
                            }
                        }
                        else
                        {
                            ListStr = "";
                        }
                    }
                }
                // The block itself is replaced by the items.
                s = s.Replace(ConfigStr, ListStr);
            }
            // Download paging links carry Code.
            s = Page(s, Code, currentPage, Count, NewsNum);
            return s;
        }

        /// <summary>
        /// 下载详细
        /// </summary>
        /// <param name="modString">模板html源字符串</param>
        /// <param name="Code">Download编码</param>
        public string LoadInfoAnalyse(string modString, int ID, string Code)
        {
            System.Text.StringBuilder s = new System.Text.StringBuilder(modString);
            Code = Comman.strValid.strfiller(Code);
            s = InStar(s);
            s = WebConfig(s, Code);
            // LoadInfoContent fills the detail tokens of the download with this ID.
            s = LoadInfoContent(s, ID);
            s = ProductString(s, 1, "0000", "");
            s = OutEnd(s);
            return s.ToString();
        }
        /// <summary>
        /// Fills the download detail tokens from the T_30_Download row with this ID, or clears them
        /// and removes the three conditional blocks when no row exists; any exception is rethrown
        /// after disposal.
        /// </summary>
        public System.Text.StringBuilder LoadInfoContent(System.Text.StringBuilder s, int ID)
        {
            string Img = string.Empty;
            int p = 0;
            TemplateReplace tr = new TemplateReplace(LanguageID);
            string newStr = string.Empty;
            using (DA.CommanDA da = new DA.CommanDA())
            {
                System.Data.DataView dv = new System.Data.DataView();
                try
                {
                    // Looked up by ID only, with no visibility filter.
                    dv = da.GetTableById("T_30_Download", ID);

                    if (dv.Table.Rows.Count > 0)
                    {
                        s = s.Replace("{{Title}}".ToLower(), dv.Table.Rows[0]["Title"].ToString());
                        s = s.Replace("{{picUrl}}".ToLower(), Comman.strValid.ReplacePath(dv.Table.Rows[0]["picUrl"].ToString()));
                        s = s.Replace("{{Viesion}}".ToLower(), dv.Table.Rows[0]["viesion"].ToString());
                        s = s.Replace("{{ViewNum}}".ToLower(), dv.Table.Rows[0]["viewnum"].ToString());
                        s = s.Replace("{{addDate}}".ToLower(), dv.Table.Rows[0]["AddDate"].ToString());
                        s = s.Replace("{{addDateShort}}".ToLower(), DateTime.Parse(dv.Table.Rows[0]["AddDate"].ToString()).ToShortDateString());
                        s = s.Replace("{{Score}}".ToLower(), dv.Table.Rows[0]["score"].ToString());
                        s = s.Replace("{{FileSize}}".ToLower(), dv.Table.Rows[0]["FileSize"].ToString());
                        // {{description}} reads the column spelled Discription.
                        s = s.Replace("{{Description}}".ToLower(), dv.Table.Rows[0]["Discription"].ToString());
                        // The download link goes through LoadDownFile.aspx, with the ReplacePath
                        // form of loadUrl as fn and the item ID.
                        s = s.Replace("{{Url}}".ToLower(), "LoadDownFile.aspx?fn=" + Comman.strValid.ReplacePath(dv.Table.Rows[0]["loadUrl"].ToString()) + "&ID=" + ID);
                        s = s.Replace("{{Parameter}}".ToLower(), dv.Table.Rows[0]["parameter"].ToString());
                        newStr = tr.GetStringByFlag("<!--!BeginDownIf-->".ToLower(), "<!--!EndDownIf-->".ToLower(), s.ToString());
                        if (newStr != string.Empty && newStr != "")
                        {
                            // IsGood false removes the DownIf block.
                            if (!bool.Parse(dv.Table.Rows[0]["IsGood"].ToString()))
                                s = s.Replace(newStr, "");
                        }
                        p = Comman.strValid.ReplacePath(dv.Table.Rows[0]["picUrl"].ToString()).LastIndexOf('.');
                        if (p > 0)
                            Img = Comman.strValid.ReplacePath(dv.Table.Rows[0]["picUrl"].ToString()).Substring(p);
                        // The same .swf rule as the download list, applied to the whole page.
                        if (Img.ToLower() == ".swf")
                            newStr = tr.GetStringByFlag("<!--!BeginDownPicIf-->".ToLower(), "<!--!EndDownPic-->".ToLower(), s.ToString());
                        else
                            newStr = tr.GetStringByFlag("<!--!BeginDownMovieIf-->".ToLower(), "<!--!EndDownMovie-->".ToLower(), s.ToString());
                        if (newStr != string.Empty && newStr != "")
                            s = s.Replace(newStr, "");
                    }
                    else
                    {
                        // With no row every token is cleared; the lowercased names match those
                        // InStar produced.
                        s = s.Replace("{{Title}}".ToLower(), "");
                        s = s.Replace("{{picUrl}}".ToLower(), "");
                        s = s.Replace("{{viesion}}".ToLower(), "");
                        s = s.Replace("{{viewnum}}".ToLower(), "");
                        s = s.Replace("{{addDate}}".ToLower(), "");
                        s = s.Replace("{{addDateShort}}".ToLower(), "");
                        s = s.Replace("{{score}}".ToLower(), "");
                        s = s.Replace("{{FileSize}}".ToLower(), "");
                        s = s.Replace("{{Description}}".ToLower(), "");
                        s = s.Replace("{{Url}}".ToLower(), "");
                        s = s.Replace("{{Parameter}}".ToLower(), "");
                        newStr = tr.GetStringByFlag("<!--!BeginDownIf-->".ToLower(), "<!--!EndDownIf-->".ToLower(), s.ToString());
                        if (newStr != string.Empty && newStr != "")
                            s = s.Replace(newStr, "");
                        // Both media blocks are removed when there is no item.
                        newStr = tr.GetStringByFlag("<!--!BeginDownPicIf-->".ToLower(), "<!--!EndDownPic-->".ToLower(), s.ToString());
                        if (newStr != string.Empty && newStr != "")
                            s = s.Replace(newStr, "");
                        newStr = tr.GetStringByFlag("<!--!BeginDownMovieIf-->".ToLower(), "<!--!EndDownMovie-->".ToLower(), s.ToString());
                        if (newStr != string.Empty && newStr != "")
                            s = s.Replace(newStr, "");
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            return s;
        }

        /// <summary>
        /// 会员页
        /// </summary>
        /// <param name="modString">模板html源字符串</param>
        public string MemberAnalyse(string modString)
        {
            System.Text.StringBuilder s = new System.Text.StringBuilder(modString);
            s = InStar(s);
            // The member page has no list; it gets only the shared regions and the default product
            // block.
            s = WebConfig(s, "0000");
            s = ProductString(s, 1, "0000", "");
            s = OutEnd(s);
            return s.ToString();
        }
        /// <summary>
        /// 修改会员资料页
        /// </summary>
        /// <param name="modString">模板html源字符串</param>
        /// <param name="UserName">会员名</param>
        public string EditMemberAnalyse(string modString, string UserName)
        {
            System.Text.StringBuilder s = new System.Text.StringBuilder(modString);
            s = InStar(s);
            s = WebConfig(s, "0000");
            // EditMenber fills the edit form tokens from the member row.
            s = EditMenber(s, UserName);
            s = ProductString(s, 1, "0000", "");
            s = OutEnd(s);
            return s.ToString();
        }
        /// <summary>
        /// 会员资料替换
        /// </summary>
        /// <param name="s">HTML字符串</param>
        /// <param name="UserName">会员名</param>
        private System.Text.StringBuilder EditMenber(System.Text.StringBuilder s, string UserName)
        {
            using (DA.CommanDA da = new DA.CommanDA())
            {
                System.Data.DataSet ds = new System.Data.DataSet();
                try
                {
                    // Looks the member up by user name only, quote-escaped; there is no Appearance
                    // filter here.
                    ds = da.DynamicSql("select * from T_Member where UserName='" + SqlText(UserName) + "'");
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                if (ds.Tables[0].Rows.Count > 0)
                {
                    s = s.Replace("{{RealName}}".ToLower(), ds.Tables[0].Rows[0]["RealName"].ToString());
                    s = s.Replace("{{Nation}}".ToLower(), ds.Tables[0].Rows[0]["Nation"].ToString());
                    s = s.Replace("{{Province}}".ToLower(), ds.Tables[0].Rows[0]["Province"].ToString());
                    s = s.Replace("{{City}}".ToLower(), ds.Tables[0].Rows[0]["City"].ToString());
                    s = s.Replace("{{Address}}".ToLower(), ds.Tables[0].Rows[0]["Address"].ToString());
                    // {{code}} is filled from the member's Code column.
                    s = s.Replace("{{Code}}".ToLower(), ds.Tables[0].Rows[0]["Code"].ToString());
                    s = s.Replace("{{Phone}}".ToLower(), ds.Tables[0].Rows[0]["Phone"].ToString());
                    s = s.Replace("{{Email}}".ToLower(), ds.Tables[0].Rows[0]["Email"].ToString());
                    s = s.Replace("{{Fax}}".ToLower(), ds.Tables[0].Rows[0]["Fax"].ToString());
                    s = s.Replace("{{UserName}}".ToLower(), ds.Tables[0].Rows[0]["UserName"].ToString());
                    s = s.Replace("{{Pass}}".ToLower(), ds.Tables[0].Rows[0]["Pass"].ToString());

                    // A Sex value of 0, 1 or 2 sets checked on the matching radio token; other
                    // values leave the three {{checkedN}} tokens in place.
                    if (ds.Tables[0].Rows[0]["Sex"].ToString() == "0")
                    {
                        s = s.Replace("{{checked0}}".ToLower(), "checked='checked'");
                        s = s.Replace("{{checked1}}".ToLower(), "");
                        s = s.Replace("{{checked2}}".ToLower(), "");
                    }
                    else if (ds.Tables[0].Rows[0]["Sex"].ToString() == "1")
                    {
                        s = s.Replace("{{checked0}}".ToLower(), "");
                        s = s.Replace("{{checked1}}".ToLower(), "checked='checked'");
                        s = s.Replace("{{checked2}}".ToLower(), "");
                    }
                    else if (ds.Tables[0].Rows[0]["Sex"].ToString() == "2")
                    {
                        s = s.Replace("{{checked0}}".ToLower(), "");
                        s = s.Replace("{{checked1}}".ToLower(), "");
                        s = s.Replace("{{checked2}}".ToLower(), "checked='checked'");
                    }
                }
            }
            return s;
        }
        /// <summary>
        /// 修改会员密码页
        /// </summary>
        /// <param name="modString">模板html源字符串</param>
        public string EditPassAnalyse(string modString)
        {
            System.Text.StringBuilder s = new System.Text.StringBuilder(modString);
            s = InStar(s);
            // Only the shared regions are filled; the password form needs no data.
            s = WebConfig(s, "0000");
            s = OutEnd(s);
            return s.ToString();
        }
        /// <summary>
        /// 新闻搜索页
        /// </summary>
        /// <param name="modString">模板html源字符串</param>
        /// <param name="KeyWord">关键词</param>
        public string NewsSelectAnalyse(string modString, int currentPage, string KeyWord)
        {
            System.Text.StringBuilder s = new System.Text.StringBuilder(modString);
            s = InStar(s);
            // News searches use the root code for the shared regions.
            s = WebConfig(s, "0000");
            // NewsSelectedList fills the result list and claims {{pagelist}} with keyword links.
            s = NewsSelectedList(s, currentPage, KeyWord);
            s = ProductString(s, 1, "0000", "");
            s = OutEnd(s);
            return s.ToString();
        }

        /// <summary>
        /// 资讯搜索列表处理
        /// </summary>
        /// <param name="s">HTML字符串</param>
        private System.Text.StringBuilder NewsSelectedList(System.Text.StringBuilder s, int currentPage, string KeyWord)
        {
            TemplateReplace tr = new TemplateReplace(LanguageID);
            int NewsNum = 0;
            int ShortNum = 0;
            int Count = 0;

            // Same NewsList block and parameters as the code-based news list.
            string ConfigStr = tr.GetStringByFlag("<!--!BeginBlock NewsList".ToLower(), "<!--!EndBlock NewsList-->".ToLower(), s.ToString());
            string[] NewsListConfigStr = tr.GetFlagParameter("<!--!BeginBlock NewsList".ToLower(), "-->", ConfigStr.ToString());
            string tmpStr = string.Empty;

            using (DA.CommanDA da = new DA.CommanDA())
            {
                System.Data.DataSet ds;
                try
                {
                    ds = new System.Data.DataSet();
                    // Collects every visible menu of this language, with no code filter, as the
                    // search scope.
                    ds = da.DynamicSql("select ID from T_SysMenu where IsDelete=" + da.SqlAdatpter(false) + " and IsHidden=" + da.SqlAdatpter(false) + " and languageID=" + LanguageID + "");
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {

                            tmpStr = tmpStr + ds.Tables[0].Rows[i]["ID"].ToString() + ",";
                        }
                    }
                    else
                        tmpStr = "0000";
                }
                catch (Exception ex)
                {
                    throw (ex);
                }
            }

            using (DA.CommanDA da = new DA.CommanDA())
            {
                System.Data.DataSet ds;
                try
                {
                    ds = new System.Data.DataSet();
                    // The keyword is matched against T_10_List.KeyWord only, limited to menus of
                    // page type 10 in this language.
                    ds = da.DynamicSql("select count(*) from T_10_List left outer join T_SysMenu on T_10_List.cateID=T_SysMenu.[ID] where T_10_List.IsHidden=" + da.SqlAdatpter(false) + " and T_10_List.KeyWord like '%" + SqlText(KeyWord) + "%' and T_SysMenu.isHidden=" + da.SqlAdatpter(false) + " and T_SysMenu.isdelete=" + da.SqlAdatpter(false) + " and T_SysMenu.PageType=10 and T_10_List.cateID in (" + tmpStr.Substring(0, tmpStr.Length - 1) + ")");
                    if (ds.Tables[0].Rows.Count > 0)
                        Count = (int)ds.Tables[0].Rows[0].ItemArray[0];
                }
                catch (Exception ex)
                {
                    throw (ex);
                }
            }

            if (NewsListConfigStr.Length > 0)
            {
                try
                {
                    // [1] page size, [2] title length; both reset to 0 if either fails to parse.
                    NewsNum = int.Parse(NewsListConfigStr[1]);
                    ShortNum = int.Parse(NewsListConfigStr[2]);
                }
                catch
                {
                    NewsNum = 0;
                    ShortNum = 0;
                }

                string ListStr = string.Empty;
                if (ConfigStr.Length > 0)
                {
                    using (DA.CommanDA da = new DA.CommanDA())
                    {
                        System.Data.DataSet ds = new System.Data.DataSet();
                        try
                        {
                            // One page of matches, pinned first, then newest first.
                            ds = da.DynamicSql("select T_10_List.*,T_SysMenu.MenuTitle,T_SysMenu.code from T_10_List left outer join T_SysMenu on T_10_List.cateID=T_SysMenu.[ID] where T_10_List.IsHidden=" + da.SqlAdatpter(false) + " and T_10_List.KeyWord like '%" + SqlText(KeyWord) + "%' and T_SysMenu.isHidden=" + da.SqlAdatpter(false) + " and T_SysMenu.isdelete=" + da.SqlAdatpter(false) + " and T_SysMenu.PageType=10 and T_10_List.cateID in (" + tmpStr.Substring(0, tmpStr.Length - 1) + ") order by T_10_List.IsTop " + da.TranSort("desc") + ",T_10_List.addDate desc", currentPage, NewsNum);
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            for (int i = 0; i < NewsNum; i++)
                            {
                                if (i < ds.Tables[0].Rows.Count)
                                {
                                    string tmpStr1 = ConfigStr;
                                    string tvStr = string.Empty;
                                    string fixType = string.Empty;
                                    int No = 0;
                                    if (ds.Tables[0].Rows[i]["Title"].ToString().Length > ShortNum)
                                        tvStr = ds.Tables[0].Rows[i]["Title"].ToString().Substring(0, ShortNum) + "……";
                                    else
                                        tvStr = ds.Tables[0].Rows[i]["Title"].ToString();
                                    tmpStr1 = tmpStr1.Replace("{{NewsCateHref}}".ToLower(), "List.aspx?Code=" + ds.Tables[0].Rows[i]["code"].ToString());
                                    tmpStr1 = tmpStr1.Replace("{{NewsCateInfo}}".ToLower(), ds.Tables[0].Rows[i]["MenuTitle"].ToString());
                                    tmpStr1 = tmpStr1.Replace("{{NewsInfoHref}}".ToLower(), "ListInfo.aspx?ID=" + ds.Tables[0].Rows[i]["ID"].ToString() + "&Code=" + ds.Tables[0].Rows[i]["code"].ToString());
                                    tmpStr1 = tmpStr1.Replace("{{NewsTitle}}".ToLower(), tvStr);
                                    tmpStr1 = tmpStr1.Replace("{{Author}}".ToLower(), ds.Tables[0].Rows[i]["Author"].ToString());
                                    tmpStr1 = tmpStr1.Replace("{{Source}}".ToLower(), ds.Tables[0].Rows[i]["Source"].ToString());
                                    tmpStr1 = tmpStr1.Replace("{{ViewNum}}".ToLower(), ds.Tables[0].Rows[i]["ViewNum"].ToString());
                                    tmpStr1 = tmpStr1.Replace("{{NewsKeyWord}}".ToLower(), ds.Tables[0].Rows[i]["KeyWord"].ToString());
                                    // {{newspic}} gets the raw picUrl here, unlike NewsList.
                                    tmpStr1 = tmpStr1.Replace("{{NewsPic}}".ToLower(), ds.Tables[0].Rows[i]["picUrl"].ToString());
                                    // Running number across pages, as in NewsList.
                                    No = (currentPage - 1) * NewsNum + i + 1;
                                    tmpStr1 = tmpStr1.Replace("{{NewsListNo}}".ToLower(), No.ToString());

                                    fixType = tr.GetStringByFlag("<!--!BeginNewsIf-->".ToLower(), "<!--!EndNewsIf-->".ToLower(), tmpStr1);
                                    if (fixType != string.Empty && fixType != "")
                                    {
                                        if (!bool.Parse(ds.Tables[0].Rows[i]["IsGood"].ToString()))
                                            tmpStr1 = tmpStr1.Replace(fixType, "");
                                    }
                                    tmpStr1 = tmpStr1.Replace("{{addDate}}".ToLower(), ds.Tables[0].Rows[i]["addDate"].ToString());
                                    tmpStr1 = tmpStr1.Replace("{{addDateShort}}".ToLower(), DateTime.Parse(ds.Tables[0].Rows[i]["addDate"].ToString()).ToShortDateString());
                                    string fix = string.Empty;
                                    int p = ds.Tables[0].Rows[i]["picUrl"].ToString().LastIndexOf('.');
                                    if (p > 0)
                                        fix = ds.Tables[0].Rows[i]["picUrl"].ToString().Substring(p);
                                    // The same .swf rule as the news list.
                                    if (fix.ToLower() == ".swf")
                                        fixType = tr.GetStringByFlag("<!--!BeginNewsPicIf-->".ToLower(), "<!--!EndNewsPic->".ToLower(), tmpStr1);
                                    else
                                        fixType = tr.GetStringByFlag("<!--!BeginNewsMovieIf-->".ToLower(), "<!--!EndNewsMovie->".ToLower(), tmpStr1);
                                    if (fixType != string.Empty && fixType != "")
                                        tmpStr1 = tmpStr1.Replace(fixType, "");


                                    ListStr += tmpStr1;
                                }
                            }
                        }
                        else
                        {
                            ListStr = "";
                        }
                    }
                }
                // The block itself is replaced by the matching items.
                s = s.Replace(ConfigStr, ListStr);
            }
            // Keyword paging links, with no menu code.
            s = Page(s, currentPage, Count, NewsNum, KeyWord);
            return s;
        }


        /// <summary>
        /// 分页控制
        /// </summary>
        /// <param name="s">HTML字符串</param>
        /// <param name="currentPage">当前页数</param>
        /// <param name="Count">总数</param>
        /// <param name="pageSize">每页显示数</param>
        private System.Text.StringBuilder Page(System.Text.StringBuilder s, int currentPage, int Count, int pageSize, string KeyWord)
        {
            // URL-encodes the keyword once so it can be placed in the KeyWord parameter of each
            // link.
            KeyWord = HttpUtility.UrlEncode(KeyWord);
            string pageInfo = string.Empty;
            int PageCount = 0;
            // A zero page size zeroes every figure, which sends rendering down the plain-label
            // branch.
            if (pageSize == 0)
            {
                pageSize = 0;
                Count = 0;
                currentPage = 0;
            }
            else
            {
                // Ceiling division, for example 7 results at 5 per page gives 2 pages.
                if (Count % pageSize == 0)
                    PageCount = Count / pageSize;
                else
                    PageCount = Count / pageSize + 1;
            }

            string tmpStr1 = string.Empty;
            string tmpStr2 = string.Empty;
            string tmpStr3 = string.Empty;
            string tmpStr4 = string.Empty;

            // Same language branches as the code-based Page; any other language ID empties
            // {{pagelist}}.
            if (LanguageID == 0)
            {
                if (Count == 0)
                {
                    tmpStr1 = "[首页]";
                    tmpStr2 = "[上一页]";
                    tmpStr3 = "[下一页]";
                    tmpStr4 = "[末页]";
                }
                else
                {
                    if (currentPage == 1 && PageCount > 1)
                    {
                        tmpStr1 = "[首页]";
                        tmpStr2 = "[上一页]";
                        // Links carry only currentPage and KeyWord, with no Code.
                        tmpStr3 = "[<a href = '?currentPage=" + (currentPage + 1) + "&KeyWord=" + KeyWord + "'>下一页</a>]";
                        tmpStr4 = "[<a href = '?currentPage=" + PageCount + "&KeyWord=" + KeyWord + "'>末页</a>]";
                    }
                    else if ((currentPage == 1 && PageCount == 1) || (currentPage == 0 && Count == 0 && pageSize == 0))
                    {
                        tmpStr1 = "[首页]";
                        tmpStr2 = "[上一页]";
                        tmpStr3 = "[下一页]";
                        tmpStr4 = "[末页]";
                    }
                    else
                    {
                        if (currentPage == PageCount)
                        {
                            tmpStr1 = "[<a href = '?currentPage=1&KeyWord=" + KeyWord + "'>首页</a>]";
                            tmpStr2 = "[<a href = '?currentPage=" + (currentPage - 1) + "&KeyWord=" + KeyWord + "'>上一页</a>]";
                            tmpStr3 = "[下一页]";
                            tmpStr4 = "[末页]";
                        }
                        else
                        {
                            tmpStr1 = "[<a href = '?currentPage=1&KeyWord=" + KeyWord + "'>首页</a>]";
                            tmpStr2 = "[<a href = '?currentPage=" + (currentPage - 1) + "&KeyWord=" + KeyWord + "'>上一页</a>]";
                            tmpStr3 = "[<a href = '?currentPage=" + (currentPage + 1) + "&KeyWord=" + KeyWord + "'>下一页</a>]";
                            tmpStr4 = "[<a href = '?currentPage=" + PageCount + "&KeyWord=" + KeyWord + "'>末页</a>]";
                        }
                    }
                }
                // Summary text is built the same way as in the code-based overload.
                pageInfo = "共" + Count + "条 每页" + pageSize + "条 第" + currentPage + "/" + PageCount + "页  " + tmpStr1
                    + " " + tmpStr2 + " " + tmpStr3 + " " + tmpStr4;
            }
            else if (LanguageID == 1)
            {
                if (Count == 0)
                {
                    tmpStr1 = "[First]";
                    tmpStr2 = "[Previous]";
                    tmpStr3 = "[Next]";
                    tmpStr4 = "[Last]";
                }
                else
                {
                    if (currentPage == 1 && PageCount > 1)
                    {
                        tmpStr1 = "[First]";
                        tmpStr2 = "[Previous]";
                        tmpStr3 = "[<a href = '?currentPage=" + (currentPage + 1) + "&KeyWord=" + KeyWord + "'>Next</a>]";
                        tmpStr4 = "[<a href = '?currentPage=" + PageCount + "&KeyWord=" + KeyWord + "'>Last</a>]";
                    }
                    else if ((currentPage == 1 && PageCount == 1) || (currentPage == 0 && Count == 0 && pageSize == 0))
                    {
                        tmpStr1 = "[First]";
                        tmpStr2 = "[Previous]";
                        tmpStr3 = "[Next]";
                        tmpStr4 = "[Last]";
                    }
                    else
                    {
                        if (currentPage == PageCount)
                        {
                            tmpStr1 = "[<a href = '?currentPage=1&KeyWord=" + KeyWord + "'>First</a>]";
                            tmpStr2 = "[<a href = '?currentPage=" + (currentPage - 1) + "&KeyWord=" + KeyWord + "'>Previous</a>]";
                            tmpStr3 = "[Next]";
                            tmpStr4 = "[Last]";
                        }
                        else
                        {
                            tmpStr1 = "[<a href = '?currentPage=1&KeyWord=" + KeyWord + "'>First</a>]";
                            tmpStr2 = "[<a href = '?currentPage=" + (currentPage - 1) + "&KeyWord=" + KeyWord + "'>Previous</a>]";
                            tmpStr3 = "[<a href = '?currentPage=" + (currentPage + 1) + "&KeyWord=" + KeyWord + "'>Next</a>]";
                            tmpStr4 = "[<a href = '?currentPage=" + PageCount + "&KeyWord=" + KeyWord + "'>Last</a>]";
                        }
                    }
                }
                // English summary for language 1.
                pageInfo = "" + Count + " results found   results" + currentPage + "/" + PageCount + "-" + pageSize + "shown  "
                    + tmpStr1 + " " + tmpStr2 + " " + tmpStr3 + " " + tmpStr4;
            }
            else if (LanguageID == 25)
            {
                if (Count == 0)
                {
                    tmpStr1 = "[首頁]";
                    tmpStr2 = "[上一頁]";
                    tmpStr3 = "[下一頁]";
                    tmpStr4 = "[末頁]";
                }
                else
                {
                    if (currentPage == 1 && PageCount > 1)
                    {
                        tmpStr1 = "[首頁]";
                        tmpStr2 = "[上一頁]";
                        tmpStr3 = "[<a href = '?currentPage=" + (currentPage + 1) + "&KeyWord=" + KeyWord + "'>下一頁</a>]";
                        tmpStr4 = "[<a href = '?currentPage=" + PageCount + "&KeyWord=" + KeyWord + "'>末頁</a>]";
                    }
                    else if ((currentPage == 1 && PageCount == 1) || (currentPage == 0 && Count == 0 && pageSize == 0))
                    {
                        tmpStr1 = "[首頁]";
                        tmpStr2 = "[上一頁]";
                        tmpStr3 = "[下一頁]";
                        tmpStr4 = "[末頁]";
                    }
                    else
                    {
                        if (currentPage == PageCount)
                        {
                            tmpStr1 = "[<a href = '?currentPage=1&KeyWord=" + KeyWord + "'>首頁</a>]";
                            tmpStr2 = "[<a href = '?currentPage=" + (currentPage - 1) + "&KeyWord=" + KeyWord + "'>上一頁</a>]";
                            tmpStr3 = "[下一頁]";
                            tmpStr4 = "[末頁]";
                        }
                        else
                        {
                            tmpStr1 = "[<a href = '?currentPage=1&KeyWord=" + KeyWord + "'>首頁</a>]";
                            tmpStr2 = "[<a href = '?currentPage=" + (currentPage - 1) + "&KeyWord=" + KeyWord + "'>上一頁</a>]";
                            tmpStr3 = "[<a href = '?currentPage=" + (currentPage + 1) + "&KeyWord=" + KeyWord + "'>下一頁</a>]";
                            tmpStr4 = "[<a href = '?currentPage=" + PageCount + "&KeyWord=" + KeyWord + "'>末頁</a>]";
                        }
                    }
                }
                pageInfo = "共" + Count + "条 每頁" + pageSize + "条 第" + currentPage + "/" + PageCount + "頁  " + tmpStr1
                    + " " + tmpStr2 + " " + tmpStr3 + " " + tmpStr4;
            }
            // Fills every {{pagelist}} token at once.
            return s.Replace("{{PageList}}".ToLower(), pageInfo);
        }
        /// <summary>
        /// 购买页
        /// </summary>
        /// <param name="modString">模板html源字符串</param>
        public string BuyAnalyse(string modString, System.Data.DataTable dt)
        {
            System.Text.StringBuilder s = new System.Text.StringBuilder(modString);

            s = InStar(s);
            // The buy page takes the root code and no default product block.
            s = WebConfig(s, "0000");
            // BuyBag renders the cart table dt.
            s = BuyBag(s, dt);
            s = OutEnd(s);
            return s.ToString();
        }
        /// <summary>
        /// 购买清单
        /// </summary>
        /// <param name="s">HTML字符串</param>
        /// <param name="dt">购物车</param>
        private System.Text.StringBuilder BuyBag(System.Text.StringBuilder s, System.Data.DataTable dt)
        {
            TemplateReplace tr = new TemplateReplace(LanguageID);
            string strResult = string.Empty;
            // The bagTR block is the template for one cart line.
            string constr = tr.GetStringByFlag("<!--!BeginBlock bagTR".ToLower(), "<!--!EndBlock bagTR-->".ToLower(), s.ToString());
            // sum accumulates the cart total across lines.
            Decimal sum = 0;

            // Calls Comman.JScript.Alert when no member is in the session; this method does not
            // return there and renders the cart anyway.
            if (System.Web.HttpContext.Current.Session["Member"] == null || System.Web.HttpContext.Current.Session["Member"].ToString() == "")
            {
                Comman.JScript.Alert("请先登录！", "Default.aspx");
            }
            // dt is the cart: each row needs ProductID and num columns; a product ID with no
            // product row adds no line.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string tmpStr = constr;
                using (DA.CommanDA da = new DA.CommanDA())
                {
                    System.Data.DataView dv = new System.Data.DataView();
                    try
                    {
                        // Each cart line loads its product by ID; a non-numeric ProductID throws
                        // from int.Parse before the query.
                        dv = da.GetTableById("T_20_Product", int.Parse(dt.Rows[i]["ProductID"].ToString()));
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    if (dv.Table.Rows.Count > 0)
                    {
                        tmpStr = tmpStr.Replace("{{ProductTitle}}".ToLower(), dv.Table.Rows[0]["Title"].ToString());
                        // The unit price is formatted with two decimals and group separators
                        // ("N2"), for example 1234.5 gives 1,234.50 in an en-US culture.
                        tmpStr = tmpStr.Replace("{{Price}}".ToLower(), String.Format("{0:N2}", decimal.Parse(dv.Table.Rows[0]["Price"].ToString())));
                        tmpStr = tmpStr.Replace("{{Quanlity}}".ToLower(), dt.Rows[i]["num"].ToString());
                        tmpStr = tmpStr.Replace("{{ProductID}}".ToLower(), dt.Rows[i]["ProductID"].ToString());
                        // Line total = quantity × price, for example 3 × 12.50 = 37.50; it is
                        // added to the running total and written unformatted.
                        Decimal sum1 = decimal.Parse(dt.Rows[i]["num"].ToString()) * decimal.Parse(dv.Table.Rows[0]["Price"].ToString());
                        sum = sum1 + sum;
                        tmpStr = tmpStr.Replace("{{Sum}}".ToLower(), sum1.ToString());

                        strResult += tmpStr;
                    }
                }
            }
            // The replace is wrapped because an empty constr makes StringBuilder.Replace throw; in
            // that case the lines are dropped and only {{total}} is filled.
            try
            {
                s = s.Replace(constr, strResult);

            }
            catch
            {

            }
            // The total is written with decimal's default ToString, not the N2 format used for
            // prices.
            s = s.Replace("{{Total}}".ToLower(), sum.ToString());
            return s;
        }


        /// <summary>
        /// 订单列表
        /// </summary>
        /// <param name="modString">模板html源字符串</param>
        public string OrderListAnalyse(string modString, string orderID)
        {
            System.Text.StringBuilder s = new System.Text.StringBuilder(modString);
            s = InStar(s);
            s = WebConfig(s, "0000");
            // OrderDetail fills the order header and its line items.
            s = OrderDetail(s, orderID);
            s = OutEnd(s);
            return s.ToString();
        }
        /// <summary>
        /// 订单清单
        /// </summary>
        /// <param name="s">HTML字符串</param>
        /// <param name="orderID">订单编号</param>
        private System.Text.StringBuilder OrderDetail(System.Text.StringBuilder s, string orderID)
        {
            int id = 0;
            // A null order ID becomes empty; the value must then be digits with an optional "OR"
            // prefix, such as "OR12345" or "42", and anything else becomes "0" before it reaches
            // the quoted SQL literal.
            string OrderNo = (orderID ?? "").Trim();
            if (!System.Text.RegularExpressions.Regex.IsMatch(OrderNo, "^(OR)?[0-9]+$"))
                OrderNo = "0";
            using (DA.CommanDA da = new DA.CommanDA())
            {
                System.Data.DataSet ds = new System.Data.DataSet();
                try
                {
                    ds = da.DynamicSql("select * from T_order where orderID ='" + OrderNo + "'");
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                // With no order row all header tokens are cleared and id stays 0.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    s = s.Replace("{{RealName}}".ToLower(), ds.Tables[0].Rows[0]["RealName"].ToString());
                    s = s.Replace("{{Address}}".ToLower(), ds.Tables[0].Rows[0]["Address"].ToString());
                    s = s.Replace("{{Tel}}".ToLower(), ds.Tables[0].Rows[0]["Tel"].ToString());
                    s = s.Replace("{{Email}}".ToLower(), ds.Tables[0].Rows[0]["Email"].ToString());
                    s = s.Replace("{{orderID}}".ToLower(), ds.Tables[0].Rows[0]["orderID"].ToString());
                    s = s.Replace("{{orderTime}}".ToLower(), ds.Tables[0].Rows[0]["orderTime"].ToString());
                    // Drops the last two characters of allprice's text, so "120.0000" shows as
                    // "120.00".
                    s = s.Replace("{{Total}}".ToLower(), ds.Tables[0].Rows[0]["allprice"].ToString().Substring(0, ds.Tables[0].Rows[0]["allprice"].ToString().Length - 2));
                    // Appearance 0, 1 and 2 map to status labels; LanguageID 0 gets the Chinese
                    // words and any other language the English ones; other values leave
                    // {{appearance}} in place.
                    if (int.Parse(ds.Tables[0].Rows[0]["Appearance"].ToString()) == 0)
                    {
                        if (LanguageID == 0)
                            s = s.Replace("{{Appearance}}".ToLower(), "待处理");
                        else
                            s = s.Replace("{{Appearance}}".ToLower(), "dealing");
                    }
                    else if (int.Parse(ds.Tables[0].Rows[0]["Appearance"].ToString()) == 1)
                    {
                        if (LanguageID == 0)
                            s = s.Replace("{{Appearance}}".ToLower(), "成交");
                        else
                            s = s.Replace("{{Appearance}}".ToLower(), "bargin");
                    }
                    else if (int.Parse(ds.Tables[0].Rows[0]["Appearance"].ToString()) == 2)
                    {
                        if (LanguageID == 0)
                            s = s.Replace("{{Appearance}}".ToLower(), "作废");
                        else
                            s = s.Replace("{{Appearance}}".ToLower(), "invalid");
                    }
                    // The order's numeric ID links it to its detail rows.
                    id = int.Parse(ds.Tables[0].Rows[0]["ID"].ToString());
                }
                else
                {
                    s = s.Replace("{{RealName}}".ToLower(), "");
                    s = s.Replace("{{Address}}".ToLower(), "");
                    s = s.Replace("{{Tel}}".ToLower(), "");
                    s = s.Replace("{{Email}}".ToLower(), "");
                    s = s.Replace("{{orderID}}".ToLower(), "");
                    s = s.Replace("{{orderTime}}".ToLower(), "");
                    s = s.Replace("{{Total}}".ToLower(), "");
                    s = s.Replace("{{Appearance}}".ToLower(), "");
                }
            }

            TemplateReplace tr = new TemplateReplace(LanguageID);
            string strResult = string.Empty;
            string newStr = string.Empty;
            // bagTR is reused here as the template for one order line.
            string constr = tr.GetStringByFlag("<!--!BeginBlock bagTR".ToLower(), "<!--!EndBlock bagTR-->".ToLower(), s.ToString());
            using (DA.CommanDA da = new DA.CommanDA())
            {
                System.Data.DataSet ds = new System.Data.DataSet();
                try
                {
                    // Detail rows are matched on the numeric order ID; with id 0 no order was
                    // found above.
                    ds = da.DynamicSql("select * from T_orderDetail where orderID = " + id + "");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        newStr = constr;
                        newStr = newStr.Replace("{{ProductTitle}}".ToLower(), ds.Tables[0].Rows[i]["ProductName"].ToString());
                        // The price text also loses its last two characters.
                        newStr = newStr.Replace("{{Price}}".ToLower(), ds.Tables[0].Rows[i]["price"].ToString().Substring(0, ds.Tables[0].Rows[i]["price"].ToString().Length - 2));
                        newStr = newStr.Replace("{{Quanlity}}".ToLower(), ds.Tables[0].Rows[i]["num"].ToString());
                        // The line total is num × Price; its text also loses the last two
                        // characters, so 2 × 15.0000 = 30.0000 shows as 30.00.
                        decimal Sum = decimal.Parse(ds.Tables[0].Rows[i]["num"].ToString()) * decimal.Parse(ds.Tables[0].Rows[i]["Price"].ToString());
                        newStr = newStr.Replace("{{Sum}}".ToLower(), Sum.ToString().Substring(0, Sum.ToString().Length - 2));
                        strResult += newStr;

                    }
                }
                else
                {
                    strResult = "";
                }
            }
            // The line template itself is replaced by the rendered lines, or by nothing.
            s = s.Replace(constr, strResult);
            return s;
        }

        /// <summary>
        /// 会员订单列表
        /// </summary>
        /// <param name="modString">模板html源字符串</param>
        public string UserOrderListAnalyse(string modString, int UserID)
        {
            System.Text.StringBuilder s = new System.Text.StringBuilder(modString);
            s = InStar(s);
            s = WebConfig(s, "0000");
            // UserOrderDetail lists every order of the member ID.
            s = UserOrderDetail(s, UserID);
            s = OutEnd(s);
            return s.ToString();
        }
        /// <summary>
        /// 订单清单
        /// </summary>
        /// <param name="s">HTML字符串</param>
        /// <param name="UserID">会员ID</param>
        private System.Text.StringBuilder UserOrderDetail(System.Text.StringBuilder s, int UserID)
        {
            TemplateReplace tr = new TemplateReplace(LanguageID);
            string strResult = string.Empty;
            string newStr = string.Empty;
            // The UserOrderTR block is the template for one order row.
            string constr = tr.GetStringByFlag("<!--!BeginBlock UserOrderTR".ToLower(), "<!--!EndBlock UserOrderTR-->".ToLower(), s.ToString());
            using (DA.CommanDA da = new DA.CommanDA())
            {
                System.Data.DataSet ds = new System.Data.DataSet();
                try
                {
                    // All orders of this member ID joined with the member row; UserID is an int.
                    ds = da.DynamicSql("select * from T_order left outer join T_Member on T_order.userID = T_Member.ID where T_order.UserID =" + UserID + "");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        newStr = constr;
                        newStr = newStr.Replace("{{UserName}}".ToLower(), ds.Tables[0].Rows[i]["UserName"].ToString());
                        newStr = newStr.Replace("{{RealName}}".ToLower(), ds.Tables[0].Rows[i]["RealName"].ToString());
                        newStr = newStr.Replace("{{Address}}".ToLower(), ds.Tables[0].Rows[i]["Address"].ToString());
                        newStr = newStr.Replace("{{Tel}}".ToLower(), ds.Tables[0].Rows[i]["Tel"].ToString());
                        newStr = newStr.Replace("{{Email}}".ToLower(), ds.Tables[0].Rows[i]["Email"].ToString());
                        newStr = newStr.Replace("{{orderID}}".ToLower(), ds.Tables[0].Rows[i]["orderID"].ToString());
                        newStr = newStr.Replace("{{orderTime}}".ToLower(), ds.Tables[0].Rows[i]["orderTime"].ToString());
                        // Here allprice is shown untrimmed, unlike the order detail page.
                        newStr = newStr.Replace("{{Total}}".ToLower(), ds.Tables[0].Rows[i]["allprice"].ToString());
                        // The same Appearance label mapping as OrderDetail, applied per row.
                        if (int.Parse(ds.Tables[0].Rows[i]["Appearance"].ToString()) == 0)
                        {
                            if (LanguageID == 0)
                                newStr = newStr.Replace("{{Appearance}}".ToLower(), "待处理");
                            else
                                newStr = newStr.Replace("{{Appearance}}".ToLower(), "dealing");
                        }
                        else if (int.Parse(ds.Tables[0].Rows[i]["Appearance"].ToString()) == 1)
                        {
                            if (LanguageID == 0)
                                newStr = newStr.Replace("{{Appearance}}".ToLower(), "成交");
                            else
                                newStr = newStr.Replace("{{Appearance}}".ToLower(), "bargin");
                        }
                        else if (int.Parse(ds.Tables[0].Rows[i]["Appearance"].ToString()) == 2)
                        {
                            if (LanguageID == 0)
                                newStr = newStr.Replace("{{Appearance}}".ToLower(), "作废");
                            else
                                newStr = newStr.Replace("{{Appearance}}".ToLower(), "invalid");
                        }
                        strResult += newStr;
                    }
                }
                else
                {
                    strResult = "";
                }
            }
            // The row template is replaced by the rendered orders.
            s = s.Replace(constr, strResult);
            return s;
        }

        /// <summary>
        /// 处理图片类型的新闻和文字的新闻
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public System.Text.StringBuilder ImgNewsAnalyes(System.Text.StringBuilder s)
        {
            string ConfigStr = string.Empty;
            string MenuIDStr = string.Empty;

            TemplateReplace tr = new TemplateReplace(LanguageID);
            //替换掉公共配置标识
            ConfigStr = tr.GetStringByFlag("<!--!BeginBlock ImgNews".ToLower(), "<!--!EndBlock ImgNews-->".ToLower(), s.ToString());
            if (ConfigStr.Length > 0)
                s = s.Replace(ConfigStr, "{{ImgNews}}".ToLower());

            System.Data.DataSet ds = new System.Data.DataSet();

            DA.UIDA uda = new DA.UIDA();
            try
            {
                // Picture news is drawn from the page-type-10 categories under the root code.
                ds = uda.get_T_SysMenu_CateID(LanguageID, 10, "0000");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (uda != null)
                    uda.Dispose();
            }

            if (ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // Builds a comma-joined ID list, and Remove drops the trailing comma, so
                    // "4,8," becomes "4,8"; with no categories the list is "0".
                    MenuIDStr += ds.Tables[0].Rows[i]["ID"].ToString() + ",";
                }
                MenuIDStr = MenuIDStr.Remove(MenuIDStr.Length - 1, 1);
            }
            else
            {
                MenuIDStr = "0";
            }

            DA.CommanDA da = new DA.CommanDA();
            try
            {
                System.Data.DataSet ds1 = new System.Data.DataSet();
                // All visible picture news (isPic true) in those categories, pinned first, each
                // with its menu Code for links.
                ds1 = da.DynamicSql("select T_10_List.*, T_SysMenu.Code from T_10_List left outer join T_SysMenu ON T_10_List.cateID = T_SysMenu.ID where cateID in (" + MenuIDStr + ") AND (T_10_List.IsHidden = " + da.SqlAdatpter(false) + " and T_10_List.isPic=" + da.SqlAdatpter(true) + ") ORDER BY T_10_List.IsTop " + da.TranSort("desc") + "");

                if (ds1.Tables[0].Rows.Count > 0)
                {
                    string MenuIDStr2 = string.Empty;
                    string LinkMenu = string.Empty;
                    for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
                    {
                        // Two '|'-separated lists, each ending with '|', pair every picture path
                        // with its detail link by position.
                        MenuIDStr2 += Comman.strValid.ReplacePath(ds1.Tables[0].Rows[i]["picURL"].ToString()) + "|";
                        LinkMenu += "ListInfo.aspx?ID=" + ds1.Tables[0].Rows[i]["ID"].ToString() + "&Code=" + ds1.Tables[0].Rows[i]["Code"].ToString() + "|";
                    }
                    // The first row decides the Flash token: a path longer than four characters
                    // that ends in "swf" is used directly, otherwise the default flash.swf under
                    // ~/Admin/Images.
                    if (ds1.Tables[0].Rows[0]["picURL"].ToString().Length > 4)
                    {
                        if (ds1.Tables[0].Rows[0]["picURL"].ToString().Substring(ds1.Tables[0].Rows[0]["picURL"].ToString().Length - 3, 3).ToLower() == "swf")
                            ConfigStr = ConfigStr.Replace("{{NewsFalsh}}".ToLower(), Comman.strValid.ReplacePath(ds1.Tables[0].Rows[0]["picURL"].ToString()));
                        else
                            ConfigStr = ConfigStr.Replace("{{NewsFalsh}}".ToLower(), Comman.strValid.ReplacePath("~/Admin/Images/flash.swf"));
                    }
                    else
                    {
                        ConfigStr = ConfigStr.Replace("{{NewsFalsh}}".ToLower(), Comman.strValid.ReplacePath("~/Admin/Images/flash.swf"));
                    }
                    // The single-item tokens are filled from the first row only.
                    ConfigStr = ConfigStr.Replace("{{NewsPic}}".ToLower(), Comman.strValid.ReplacePath(ds1.Tables[0].Rows[0]["picURL"].ToString()));
                    ConfigStr = ConfigStr.Replace("{{NewsInfoHref}}".ToLower(), "ListInfo.aspx?ID=" + ds1.Tables[0].Rows[0]["ID"].ToString() + "&Code=" + ds1.Tables[0].Rows[0]["Code"].ToString() + "");
                    ConfigStr = ConfigStr.Replace("{{NewsPicStr}}".ToLower(), MenuIDStr2);
                    ConfigStr = ConfigStr.Replace("{{NewsInfoHrefStr}}".ToLower(), LinkMenu);
                    // With no picture items the placeholder is cleared instead.
                    s = s.Replace("{{ImgNews}}".ToLower(), ConfigStr);
                }
                else
                {
                    s = s.Replace("{{ImgNews}}".ToLower(), "");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {

                if (da != null)
                    da.Dispose();
            }
            return s;
        }
        /// <summary>
        /// 输出清理程序
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private System.Text.StringBuilder OutEnd(System.Text.StringBuilder s)
        {
            TemplateReplace tr = new TemplateReplace(LanguageID);
            string ConfigStr = string.Empty;
            //注释替换（注释一定要在这什么位置，放在位置不对的话后果无法预料……）
            do
            {
                // Each pass removes the text GetExegesisByFlag returns for "<!--!" plus a trailing
                // "-->", and the loop repeats until the lookup returns an empty string.
                ConfigStr = tr.GetExegesisByFlag("<!--!", "-->", s.ToString());
                if (ConfigStr.Length > 0)
                    s = s.Replace(ConfigStr + "-->", "");
            }
            while (ConfigStr.Length > 0);
            return s;
        }
        /// <summary>
        /// 使标签内容生效，在此函数内的标签的替换支持所有的替换函数
        /// </summary>
        /// <param name="s">HTML内容</param>
        /// <returns></returns>
        private System.Text.StringBuilder InStar(System.Text.StringBuilder s)
        {
            TemplateReplace tr = new TemplateReplace(LanguageID);
            string ConfigStr = string.Empty;
            string ConfigStr1 = string.Empty;
            int IC = 0;
            int IC1 = 0;
            //注释替换（注释一定要在这什么位置，放在位置不对的话后果无法预料……）
            do
            {
                // IC is passed as an increasing index so each pass looks at a later comment, and a
                // pass that finds nothing ends the loop; lowercasing lets marker lookups such as
                // "<!--!beginblock newslist" match however the template wrote them.
                ConfigStr = tr.GetStringByFlag("<!--", "-->", s.ToString(), IC);
                if (ConfigStr.Length > 0)
                    s = s.Replace(ConfigStr, ConfigStr.ToLower());
                IC = IC + 1;
            }
            while (ConfigStr.Length > 0);
            do
            {
                // The same for {{...}} tokens, so "{{PageTitle}}" becomes "{{pagetitle}}"; Replace
                // lowercases every copy of that exact token text at once.
                ConfigStr1 = tr.GetStringByFlag("{{", "}}", s.ToString(), IC1);
                if (ConfigStr1.Length > 0)
                    s = s.Replace(ConfigStr1, ConfigStr1.ToLower());
                IC1 = IC1 + 1;
            }
            while (ConfigStr1.Length > 0);
            return s;
        }

        /// <summary>
        /// SQL字符串值转义
        /// </summary>
        /// <param name="value">原值</param>
        /// <returns></returns>
        private static string SqlText(string value)
        {
            // Doubles single quotes for use inside quoted SQL literals, so it's becomes it''s;
            // null stays null, which string concatenation then treats as empty text.
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
