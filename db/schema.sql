-- The site's database (it was an Access file): tables, defaults and seed rows, for SQLite.
-- db/makedb.py makes the file from this script. The Jet stand-in (stubs/JetOleDb) reads the
-- declared types as Jet's: INTEGER/INT -> Int32, YESNO -> Boolean (Yes is -1, as in Jet),
-- DATE_TIME -> DateTime, CURRENCY -> Decimal (four places), TEXT -> String (Text and Memo;
-- compared case-insensitively, as Jet does). Columns are in the order the pages read them by
-- position. Admin login: admin / admin888 (PassWord = upper-case hex MD5 of "admin"+"admin888").

CREATE TABLE T_00_Info (ID INTEGER PRIMARY KEY AUTOINCREMENT, cateID INT, AddDate DATE_TIME DEFAULT (datetime('now','localtime')), Content TEXT COLLATE NOCASE);
CREATE TABLE T_10_List (ID INTEGER PRIMARY KEY AUTOINCREMENT, cateID INT, Title TEXT COLLATE NOCASE, Author TEXT COLLATE NOCASE,
  picURL TEXT COLLATE NOCASE, Source TEXT COLLATE NOCASE, Content TEXT COLLATE NOCASE, AddDate DATE_TIME DEFAULT (datetime('now','localtime')),
  ViewNum INT DEFAULT 0, IsTop YESNO DEFAULT 0, IsGood YESNO DEFAULT 0, KeyWord TEXT COLLATE NOCASE, IsHidden YESNO DEFAULT 0, IsPic YESNO DEFAULT 0);
CREATE TABLE T_20_Product (ID INTEGER PRIMARY KEY AUTOINCREMENT, cateID INT, Title TEXT COLLATE NOCASE, partNumber TEXT COLLATE NOCASE,
  unit TEXT COLLATE NOCASE, price CURRENCY DEFAULT 0, quanlity INT DEFAULT 0, spicUrl TEXT COLLATE NOCASE, picUrl TEXT COLLATE NOCASE,
  description TEXT COLLATE NOCASE, parameter TEXT COLLATE NOCASE, orderID INT DEFAULT 0, IsTop YESNO DEFAULT 0, IsGood YESNO DEFAULT 0,
  IsHidden YESNO DEFAULT 0, viewnum INT DEFAULT 0, IsBuy YESNO DEFAULT 0, AddDate DATE_TIME DEFAULT (datetime('now','localtime')));
CREATE TABLE T_25_PicList (ID INTEGER PRIMARY KEY AUTOINCREMENT, cateID INT, Title TEXT COLLATE NOCASE, spicUrl TEXT COLLATE NOCASE,
  picUrl TEXT COLLATE NOCASE, Discription TEXT COLLATE NOCASE, orderID INT DEFAULT 0, IsTop YESNO DEFAULT 0, IsGood YESNO DEFAULT 0,
  IsHidden YESNO DEFAULT 0, Parameter TEXT COLLATE NOCASE, ViewNum INT DEFAULT 0, AddDate DATE_TIME DEFAULT (datetime('now','localtime')));
CREATE TABLE T_30_Download (ID INTEGER PRIMARY KEY AUTOINCREMENT, cateID INT, Title TEXT COLLATE NOCASE, picUrl TEXT COLLATE NOCASE,
  loadUrl TEXT COLLATE NOCASE, filesize TEXT COLLATE NOCASE, Discription TEXT COLLATE NOCASE, parameter TEXT COLLATE NOCASE,
  IsTop YESNO DEFAULT 0, IsGood YESNO DEFAULT 0, IsHidden YESNO DEFAULT 0, orderID INT DEFAULT 0, viewnum INT DEFAULT 0,
  AddDate DATE_TIME DEFAULT (datetime('now','localtime')), viesion TEXT COLLATE NOCASE, score INT DEFAULT 0, os TEXT COLLATE NOCASE);
