/*
 * Plain data carriers for the site's records: adverts, home content, single pages, news, guestbook
 * and feedback, links, members, Q&A, QQ service entries, menus, templates, admin users and
 * downloads. Each struct holds only auto-properties and has no logic. Because they are structs,
 * assigning or passing one copies it. That is why the data-access interfaces take many of them by
 * ref, so a callee's changes reach the caller's variable. A default instance has zero numbers,
 * false flags and null strings.
 */
using System;

namespace Comman
{
    /// <summary>
    /// 广告实体
    /// </summary>
    public struct AdvManage
    {
        /// <summary>
        /// Record key; it stays 0 in a freshly made instance until it is set.
        /// </summary>
        public int ID { get; set; }
        public string Title { get; set; }
        public string AdvPic { get; set; }
        public string AdvUrl { get; set; }
        /// <summary>
        /// Placement flags. Nothing here stops several of them being true at once, so any choice
        /// between them is left to the code that reads them.
        /// </summary>
        public bool IsTop { get; set; }
        public bool IsLeft { get; set; }
        public bool IsRight { get; set; }
        public bool IsFloat { get; set; }
        public bool IsPop { get; set; }
        /// <summary>
        /// Default false. The same flag name recurs on most entities below.
        /// </summary>
        public bool IsHidden { get; set; }
    }

