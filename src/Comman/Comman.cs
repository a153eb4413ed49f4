/*
 * Holds plain value records for products, roles, picture-library entries and system configuration,
 * plus two enums of fixed integer codes. Each struct keeps private fields behind get/set
 * properties that store and return the value unchanged, with no validation, conversion or side
 * effects. Nothing here has methods or shared state, so callers fill a record property by property
 * and read it back in any order. Because the records are structs, each assignment or by-value
 * argument copies every field, so changing a copy leaves the original untouched.
 */
using System;
using System.Web;

using System.Web.UI.WebControls;
namespace Comman
{
    /// <summary>
    /// 产品实体类
    /// </summary>
    public struct ProductDA
    {
        /// <summary>
        /// Backing fields for the product record. There is no constructor, so default(ProductDA) or
        /// new ProductDA() starts with every int and decimal at 0, every string null and every bool
        /// false; callers must treat ID 0 and null text as "not set".
        /// </summary>
        int id;
        int cateID;
        string title;
        string partNumber;
        string unit;
        /// <summary>
        /// Decimal keeps base-10 digits exactly, so a value such as 19.99 is stored without binary
        /// rounding; the setter adds no rounding, and zero or negative prices are accepted.
        /// </summary>
        decimal price;
        /// <summary>
        /// Any int is accepted here, including zero and negative counts; nothing caps or checks the
        /// quantity.
        /// </summary>
        int quanlity;
        /// <summary>
        /// spicUrl and picUrl are two independent strings; setting one never fills or changes the
        /// other.
        /// </summary>
        string spicUrl;
        string picUrl;
        string description;
        string parameter;
        /// <summary>
        /// An unset DateTime field holds DateTime.MinValue (year 1), not the current time, so a
        /// record that was never given a date still reads back a value.
        /// </summary>
        DateTime addDate;
        /// <summary>
        /// Plain counter with no overflow check; incrementing past int.MaxValue wraps to
        /// int.MinValue in an unchecked context.
        /// </summary>
        int viewNum;
        /// <summary>
        /// The five bool flags below are independent of each other and all start false; the struct
        /// enforces no combination among them.
        /// </summary>
        bool isGood;
        bool isHidden;
        bool isTop;
        int orderID;
        bool isBuy;

        /// <summary>
        /// Pass-through for id. On a List&lt;ProductDA&gt;, list[i].ID = 5 does not compile
        /// (CS1612) because the indexer returns a copy; assign to a local, change it and store it
        /// back, or use an array element, which is a variable.
        /// </summary>
        public int ID
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }

        public int CateID
        {
            get
            {
                return cateID;
            }

            set
            {
                cateID = value;
            }
        }

        public string Title
        {
            get
            {
                return title;
            }

            set
            {
                title = value;
            }
        }

        public string PartNumber
        {
            get
            {
                return partNumber;
            }

            set
            {
                partNumber = value;
            }
        }

        public string Unit
        {
            get
            {
                return unit;
            }

            set
            {
                unit = value;
            }
        }

        /// <summary>
        /// The setter stores the decimal exactly as given; any formatting or currency rules must
        /// come from the caller.
        /// </summary>
        public decimal Price
        {
            get
            {
                return price;
            }

            set
            {
                price = value;
            }
        }

        /// <summary>
        /// Property name keeps the field's spelling, so code that maps columns or form keys by
        /// property name must use Quanlity exactly.
        /// </summary>
        public int Quanlity
        {
            get
            {
                return quanlity;
            }

            set
            {
                quanlity = value;
            }
        }

        public string SpicUrl
        {
            get
            {
                return spicUrl;
            }

            set
            {
                spicUrl = value;
            }
        }

        public string PicUrl
        {
            get
            {
                return picUrl;
            }

            set
            {
                picUrl = value;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }

            set
            {
                description = value;
            }
        }

        public string Parameter
        {
            get
            {
                return parameter;
            }

            set
            {
                parameter = value;
            }
        }

        /// <summary>
        /// Returns DateTime.MinValue when the record was never given a date.
        /// </summary>
        public DateTime AddDate
        {
            get
            {
                return addDate;
            }

            set
            {
                addDate = value;
            }
        }

        /// <summary>
        /// p.ViewNum++ on a local copy reads the getter, adds one and calls the setter, so the
        /// change stays in that copy until it is written back.
        /// </summary>
        public int ViewNum
        {
            get
            {
                return viewNum;
            }

            set
            {
                viewNum = value;
            }
        }

        public bool IsGood
        {
            get
            {
                return isGood;
            }

            set
            {
                isGood = value;
            }
        }

        public bool IsHidden
        {
            get
            {
                return isHidden;
            }

            set
            {
                isHidden = value;
            }
        }