CREATE TABLE T_70_QA (ID INTEGER PRIMARY KEY AUTOINCREMENT, CateID INT, Question TEXT COLLATE NOCASE, Answer TEXT COLLATE NOCASE,
  OrderID INT DEFAULT 0, IsTop YESNO DEFAULT 0, IsHidden YESNO DEFAULT 0, AddDate DATE_TIME DEFAULT (datetime('now','localtime')));
CREATE TABLE T_80_gBook (ID INTEGER PRIMARY KEY AUTOINCREMENT, cateID INT, UserName TEXT COLLATE NOCASE, Email TEXT COLLATE NOCASE,
  QQ TEXT COLLATE NOCASE, MSN TEXT COLLATE NOCASE, HomePage TEXT COLLATE NOCASE, IP TEXT COLLATE NOCASE, Face TEXT COLLATE NOCASE,
  Title TEXT COLLATE NOCASE, Content TEXT COLLATE NOCASE, Source TEXT COLLATE NOCASE, AddDate DATE_TIME DEFAULT (datetime('now','localtime')),
  Heart TEXT COLLATE NOCASE, Sex TEXT COLLATE NOCASE, Company TEXT COLLATE NOCASE, Reply TEXT COLLATE NOCASE, Address TEXT COLLATE NOCASE,
  Fax TEXT COLLATE NOCASE, Tel TEXT COLLATE NOCASE, Hidden YESNO DEFAULT 0);
CREATE TABLE T_85_Feedback (ID INTEGER PRIMARY KEY AUTOINCREMENT, cateID INT, UserName TEXT COLLATE NOCASE, Email TEXT COLLATE NOCASE,
  QQ TEXT COLLATE NOCASE, MSN TEXT COLLATE NOCASE, HomePage TEXT COLLATE NOCASE, IP TEXT COLLATE NOCASE, Face TEXT COLLATE NOCASE,
  Title TEXT COLLATE NOCASE, Content TEXT COLLATE NOCASE, Source TEXT COLLATE NOCASE, AddDate DATE_TIME DEFAULT (datetime('now','localtime')),
  Heart TEXT COLLATE NOCASE, Sex TEXT COLLATE NOCASE, Company TEXT COLLATE NOCASE, Address TEXT COLLATE NOCASE, Fax TEXT COLLATE NOCASE,
  Tel TEXT COLLATE NOCASE);
CREATE TABLE T_90_Link (ID INTEGER PRIMARY KEY AUTOINCREMENT, cateID INT, Title TEXT COLLATE NOCASE, url TEXT COLLATE NOCASE,
  picurl TEXT COLLATE NOCASE, IsGood YESNO DEFAULT 0, IsHidden YESNO DEFAULT 0, IsTop YESNO DEFAULT 0, orderID INT DEFAULT 0,
  TypeID INT DEFAULT 0, Content TEXT COLLATE NOCASE);
CREATE TABLE T_Advertisement (ID INTEGER PRIMARY KEY AUTOINCREMENT, Title TEXT COLLATE NOCASE, AdvPic TEXT COLLATE NOCASE,
  AdvUrl TEXT COLLATE NOCASE, IsHidden YESNO DEFAULT 0, IsTop YESNO DEFAULT 0, IsLeft YESNO DEFAULT 0, IsRight YESNO DEFAULT 0,
  IsFloat YESNO DEFAULT 0, IsPop YESNO DEFAULT 0);
CREATE TABLE T_QQOnline (ID INTEGER PRIMARY KEY AUTOINCREMENT, QQ TEXT COLLATE NOCASE, WebName TEXT COLLATE NOCASE,
  Message TEXT COLLATE NOCASE, IsHidden YESNO DEFAULT 0, Pic INT DEFAULT 0);