    /// <summary>
    /// 首页内容实体
    /// </summary>
    public struct HomeManage
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
    }

    /// <summary>
    /// 单页信息实体
    /// </summary>
    public struct InfoDA
    {
        /// <summary>
        /// There is no ID property; CateID is the only key this struct carries.
        /// </summary>
        public int CateID { get; set; }
        public string Content { get; set; }
    }

    /// <summary>
    /// 新闻列表实体
    /// </summary>
    public struct InfoListDA
    {
        public int ID { get; set; }
        /// <summary>
        /// Category key. CommanDA's list and info reads take a cateID of this kind as their filter.
        /// </summary>
        public int CateID { get; set; }
        public string Title { get; set; }
        public string KeyWord { get; set; }
        public string Author { get; set; }
        public string Source { get; set; }
        public string PicURL { get; set; }
        public bool IsTop { get; set; }
        public bool IsGood { get; set; }
        public bool IsHidden { get; set; }
        /// <summary>
        /// Pairs with PicURL above. The flag and the URL are set independently, so one can be set
        /// without the other.
        /// </summary>
        public bool IsPic { get; set; }
        public string Content { get; set; }
    }

    /// <summary>
    /// 留言与反馈实体
    /// </summary>
    public struct LeaveWordDA
    {
        public int ID { get; set; }
        public int CateID { get; set; }
        public string Title { get; set; }
        public string Author { get; set; }
        public string Email { get; set; }
        public string QQ { get; set; }
        public string MSN { get; set; }
        public string HomePage { get; set; }
        public string IP { get; set; }
        public string Face { get; set; }
        public string Source { get; set; }
        public string Heart { get; set; }
        public string Sex { get; set; }
        public string Company { get; set; }
        public string Address { get; set; }
        public string Fax { get; set; }
        public string Tel { get; set; }
        public string Content { get; set; }
        /// <summary>
        /// Held as a string, not a DateTime, so any format check or parsing is left to the code
        /// that fills or reads it.
        /// </summary>
        public string AddDate { get; set; }
        public string Reply { get; set; }
    }

    /// <summary>
    /// 友情链接实体
    /// </summary>
    public struct LinkListDA
    {
        public int ID { get; set; }
        public int CateID { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
        public string PicUrl { get; set; }
        public bool IsGood { get; set; }
        public bool IsHidden { get; set; }
        public bool IsTop { get; set; }
        /// <summary>
        /// Plain int sort position. IContents.update_ListOrder takes an OrderID of this kind
        /// together with the category and the top flag.
        /// </summary>
        public int OrderID { get; set; }
        public int TypeID { get; set; }
        public string Content { get; set; }
    }

    /// <summary>
    /// 会员实体
    /// </summary>
    public struct Member
    {
        public int ID { get; set; }
        public string UserName { get; set; }
        public string Pass { get; set; }
        public string RealName { get; set; }
        /// <summary>
        /// An int here, while LeaveWordDA.Sex is a string, so the two cannot be copied across
        /// without converting.
        /// </summary>
        public int Sex { get; set; }
        public string Nation { get; set; }
        public string Province { get; set; }
        public string City { get; set; }
        public string Address { get; set; }
        public string Code { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// IMemberDA has a separate update_T_Member_Appearance, so this flag can be changed without
        /// a full member update.
        /// </summary>
        public bool Appearance { get; set; }
    }

    /// <summary>
    /// 问答实体
    /// </summary>
    public struct QA
    {
        public int ID { get; set; }
        public int CateID { get; set; }
        public string Question { get; set; }
        public string Answer { get; set; }
        public bool IsTop { get; set; }
        public bool IsHidden { get; set; }
    }

    /// <summary>
    /// QQ在线客服实体
    /// </summary>
    public struct QQOnline
    {
        public int ID { get; set; }
        public string QQ { get; set; }
        public string WebName { get; set; }
        public string Message { get; set; }
        public bool IsHidden { get; set; }
        /// <summary>
        /// A number rather than a file path, unlike the picture fields on the other entities.
        /// </summary>
        public int Pic { get; set; }
    }

    /// <summary>
    /// 网站栏目实体
    /// </summary>
    public struct SysMenuDA
    {
        public int ID { get; set; }
        public string Code { get; set; }
        public string MenuTitle { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Numeric page type; IUIDA.get_T_SysPageType_Template maps a value of this kind to a
        /// string.
        /// </summary>
        public int PageType { get; set; }
        public bool IsOut { get; set; }
        public bool Isin { get; set; }
        /// <summary>
        /// InURL is an int while OutURL is a string; IsOut and Isin above are separate flags, and
        /// nothing here ties them to these two values.
        /// </summary>
        public int InURL { get; set; }
        public string OutURL { get; set; }
        public bool IsEncrypt { get; set; }
        public string OpenType { get; set; }
        public bool IsHidden { get; set; }
        public bool IsShowHome { get; set; }
        /// <summary>
        /// Language key; the IUIDA menu and template reads are all filtered by a LanguageID.
        /// </summary>
        public int LanguageID { get; set; }
        public int MenuType { get; set; }
    }

    /// <summary>
    /// 模板实体
    /// </summary>
    public struct Template
    {
        public int ID { get; set; }
        public string TemplateName { get; set; }
        /// <summary>
        /// A string here, matching the string TypeId that the template listing reads take, while
        /// TemplateType.FatherClassId is an int.
        /// </summary>
        public string TypeId { get; set; }
        public string Address { get; set; }
        public string Explain { get; set; }
        public string Image { get; set; }
        public string Preview { get; set; }
        /// <summary>
        /// One bool per language, where configDA holds TemplateCN, TemplateEN and TemplateFN as
        /// strings.
        /// </summary>
        public bool TemplateCN { get; set; }
        public bool TemplateEN { get; set; }
        public bool TemplateFN { get; set; }
    }

    /// <summary>
    /// 模板类别实体
    /// </summary>
    public struct TemplateType
    {
        /// <summary>
        /// The only member. ITemplateTypeDA.Get_T_TemplateType takes this struct by ref as its
        /// lookup argument.
        /// </summary>
        public int FatherClassId { get; set; }
    }

    /// <summary>
    /// 管理员实体
    /// </summary>
    public struct UserDA
    {
        public int ID { get; set; }
        public string UserID { get; set; }
        public string UserName { get; set; }
        public string PassWord { get; set; }
        public int RoleID { get; set; }
        public string RoleTitle { get; set; }
        /// <summary>
        /// Power and MenuPower are free-form strings; their format is set by whatever writes them.
        /// </summary>
        public string Power { get; set; }
        public string MenuPower { get; set; }
        public bool IsLock { get; set; }
        public bool IsDelete { get; set; }
        /// <summary>
        /// A DateTime's default is DateTime.MinValue, so an instance never filled from a login
        /// carries that value.
        /// </summary>
        public DateTime LatestLoginTime { get; set; }
        public string LatestLoginIP { get; set; }
    }

    /// <summary>
    /// eootv代码实体
    /// </summary>
    public struct eootvDA
    {
        public int Style { get; set; }
        public string Fcode { get; set; }
        public string Icode { get; set; }
        public bool IsHidden { get; set; }
    }

    /// <summary>
    /// 下载实体
    /// </summary>
    public struct loadListDA
    {
        public int ID { get; set; }
        public int CateID { get; set; }
        public string Title { get; set; }
        public string PicUrl { get; set; }
        public string LoadUrl { get; set; }
        public bool IsTop { get; set; }
        public bool IsGood { get; set; }
        public bool IsHidden { get; set; }
        public string Parameter { get; set; }
        public string Discription { get; set; }
        /// <summary>
        /// Int score, stored beside the text fields Os, Viesion and Filesize, which are left as
        /// strings.
        /// </summary>
        public int Score { get; set; }
        public string Os { get; set; }
        public string Viesion { get; set; }
        public string Filesize { get; set; }
    }
    /// <summary>
    /// 模块代码: each equals the AdminRight of the same module.
    /// </summary>
    public enum ModuleCodeList
    {
        /// <summary>
        /// The enum member takes the numeric value of the AdminRight constant, so casting between
        /// the two types keeps the number.
        /// </summary>
        AdvManage = AdminRight.AdvManage
    }
}
