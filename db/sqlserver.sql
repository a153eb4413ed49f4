-- The site's database for SQL Server (Web.config WebDAL = SQLDAL): the tables of db/schema.sql with
-- the same columns in the same order, the stored procedures SQLDAL calls (each doing what the
-- AccessDAL method of the same name does) and the same seed rows. SQL Server 2008 or later.
-- Run it in an empty database, e.g. sqlcmd -S <server> -d <database> -f 65001 -i db/sqlserver.sql
-- Row counts stay on: the C# reads ExecuteNonQuery counts ("SET NOCOUNT ON" only hides side work).
-- Text parameters default to '' (AccessDAL sends a null string as ''; SqlClient leaves it out).

CREATE TABLE T_00_Info (ID int IDENTITY PRIMARY KEY, cateID int, AddDate datetime DEFAULT GETDATE(), Content ntext);
CREATE TABLE T_10_List (ID int IDENTITY PRIMARY KEY, cateID int, Title nvarchar(255), Author nvarchar(50),
  picURL nvarchar(255), Source nvarchar(50), Content ntext, AddDate datetime DEFAULT GETDATE(),
  ViewNum int DEFAULT 0, IsTop bit NOT NULL DEFAULT 0, IsGood bit NOT NULL DEFAULT 0, KeyWord nvarchar(100),
  IsHidden bit NOT NULL DEFAULT 0, IsPic bit NOT NULL DEFAULT 0);
CREATE TABLE T_20_Product (ID int IDENTITY PRIMARY KEY, cateID int, Title nvarchar(255), partNumber nvarchar(100),
  unit nvarchar(50), price money DEFAULT 0, quanlity int DEFAULT 0, spicUrl nvarchar(255), picUrl nvarchar(255),
  description ntext, parameter ntext, orderID int DEFAULT 0, IsTop bit NOT NULL DEFAULT 0, IsGood bit NOT NULL DEFAULT 0,
  IsHidden bit NOT NULL DEFAULT 0, viewnum int DEFAULT 0, IsBuy bit NOT NULL DEFAULT 0, AddDate datetime DEFAULT GETDATE());
CREATE TABLE T_25_PicList (ID int IDENTITY PRIMARY KEY, cateID int, Title nvarchar(255), spicUrl nvarchar(255),
  picUrl nvarchar(255), Discription ntext, orderID int DEFAULT 0, IsTop bit NOT NULL DEFAULT 0, IsGood bit NOT NULL DEFAULT 0,
  IsHidden bit NOT NULL DEFAULT 0, Parameter ntext, ViewNum int DEFAULT 0, AddDate datetime DEFAULT GETDATE());
CREATE TABLE T_30_Download (ID int IDENTITY PRIMARY KEY, cateID int, Title nvarchar(255), picUrl nvarchar(255),
  loadUrl nvarchar(255), filesize nvarchar(50), Discription ntext, parameter ntext,
  IsTop bit NOT NULL DEFAULT 0, IsGood bit NOT NULL DEFAULT 0, IsHidden bit NOT NULL DEFAULT 0, orderID int DEFAULT 0, viewnum int DEFAULT 0,
  AddDate datetime DEFAULT GETDATE(), viesion nvarchar(50), score int DEFAULT 0, os nvarchar(100));
CREATE TABLE T_70_QA (ID int IDENTITY PRIMARY KEY, CateID int, Question ntext, Answer ntext,
  OrderID int DEFAULT 0, IsTop bit NOT NULL DEFAULT 0, IsHidden bit NOT NULL DEFAULT 0, AddDate datetime DEFAULT GETDATE());
CREATE TABLE T_80_gBook (ID int IDENTITY PRIMARY KEY, cateID int, UserName nvarchar(50), Email nvarchar(100),
  QQ nvarchar(50), MSN nvarchar(255), HomePage nvarchar(255), IP nvarchar(50), Face nvarchar(50),
  Title nvarchar(255), Content ntext, Source nvarchar(255), AddDate datetime DEFAULT GETDATE(),
  Heart nvarchar(50), Sex nvarchar(10), Company nvarchar(255), Reply ntext, Address nvarchar(255),
  Fax nvarchar(50), Tel nvarchar(50), Hidden bit NOT NULL DEFAULT 0);
CREATE TABLE T_85_Feedback (ID int IDENTITY PRIMARY KEY, cateID int, UserName nvarchar(50), Email nvarchar(100),
  QQ nvarchar(50), MSN nvarchar(255), HomePage nvarchar(255), IP nvarchar(50), Face nvarchar(50),
  Title nvarchar(255), Content ntext, Source nvarchar(255), AddDate datetime DEFAULT GETDATE(),
  Heart nvarchar(50), Sex nvarchar(10), Company nvarchar(255), Address nvarchar(255), Fax nvarchar(50),
  Tel nvarchar(50));
CREATE TABLE T_90_Link (ID int IDENTITY PRIMARY KEY, cateID int, Title nvarchar(255), url nvarchar(255),
  picurl nvarchar(255), IsGood bit NOT NULL DEFAULT 0, IsHidden bit NOT NULL DEFAULT 0, IsTop bit NOT NULL DEFAULT 0, orderID int DEFAULT 0,
  TypeID int DEFAULT 0, Content ntext);
CREATE TABLE T_Advertisement (ID int IDENTITY PRIMARY KEY, Title nvarchar(255), AdvPic nvarchar(255),
  AdvUrl nvarchar(255), IsHidden bit NOT NULL DEFAULT 0, IsTop bit NOT NULL DEFAULT 0, IsLeft bit NOT NULL DEFAULT 0, IsRight bit NOT NULL DEFAULT 0,
  IsFloat bit NOT NULL DEFAULT 0, IsPop bit NOT NULL DEFAULT 0);
CREATE TABLE T_QQOnline (ID int IDENTITY PRIMARY KEY, QQ nvarchar(50), WebName nvarchar(50),
  Message nvarchar(255), IsHidden bit NOT NULL DEFAULT 0, Pic int DEFAULT 0);
CREATE TABLE T_eootv (id int IDENTITY PRIMARY KEY, icode ntext, fcode ntext, IsHidden bit NOT NULL DEFAULT 0, style int DEFAULT 0);
CREATE TABLE T_Vote (ID int IDENTITY PRIMARY KEY, Title nvarchar(255), VoteContent ntext,
  IsCheck bit NOT NULL DEFAULT 0, IsHidden bit NOT NULL DEFAULT 0, LanguageID int DEFAULT 0);
CREATE TABLE T_VoteOption (ID int IDENTITY PRIMARY KEY, CateID int, Vote_Option nvarchar(255), Vote_Num int DEFAULT 0);
CREATE TABLE T_Member (ID int IDENTITY PRIMARY KEY, UserName nvarchar(50), Pass nvarchar(255), Sex int DEFAULT 0,
  RealName nvarchar(50), Nation nvarchar(50), Province nvarchar(50), City nvarchar(50),
  Address nvarchar(255), Code nvarchar(50), Phone nvarchar(50), Email nvarchar(50), Fax nvarchar(50),
  Appearance bit NOT NULL DEFAULT 0, RegDate datetime DEFAULT GETDATE());
CREATE TABLE T_Order (ID int IDENTITY PRIMARY KEY, OrderID nvarchar(50), RealName nvarchar(50),
  Address nvarchar(100), Tel nvarchar(50), Email nvarchar(100), AllPrice money DEFAULT 0, UserID int,
  orderTime datetime DEFAULT GETDATE(), Appearance int DEFAULT 0);
CREATE TABLE T_OrderDetail (ID int IDENTITY PRIMARY KEY, OrderID int, ProductName nvarchar(255), Num int DEFAULT 0, Price money DEFAULT 0);
CREATE TABLE T_Config (ID int IDENTITY PRIMARY KEY, DefaultLanguageID int DEFAULT 0, LanguageIDList nvarchar(50),
  CoverState bit NOT NULL DEFAULT 0, CompanyName nvarchar(200), CompanyNameCN nvarchar(200), CompanyNameFN nvarchar(200),
  CompanyShortName nvarchar(100), CompanyShortNameCN nvarchar(100), CompanyShortNameFN nvarchar(100),
  CompanyAddress nvarchar(200), CompanyAddressCn nvarchar(200), CompanyAddressFn nvarchar(200),
  CompanyTel nvarchar(50), CompanyFax nvarchar(50), CompanyEmail nvarchar(100), CompanyHomepage nvarchar(100),
  CompanyLogo nvarchar(100), CompanyBanner nvarchar(100), CopyrightInfo nvarchar(1000), CopyrightInfoCN nvarchar(1000),
  CopyrightInfoFN nvarchar(1000), ICP nvarchar(255), PageKeyWords nvarchar(100), PageKeyWordsCN nvarchar(100),
  PageKeyWordsFN nvarchar(100), PageDescription nvarchar(200), PageDescriptionCN nvarchar(200),
  PageDescriptionFN nvarchar(200), TemplateCN nvarchar(255), TemplateEN nvarchar(255), TemplateFN nvarchar(255),
  Member bit NOT NULL DEFAULT 0, IsShowPowerBy bit NOT NULL DEFAULT 0);
CREATE TABLE T_Template (ID int IDENTITY PRIMARY KEY, TemplateName nvarchar(50), TypeId nvarchar(50),
  Address nvarchar(255), Explain ntext, Image nvarchar(255), Preview nvarchar(255),
  TemplateCN bit NOT NULL DEFAULT 0, TemplateEN bit NOT NULL DEFAULT 0, TemplateFN bit NOT NULL DEFAULT 0);
CREATE TABLE T_TemplateType (ID int IDENTITY PRIMARY KEY, TypeName nvarchar(255), FatherClassId int DEFAULT 0);
CREATE TABLE T_Home (ID int IDENTITY PRIMARY KEY, CateID int, LanguageID int, Title nvarchar(255), Content ntext, TemplateID int);
CREATE TABLE T_SysMenu (ID int IDENTITY PRIMARY KEY, Code nvarchar(255), MenuTitle nvarchar(50),
  Description ntext, PageType int, IsOut bit NOT NULL DEFAULT 0, OutURL nvarchar(200), OpenType nvarchar(10),
  IsHidden bit NOT NULL DEFAULT 0, IsShowHome bit NOT NULL DEFAULT 0, IsDelete bit NOT NULL DEFAULT 0, LanguageID int DEFAULT 0, IsEncrypt bit NOT NULL DEFAULT 0,
  MenuType int DEFAULT 1, Isin bit NOT NULL DEFAULT 0, inURL int DEFAULT 0);
CREATE TABLE T_SysPageType (ID int IDENTITY PRIMARY KEY, TableName nvarchar(50), PageTypeTitle nvarchar(50),
  Description nvarchar(255), PageUrl nvarchar(255), adminPage nvarchar(255), IsHidden bit NOT NULL DEFAULT 0);