CREATE TABLE T_eootv (id INTEGER PRIMARY KEY AUTOINCREMENT, icode TEXT COLLATE NOCASE, fcode TEXT COLLATE NOCASE, IsHidden YESNO DEFAULT 0, style INT DEFAULT 0);
CREATE TABLE T_Vote (ID INTEGER PRIMARY KEY AUTOINCREMENT, Title TEXT COLLATE NOCASE, VoteContent TEXT COLLATE NOCASE,
  IsCheck YESNO DEFAULT 0, IsHidden YESNO DEFAULT 0, LanguageID INT DEFAULT 0);
CREATE TABLE T_VoteOption (ID INTEGER PRIMARY KEY AUTOINCREMENT, CateID INT, Vote_Option TEXT COLLATE NOCASE, Vote_Num INT DEFAULT 0);
CREATE TABLE T_Member (ID INTEGER PRIMARY KEY AUTOINCREMENT, UserName TEXT COLLATE NOCASE, Pass TEXT COLLATE NOCASE, Sex INT DEFAULT 0,
  RealName TEXT COLLATE NOCASE, Nation TEXT COLLATE NOCASE, Province TEXT COLLATE NOCASE, City TEXT COLLATE NOCASE,
  Address TEXT COLLATE NOCASE, Code TEXT COLLATE NOCASE, Phone TEXT COLLATE NOCASE, Email TEXT COLLATE NOCASE, Fax TEXT COLLATE NOCASE,
  Appearance YESNO DEFAULT 0, RegDate DATE_TIME DEFAULT (datetime('now','localtime')));
CREATE TABLE T_Order (ID INTEGER PRIMARY KEY AUTOINCREMENT, OrderID TEXT COLLATE NOCASE, RealName TEXT COLLATE NOCASE,
  Address TEXT COLLATE NOCASE, Tel TEXT COLLATE NOCASE, Email TEXT COLLATE NOCASE, AllPrice CURRENCY DEFAULT 0, UserID INT,
  orderTime DATE_TIME DEFAULT (datetime('now','localtime')), Appearance INT DEFAULT 0);
CREATE TABLE T_OrderDetail (ID INTEGER PRIMARY KEY AUTOINCREMENT, OrderID INT, ProductName TEXT COLLATE NOCASE, Num INT DEFAULT 0, Price CURRENCY DEFAULT 0);
CREATE TABLE T_Config (ID INTEGER PRIMARY KEY AUTOINCREMENT, DefaultLanguageID INT DEFAULT 0, LanguageIDList TEXT COLLATE NOCASE,
  CoverState YESNO DEFAULT 0, CompanyName TEXT COLLATE NOCASE, CompanyNameCN TEXT COLLATE NOCASE, CompanyNameFN TEXT COLLATE NOCASE,
  CompanyShortName TEXT COLLATE NOCASE, CompanyShortNameCN TEXT COLLATE NOCASE, CompanyShortNameFN TEXT COLLATE NOCASE,
  CompanyAddress TEXT COLLATE NOCASE, CompanyAddressCn TEXT COLLATE NOCASE, CompanyAddressFn TEXT COLLATE NOCASE,
  CompanyTel TEXT COLLATE NOCASE, CompanyFax TEXT COLLATE NOCASE, CompanyEmail TEXT COLLATE NOCASE, CompanyHomepage TEXT COLLATE NOCASE,
  CompanyLogo TEXT COLLATE NOCASE, CompanyBanner TEXT COLLATE NOCASE, CopyrightInfo TEXT COLLATE NOCASE, CopyrightInfoCN TEXT COLLATE NOCASE,
  CopyrightInfoFN TEXT COLLATE NOCASE, ICP TEXT COLLATE NOCASE, PageKeyWords TEXT COLLATE NOCASE, PageKeyWordsCN TEXT COLLATE NOCASE,
  PageKeyWordsFN TEXT COLLATE NOCASE, PageDescription TEXT COLLATE NOCASE, PageDescriptionCN TEXT COLLATE NOCASE,
  PageDescriptionFN TEXT COLLATE NOCASE, TemplateCN TEXT COLLATE NOCASE, TemplateEN TEXT COLLATE NOCASE, TemplateFN TEXT COLLATE NOCASE,
  Member YESNO DEFAULT 0, IsShowPowerBy YESNO DEFAULT 0);