        public bool IsTop
        {
            get
            {
                return isTop;
            }

            set
            {
                isTop = value;
            }
        }

        public int OrderID
        {
            get
            {
                return orderID;
            }

            set
            {
                orderID = value;
            }
        }

        /// <summary>
        /// Same pass-through pattern as the other flags; the value defaults to false.
        /// </summary>
        public bool IsBuy
        {
            get
            {
                return isBuy;
            }

            set
            {
                isBuy = value;
            }
        }
    }
    /// <summary>
    /// 角色实体类
    /// </summary>
    public struct RoleDA
    {
        /// <summary>
        /// Backing fields for the role record; an unset role has null title and permission strings,
        /// both flags false and ID 0.
        /// </summary>
        string roleTitle;
        /// <summary>
        /// power and menuPower are kept as raw strings; the struct neither parses them nor checks
        /// them against AdminRight codes.
        /// </summary>
        string power;
        string menuPower;
        /// <summary>
        /// isLock and isDelete are separate flags, so a record can have both true or both false;
        /// any rule tying them together lives with the caller.
        /// </summary>
        bool isLock;
        bool isDelete;
        /// <summary>
        /// Field order differs from property order, which callers never see; only the property
        /// names matter to code that reads or writes them.
        /// </summary>
        int id;

        public string RoleTitle
        {
            get
            {
                return roleTitle;
            }

            set
            {
                roleTitle = value;
            }
        }

        public string Power
        {
            get
            {
                return power;
            }

            set
            {
                power = value;
            }
        }

        public string MenuPower
        {
            get
            {
                return menuPower;
            }

            set
            {
                menuPower = value;
            }
        }

        public bool IsLock
        {
            get
            {
                return isLock;
            }

            set
            {
                isLock = value;
            }
        }

        public bool IsDelete
        {
            get
            {
                return isDelete;
            }

            set
            {
                isDelete = value;
            }
        }

        public int ID
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }
    }
    /// <summary>
    /// 图片库实体
    /// </summary>
    public struct PicListDA
    {
        /// <summary>
        /// Backing fields for the picture-library record, sharing many names with ProductDA but
        /// carrying no price, quantity, unit or buy flag.
        /// </summary>
        int id;
        int cateID;
        string title;
        /// <summary>
        /// The property for this field is SPicUrl, while ProductDA spells its counterpart SpicUrl;
        /// name-based mapping is case-sensitive in reflection, so each struct needs its own exact
        /// spelling.
        /// </summary>
        string sPicUrl;
        string picUrl;
        /// <summary>
        /// The property is Discription here but Description in ProductDA, so shared code that
        /// copies between the two by name will not match these members.
        /// </summary>
        string discription;
        int orderID;
        bool isTop;
        bool isGood;
        bool isHidden;
        string parameter;
        /// <summary>
        /// Defaults to DateTime.MinValue when unset, as in ProductDA.
        /// </summary>
        DateTime addDate;
        int viewNum;

        public int ID
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }

        public int CateID
        {
            get
            {
                return cateID;
            }

            set
            {
                cateID = value;
            }
        }

        public string Title
        {
            get
            {
                return title;
            }

            set
            {
                title = value;
            }
        }

        /// <summary>
        /// Pass-through with no check that the string is a usable path or URL; null and empty are
        /// both stored as given.
        /// </summary>
        public string SPicUrl
        {
            get
            {
                return sPicUrl;
            }

            set
            {
                sPicUrl = value;
            }
        }

        public string PicUrl
        {
            get
            {
                return picUrl;
            }

            set
            {
                picUrl = value;
            }
        }

        /// <summary>
        /// Uses the spelling of its field; see the note on the field about name-based mapping.
        /// </summary>
        public string Discription
        {
            get
            {
                return discription;
            }

            set
            {
                discription = value;
            }
        }

        public int OrderID
        {
            get
            {
                return orderID;
            }

            set
            {
                orderID = value;
            }
        }

        public bool IsTop
        {
            get
            {
                return isTop;
            }

            set
            {
                isTop = value;
            }
        }

        public bool IsGood
        {
            get
            {
                return isGood;
            }

            set
            {
                isGood = value;
            }
        }

        public bool IsHidden
        {
            get
            {
                return isHidden;
            }

            set
            {
                isHidden = value;
            }
        }

        public string Parameter
        {
            get
            {
                return parameter;
            }

            set
            {
                parameter = value;
            }
        }

        public DateTime AddDate
        {
            get
            {
                return addDate;
            }

            set
            {
                addDate = value;
            }
        }

        /// <summary>
        /// Plain int counter; nothing here increments it on reads.
        /// </summary>
        public int ViewNum
        {
            get
            {
                return viewNum;
            }

            set
            {
                viewNum = value;
            }
        }
    }
    /// <summary>
    /// 系统配置实体
    /// </summary>
    public struct configDA
    {//变量
        /// <summary>
        /// Backing fields for the configuration record. Unset strings read back as null rather than
        /// empty, so callers that concatenate or display them must handle null.
        /// </summary>
        int id;
        /// <summary>
        /// defaultLanguageID and languageIDList are stored separately; the struct does not check
        /// that the default ID appears in the list or that the list has any format.
        /// </summary>
        int defaultLanguageID;
        string languageIDList;
        bool coverState;
        /// <summary>
        /// Each text setting has up to three independent variants (no suffix, CN and FN); there is
        /// no fallback, so an unset CompanyNameCN stays null even when CompanyName is set.
        /// </summary>
        string companyName;
        string companyNameCN;
        string companyNameFN;
        string companyShortName;
        string companyShortNameCN;
        string companyShortNameFN;
        string companyAddress;
        string companyAddressCn;
        string companyAddressFn;
        string companyTel;
        string companyFax;
        string companyEmail;
        string companyHomepage;
        string companyLogo;
        string copyrightInfo;
        string copyrightInfoCN;
        string copyrightInfoFN;

        /// <summary>
        /// Property for this field is ICP in capitals; callers use that spelling.
        /// </summary>
        string iCP;
        string pageKeyWords;
        string pageKeyWordsCN;
        string pageKeyWordsFN;
        string pageDescription;
        string pageDescriptionCN;
        string pageDescriptionFN;
        /// <summary>
        /// The template group uses CN, EN and FN suffixes, while the other text groups pair an
        /// unsuffixed field with CN and FN, so name-based code must handle this group separately.
        /// </summary>
        string templateCN;
        string templateEN;
        string templateFN;
        string companyBanner;
        /// <summary>
        /// Both flags start false when the record is default-constructed.
        /// </summary>
        bool member;
        bool isShowPowerBy;
        //属性
        public int ID
        {
            // Pass-through for id; 0 is also the value of a default record.
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }

        /// <summary>
        /// Any int is accepted; the setter does not check it against the Type enum or the language
        /// list.
        /// </summary>
        public int DefaultLanguageID
        {
            get
            {
                return defaultLanguageID;
            }

            set
            {
                defaultLanguageID = value;
            }
        }

        /// <summary>
        /// Raw string with no parsing; splitting or validating the list is left to callers.
        /// </summary>
        public string LanguageIDList
        {
            get
            {
                return languageIDList;
            }

            set
            {
                languageIDList = value;
            }
        }

        public bool CoverState
        {
            get
            {
                return coverState;
            }

            set
            {
                coverState = value;
            }
        }

        /// <summary>
        /// Unsuffixed company name; CN and FN variants below are set and read on their own.
        /// </summary>
        public string CompanyName
        {
            get
            {
                return companyName;
            }

            set
            {
                companyName = value;
            }
        }

        public string CompanyNameCN
        {
            get
            {
                return companyNameCN;
            }

            set
            {
                companyNameCN = value;
            }
        }

        public string CompanyNameFN
        {
            get
            {
                return companyNameFN;
            }

            set
            {
                companyNameFN = value;
            }
        }

        public string CompanyShortName
        {
            get
            {
                return companyShortName;
            }

            set
            {
                companyShortName = value;
            }
        }

        public string CompanyShortNameCN
        {
            get
            {
                return companyShortNameCN;
            }

            set
            {
                companyShortNameCN = value;
            }
        }

        public string CompanyShortNameFN
        {
            get
            {
                return companyShortNameFN;
            }

            set
            {
                companyShortNameFN = value;
            }
        }

        public string CompanyAddress
        {
            get
            {
                return companyAddress;
            }

            set
            {
                companyAddress = value;
            }
        }

        public string CompanyAddressCn
        {
            get
            {
                return companyAddressCn;
            }

            set
            {
                companyAddressCn = value;
            }
        }

        public string CompanyAddressFn
        {
            get
            {
                return companyAddressFn;
            }

            set
            {
                companyAddressFn = value;
            }
        }

        public string CompanyTel
        {
            get
            {
                return companyTel;
            }

            set
            {
                companyTel = value;
            }
        }

        public string CompanyFax
        {
            get
            {
                return companyFax;
            }

            set
            {
                companyFax = value;
            }
        }

        public string CompanyEmail
        {
            get
            {
                return companyEmail;
            }

            set
            {
                companyEmail = value;
            }
        }

        public string CompanyHomepage
        {
            get
            {
                return companyHomepage;
            }

            set
            {
                companyHomepage = value;
            }
        }

        public string CompanyLogo
        {
            get
            {
                return companyLogo;
            }

            set
            {
                companyLogo = value;
            }
        }

        public string CopyrightInfo
        {
            get
            {
                return copyrightInfo;
            }

            set
            {
                copyrightInfo = value;
            }
        }

        public string CopyrightInfoCN
        {
            get
            {
                return copyrightInfoCN;
            }

            set
            {
                copyrightInfoCN = value;
            }
        }

        public string CopyrightInfoFN
        {
            get
            {
                return copyrightInfoFN;
            }

            set
            {
                copyrightInfoFN = value;
            }
        }

        public string ICP
        {
            get
            {
                return iCP;
            }

            set
            {
                iCP = value;
            }
        }

        public string PageKeyWords
        {
            get
            {
                return pageKeyWords;
            }

            set
            {
                pageKeyWords = value;
            }
        }

        public string PageKeyWordsCN
        {
            get
            {
                return pageKeyWordsCN;
            }

            set
            {
                pageKeyWordsCN = value;
            }
        }

        public string PageKeyWordsFN
        {
            get
            {
                return pageKeyWordsFN;
            }

            set
            {
                pageKeyWordsFN = value;
            }
        }

        public string PageDescription
        {
            get
            {
                return pageDescription;
            }

            set
            {
                pageDescription = value;
            }
        }

        public string PageDescriptionCN
        {
            get
            {
                return pageDescriptionCN;
            }

            set
            {
                pageDescriptionCN = value;
            }
        }

        public string PageDescriptionFN
        {
            get
            {
                return pageDescriptionFN;
            }

            set
            {
                pageDescriptionFN = value;
            }
        }

        public string TemplateCN
        {
            get
            {
                return templateCN;
            }

            set
            {
                templateCN = value;
            }
        }

        public string TemplateEN
        {
            get
            {
                return templateEN;
            }

            set
            {
                templateEN = value;
            }
        }

        public string TemplateFN
        {
            get
            {
                return templateFN;
            }

            set
            {
                templateFN = value;
            }
        }

        public string CompanyBanner
        {
            get
            {
                return companyBanner;
            }

            set
            {
                companyBanner = value;
            }
        }

        /// <summary>
        /// Pass-through for member, default false.
        /// </summary>
        public bool Member
        {
            get
            {
                return member;
            }

            set
            {
                member = value;
            }
        }

        /// <summary>
        /// Pass-through flag, default false.
        /// </summary>
        public bool IsShowPowerBy
        {
            get
            {
                return isShowPowerBy;
            }

            set
            {
                isShowPowerBy = value;
            }
        }
    }
    /// <summary>
    /// 管理员权限
    /// </summary>
    public enum AdminRight
    {
        /// <summary>
        /// Each code is written explicitly, so reordering the names keeps their numbers, but
        /// renumbering changes the meaning of any stored int. No member is 0, so
        /// default(AdminRight) is 0, which has no name and for which Enum.IsDefined returns false.
        /// Casting any int compiles, so (AdminRight)99 is accepted at runtime.
        /// </summary>
        ChineseManage = 1, EnglishManage = 2, SysManage = 3, RoleManage = 4, UserManage = 5, ChineseMenu = 6, ChineseHomePage = 7, ChineseMode = 8,
        /// <summary>
        /// Codes run without gaps from 1 to 32 across these lines, so a check such as value &gt;= 1
        /// &amp;&amp; value &lt;= 32 matches exactly the named members.
        /// </summary>
        EnglishMenu = 9, EnglishHomePage = 10, EnglishMode = 11, LoginManage = 12, OptManage = 13, DABK = 14, FileManage = 15, leaguer = 16,
        ICP = 17, TemplateManage = 18, BaseSetting = 19, ChineseOrder = 20, EnglishOrder = 21, QQOnline = 22, AdvManage = 23, ChineseVote = 24,
        /// <summary>
        /// FanTi is 26 here, the same number as Type.FanTi, so casting between the two enums keeps
        /// those names paired.
        /// </summary>
        EnglishVote = 25, FanTi = 26, FanTiMenu = 27, FanTiHomePage = 28, FanTiMode = 29, FanTiOrder = 30, FanTiVote = 31, eootv = 32
    }
    /// <summary>
    /// 语言类型
    /// </summary>
    public enum Type
    {
        /// <summary>
        /// Not a flags enum: the values 1, 2, 3 and 26 are separate codes, not bits. They match
        /// AdminRight ChineseManage, EnglishManage, SysManage and FanTi by number, so
        /// (AdminRight)Type.Set yields SysManage. Inside namespace Comman, an unqualified Type
        /// resolves to this enum rather than System.Type; a file that imports both System and
        /// Comman at the same level gets ambiguity error CS0104 and must qualify the name.
        /// </summary>
        Chinese = 1, English = 2, Set = 3, FanTi = 26
    }
}