CREATE TABLE T_SysMenuType (ID int IDENTITY PRIMARY KEY, MenuTypeTitle nvarchar(50));
CREATE TABLE T_AdminUser (ID int IDENTITY PRIMARY KEY, UserID nvarchar(50), PassWord nvarchar(50),
  UserName nvarchar(50), loginTimes int DEFAULT 0, LatestLoginTime datetime NOT NULL DEFAULT GETDATE(),
  LatestLoginIP nvarchar(50), RoleID int DEFAULT 0, Power nvarchar(2000), MenuPower nvarchar(2000),
  IsLock bit NOT NULL DEFAULT 0, IsDelete bit NOT NULL DEFAULT 0);
CREATE TABLE T_AdminRole (ID int IDENTITY PRIMARY KEY, RoleTitle nvarchar(50), Power nvarchar(2000),
  MenuPower nvarchar(2000), IsLock bit NOT NULL DEFAULT 0, IsDelete bit NOT NULL DEFAULT 0);
CREATE TABLE T_AdminMenu (ID int IDENTITY PRIMARY KEY, Code nvarchar(50), MenuTitle nvarchar(50),
  URL nvarchar(255), IsHidden bit NOT NULL DEFAULT 0, OrderID int DEFAULT 0);
CREATE TABLE T_AdminLogInfo (ID int IDENTITY PRIMARY KEY, LoginTime datetime DEFAULT GETDATE(),
  UserID nvarchar(50), AdminID int, Valid bit NOT NULL DEFAULT 0, IP nvarchar(50), Reason nvarchar(50));
CREATE TABLE T_AdminOpt (ID int IDENTITY PRIMARY KEY, OptTime datetime DEFAULT GETDATE(),
  OptDes nvarchar(50), OptUID int);
GO

-- ===== Reads (CommanDA, SecurityDA) =====
CREATE PROCEDURE S_Get_T_AdminMenu AS
SELECT * FROM T_AdminMenu ORDER BY Code
GO
CREATE PROCEDURE S_Get_T_AdminRole @ID bigint AS
-- -1 all, 0 not deleted, else that role if not deleted
SELECT * FROM T_AdminRole WHERE @ID = -1 OR (IsDelete = 0 AND (@ID = 0 OR ID = @ID))
GO
CREATE PROCEDURE S_Get_T_SysMenu @SelectType int AS
-- -1 all, 0 not deleted, admin languages 1/2/26 -> LanguageID 0/1/25 not deleted
SELECT T_SysMenu.*, T_SysPageType.PageTypeTitle, T_SysPageType.Description, T_SysPageType.PageUrl, T_SysPageType.adminPage
FROM T_SysMenu LEFT OUTER JOIN T_SysPageType ON T_SysMenu.PageType = T_SysPageType.ID
WHERE @SelectType = -1 OR (T_SysMenu.IsDelete = 0 AND (@SelectType = 0
  OR T_SysMenu.LanguageID = CASE @SelectType WHEN 1 THEN 0 WHEN 2 THEN 1 WHEN 26 THEN 25 END))
ORDER BY T_SysMenu.Code
GO
CREATE PROCEDURE S_Get_T_AdminUser @ID bigint AS
SELECT T_AdminRole.RoleTitle, T_AdminUser.* FROM T_AdminUser LEFT OUTER JOIN T_AdminRole ON T_AdminRole.ID = T_AdminUser.RoleID
WHERE @ID = -1 OR (T_AdminUser.IsDelete = 0 AND (@ID = 0 OR T_AdminUser.ID = @ID))
GO
CREATE PROCEDURE S_Get_T_Config AS
SELECT TOP 1 * FROM T_Config
GO
CREATE PROCEDURE S_Get_T_SysPageType AS
SELECT * FROM T_SysPageType WHERE IsHidden = 0 ORDER BY ID
GO
CREATE PROCEDURE S_Get_T_SysMenuType AS
SELECT * FROM T_SysMenuType
GO
-- get_T_List: the procedures return every row; SqlDataAdapter.Fill keeps the asked-for page.
CREATE PROCEDURE S_Get_T_List @TableName nvarchar(50), @Ord nvarchar(50), @cateID bigint, @Counts int OUTPUT AS
DECLARE @t nvarchar(300), @sql nvarchar(max)
SET @t = QUOTENAME(PARSENAME(@TableName, 1))
SET @sql = N'SELECT @c = COUNT(*) FROM ' + @t + N' WHERE cateID = @cateID'
EXEC sp_executesql @sql, N'@cateID bigint, @c int OUTPUT', @cateID, @Counts OUTPUT
SET @sql = N'SELECT * FROM ' + @t + N' WHERE cateID = @cateID ORDER BY ' + @Ord
EXEC sp_executesql @sql, N'@cateID bigint', @cateID
GO
CREATE PROCEDURE S_Get_T_List4 @TableName nvarchar(50), @Ord nvarchar(50), @Counts int OUTPUT AS
DECLARE @t nvarchar(300), @sql nvarchar(max)
SET @t = QUOTENAME(PARSENAME(@TableName, 1))
SET @sql = N'SELECT @c = COUNT(*) FROM ' + @t
EXEC sp_executesql @sql, N'@c int OUTPUT', @Counts OUTPUT
EXEC (N'SELECT * FROM ' + @t + N' ORDER BY ' + @Ord)
GO
CREATE PROCEDURE S_Get_T_List2 @TableName nvarchar(50), @cateID bigint, @Counts int OUTPUT AS
DECLARE @t nvarchar(300), @sql nvarchar(max)
SET @t = QUOTENAME(PARSENAME(@TableName, 1))
SET @sql = N'SELECT @c = COUNT(*) FROM ' + @t + N' WHERE cateID = @cateID'
EXEC sp_executesql @sql, N'@cateID bigint, @c int OUTPUT', @cateID, @Counts OUTPUT
SET @sql = N'SELECT * FROM ' + @t + N' WHERE cateID = @cateID'
EXEC sp_executesql @sql, N'@cateID bigint', @cateID
GO
CREATE PROCEDURE S_Get_T_List3 @TableName nvarchar(50), @Counts int OUTPUT AS
DECLARE @t nvarchar(300), @sql nvarchar(max)
SET @t = QUOTENAME(PARSENAME(@TableName, 1))
SET @sql = N'SELECT @c = COUNT(*) FROM ' + @t
EXEC sp_executesql @sql, N'@c int OUTPUT', @Counts OUTPUT
EXEC (N'SELECT * FROM ' + @t)
GO
CREATE PROCEDURE S_Get_T_10_ListDetail @ID bigint AS
SELECT * FROM T_10_List WHERE ID = @ID
GO
CREATE PROCEDURE S_Get_T_00_Info @cateID bigint AS
SELECT * FROM T_00_Info WHERE cateID = @cateID
GO
CREATE PROCEDURE S_Get_T_80_gBookDetail @ID bigint AS
SELECT * FROM T_80_gBook WHERE ID = @ID
GO
CREATE PROCEDURE S_GetTableById @ID bigint, @TableName nvarchar(50) AS
DECLARE @sql nvarchar(max)
SET @sql = N'SELECT * FROM ' + QUOTENAME(PARSENAME(@TableName, 1)) + N' WHERE ID = @ID'
EXEC sp_executesql @sql, N'@ID bigint', @ID
GO
CREATE PROCEDURE S_memberLogin @UserName nvarchar(50), @pass nvarchar(50), @return int OUTPUT AS
-- 0 right, 2 wrong password, 1 no such (enabled) member
IF EXISTS (SELECT * FROM T_Member WHERE UserName = @UserName AND Pass = @pass AND Appearance = 0) SET @return = 0
ELSE IF EXISTS (SELECT * FROM T_Member WHERE UserName = @UserName AND Appearance = 0) SET @return = 2
ELSE SET @return = 1
GO
-- Log pages: newest first, one page of @PageSize rows.
CREATE PROCEDURE S_Get_T_AdminLogInfo @CurrentPage int, @PageSize int, @Counts int OUTPUT AS
SELECT @Counts = COUNT(*) FROM T_AdminLogInfo
SELECT TOP (@PageSize) ID, LoginTime, UserID, AdminID, Valid, IP, Reason,
  (SELECT UserName FROM T_AdminUser WHERE T_AdminUser.ID = T_AdminLogInfo.AdminID) AS username
FROM T_AdminLogInfo WHERE ID NOT IN (SELECT TOP (@PageSize * (@CurrentPage - 1)) ID FROM T_AdminLogInfo ORDER BY ID DESC)
ORDER BY ID DESC
GO
CREATE PROCEDURE S_Get_T_AdminOpt @CurrentPage int, @PageSize int, @Counts int OUTPUT AS
SELECT @Counts = COUNT(*) FROM T_AdminOpt
SELECT TOP (@PageSize) ID, OptTime, OptDes, OptUID,
  (SELECT UserName FROM T_AdminUser WHERE T_AdminUser.ID = T_AdminOpt.OptUID) AS username,
  (SELECT UserID FROM T_AdminUser WHERE T_AdminUser.ID = T_AdminOpt.OptUID) AS userid
FROM T_AdminOpt WHERE ID NOT IN (SELECT TOP (@PageSize * (@CurrentPage - 1)) ID FROM T_AdminOpt ORDER BY ID DESC)
ORDER BY ID DESC
GO
-- @ArrID: the page's comma list of IDs
CREATE PROCEDURE S_Del_AdminLogInfo @DelAll bit, @AdminID bigint, @ArrID nvarchar(4000) = N'' AS
IF @DelAll = 1 DELETE FROM T_AdminLogInfo
ELSE IF @AdminID <> 0 DELETE FROM T_AdminLogInfo WHERE AdminID = @AdminID
ELSE DELETE FROM T_AdminLogInfo WHERE CHARINDEX(',' + CAST(ID AS nvarchar(20)) + ',', ',' + REPLACE(@ArrID, ' ', '') + ',') > 0
GO
CREATE PROCEDURE S_Del_AdminOpt @DelAll bit, @ArrID nvarchar(4000) = N'' AS
IF @DelAll = 1 DELETE FROM T_AdminOpt
ELSE DELETE FROM T_AdminOpt WHERE CHARINDEX(',' + CAST(ID AS nvarchar(20)) + ',', ',' + REPLACE(@ArrID, ' ', '') + ',') > 0
GO