CREATE TABLE T_Template (ID INTEGER PRIMARY KEY AUTOINCREMENT, TemplateName TEXT COLLATE NOCASE, TypeId TEXT COLLATE NOCASE,
  Address TEXT COLLATE NOCASE, Explain TEXT COLLATE NOCASE, Image TEXT COLLATE NOCASE, Preview TEXT COLLATE NOCASE,
  TemplateCN YESNO DEFAULT 0, TemplateEN YESNO DEFAULT 0, TemplateFN YESNO DEFAULT 0);
CREATE TABLE T_TemplateType (ID INTEGER PRIMARY KEY AUTOINCREMENT, TypeName TEXT COLLATE NOCASE, FatherClassId INT DEFAULT 0);
CREATE TABLE T_Home (ID INTEGER PRIMARY KEY AUTOINCREMENT, CateID INT, LanguageID INT, Title TEXT COLLATE NOCASE, Content TEXT COLLATE NOCASE, TemplateID INT);
CREATE TABLE T_SysMenu (ID INTEGER PRIMARY KEY AUTOINCREMENT, Code TEXT COLLATE NOCASE, MenuTitle TEXT COLLATE NOCASE,
  Description TEXT COLLATE NOCASE, PageType INT, IsOut YESNO DEFAULT 0, OutURL TEXT COLLATE NOCASE, OpenType TEXT COLLATE NOCASE,
  IsHidden YESNO DEFAULT 0, IsShowHome YESNO DEFAULT 0, IsDelete YESNO DEFAULT 0, LanguageID INT DEFAULT 0, IsEncrypt YESNO DEFAULT 0,
  MenuType INT DEFAULT 1, Isin YESNO DEFAULT 0, inURL INT DEFAULT 0);
CREATE TABLE T_SysPageType (ID INTEGER PRIMARY KEY AUTOINCREMENT, TableName TEXT COLLATE NOCASE, PageTypeTitle TEXT COLLATE NOCASE,
  Description TEXT COLLATE NOCASE, PageUrl TEXT COLLATE NOCASE, adminPage TEXT COLLATE NOCASE, IsHidden YESNO DEFAULT 0);
CREATE TABLE T_SysMenuType (ID INTEGER PRIMARY KEY AUTOINCREMENT, MenuTypeTitle TEXT COLLATE NOCASE);
CREATE TABLE T_AdminUser (ID INTEGER PRIMARY KEY AUTOINCREMENT, UserID TEXT COLLATE NOCASE, PassWord TEXT COLLATE NOCASE,
  UserName TEXT COLLATE NOCASE, loginTimes INT DEFAULT 0, LatestLoginTime DATE_TIME DEFAULT (datetime('now','localtime')),
  LatestLoginIP TEXT COLLATE NOCASE, RoleID INT DEFAULT 0, Power TEXT COLLATE NOCASE, MenuPower TEXT COLLATE NOCASE,
  IsLock YESNO DEFAULT 0, IsDelete YESNO DEFAULT 0);
CREATE TABLE T_AdminRole (ID INTEGER PRIMARY KEY AUTOINCREMENT, RoleTitle TEXT COLLATE NOCASE, Power TEXT COLLATE NOCASE,
  MenuPower TEXT COLLATE NOCASE, IsLock YESNO DEFAULT 0, IsDelete YESNO DEFAULT 0);
CREATE TABLE T_AdminMenu (ID INTEGER PRIMARY KEY AUTOINCREMENT, Code TEXT COLLATE NOCASE, MenuTitle TEXT COLLATE NOCASE,
  URL TEXT COLLATE NOCASE, IsHidden YESNO DEFAULT 0, OrderID INT DEFAULT 0);
CREATE TABLE T_AdminLogInfo (ID INTEGER PRIMARY KEY AUTOINCREMENT, LoginTime DATE_TIME DEFAULT (datetime('now','localtime')),
  UserID TEXT COLLATE NOCASE, AdminID INT, Valid YESNO DEFAULT 0, IP TEXT COLLATE NOCASE, Reason TEXT COLLATE NOCASE);
CREATE TABLE T_AdminOpt (ID INTEGER PRIMARY KEY AUTOINCREMENT, OptTime DATE_TIME DEFAULT (datetime('now','localtime')),
  OptDes TEXT COLLATE NOCASE, OptUID INT);

-- Seed rows. Yes = -1.
INSERT INTO T_Config (ID, DefaultLanguageID, LanguageIDList, CoverState, CompanyName, CompanyNameCN, CompanyNameFN,
  CompanyShortName, CompanyShortNameCN, CompanyShortNameFN, CompanyAddress, CompanyAddressCn, CompanyAddressFn, CompanyTel,
  CompanyFax, CompanyEmail, CompanyHomepage, CompanyLogo, CompanyBanner, CopyrightInfo, CopyrightInfoCN, CopyrightInfoFN, ICP,
  PageKeyWords, PageKeyWordsCN, PageKeyWordsFN, PageDescription, PageDescriptionCN, PageDescriptionFN, TemplateCN, TemplateEN,
  TemplateFN, Member, IsShowPowerBy)
VALUES (1, 0, '0,1,25,', 0, 'Example Company Ltd.', '示例有限公司', '示例有限公司', 'Example', '示例', '示例',
  'No. 1 Example Road', '示例路1号', '示例路1號', '010-12345678', '010-12345679', 'info@example.com', 'http://www.example.com', '', '',
  'Copyright Example Company Ltd.', '版权所有 示例有限公司', '版權所有 示例有限公司', '', 'example', '示例', '示例',
  'Example company site', '示例公司网站', '示例公司網站', 'default', 'default', 'default', 0, -1);

INSERT INTO T_AdminRole (ID, RoleTitle, Power, MenuPower) VALUES
  (1, '超级管理员', '1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23,24,25,26,27,28,29,30,31,32,',
   '1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23,24,25,26,27,');
INSERT INTO T_AdminUser (ID, UserID, PassWord, UserName, RoleID, Power, MenuPower) VALUES
  (1, 'admin', 'C4F1F2B04CBF1D444F1E5BF6A3604358', '管理员', 1,
   '1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23,24,25,26,27,28,29,30,31,32,',
   '1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23,24,25,26,27,');

-- IDs are Comman.AdminRight; URLs relative to Admin/. Rights without a page are hidden.
INSERT INTO T_AdminMenu (ID, Code, MenuTitle, URL, IsHidden) VALUES
  (1, '0001', '中文版管理', 'MenuManage/MenuList.aspx', 0),
  (6, '00010001', '栏目管理', 'MenuManage/MenuList.aspx', 0),
  (7, '00010002', '首页管理', 'HomeManage/Homelist.aspx', 0),
  (8, '00010003', '中文模式', '', -1),
  (20, '00010004', '订单管理', 'order/orderList.aspx', 0),
  (24, '00010005', '投票管理', '', -1),
  (2, '0002', 'English', 'MenuManage/MenuList.aspx', 0),
  (9, '00020001', 'Menus', 'MenuManage/MenuList.aspx', 0),
  (10, '00020002', 'Home page', 'HomeManage/Homelist.aspx', 0),
  (11, '00020003', 'English mode', '', -1),
  (21, '00020004', 'Orders', 'order/orderList.aspx', 0),
  (25, '00020005', 'Votes', '', -1),
  (3, '0003', '系统管理', 'BaseSetting.aspx', 0),
  (4, '00030001', '角色管理', 'UserManage/RolesList.aspx', 0),
  (5, '00030002', '管理员管理', 'UserManage/UserList.aspx', 0),
  (12, '00030003', '登录日志', 'AdminLog/AdminLog.aspx', 0),
  (13, '00030004', '操作日志', 'AdminLog/AdminOpt.aspx', 0),
  (14, '00030005', '数据库备份', 'backup/DAManage.aspx', 0),
  (16, '00030006', '会员管理', '../Member/userlist.aspx', 0),
  (17, '00030007', 'ICP备案', 'ICP.aspx', 0),
  (18, '00030008', '模板管理', 'TemplateManage/TemplateList.aspx?TypeId=0', 0),
  (19, '00030009', '基本设置', 'BaseSetting.aspx', 0),
  (22, '00030010', 'QQ在线客服', 'QQOnline/QQOnlineList.aspx', 0),
  (23, '00030011', '广告管理', 'AdvManage/AdvList.aspx', 0),
  (32, '00030012', 'eootv代码', 'eootv/eootv.aspx', 0),
  (15, '0004', '资源管理器', '../UploadFile/main.htm', 0),
  (26, '0005', '繁體版管理', 'MenuManage/MenuList.aspx', 0),
  (27, '00050001', '欄目管理', 'MenuManage/MenuList.aspx', 0),
  (28, '00050002', '首頁管理', 'HomeManage/Homelist.aspx', 0),
  (29, '00050003', '繁體模式', '', -1),
  (30, '00050004', '訂單管理', 'order/orderList.aspx', 0),
  (31, '00050005', '投票管理', '', -1);