-- ===== Contents =====
CREATE PROCEDURE S_List_Operation @ID int, @Table nvarchar(255), @Value int, @Type nvarchar(30) AS
DECLARE @col nvarchar(20), @sql nvarchar(max)
SET @col = CASE LOWER(@Type) WHEN N'top' THEN N'IsTop' WHEN N'good' THEN N'IsGood' WHEN N'hidden' THEN N'IsHidden' END
SET @sql = N'UPDATE ' + QUOTENAME(PARSENAME(@Table, 1)) + N' SET ' + @col + N' = @Value WHERE ID = @ID'
EXEC sp_executesql @sql, N'@Value int, @ID int', @Value, @ID
GO
CREATE PROCEDURE S_Del_List @ID nvarchar(4000), @Table nvarchar(255) AS
DECLARE @sql nvarchar(max)
SET @sql = N'DELETE FROM ' + QUOTENAME(PARSENAME(@Table, 1))
  + N' WHERE CHARINDEX('','' + CAST(ID AS nvarchar(20)) + '','', '','' + REPLACE(@ID, '' '', '''') + '','') > 0'
EXEC sp_executesql @sql, N'@ID nvarchar(4000)', @ID
GO
-- ID 0 adds a link at the end of its column (orderID = max + 1), else updates it.
CREATE PROCEDURE S_update_Link @ID bigint, @cateID bigint, @Title nvarchar(50) = N'', @Url nvarchar(100) = N'',
  @picUrl nvarchar(100) = N'', @IsGood bit, @IsHidden bit, @IsTop bit, @orderID int, @TypeID int, @Content ntext = N'' AS
IF @ID = 0
BEGIN
  SELECT @orderID = ISNULL(MAX(orderID) + 1, 0) FROM T_90_Link WHERE cateID = @cateID
  INSERT INTO T_90_Link (cateID, Title, url, picurl, IsGood, IsTop, IsHidden, orderID, TypeID, Content)
  VALUES (@cateID, @Title, @Url, @picUrl, @IsGood, @IsTop, @IsHidden, @orderID, @TypeID, @Content)
END
ELSE
  UPDATE T_90_Link SET cateID = @cateID, Title = @Title, url = @Url, picurl = @picUrl, IsGood = @IsGood, IsTop = @IsTop,
    IsHidden = @IsHidden, orderID = @orderID, TypeID = @TypeID, Content = @Content WHERE ID = @ID
GO
-- Swaps orderID with the next row up (@ord 0) or down in the same column and IsTop group.
CREATE PROCEDURE S_update_LinkOrder @orderID int, @ord int, @ID bigint, @cateID bigint, @TableName nvarchar(50), @IsTop bit AS
DECLARE @t nvarchar(300), @sql nvarchar(max)
SET @t = QUOTENAME(PARSENAME(@TableName, 1))
SET @sql = N'DECLARE @top int
SELECT TOP 1 @top = orderID FROM ' + @t + N' WHERE cateID = @cateID AND orderID '
  + CASE WHEN @ord = 0 THEN N'< @orderID AND IsTop = @IsTop ORDER BY orderID DESC' ELSE N'> @orderID AND IsTop = @IsTop ORDER BY orderID' END + N'
IF @top IS NOT NULL
BEGIN
  UPDATE ' + @t + N' SET orderID = @top WHERE ID = @ID
  UPDATE ' + @t + N' SET orderID = @orderID WHERE orderID = @top AND cateID = @cateID AND NOT ID = @ID
END'
EXEC sp_executesql @sql, N'@orderID int, @ID bigint, @cateID bigint, @IsTop bit', @orderID, @ID, @cateID, @IsTop
GO
CREATE PROCEDURE S_update_T_25_PicList @ID bigint, @cateID bigint, @Title nvarchar(50) = N'', @sPicUrl nvarchar(100) = N'',
  @PicUrl nvarchar(100) = N'', @Discription ntext = N'', @IsTop bit, @IsHidden bit, @IsGood bit, @Parameter ntext = N'' AS
DECLARE @o int
IF @ID = 0
BEGIN
  SELECT @o = ISNULL(MAX(orderID) + 1, 0) FROM T_25_PicList WHERE cateID = @cateID
  INSERT INTO T_25_PicList (cateID, Title, spicUrl, picUrl, Discription, orderID, IsTop, IsGood, IsHidden, Parameter, ViewNum)
  VALUES (@cateID, @Title, @sPicUrl, @PicUrl, @Discription, @o, @IsTop, @IsGood, @IsHidden, @Parameter, 0)
END
ELSE
  UPDATE T_25_PicList SET cateID = @cateID, Title = @Title, spicUrl = @sPicUrl, picUrl = @PicUrl, Discription = @Discription,
    IsTop = @IsTop, IsGood = @IsGood, IsHidden = @IsHidden, Parameter = @Parameter WHERE ID = @ID
GO
CREATE PROCEDURE S_update_T_30_Download @ID bigint, @cateID bigint, @Title nvarchar(50) = N'', @PicUrl nvarchar(100) = N'',
  @loadUrl nvarchar(100) = N'', @IsTop bit, @IsHidden bit, @IsGood bit, @Parameter ntext = N'', @Discription ntext = N'',
  @score int, @os nvarchar(100) = N'', @viesion nvarchar(50) = N'', @filesize nvarchar(50) = N'' AS
DECLARE @o int
IF @ID = 0
BEGIN
  SELECT @o = ISNULL(MAX(orderID) + 1, 0) FROM T_30_Download WHERE cateID = @cateID
  INSERT INTO T_30_Download (cateID, Title, picUrl, loadUrl, orderID, IsTop, IsGood, IsHidden, Discription, parameter,
    score, os, viesion, filesize, viewnum)
  VALUES (@cateID, @Title, @PicUrl, @loadUrl, @o, @IsTop, @IsGood, @IsHidden, @Discription, @Parameter,
    @score, @os, @viesion, @filesize, 0)
END
ELSE
  UPDATE T_30_Download SET cateID = @cateID, Title = @Title, picUrl = @PicUrl, loadUrl = @loadUrl, IsTop = @IsTop,
    IsGood = @IsGood, IsHidden = @IsHidden, Discription = @Discription, parameter = @Parameter, score = @score,
    os = @os, viesion = @viesion, filesize = @filesize WHERE ID = @ID
GO
CREATE PROCEDURE S_update_T_20_Product @ID bigint, @cateID bigint, @Title nvarchar(50) = N'', @partNumber nvarchar(100) = N'',
  @unit nvarchar(50) = N'', @price money, @isBuy bit, @Quanlity int, @PicUrl nvarchar(100) = N'', @sPicUrl nvarchar(100) = N'',
  @IsTop bit, @IsHidden bit, @IsGood bit, @Parameter ntext = N'', @Description ntext = N'' AS
DECLARE @o int
IF @ID = 0
BEGIN
  SELECT @o = ISNULL(MAX(orderID) + 1, 0) FROM T_20_Product WHERE cateID = @cateID
  INSERT INTO T_20_Product (cateID, Title, picUrl, spicUrl, partNumber, IsTop, IsGood, IsHidden, description, parameter,
    unit, IsBuy, quanlity, price, orderID, viewnum)
  VALUES (@cateID, @Title, @PicUrl, @sPicUrl, @partNumber, @IsTop, @IsGood, @IsHidden, @Description, @Parameter,
    @unit, @isBuy, @Quanlity, @price, @o, 0)
END
ELSE
  UPDATE T_20_Product SET cateID = @cateID, Title = @Title, picUrl = @PicUrl, spicUrl = @sPicUrl, partNumber = @partNumber,
    IsTop = @IsTop, IsGood = @IsGood, IsHidden = @IsHidden, description = @Description, parameter = @Parameter,
    unit = @unit, IsBuy = @isBuy, quanlity = @Quanlity, price = @price WHERE ID = @ID
GO
-- ID 0 adds the row (Member and CoverState keep their defaults), else updates it.
CREATE PROCEDURE S_update_T_Config @ID bigint, @DefaultLanguageID int, @LanguageIDList nvarchar(50) = N'',
  @CompanyName nvarchar(200) = N'', @CompanyNameCN nvarchar(200) = N'', @CompanyNameFN nvarchar(200) = N'',
  @CompanyShortName nvarchar(100) = N'', @CompanyShortNameCN nvarchar(100) = N'', @CompanyShortNameFN nvarchar(100) = N'',
  @CompanyAddress nvarchar(200) = N'', @CompanyAddressCn nvarchar(200) = N'', @CompanyAddressFn nvarchar(200) = N'',
  @CompanyTel nvarchar(50) = N'', @CompanyFax nvarchar(50) = N'', @CompanyEmail nvarchar(100) = N'',
  @CompanyHomepage nvarchar(100) = N'', @CompanyLogo nvarchar(100) = N'', @CompanyBanner nvarchar(100) = N'',
  @CopyrightInfo nvarchar(1000) = N'', @CopyrightInfoCN nvarchar(1000) = N'', @CopyrightInfoFN nvarchar(1000) = N'',
  @PageKeyWords nvarchar(100) = N'', @PageKeyWordsCN nvarchar(100) = N'', @PageKeyWordsFN nvarchar(100) = N'',
  @PageDescription nvarchar(200) = N'', @PageDescriptionCN nvarchar(200) = N'', @PageDescriptionFN nvarchar(200) = N'',
  @Member bit, @IsShowPowerBy bit AS
IF @ID = 0
  INSERT INTO T_Config (DefaultLanguageID, LanguageIDList, CompanyName, CompanyNameCN, CompanyNameFN, CompanyShortName,
    CompanyShortNameCN, CompanyShortNameFN, CompanyAddress, CompanyAddressCn, CompanyAddressFn, CompanyTel, CompanyFax,
    CompanyEmail, CompanyHomepage, CompanyLogo, CompanyBanner, CopyrightInfo, CopyrightInfoCN, CopyrightInfoFN,
    PageKeyWords, PageKeyWordsCN, PageKeyWordsFN, PageDescription, PageDescriptionCN, PageDescriptionFN, IsShowPowerBy)
  VALUES (@DefaultLanguageID, @LanguageIDList, @CompanyName, @CompanyNameCN, @CompanyNameFN, @CompanyShortName,
    @CompanyShortNameCN, @CompanyShortNameFN, @CompanyAddress, @CompanyAddressCn, @CompanyAddressFn, @CompanyTel, @CompanyFax,
    @CompanyEmail, @CompanyHomepage, @CompanyLogo, @CompanyBanner, @CopyrightInfo, @CopyrightInfoCN, @CopyrightInfoFN,
    @PageKeyWords, @PageKeyWordsCN, @PageKeyWordsFN, @PageDescription, @PageDescriptionCN, @PageDescriptionFN, @IsShowPowerBy)
ELSE
  UPDATE T_Config SET DefaultLanguageID = @DefaultLanguageID, LanguageIDList = @LanguageIDList, CompanyName = @CompanyName,
    CompanyNameCN = @CompanyNameCN, CompanyNameFN = @CompanyNameFN, CompanyShortName = @CompanyShortName,
    CompanyShortNameCN = @CompanyShortNameCN, CompanyShortNameFN = @CompanyShortNameFN, CompanyAddress = @CompanyAddress,
    CompanyAddressCn = @CompanyAddressCn, CompanyAddressFn = @CompanyAddressFn, CompanyTel = @CompanyTel,
    CompanyFax = @CompanyFax, CompanyEmail = @CompanyEmail, CompanyHomepage = @CompanyHomepage, CompanyLogo = @CompanyLogo,
    CompanyBanner = @CompanyBanner, CopyrightInfo = @CopyrightInfo, CopyrightInfoCN = @CopyrightInfoCN,
    CopyrightInfoFN = @CopyrightInfoFN, PageKeyWords = @PageKeyWords, PageKeyWordsCN = @PageKeyWordsCN,
    PageKeyWordsFN = @PageKeyWordsFN, PageDescription = @PageDescription, PageDescriptionCN = @PageDescriptionCN,
    PageDescriptionFN = @PageDescriptionFN, Member = @Member, IsShowPowerBy = @IsShowPowerBy WHERE ID = @ID
GO
CREATE PROCEDURE S_insert_T_80_gBook @cateID bigint, @UserName nvarchar(50) = N'', @Title nvarchar(50) = N'',
  @Email nvarchar(100) = N'', @Content ntext = N'', @QQ nvarchar(50) = N'', @MSN nvarchar(255) = N'', @HomePage nvarchar(50) = N'',
  @IP nvarchar(50) = N'', @Face nvarchar(50) = N'', @Source nvarchar(255) = N'', @Heart nvarchar(50) = N'', @Sex nvarchar(10) = N'',
  @Company nvarchar(50) = N'', @Address nvarchar(50) = N'', @Fax nvarchar(50) = N'', @Tel nvarchar(50) = N'' AS
INSERT INTO T_80_gBook (cateID, UserName, Title, Email, Content, QQ, MSN, HomePage, IP, Face, Source, Heart, Sex, Company, Address, Fax, Tel)
VALUES (@cateID, @UserName, @Title, @Email, @Content, @QQ, @MSN, @HomePage, @IP, @Face, @Source, @Heart, @Sex, @Company, @Address, @Fax, @Tel)
GO
CREATE PROCEDURE S_insert_T_85_Feedback @cateID bigint, @UserName nvarchar(50) = N'', @Title nvarchar(50) = N'',
  @Email nvarchar(100) = N'', @Content ntext = N'', @QQ nvarchar(50) = N'', @MSN nvarchar(255) = N'', @HomePage nvarchar(50) = N'',
  @IP nvarchar(50) = N'', @Face nvarchar(50) = N'', @Source nvarchar(255) = N'', @Heart nvarchar(50) = N'', @Sex nvarchar(10) = N'',
  @Company nvarchar(50) = N'', @Address nvarchar(50) = N'', @Fax nvarchar(50) = N'', @Tel nvarchar(50) = N'' AS
INSERT INTO T_85_Feedback (cateID, UserName, Title, Email, Content, QQ, MSN, HomePage, IP, Face, Source, Heart, Sex, Company, Address, Fax, Tel)
VALUES (@cateID, @UserName, @Title, @Email, @Content, @QQ, @MSN, @HomePage, @IP, @Face, @Source, @Heart, @Sex, @Company, @Address, @Fax, @Tel)
GO
CREATE PROCEDURE S_insert_T_70_QA @Question nvarchar(4000) = N'', @Answer nvarchar(4000) = N'', @IsTop bit, @IsHidden bit, @CateID bigint AS
DECLARE @o int
SELECT @o = ISNULL(MAX(OrderID) + 1, 0) FROM T_70_QA WHERE CateID = @CateID
INSERT INTO T_70_QA (Question, Answer, OrderID, IsTop, IsHidden, CateID) VALUES (@Question, @Answer, @o, @IsTop, @IsHidden, @CateID)
GO
CREATE PROCEDURE S_update_T_70_QA @ID bigint, @Question nvarchar(4000) = N'', @Answer nvarchar(4000) = N'', @IsTop bit, @IsHidden bit AS
UPDATE T_70_QA SET Question = @Question, Answer = @Answer, IsTop = @IsTop, IsHidden = @IsHidden WHERE ID = @ID
GO
-- One text per column: updates the column's text if there is one, else adds it; @ID = its ID.
CREATE PROCEDURE S_insert_Info @CateID bigint, @ID bigint OUTPUT, @Content ntext = N'' AS
SET @ID = 0
IF EXISTS (SELECT * FROM T_00_Info WHERE cateID = @CateID)
BEGIN
  UPDATE T_00_Info SET Content = @Content WHERE cateID = @CateID
  SELECT TOP 1 @ID = ID FROM T_00_Info WHERE cateID = @CateID
END
ELSE
BEGIN
  INSERT INTO T_00_Info (cateID, Content) VALUES (@CateID, @Content)
  SET @ID = SCOPE_IDENTITY()
END
GO
CREATE PROCEDURE S_insert_T_10_list @cateID bigint, @Title nvarchar(255) = N'', @KeyWord nvarchar(100) = N'',
  @Author nvarchar(50) = N'', @Source nvarchar(50) = N'', @picURL nvarchar(50) = N'', @IsTop bit, @IsGood bit, @IsHidden bit,
  @IsPic bit, @Content ntext = N'', @ID bigint OUTPUT AS
INSERT INTO T_10_List (cateID, Title, KeyWord, Author, Source, picURL, IsTop, IsGood, IsHidden, IsPic, Content)
VALUES (@cateID, @Title, @KeyWord, @Author, @Source, @picURL, @IsTop, @IsGood, @IsHidden, @IsPic, @Content)
SET @ID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE S_update_T_10_list @ID bigint, @cateID bigint, @Title nvarchar(255) = N'', @KeyWord nvarchar(100) = N'',
  @Author nvarchar(50) = N'', @Source nvarchar(50) = N'', @picURL nvarchar(50) = N'', @IsTop bit, @IsGood bit, @IsHidden bit,
  @IsPic bit, @Content ntext = N'' AS
UPDATE T_10_List SET cateID = @cateID, Title = @Title, KeyWord = @KeyWord, Author = @Author, Source = @Source,
  picURL = @picURL, IsTop = @IsTop, IsGood = @IsGood, IsHidden = @IsHidden, IsPic = @IsPic, Content = @Content WHERE ID = @ID
GO
CREATE PROCEDURE S_update_gBook @ID bigint, @Content ntext = N'', @UserName nvarchar(50) = N'', @Title nvarchar(50) = N'',
  @AddDate datetime, @Reply ntext = N'' AS
UPDATE T_80_gBook SET UserName = @UserName, Content = @Content, Title = @Title, AddDate = @AddDate, Reply = @Reply WHERE ID = @ID
GO

-- ===== Home page blocks, members, orders, QQ, advertisements =====
CREATE PROCEDURE S_Get_T_Home @LanguageID bigint AS
-- the language's blocks of its active template
DECLARE @t int
SET @t = 0
SELECT TOP 1 @t = ID FROM T_Template
WHERE (@LanguageID = 0 AND TemplateCN = 1) OR (@LanguageID = 1 AND TemplateEN = 1) OR (@LanguageID = 25 AND TemplateFN = 1)
SELECT ID, CateID, LanguageID, Title, Content, TemplateID FROM T_Home WHERE LanguageID = @LanguageID AND TemplateID = @t
GO
CREATE PROCEDURE S_Get_T_Home_Info @ID bigint AS
SELECT TOP 1 ID, CateID, LanguageID, Title, Content FROM T_Home WHERE ID = @ID
GO
CREATE PROCEDURE S_Update_T_Home @ID bigint, @Title nvarchar(255) = N'', @Content ntext = N'' AS
UPDATE T_Home SET Title = @Title, Content = @Content WHERE ID = @ID
GO
-- A taken user name adds nothing and gives @ID 0.
CREATE PROCEDURE S_insert_Member @ID bigint OUTPUT, @UserName nvarchar(50) = N'', @Pass nvarchar(255) = N'',
  @RealName nvarchar(50) = N'', @Sex tinyint, @Nation nvarchar(50) = N'', @Province nvarchar(50) = N'', @City nvarchar(50) = N'',
  @Address nvarchar(255) = N'', @Code nvarchar(50) = N'', @Phone nvarchar(50) = N'', @Fax nvarchar(50) = N'', @Email nvarchar(50) = N'' AS
SET @ID = 0
IF NOT EXISTS (SELECT * FROM T_Member WHERE UserName = @UserName)
BEGIN
  INSERT INTO T_Member (UserName, Pass, RealName, Sex, Nation, Province, City, Address, Code, Phone, Fax, Email)
  VALUES (@UserName, @Pass, @RealName, @Sex, @Nation, @Province, @City, @Address, @Code, @Phone, @Fax, @Email)
  SET @ID = SCOPE_IDENTITY()
END
GO
CREATE PROCEDURE S_get_T_Member @ID bigint AS
SELECT TOP 1 * FROM T_Member WHERE ID = @ID
GO
-- An empty @Pass keeps the password.
CREATE PROCEDURE S_update_T_Member @ID bigint, @Pass nvarchar(255) = N'', @RealName nvarchar(50) = N'', @Sex tinyint,
  @Nation nvarchar(50) = N'', @Province nvarchar(50) = N'', @City nvarchar(50) = N'', @Address nvarchar(255) = N'',
  @Code nvarchar(50) = N'', @Phone nvarchar(50) = N'', @Fax nvarchar(50) = N'', @Email nvarchar(50) = N'' AS
UPDATE T_Member SET Sex = @Sex, RealName = @RealName, Nation = @Nation, Province = @Province, City = @City,
  Address = @Address, Code = @Code, Phone = @Phone, Email = @Email, Fax = @Fax,
  Pass = CASE WHEN @Pass <> N'' THEN @Pass ELSE Pass END WHERE ID = @ID
GO
CREATE PROCEDURE S_update_T_Member_Appearance @ID bigint, @Appearance bit AS
UPDATE T_Member SET Appearance = @Appearance WHERE ID = @ID
GO
CREATE PROCEDURE S_Get_T_20_Product_Price @ProductID bigint AS
SELECT TOP 1 Price FROM T_20_Product WHERE ID = @ProductID
GO
CREATE PROCEDURE S_Insert_T_Order @RealName nvarchar(50) = N'', @Address nvarchar(100) = N'', @Tel nvarchar(50) = N'',
  @Email nvarchar(100) = N'', @OrderID nvarchar(50) = N'', @AllPrice money, @UserID int, @ID bigint OUTPUT AS
INSERT INTO T_Order (RealName, Address, Tel, Email, OrderID, AllPrice, UserID)
VALUES (@RealName, @Address, @Tel, @Email, @OrderID, @AllPrice, @UserID)
SET @ID = SCOPE_IDENTITY()
GO
-- @OrderID is T_Order.ID; the line takes the product's title and price.
CREATE PROCEDURE S_Insert_T_OrderDetail @OrderID bigint, @Num int, @ProductID int AS
DECLARE @name nvarchar(255), @price money
SELECT TOP 1 @name = Title, @price = Price FROM T_20_Product WHERE ID = @ProductID
INSERT INTO T_OrderDetail (OrderID, ProductName, Num, Price) VALUES (@OrderID, ISNULL(@name, N''), @Num, ISNULL(@price, 0))
GO
CREATE PROCEDURE S_Insert_T_QQOnline @QQ nvarchar(50) = N'', @WebName nvarchar(50) = N'', @Message nvarchar(255) = N'',
  @IsHidden bit, @Pic int AS
INSERT INTO T_QQOnline (QQ, WebName, Message, IsHidden, Pic) VALUES (@QQ, @WebName, @Message, @IsHidden, @Pic)
GO
CREATE PROCEDURE S_Get_T_QQOnline AS
SELECT * FROM T_QQOnline
GO
CREATE PROCEDURE S_UpDate_T_QQOnline @ID bigint, @QQ nvarchar(50) = N'', @WebName nvarchar(50) = N'', @Message nvarchar(255) = N'',
  @IsHidden bit, @Pic int AS
UPDATE T_QQOnline SET QQ = @QQ, WebName = @WebName, Message = @Message, IsHidden = @IsHidden, Pic = @Pic WHERE ID = @ID
GO
CREATE PROCEDURE S_Insert_T_Advertisement @Title nvarchar(50) = N'', @AdvPic nvarchar(50) = N'', @AdvUrl nvarchar(50) = N'',
  @IsHidden bit, @IsTop bit, @IsLeft bit, @IsRight bit, @IsFloat bit, @IsPop bit AS
INSERT INTO T_Advertisement (Title, AdvPic, AdvUrl, IsHidden, IsTop, IsLeft, IsRight, IsFloat, IsPop)
VALUES (@Title, @AdvPic, @AdvUrl, @IsHidden, @IsTop, @IsLeft, @IsRight, @IsFloat, @IsPop)
GO
CREATE PROCEDURE S_UpDate_T_Advertisement @ID bigint, @Title nvarchar(50) = N'', @AdvPic nvarchar(50) = N'', @AdvUrl nvarchar(50) = N'',
  @IsHidden bit, @IsTop bit, @IsLeft bit, @IsRight bit, @IsFloat bit, @IsPop bit AS
UPDATE T_Advertisement SET Title = @Title, AdvPic = @AdvPic, AdvUrl = @AdvUrl, IsHidden = @IsHidden, IsTop = @IsTop,
  IsLeft = @IsLeft, IsRight = @IsRight, IsFloat = @IsFloat, IsPop = @IsPop WHERE ID = @ID
GO

-- ===== Roles, administrators, login and logs =====
-- A taken title adds nothing and gives @RoleID -1.
CREATE PROCEDURE S_insert_T_AdminRole @Power nvarchar(2000) = N'', @MenuPower nvarchar(2000) = N'', @RoleTitle nvarchar(50) = N'',
  @RoleID bigint OUTPUT AS
IF EXISTS (SELECT * FROM T_AdminRole WHERE RoleTitle = @RoleTitle) SET @RoleID = -1
ELSE
BEGIN
  INSERT INTO T_AdminRole (Power, MenuPower, RoleTitle) VALUES (@Power, @MenuPower, @RoleTitle)
  SET @RoleID = SCOPE_IDENTITY()
END
GO
-- @T also gives the role's rights to its administrators.
CREATE PROCEDURE S_update_T_AdminRole @T bit, @Power nvarchar(2000) = N'', @MenuPower nvarchar(2000) = N'',
  @RoleTitle nvarchar(50) = N'', @IsLock bit, @ID bigint AS
UPDATE T_AdminRole SET Power = @Power, MenuPower = @MenuPower, RoleTitle = @RoleTitle, IsLock = @IsLock WHERE ID = @ID
IF @T = 1 UPDATE T_AdminUser SET Power = @Power, MenuPower = @MenuPower WHERE RoleID = @ID
GO
-- @T deletes a role no administrator has; else marks it deleted when no live administrator has it.
CREATE PROCEDURE S_del_T_AdminRole @ID bigint, @T bit AS
IF @T = 1
BEGIN
  IF NOT EXISTS (SELECT * FROM T_AdminUser WHERE RoleID = @ID) DELETE FROM T_AdminRole WHERE ID = @ID
END
ELSE IF NOT EXISTS (SELECT * FROM T_AdminUser WHERE RoleID = @ID AND IsDelete = 0)
  UPDATE T_AdminRole SET IsDelete = 1 WHERE ID = @ID
GO
-- A taken UserID adds nothing and gives @UID -1; the new administrator takes the role's rights.
CREATE PROCEDURE S_insert_T_AdminUser @UserID nvarchar(50) = N'', @UserName nvarchar(50) = N'', @PassWord nvarchar(50) = N'',
  @RoleID int, @UID int OUTPUT AS
IF EXISTS (SELECT * FROM T_AdminUser WHERE UserID = @UserID) SET @UID = -1
ELSE
BEGIN
  INSERT INTO T_AdminUser (UserID, UserName, PassWord, Power, MenuPower, RoleID)
  SELECT @UserID, @UserName, @PassWord, ISNULL((SELECT Power FROM T_AdminRole WHERE ID = @RoleID), N''),
    ISNULL((SELECT MenuPower FROM T_AdminRole WHERE ID = @RoleID), N''), @RoleID
  SET @UID = SCOPE_IDENTITY()
END
GO
CREATE PROCEDURE S_del_T_AdminUser @ID bigint, @T bit AS
IF @T = 1 DELETE FROM T_AdminUser WHERE ID = @ID
ELSE UPDATE T_AdminUser SET IsDelete = 1 WHERE ID = @ID
GO
CREATE PROCEDURE S_update_T_AdminUser @UserID nvarchar(50) = N'', @UserName nvarchar(50) = N'', @PassWord nvarchar(50) = N'',
  @RoleID bigint, @Islock bit, @Power nvarchar(2000) = N'', @MenuPower nvarchar(2000) = N'', @ID bigint AS
IF (SELECT COUNT(*) FROM T_AdminUser WHERE UserID = @UserID AND ID <> @ID) < 1
  UPDATE T_AdminUser SET UserID = @UserID, UserName = @UserName, PassWord = @PassWord, RoleID = @RoleID,
    MenuPower = @MenuPower, Power = @Power, IsLock = @Islock WHERE ID = @ID
GO
-- @UID is the administrator's ID, or -1 with the reason when the login fails.
CREATE PROCEDURE S_Login @UserID nvarchar(50) = N'', @PassWord nvarchar(50) = N'', @IP nvarchar(50) = N'',
  @Reason nvarchar(50) OUTPUT, @UserName nvarchar(50) OUTPUT, @UID bigint OUTPUT AS
IF EXISTS (SELECT * FROM T_AdminUser WHERE UserID = @UserID AND PassWord = @PassWord AND IsLock = 0 AND IsDelete = 0)
BEGIN
  UPDATE T_AdminUser SET loginTimes = loginTimes + 1, LatestLoginTime = GETDATE(), LatestLoginIP = @IP
  WHERE UserID = @UserID AND PassWord = @PassWord AND IsLock = 0 AND IsDelete = 0
  SELECT TOP 1 @UserName = ISNULL(UserName, N''), @UID = ID FROM T_AdminUser
  WHERE UserID = @UserID AND PassWord = @PassWord AND IsLock = 0 AND IsDelete = 0
  SET @Reason = N'登录成功!'
END
ELSE
BEGIN
  SET @UserName = N''
  SET @UID = -1
  IF EXISTS (SELECT * FROM T_AdminUser WHERE UserID = @UserID AND IsLock = 0 AND IsDelete = 0) SET @Reason = N'密码错误!'
  ELSE SET @Reason = N'用户名错误或被冻结!'
END
GO
-- The logs stop growing past 2000 rows.
CREATE PROCEDURE S_WriteLog @UserID nvarchar(50) = N'', @AdminID int, @Valid bit, @IP nvarchar(50) = N'', @Reason nvarchar(50) = N'' AS
IF (SELECT COUNT(*) FROM T_AdminLogInfo) <= 2000
  INSERT INTO T_AdminLogInfo (UserID, AdminID, Valid, IP, Reason) VALUES (@UserID, @AdminID, @Valid, @IP, @Reason)
GO
CREATE PROCEDURE S_WriteOpt @OptDes nvarchar(50) = N'', @OptUID int AS
IF (SELECT COUNT(*) FROM T_AdminOpt) <= 2000
  INSERT INTO T_AdminOpt (OptDes, OptUID) VALUES (@OptDes, @OptUID)
GO
CREATE PROCEDURE S_editPassWord @ID bigint, @NewPassWord nvarchar(50) = N'' AS
UPDATE T_AdminUser SET PassWord = @NewPassWord WHERE ID = @ID
GO
-- Not called by the site (its backup page copies the Access file).
CREATE PROCEDURE S_DataBack @DAName nvarchar(100), @BackPath nvarchar(100) AS
BACKUP DATABASE @DAName TO DISK = @BackPath
GO

-- ===== Site columns (T_SysMenu). Codes have 4 characters a level; a parent's code is its own minus the last 4. =====
-- A column under a hidden parent is hidden too.
CREATE PROCEDURE S_insert_T_SysMenu @Code nvarchar(4000) = N'', @MenuTitle nvarchar(50) = N'', @Description ntext = N'',
  @PageType int, @IsOut bit, @Isin bit, @inURL bigint, @OutURL nvarchar(200) = N'', @IsEncrypt bit, @OpenType nvarchar(10) = N'',
  @IsHidden bit, @IsShowHome bit, @LanguageID int, @MenuType int AS
IF LEN(@Code) > 4 AND EXISTS (SELECT * FROM T_SysMenu WHERE Code = LEFT(@Code, LEN(@Code) - 4) AND LanguageID = @LanguageID AND IsHidden = 1)
  SET @IsHidden = 1
INSERT INTO T_SysMenu (Code, MenuTitle, Description, PageType, IsOut, OutURL, OpenType, IsHidden, IsShowHome, LanguageID,
  MenuType, IsEncrypt, Isin, inURL)
VALUES (@Code, @MenuTitle, @Description, @PageType, @IsOut, @OutURL, @OpenType, @IsHidden, @IsShowHome, @LanguageID,
  @MenuType, @IsEncrypt, @Isin, @inURL)
GO
-- @Code is the parent the column is to have. Hiding spreads to the subtree; a new parent re-codes
-- the subtree as the parent's last child. Gives the count of the column's own update.
CREATE PROCEDURE S_update_T_SysMenu @ID int, @Code nvarchar(4000) = N'', @Isin bit, @inURL bigint, @MenuTitle nvarchar(50) = N'',
  @Description ntext = N'', @PageType int, @IsOut bit, @OutURL nvarchar(200) = N'', @OpenType nvarchar(10) = N'', @IsHidden bit,
  @IsEncrypt bit, @IsShowHome bit, @LanguageID int, @MenuType int AS
DECLARE @old nvarchar(4000), @last nvarchar(4000), @new nvarchar(4000)
SET NOCOUNT ON
IF EXISTS (SELECT * FROM T_SysMenu WHERE Code = (SELECT TOP 1 LEFT(Code, LEN(Code) - 4) FROM T_SysMenu WHERE ID = @ID)
  AND LanguageID = @LanguageID AND IsDelete = 0 AND IsHidden = 1)
  SET @IsHidden = 1
SELECT @old = Code FROM T_SysMenu WHERE ID = @ID
SET NOCOUNT OFF
UPDATE T_SysMenu SET MenuTitle = @MenuTitle, Description = @Description, PageType = @PageType, IsOut = @IsOut,
  OutURL = @OutURL, OpenType = @OpenType, IsHidden = @IsHidden, IsShowHome = @IsShowHome, IsEncrypt = @IsEncrypt,
  Isin = @Isin, inURL = @inURL, LanguageID = @LanguageID, MenuType = @MenuType WHERE ID = @ID
SET NOCOUNT ON
IF @IsHidden = 1
  UPDATE T_SysMenu SET IsHidden = 1 WHERE Code LIKE @old + N'%' AND IsDelete = 0 AND LanguageID = @LanguageID
IF LEFT(@old, LEN(@old) - 4) <> @Code
BEGIN
  SELECT TOP 1 @last = Code FROM T_SysMenu WHERE LEN(Code) = LEN(@Code) + 4 AND LEFT(Code, LEN(@Code)) = @Code ORDER BY Code DESC
  SET @new = @Code + CASE WHEN @last IS NULL THEN N'0001'
    ELSE RIGHT(N'000' + CAST(CAST(RIGHT(@last, 4) AS int) + 1 AS nvarchar(10)), 4) END
  UPDATE T_SysMenu SET Code = STUFF(Code, 1, LEN(@old), @new) WHERE LEFT(Code, LEN(@old)) = @old AND LanguageID = @LanguageID
END
SET NOCOUNT OFF
GO
-- Swaps the subtree of @strCode with that of its live sibling above (@intMoveType 0) or below (1).
CREATE PROCEDURE S_Move @intMoveType int, @strCode nvarchar(4000), @intLanguageID int AS
DECLARE @len int, @park nvarchar(4000), @other nvarchar(4000)
SET @len = LEN(@strCode)
SET @park = REPLICATE(N'0', @len)
IF @intMoveType = 0
  SELECT TOP 1 @other = Code FROM T_SysMenu WHERE LanguageID = @intLanguageID AND IsDelete = 0 AND LEN(Code) = @len
    AND LEFT(Code, @len - 4) = LEFT(@strCode, @len - 4) AND Code < @strCode ORDER BY Code DESC
ELSE IF @intMoveType = 1
  SELECT TOP 1 @other = Code FROM T_SysMenu WHERE LanguageID = @intLanguageID AND IsDelete = 0 AND LEN(Code) = @len
    AND LEFT(Code, @len - 4) = LEFT(@strCode, @len - 4) AND Code > @strCode ORDER BY Code
IF @other IS NOT NULL
BEGIN
  SET NOCOUNT ON
  UPDATE T_SysMenu SET Code = STUFF(Code, 1, @len, @park) WHERE LEFT(Code, @len) = @other AND LanguageID = @intLanguageID AND IsDelete = 0
  UPDATE T_SysMenu SET Code = STUFF(Code, 1, @len, @other) WHERE LEFT(Code, @len) = @strCode AND LanguageID = @intLanguageID AND IsDelete = 0
  SET NOCOUNT OFF
  UPDATE T_SysMenu SET Code = STUFF(Code, 1, @len, @strCode) WHERE LEFT(Code, @len) = @park AND LanguageID = @intLanguageID AND IsDelete = 0
END
GO
-- Only a column without live children; @DeleteType 0 marks it deleted, else removes it.
CREATE PROCEDURE S_Del_SysMenu @ID int, @DeleteType int AS
DECLARE @code nvarchar(4000), @lang int
SELECT TOP 1 @code = Code, @lang = LanguageID FROM T_SysMenu WHERE ID = @ID
IF (SELECT COUNT(*) FROM T_SysMenu WHERE LEFT(Code, LEN(@code)) = @code AND IsDelete = 0 AND LanguageID = @lang) <= 1
BEGIN
  IF @DeleteType = 0 UPDATE T_SysMenu SET IsDelete = 1 WHERE ID = @ID
  ELSE DELETE FROM T_SysMenu WHERE ID = @ID
END
GO

-- ===== Templates =====
-- One page of templates by ID; @TypeId ',0,' lists all, else the templates whose TypeId ends with it.
CREATE PROCEDURE S_Get_T_Template @CurrentPage int, @PageSize int, @TypeId nvarchar(50), @Counts int OUTPUT AS
SELECT @Counts = COUNT(*) FROM T_Template WHERE @TypeId = N',0,' OR TypeId LIKE N'%' + @TypeId
SELECT TOP (@PageSize) ID, TemplateName, Address, Explain, Image, Preview, TemplateCN, TemplateEN, TemplateFN FROM T_Template
WHERE (@TypeId = N',0,' OR TypeId LIKE N'%' + @TypeId) AND ID NOT IN (SELECT TOP (@PageSize * (@CurrentPage - 1)) ID
  FROM T_Template WHERE @TypeId = N',0,' OR TypeId LIKE N'%' + @TypeId ORDER BY ID)
ORDER BY ID
GO
-- Each set flag moves that language to this template.
CREATE PROCEDURE S_update_T_Template @ID bigint, @TemplateCN bit, @TemplateEN bit, @TemplateFN bit AS
SET NOCOUNT ON
IF @TemplateCN = 1 UPDATE T_Template SET TemplateCN = 0 WHERE TemplateCN = 1
IF @TemplateEN = 1 UPDATE T_Template SET TemplateEN = 0 WHERE TemplateEN = 1
IF @TemplateFN = 1 UPDATE T_Template SET TemplateFN = 0 WHERE TemplateFN = 1
SET NOCOUNT OFF
IF @TemplateCN = 1 UPDATE T_Template SET TemplateCN = 1 WHERE ID = @ID
IF @TemplateEN = 1 UPDATE T_Template SET TemplateEN = 1 WHERE ID = @ID
IF @TemplateFN = 1 UPDATE T_Template SET TemplateFN = 1 WHERE ID = @ID
GO
-- Also adds the template's home blocks 1-4 for languages 0, 1 and 25.
CREATE PROCEDURE S_Insert_T_Template @TemplateName nvarchar(50) = N'', @TypeId nvarchar(50) = N'', @Address nvarchar(255) = N'',
  @Explain ntext = N'', @Image nvarchar(255) = N'', @Preview nvarchar(255) = N'' AS
DECLARE @t int
INSERT INTO T_Template (TemplateName, TypeId, Address, Explain, Image, Preview)
VALUES (@TemplateName, @TypeId, @Address, @Explain, @Image, @Preview)
SET @t = SCOPE_IDENTITY()
SET NOCOUNT ON
INSERT INTO T_Home (CateID, LanguageID, TemplateID)
SELECT c.n, l.n, @t FROM (SELECT 1 AS n UNION ALL SELECT 2 UNION ALL SELECT 3 UNION ALL SELECT 4) c
  CROSS JOIN (SELECT 0 AS n UNION ALL SELECT 1 UNION ALL SELECT 25) l ORDER BY c.n, l.n
SET NOCOUNT OFF
GO
-- A template in use for a language is kept (count 0); its home blocks go either way.
CREATE PROCEDURE S_Del_T_Template @ID bigint AS
DELETE FROM T_Template WHERE TemplateCN = 0 AND TemplateEN = 0 AND TemplateFN = 0 AND ID = @ID
IF @@ROWCOUNT > 0
BEGIN
SET NOCOUNT ON
DELETE FROM T_Home WHERE TemplateID = @ID
SET NOCOUNT OFF
END
GO
CREATE PROCEDURE S_Get_TemplateType_Main AS
SELECT ID, TypeName FROM T_TemplateType WHERE FatherClassId = 0
GO
CREATE PROCEDURE S_Get_TemplateType_Son @FatherClassId bigint AS
SELECT ID, TypeName FROM T_TemplateType WHERE FatherClassId = @FatherClassId
GO
CREATE PROCEDURE S_Get_T_TemplateType AS
SELECT ID, TypeName, FatherClassId FROM T_TemplateType
GO

-- ===== Front end (UIDA) =====
-- The site settings in the language's columns (0 CN, 1 EN, 25 FN).
CREATE PROCEDURE S_Get_T_Config_Template @LanguageID int AS
IF @LanguageID = 0
  SELECT TOP 1 LanguageIDList, CoverState, CompanyNameCN AS CompanyName, CompanyShortNameCN AS CompanyShortName,
    CompanyAddressCn AS CompanyAddress, CompanyTel, CompanyFax, CompanyEmail, CompanyHomepage, CompanyLogo,
    CopyrightInfoCN AS CopyrightInfo, ICP, PageKeyWordsCN AS PageKeyWords, PageDescriptionCN AS PageDescription,
    CompanyBanner, 'UTF-8' AS PageCharset, '0' AS PagelanguageId, IsShowPowerBy FROM T_Config
ELSE IF @LanguageID = 1
  SELECT TOP 1 LanguageIDList, CoverState, CompanyName, CompanyShortName, CompanyAddress, CompanyTel, CompanyFax,
    CompanyEmail, CompanyHomepage, CompanyLogo, CopyrightInfo, ICP, PageKeyWords, PageDescription,
    CompanyBanner, 'UTF-8' AS PageCharset, '1' AS PagelanguageId, IsShowPowerBy FROM T_Config
ELSE IF @LanguageID = 25
  SELECT TOP 1 LanguageIDList, CoverState, CompanyNameFN AS CompanyName, CompanyShortNameFN AS CompanyShortName,
    CompanyAddressFn AS CompanyAddress, CompanyTel, CompanyFax, CompanyEmail, CompanyHomepage, CompanyLogo,
    CopyrightInfoFN AS CopyrightInfo, ICP, PageKeyWordsFN AS PageKeyWords, PageDescriptionFN AS PageDescription,
    CompanyBanner, 'UTF-8' AS PageCharset, '25' AS PagelanguageId, IsShowPowerBy FROM T_Config
GO
CREATE PROCEDURE S_Get_T_Config_Language_Template @LanguageID int AS
SELECT TOP 1 LanguageIDList FROM T_Config
GO
CREATE PROCEDURE S_Get_T_SysMenu_Template @LanguageID int, @MenuType int AS
SELECT T_SysMenu.ID, T_SysMenu.Code, T_SysMenu.MenuTitle, T_SysMenu.PageType, T_SysMenu.IsOut, T_SysMenu.OutURL,
  T_SysMenu.OpenType, T_SysMenu.IsEncrypt, T_SysMenu.IsShowHome, T_SysPageType.PageUrl AS PageURL, T_SysMenu.Isin, T_SysMenu.inURL
FROM T_SysMenu LEFT JOIN T_SysPageType ON T_SysPageType.ID = T_SysMenu.PageType
WHERE T_SysMenu.IsDelete = 0 AND T_SysMenu.IsHidden = 0 AND T_SysMenu.LanguageID = @LanguageID AND T_SysMenu.MenuType = @MenuType
ORDER BY T_SysMenu.Code
GO
CREATE PROCEDURE S_Get_T_SysMenu_SubMenu @LanguageID int, @Code nvarchar(4000) = N'' AS
SELECT T_SysMenu.ID, T_SysMenu.Code, T_SysMenu.MenuTitle, T_SysMenu.PageType, T_SysMenu.IsOut, T_SysMenu.OutURL,
  T_SysMenu.OpenType, T_SysMenu.IsEncrypt, T_SysMenu.IsShowHome, T_SysPageType.PageUrl AS PageURL, T_SysMenu.Isin, T_SysMenu.inURL
FROM T_SysMenu LEFT JOIN T_SysPageType ON T_SysPageType.ID = T_SysMenu.PageType
WHERE T_SysMenu.IsDelete = 0 AND T_SysMenu.IsHidden = 0 AND T_SysMenu.LanguageID = @LanguageID AND T_SysMenu.Code LIKE @Code + N'%'
ORDER BY T_SysMenu.Code
GO
CREATE PROCEDURE S_Get_T_SysPageType_Template @PageType int AS
SELECT TOP 1 PageUrl AS PageURL FROM T_SysPageType WHERE ID = @PageType
GO
-- Home-shown columns of a page type; @Code '0000' for all, else that code and those under it.
CREATE PROCEDURE S_Get_T_SysMenu_Home @LanguageID int, @PageType int, @Code nvarchar(4000) = N'' AS
SELECT ID FROM T_SysMenu WHERE PageType = @PageType AND IsDelete = 0 AND IsShowHome = 1 AND LanguageID = @LanguageID
  AND (@Code = N'0000' OR Code LIKE @Code + N'%')
GO
CREATE PROCEDURE S_Get_Template_Address @LanguageID int AS
SELECT TOP 1 Address FROM T_Template
WHERE (@LanguageID = 0 AND TemplateCN = 1) OR (@LanguageID = 1 AND TemplateEN = 1) OR (@LanguageID = 25 AND TemplateFN = 1)
GO
-- One page of @ColoumList from @Table (named S_Get_T_10_List, it serves every table):
-- rows matching @Filter, in @Order and then [ID] Desc; @Counts = all matching rows.
CREATE PROCEDURE S_Get_T_10_List @Table nvarchar(50), @ColoumList nvarchar(1000), @PageSize int, @Page int,
  @Filter nvarchar(1000) = N'', @Order nvarchar(200) = N'', @Counts int OUTPUT AS
DECLARE @t nvarchar(300), @w nvarchar(max), @o nvarchar(max), @sql nvarchar(max)
SET @t = QUOTENAME(PARSENAME(@Table, 1))
SET @w = CASE WHEN ISNULL(@Filter, N'') = N'' THEN N' WHERE 1=1' ELSE N' WHERE (' + @Filter + N')' END
SET @o = N' ORDER BY ' + CASE WHEN ISNULL(@Order, N'') = N'' THEN N'' ELSE @Order + N', ' END + N'[ID] DESC'
SET @sql = N'SELECT @c = COUNT(*) FROM ' + @t + @w
EXEC sp_executesql @sql, N'@c int OUTPUT', @Counts OUTPUT
IF @Counts = 0 SET @sql = N'SELECT ' + @ColoumList + N' FROM ' + @t + @w
ELSE IF @Page = 1 SET @sql = N'SELECT TOP ' + CAST(@PageSize AS nvarchar(10)) + N' ' + @ColoumList + N' FROM ' + @t + @w + @o
ELSE SET @sql = N'SELECT TOP ' + CAST(@PageSize AS nvarchar(10)) + N' ' + @ColoumList + N' FROM ' + @t + @w
  + N' AND [ID] NOT IN (SELECT TOP ' + CAST(@PageSize * (@Page - 1) AS nvarchar(10)) + N' [ID] FROM ' + @t + @w + @o + N')' + @o
EXEC (@sql)
GO

-- ===== Seed rows (as db/schema.sql) =====
SET IDENTITY_INSERT T_Config ON;
INSERT INTO T_Config (ID, DefaultLanguageID, LanguageIDList, CoverState, CompanyName, CompanyNameCN, CompanyNameFN,
  CompanyShortName, CompanyShortNameCN, CompanyShortNameFN, CompanyAddress, CompanyAddressCn, CompanyAddressFn, CompanyTel,
  CompanyFax, CompanyEmail, CompanyHomepage, CompanyLogo, CompanyBanner, CopyrightInfo, CopyrightInfoCN, CopyrightInfoFN, ICP,
  PageKeyWords, PageKeyWordsCN, PageKeyWordsFN, PageDescription, PageDescriptionCN, PageDescriptionFN, TemplateCN, TemplateEN,
  TemplateFN, Member, IsShowPowerBy)
VALUES (1, 0, N'0,1,25,', 0, N'Example Company Ltd.', N'示例有限公司', N'示例有限公司', N'Example', N'示例', N'示例',
  N'No. 1 Example Road', N'示例路1号', N'示例路1號', N'010-12345678', N'010-12345679', N'info@example.com', N'http://www.example.com', N'', N'',
  N'Copyright Example Company Ltd.', N'版权所有 示例有限公司', N'版權所有 示例有限公司', N'', N'example', N'示例', N'示例',
  N'Example company site', N'示例公司网站', N'示例公司網站', N'default', N'default', N'default', 0, 1);
SET IDENTITY_INSERT T_Config OFF;

SET IDENTITY_INSERT T_AdminRole ON;
INSERT INTO T_AdminRole (ID, RoleTitle, Power, MenuPower) VALUES
  (1, N'超级管理员', N'1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23,24,25,26,27,28,29,30,31,32,',
   N'1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23,24,25,26,27,');
SET IDENTITY_INSERT T_AdminRole OFF;
SET IDENTITY_INSERT T_AdminUser ON;
INSERT INTO T_AdminUser (ID, UserID, PassWord, UserName, RoleID, Power, MenuPower) VALUES
  (1, N'admin', N'C4F1F2B04CBF1D444F1E5BF6A3604358', N'管理员', 1,
   N'1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23,24,25,26,27,28,29,30,31,32,',
   N'1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23,24,25,26,27,');
SET IDENTITY_INSERT T_AdminUser OFF;

-- IDs are Comman.AdminRight; URLs relative to Admin/. Rights without a page are hidden.
SET IDENTITY_INSERT T_AdminMenu ON;
INSERT INTO T_AdminMenu (ID, Code, MenuTitle, URL, IsHidden) VALUES
  (1, N'0001', N'中文版管理', N'MenuManage/MenuList.aspx', 0),
  (6, N'00010001', N'栏目管理', N'MenuManage/MenuList.aspx', 0),
  (7, N'00010002', N'首页管理', N'HomeManage/Homelist.aspx', 0),
  (8, N'00010003', N'中文模式', N'', 1),
  (20, N'00010004', N'订单管理', N'order/orderList.aspx', 0),
  (24, N'00010005', N'投票管理', N'', 1),
  (2, N'0002', N'English', N'MenuManage/MenuList.aspx', 0),
  (9, N'00020001', N'Menus', N'MenuManage/MenuList.aspx', 0),
  (10, N'00020002', N'Home page', N'HomeManage/Homelist.aspx', 0),
  (11, N'00020003', N'English mode', N'', 1),
  (21, N'00020004', N'Orders', N'order/orderList.aspx', 0),
  (25, N'00020005', N'Votes', N'', 1),
  (3, N'0003', N'系统管理', N'BaseSetting.aspx', 0),
  (4, N'00030001', N'角色管理', N'UserManage/RolesList.aspx', 0),
  (5, N'00030002', N'管理员管理', N'UserManage/UserList.aspx', 0),
  (12, N'00030003', N'登录日志', N'AdminLog/AdminLog.aspx', 0),
  (13, N'00030004', N'操作日志', N'AdminLog/AdminOpt.aspx', 0),
  (14, N'00030005', N'数据库备份', N'backup/DAManage.aspx', 0),
  (16, N'00030006', N'会员管理', N'../Member/userlist.aspx', 0),
  (17, N'00030007', N'ICP备案', N'ICP.aspx', 0),
  (18, N'00030008', N'模板管理', N'TemplateManage/TemplateList.aspx?TypeId=0', 0),
  (19, N'00030009', N'基本设置', N'BaseSetting.aspx', 0),
  (22, N'00030010', N'QQ在线客服', N'QQOnline/QQOnlineList.aspx', 0),
  (23, N'00030011', N'广告管理', N'AdvManage/AdvList.aspx', 0),
  (32, N'00030012', N'eootv代码', N'eootv/eootv.aspx', 0),
  (15, N'0004', N'资源管理器', N'../UploadFile/main.htm', 0),
  (26, N'0005', N'繁體版管理', N'MenuManage/MenuList.aspx', 0),
  (27, N'00050001', N'欄目管理', N'MenuManage/MenuList.aspx', 0),
  (28, N'00050002', N'首頁管理', N'HomeManage/Homelist.aspx', 0),
  (29, N'00050003', N'繁體模式', N'', 1),
  (30, N'00050004', N'訂單管理', N'order/orderList.aspx', 0),
  (31, N'00050005', N'投票管理', N'', 1);
SET IDENTITY_INSERT T_AdminMenu OFF;

-- Page types: ID = the code the pages use; internal (95) and external (99) links must come last.
SET IDENTITY_INSERT T_SysPageType ON;
INSERT INTO T_SysPageType (ID, TableName, PageTypeTitle, Description, PageUrl, adminPage) VALUES
  (0, N'T_00_Info', N'单页', N'一页介绍文字', N'Info.aspx', N'PageType/Info.aspx'),
  (10, N'T_10_List', N'新闻', N'文章列表', N'List.aspx', N'PageType/ListInfo.aspx'),
  (20, N'T_20_Product', N'产品', N'产品列表', N'ProductList.aspx', N'PageType/productList.aspx'),
  (25, N'T_25_PicList', N'图片', N'图片列表', N'PicList.aspx', N'PageType/PicList.aspx'),
  (30, N'T_30_Download', N'下载', N'下载列表', N'Download.aspx', N'PageType/loadlist.aspx'),
  (70, N'T_70_QA', N'问答', N'常见问题', N'QA.aspx', N'PageType/QA.aspx'),
  (80, N'T_80_gBook', N'留言', N'留言板', N'gBook.aspx', N'PageType/leaveWordList.aspx'),
  (85, N'T_85_Feedback', N'反馈', N'反馈表单', N'Feedback.aspx', N'PageType/Feedback.aspx'),
  (90, N'T_90_Link', N'链接', N'友情链接', N'LinkList.aspx', N'PageType/LinkList.aspx'),
  (95, N'', N'内部栏目', N'链接到本站栏目', N'', N''),
  (99, N'', N'外部链接', N'链接到其他网址', N'', N'');
SET IDENTITY_INSERT T_SysPageType OFF;
SET IDENTITY_INSERT T_SysMenuType ON;
INSERT INTO T_SysMenuType (ID, MenuTypeTitle) VALUES (1, N'主菜单'), (2, N'底部菜单');
SET IDENTITY_INSERT T_SysMenuType OFF;

SET IDENTITY_INSERT T_Template ON;
INSERT INTO T_Template (ID, TemplateName, TypeId, Address, Explain, Image, Preview, TemplateCN, TemplateEN, TemplateFN)
  VALUES (1, N'默认模板', N',1,', N'default', N'', N'../../Template/default/small_img.jpg', N'../../Template/default/demo.htm', 1, 1, 1);
SET IDENTITY_INSERT T_Template OFF;
SET IDENTITY_INSERT T_TemplateType ON;
INSERT INTO T_TemplateType (ID, TypeName, FatherClassId) VALUES (1, N'企业', 0);
SET IDENTITY_INSERT T_TemplateType OFF;
INSERT INTO T_Home (CateID, LanguageID, Title, Content, TemplateID) VALUES
  (1, 0, N'公司简介', N'欢迎访问示例有限公司。', 1), (2, 0, N'联系我们', N'电话：010-12345678', 1), (3, 0, N'服务', N'专业服务。', 1), (4, 0, N'公告', N'网站开通。', 1),
  (1, 1, N'About us', N'Welcome to Example Company Ltd.', 1), (2, 1, N'Contact', N'Tel: 010-12345678', 1), (3, 1, N'Services', N'Professional services.', 1), (4, 1, N'Notice', N'The site is open.', 1),
  (1, 25, N'公司簡介', N'歡迎訪問示例有限公司。', 1), (2, 25, N'聯繫我們', N'電話：010-12345678', 1), (3, 25, N'服務', N'專業服務。', 1), (4, 25, N'公告', N'網站開通。', 1);

-- Site columns: CN (LanguageID 0) 1-9, EN (1) 10-18, FN (25) 19-27; one of each page type.
SET IDENTITY_INSERT T_SysMenu ON;
INSERT INTO T_SysMenu (ID, Code, MenuTitle, Description, PageType, OpenType, IsShowHome, LanguageID, MenuType) VALUES
  (1, N'0001', N'公司简介', N'', 0, N'_self', 0, 0, 1), (2, N'0002', N'新闻中心', N'', 10, N'_self', 1, 0, 1),
  (3, N'0003', N'产品展示', N'', 20, N'_self', 1, 0, 1), (4, N'0004', N'图片展示', N'', 25, N'_self', 1, 0, 1),
  (5, N'0005', N'下载中心', N'', 30, N'_self', 0, 0, 1), (6, N'0006', N'常见问题', N'', 70, N'_self', 1, 0, 1),
  (7, N'0007', N'留言板', N'', 80, N'_self', 1, 0, 1), (8, N'0008', N'在线反馈', N'', 85, N'_self', 0, 0, 2),
  (9, N'0009', N'友情链接', N'', 90, N'_self', 1, 0, 2),
  (10, N'0001', N'About us', N'', 0, N'_self', 0, 1, 1), (11, N'0002', N'News', N'', 10, N'_self', 1, 1, 1),
  (12, N'0003', N'Products', N'', 20, N'_self', 1, 1, 1), (13, N'0004', N'Pictures', N'', 25, N'_self', 1, 1, 1),
  (14, N'0005', N'Downloads', N'', 30, N'_self', 0, 1, 1), (15, N'0006', N'FAQ', N'', 70, N'_self', 1, 1, 1),
  (16, N'0007', N'Guestbook', N'', 80, N'_self', 1, 1, 1), (17, N'0008', N'Feedback', N'', 85, N'_self', 0, 1, 2),
  (18, N'0009', N'Links', N'', 90, N'_self', 1, 1, 2),
  (19, N'0001', N'公司簡介', N'', 0, N'_self', 0, 25, 1), (20, N'0002', N'新聞中心', N'', 10, N'_self', 1, 25, 1),
  (21, N'0003', N'產品展示', N'', 20, N'_self', 1, 25, 1), (22, N'0004', N'圖片展示', N'', 25, N'_self', 1, 25, 1),
  (23, N'0005', N'下載中心', N'', 30, N'_self', 0, 25, 1), (24, N'0006', N'常見問題', N'', 70, N'_self', 1, 25, 1),
  (25, N'0007', N'留言板', N'', 80, N'_self', 1, 25, 1), (26, N'0008', N'在線反饋', N'', 85, N'_self', 0, 25, 2),
  (27, N'0009', N'友情鏈接', N'', 90, N'_self', 1, 25, 2);
SET IDENTITY_INSERT T_SysMenu OFF;

INSERT INTO T_00_Info (cateID, Content) VALUES
  (1, N'<p>示例有限公司成立于2008年，专注于企业网站建设。</p>'), (10, N'<p>Example Company Ltd. was founded in 2008.</p>'),
  (19, N'<p>示例有限公司成立於2008年，專注於企業網站建設。</p>');
INSERT INTO T_10_List (cateID, Title, Author, picURL, Source, Content, KeyWord) VALUES
  (2, N'公司网站开通', N'管理员', N'', N'本站', N'<p>公司网站正式开通。</p>', N'网站'),
  (2, N'新产品发布', N'管理员', N'', N'本站', N'<p>我们发布了新产品。</p>', N'产品'),
  (11, N'Our web site is open', N'admin', N'', N'Example', N'<p>Our new web site is open.</p>', N'site'),
  (11, N'New product released', N'admin', N'', N'Example', N'<p>We released a new product.</p>', N'product'),
  (20, N'公司網站開通', N'管理員', N'', N'本站', N'<p>公司網站正式開通。</p>', N'網站'),
  (20, N'新產品發佈', N'管理員', N'', N'本站', N'<p>我們發佈了新產品。</p>', N'產品');
INSERT INTO T_20_Product (cateID, Title, partNumber, unit, price, quanlity, spicUrl, picUrl, description, parameter, orderID, IsBuy) VALUES
  (3, N'示例产品一', N'P-001', N'台', 100, 50, N'', N'', N'示例产品', N'<p>规格：标准</p>', 0, 1),
  (3, N'示例产品二', N'P-002', N'台', 250.5, 20, N'', N'', N'示例产品', N'<p>规格：加强</p>', 1, 1),
  (12, N'Sample product one', N'P-001', N'set', 100, 50, N'', N'', N'A sample product', N'<p>Standard</p>', 0, 1),
  (12, N'Sample product two', N'P-002', N'set', 250.5, 20, N'', N'', N'A sample product', N'<p>Advanced</p>', 1, 1),
  (21, N'示例產品一', N'P-001', N'台', 100, 50, N'', N'', N'示例產品', N'<p>規格：標準</p>', 0, 1),
  (21, N'示例產品二', N'P-002', N'台', 250.5, 20, N'', N'', N'示例產品', N'<p>規格：加強</p>', 1, 1);
INSERT INTO T_25_PicList (cateID, Title, spicUrl, picUrl, Discription, orderID, Parameter) VALUES
  (4, N'公司大楼', N'../Template/default/small_img.jpg', N'../Template/default/small_img.jpg', N'公司办公大楼', 0, N''), (13, N'Our office', N'../Template/default/small_img.jpg', N'../Template/default/small_img.jpg', N'The office building', 0, N''),
  (22, N'公司大樓', N'../Template/default/small_img.jpg', N'../Template/default/small_img.jpg', N'公司辦公大樓', 0, N'');
INSERT INTO T_30_Download (cateID, Title, picUrl, loadUrl, filesize, Discription, parameter, orderID, viesion, score, os) VALUES
  (5, N'产品说明书', N'', N'../Template/default/small_img.jpg', N'1KB', N'产品说明书', N'', 0, N'1.0', 5, N'Windows'),
  (14, N'Product manual', N'', N'../Template/default/small_img.jpg', N'1KB', N'The product manual', N'', 0, N'1.0', 5, N'Windows'),
  (23, N'產品說明書', N'', N'../Template/default/small_img.jpg', N'1KB', N'產品說明書', N'', 0, N'1.0', 5, N'Windows');
INSERT INTO T_70_QA (CateID, Question, Answer, OrderID) VALUES
  (6, N'如何订购产品？', N'在产品页面加入购物车后提交订单。', 0), (15, N'How do I order?', N'Add products to the bag and send the order.', 0),
  (24, N'如何訂購產品？', N'在產品頁面加入購物車後提交訂單。', 0);
INSERT INTO T_80_gBook (cateID, UserName, Email, Title, Content, Reply, Sex) VALUES
  (7, N'访客', N'guest@example.com', N'你好', N'网站很好。', N'谢谢！', N'男'),
  (16, N'Guest', N'guest@example.com', N'Hello', N'Nice site.', N'Thank you!', N'Male'),
  (25, N'訪客', N'guest@example.com', N'你好', N'網站很好。', N'謝謝！', N'男');
INSERT INTO T_90_Link (cateID, Title, url, picurl, orderID, TypeID, Content) VALUES
  (9, N'示例网站', N'http://www.example.com', N'', 0, 0, N''), (9, N'示例组织', N'http://www.example.org', N'', 1, 0, N''),
  (18, N'Example site', N'http://www.example.com', N'', 0, 0, N''), (18, N'Example organisation', N'http://www.example.org', N'', 1, 0, N''),
  (27, N'示例網站', N'http://www.example.com', N'', 0, 0, N''), (27, N'示例組織', N'http://www.example.org', N'', 1, 0, N'');
SET IDENTITY_INSERT T_Vote ON;
INSERT INTO T_Vote (ID, Title, VoteContent, IsCheck, LanguageID) VALUES
  (1, N'您对本站的评价', N'您对本站的评价', 0, 0), (2, N'How do you like this site?', N'How do you like this site?', 0, 1),
  (3, N'您對本站的評價', N'您對本站的評價', 0, 25);
SET IDENTITY_INSERT T_Vote OFF;
INSERT INTO T_VoteOption (CateID, Vote_Option) VALUES (1, N'很好'), (1, N'一般'), (2, N'Good'), (2, N'So-so'), (3, N'很好'), (3, N'一般');