-- Page types: ID = the code the pages use; internal (95) and external (99) links must come last.
INSERT INTO T_SysPageType (ID, TableName, PageTypeTitle, Description, PageUrl, adminPage) VALUES
  (0, 'T_00_Info', '单页', '一页介绍文字', 'Info.aspx', 'PageType/Info.aspx'),
  (10, 'T_10_List', '新闻', '文章列表', 'List.aspx', 'PageType/ListInfo.aspx'),
  (20, 'T_20_Product', '产品', '产品列表', 'ProductList.aspx', 'PageType/productList.aspx'),
  (25, 'T_25_PicList', '图片', '图片列表', 'PicList.aspx', 'PageType/PicList.aspx'),
  (30, 'T_30_Download', '下载', '下载列表', 'Download.aspx', 'PageType/loadlist.aspx'),
  (70, 'T_70_QA', '问答', '常见问题', 'QA.aspx', 'PageType/QA.aspx'),
  (80, 'T_80_gBook', '留言', '留言板', 'gBook.aspx', 'PageType/leaveWordList.aspx'),
  (85, 'T_85_Feedback', '反馈', '反馈表单', 'Feedback.aspx', 'PageType/Feedback.aspx'),
  (90, 'T_90_Link', '链接', '友情链接', 'LinkList.aspx', 'PageType/LinkList.aspx'),
  (95, '', '内部栏目', '链接到本站栏目', '', ''),
  (99, '', '外部链接', '链接到其他网址', '', '');
INSERT INTO T_SysMenuType (ID, MenuTypeTitle) VALUES (1, '主菜单'), (2, '底部菜单');

INSERT INTO T_Template (ID, TemplateName, TypeId, Address, Explain, Image, Preview, TemplateCN, TemplateEN, TemplateFN)
  VALUES (1, '默认模板', ',1,', 'default', '', '../../Template/default/small_img.jpg', '../../Template/default/demo.htm', -1, -1, -1);
INSERT INTO T_TemplateType (ID, TypeName, FatherClassId) VALUES (1, '企业', 0);
INSERT INTO T_Home (CateID, LanguageID, Title, Content, TemplateID) VALUES
  (1, 0, '公司简介', '欢迎访问示例有限公司。', 1), (2, 0, '联系我们', '电话：010-12345678', 1), (3, 0, '服务', '专业服务。', 1), (4, 0, '公告', '网站开通。', 1),
  (1, 1, 'About us', 'Welcome to Example Company Ltd.', 1), (2, 1, 'Contact', 'Tel: 010-12345678', 1), (3, 1, 'Services', 'Professional services.', 1), (4, 1, 'Notice', 'The site is open.', 1),
  (1, 25, '公司簡介', '歡迎訪問示例有限公司。', 1), (2, 25, '聯繫我們', '電話：010-12345678', 1), (3, 25, '服務', '專業服務。', 1), (4, 25, '公告', '網站開通。', 1);

-- Site columns: CN (LanguageID 0) 1-9, EN (1) 10-18, FN (25) 19-27; one of each page type.
INSERT INTO T_SysMenu (ID, Code, MenuTitle, Description, PageType, OpenType, IsShowHome, LanguageID, MenuType) VALUES
  (1, '0001', '公司简介', '', 0, '_self', 0, 0, 1), (2, '0002', '新闻中心', '', 10, '_self', -1, 0, 1),
  (3, '0003', '产品展示', '', 20, '_self', -1, 0, 1), (4, '0004', '图片展示', '', 25, '_self', -1, 0, 1),
  (5, '0005', '下载中心', '', 30, '_self', 0, 0, 1), (6, '0006', '常见问题', '', 70, '_self', -1, 0, 1),
  (7, '0007', '留言板', '', 80, '_self', -1, 0, 1), (8, '0008', '在线反馈', '', 85, '_self', 0, 0, 2),
  (9, '0009', '友情链接', '', 90, '_self', -1, 0, 2),
  (10, '0001', 'About us', '', 0, '_self', 0, 1, 1), (11, '0002', 'News', '', 10, '_self', -1, 1, 1),
  (12, '0003', 'Products', '', 20, '_self', -1, 1, 1), (13, '0004', 'Pictures', '', 25, '_self', -1, 1, 1),
  (14, '0005', 'Downloads', '', 30, '_self', 0, 1, 1), (15, '0006', 'FAQ', '', 70, '_self', -1, 1, 1),
  (16, '0007', 'Guestbook', '', 80, '_self', -1, 1, 1), (17, '0008', 'Feedback', '', 85, '_self', 0, 1, 2),
  (18, '0009', 'Links', '', 90, '_self', -1, 1, 2),
  (19, '0001', '公司簡介', '', 0, '_self', 0, 25, 1), (20, '0002', '新聞中心', '', 10, '_self', -1, 25, 1),
  (21, '0003', '產品展示', '', 20, '_self', -1, 25, 1), (22, '0004', '圖片展示', '', 25, '_self', -1, 25, 1),
  (23, '0005', '下載中心', '', 30, '_self', 0, 25, 1), (24, '0006', '常見問題', '', 70, '_self', -1, 25, 1),
  (25, '0007', '留言板', '', 80, '_self', -1, 25, 1), (26, '0008', '在線反饋', '', 85, '_self', 0, 25, 2),
  (27, '0009', '友情鏈接', '', 90, '_self', -1, 25, 2);

INSERT INTO T_00_Info (cateID, Content) VALUES
  (1, '<p>示例有限公司成立于2008年，专注于企业网站建设。</p>'), (10, '<p>Example Company Ltd. was founded in 2008.</p>'),
  (19, '<p>示例有限公司成立於2008年，專注於企業網站建設。</p>');
INSERT INTO T_10_List (cateID, Title, Author, picURL, Source, Content, KeyWord) VALUES
  (2, '公司网站开通', '管理员', '', '本站', '<p>公司网站正式开通。</p>', '网站'),
  (2, '新产品发布', '管理员', '', '本站', '<p>我们发布了新产品。</p>', '产品'),
  (11, 'Our web site is open', 'admin', '', 'Example', '<p>Our new web site is open.</p>', 'site'),
  (11, 'New product released', 'admin', '', 'Example', '<p>We released a new product.</p>', 'product'),
  (20, '公司網站開通', '管理員', '', '本站', '<p>公司網站正式開通。</p>', '網站'),
  (20, '新產品發佈', '管理員', '', '本站', '<p>我們發佈了新產品。</p>', '產品');
INSERT INTO T_20_Product (cateID, Title, partNumber, unit, price, quanlity, spicUrl, picUrl, description, parameter, orderID, IsBuy) VALUES
  (3, '示例产品一', 'P-001', '台', 100, 50, '', '', '示例产品', '<p>规格：标准</p>', 0, -1),
  (3, '示例产品二', 'P-002', '台', 250.5, 20, '', '', '示例产品', '<p>规格：加强</p>', 1, -1),
  (12, 'Sample product one', 'P-001', 'set', 100, 50, '', '', 'A sample product', '<p>Standard</p>', 0, -1),
  (12, 'Sample product two', 'P-002', 'set', 250.5, 20, '', '', 'A sample product', '<p>Advanced</p>', 1, -1),
  (21, '示例產品一', 'P-001', '台', 100, 50, '', '', '示例產品', '<p>規格：標準</p>', 0, -1),
  (21, '示例產品二', 'P-002', '台', 250.5, 20, '', '', '示例產品', '<p>規格：加強</p>', 1, -1);
INSERT INTO T_25_PicList (cateID, Title, spicUrl, picUrl, Discription, orderID, Parameter) VALUES
  (4, '公司大楼', '../Template/default/small_img.jpg', '../Template/default/small_img.jpg', '公司办公大楼', 0, ''), (13, 'Our office', '../Template/default/small_img.jpg', '../Template/default/small_img.jpg', 'The office building', 0, ''),
  (22, '公司大樓', '../Template/default/small_img.jpg', '../Template/default/small_img.jpg', '公司辦公大樓', 0, '');
INSERT INTO T_30_Download (cateID, Title, picUrl, loadUrl, filesize, Discription, parameter, orderID, viesion, score, os) VALUES
  (5, '产品说明书', '', '../Template/default/small_img.jpg', '1KB', '产品说明书', '', 0, '1.0', 5, 'Windows'),
  (14, 'Product manual', '', '../Template/default/small_img.jpg', '1KB', 'The product manual', '', 0, '1.0', 5, 'Windows'),
  (23, '產品說明書', '', '../Template/default/small_img.jpg', '1KB', '產品說明書', '', 0, '1.0', 5, 'Windows');
INSERT INTO T_70_QA (CateID, Question, Answer, OrderID) VALUES
  (6, '如何订购产品？', '在产品页面加入购物车后提交订单。', 0), (15, 'How do I order?', 'Add products to the bag and send the order.', 0),
  (24, '如何訂購產品？', '在產品頁面加入購物車後提交訂單。', 0);
INSERT INTO T_80_gBook (cateID, UserName, Email, Title, Content, Reply, Sex) VALUES
  (7, '访客', 'guest@example.com', '你好', '网站很好。', '谢谢！', '男'),
  (16, 'Guest', 'guest@example.com', 'Hello', 'Nice site.', 'Thank you!', 'Male'),
  (25, '訪客', 'guest@example.com', '你好', '網站很好。', '謝謝！', '男');
INSERT INTO T_90_Link (cateID, Title, url, picurl, orderID, TypeID, Content) VALUES
  (9, '示例网站', 'http://www.example.com', '', 0, 0, ''), (9, '示例组织', 'http://www.example.org', '', 1, 0, ''),
  (18, 'Example site', 'http://www.example.com', '', 0, 0, ''), (18, 'Example organisation', 'http://www.example.org', '', 1, 0, ''),
  (27, '示例網站', 'http://www.example.com', '', 0, 0, ''), (27, '示例組織', 'http://www.example.org', '', 1, 0, '');
INSERT INTO T_Vote (ID, Title, VoteContent, IsCheck, LanguageID) VALUES
  (1, '您对本站的评价', '您对本站的评价', 0, 0), (2, 'How do you like this site?', 'How do you like this site?', 0, 1),
  (3, '您對本站的評價', '您對本站的評價', 0, 25);
INSERT INTO T_VoteOption (CateID, Vote_Option) VALUES (1, '很好'), (1, '一般'), (2, 'Good'), (2, 'So-so'), (3, '很好'), (3, '一般');
