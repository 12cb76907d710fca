-- Schema, stored procedures and seed of the EInvoice admin application (MariaDB).
-- Load into an empty database: mariadb einvoice < EInvoice.sql

CREATE TABLE UserProfile (
  UserId INT AUTO_INCREMENT PRIMARY KEY,
  UserCode VARCHAR(56) NOT NULL UNIQUE,
  Email VARCHAR(256), FirstName VARCHAR(100), LastName VARCHAR(100), Gender VARCHAR(10), Location VARCHAR(100),
  Type VARCHAR(10), Password VARCHAR(128),
  IsActive TINYINT(1) NOT NULL DEFAULT 1, IsEmailVerified TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT NULL, CreatedDate DATETIME NULL, LastModifiedBy INT NULL, LastModifiedDate DATETIME NULL
);
CREATE TABLE webpages_Membership (
  UserId INT PRIMARY KEY, Password VARCHAR(128) NOT NULL, ConfirmationToken VARCHAR(128) NULL,
  IsConfirmed TINYINT(1) NOT NULL DEFAULT 0, CreateDate DATETIME NULL, PasswordChangedDate DATETIME NULL
);
CREATE TABLE webpages_Roles (RoleId INT AUTO_INCREMENT PRIMARY KEY, RoleName VARCHAR(256) NOT NULL UNIQUE);
CREATE TABLE webpages_UsersInRoles (UserId INT NOT NULL, RoleId INT NOT NULL, PRIMARY KEY (UserId, RoleId));
CREATE TABLE CompanyMaster (Company INT PRIMARY KEY, Description VARCHAR(200), CreatedDate DATETIME NULL, ModifiedDate DATETIME NULL);
CREATE TABLE UserCompany (UserId INT NOT NULL, Company INT NOT NULL, PRIMARY KEY (UserId, Company));
CREATE TABLE ParameterConfig (
  SRID INT AUTO_INCREMENT PRIMARY KEY, ParameterName VARCHAR(200) NOT NULL, ParameterValue VARCHAR(1000) NOT NULL,
  TableName VARCHAR(200) NOT NULL, ParameterID VARCHAR(200) NULL, DetailNotes VARCHAR(1000) NULL, CreatedDate DATETIME NULL
);

DELIMITER //

-- List procedures: a record by id, or all matching SearchText, ordered by the column named in OrderBy,
-- one page when IsPagingRequired; the totals come back in TotalPageCount and TotalRecord.
CREATE PROCEDURE CompanyMasterGet(IN Company INT, IN SearchText VARCHAR(200), IN OrderBy VARCHAR(50),
  IN OrderDirection VARCHAR(4), IN PageNumber INT, IN PageSize INT, OUT TotalPageCount INT, OUT TotalRecord INT,
  IN IsPagingRequired TINYINT(1))
BEGIN
  DECLARE RowSkip INT DEFAULT 0;
  DECLARE RowTake INT DEFAULT 2147483647;
  IF IsPagingRequired THEN
    SET RowSkip = (PageNumber - 1) * PageSize;
    SET RowTake = PageSize;
  END IF;
  SELECT COUNT(*) INTO TotalRecord FROM CompanyMaster c
   WHERE (IFNULL(Company, 0) = 0 OR c.Company = Company)
     AND (IFNULL(SearchText, '') = '' OR c.Description LIKE CONCAT('%', SearchText, '%') OR c.Company LIKE CONCAT('%', SearchText, '%'));
  SET TotalPageCount = IF(IFNULL(PageSize, 0) > 0, CEIL(TotalRecord / PageSize), 1);
  SELECT c.Company, c.Description, c.CreatedDate, c.ModifiedDate FROM CompanyMaster c
   WHERE (IFNULL(Company, 0) = 0 OR c.Company = Company)
     AND (IFNULL(SearchText, '') = '' OR c.Description LIKE CONCAT('%', SearchText, '%') OR c.Company LIKE CONCAT('%', SearchText, '%'))
   ORDER BY CASE WHEN OrderDirection = 'desc' THEN NULL WHEN OrderBy = 'Description' THEN c.Description ELSE LPAD(c.Company, 11, '0') END,
            CASE WHEN OrderDirection <> 'desc' THEN NULL WHEN OrderBy = 'Description' THEN c.Description ELSE LPAD(c.Company, 11, '0') END DESC
   LIMIT RowSkip, RowTake;
END //
CREATE PROCEDURE CompanyMasterAdd(IN Company INT, IN Description VARCHAR(200), IN CreatedDate DATETIME)
BEGIN
  INSERT INTO CompanyMaster (Company, Description, CreatedDate) VALUES (Company, Description, CreatedDate);
END //
CREATE PROCEDURE CompanyMasterUpdate(IN Company INT, IN Description VARCHAR(200), IN ModifiedDate DATETIME)
BEGIN
  UPDATE CompanyMaster c SET c.Description = Description, c.ModifiedDate = ModifiedDate WHERE c.Company = Company;
END //
CREATE PROCEDURE CompanyMasterDelete(IN Company INT)
BEGIN
  DELETE c FROM CompanyMaster c WHERE c.Company = Company;
END //

CREATE PROCEDURE ParameterConfigGet(IN SRID INT, IN SearchText VARCHAR(200), IN OrderBy VARCHAR(50),
  IN OrderDirection VARCHAR(4), IN PageNumber INT, IN PageSize INT, OUT TotalPageCount INT, OUT TotalRecord INT,
  IN IsPagingRequired TINYINT(1))
BEGIN
  DECLARE RowSkip INT DEFAULT 0;
  DECLARE RowTake INT DEFAULT 2147483647;
  IF IsPagingRequired THEN
    SET RowSkip = (PageNumber - 1) * PageSize;
    SET RowTake = PageSize;
  END IF;
  SELECT COUNT(*) INTO TotalRecord FROM ParameterConfig p
   WHERE (IFNULL(SRID, 0) = 0 OR p.SRID = SRID)
     AND (IFNULL(SearchText, '') = '' OR CONCAT_WS(' ', p.ParameterName, p.ParameterValue, p.TableName, p.ParameterID, p.DetailNotes) LIKE CONCAT('%', SearchText, '%'));
  SET TotalPageCount = IF(IFNULL(PageSize, 0) > 0, CEIL(TotalRecord / PageSize), 1);
  SELECT p.SRID, p.ParameterName, p.ParameterValue, p.TableName, p.ParameterID, p.DetailNotes, p.CreatedDate FROM ParameterConfig p
   WHERE (IFNULL(SRID, 0) = 0 OR p.SRID = SRID)
     AND (IFNULL(SearchText, '') = '' OR CONCAT_WS(' ', p.ParameterName, p.ParameterValue, p.TableName, p.ParameterID, p.DetailNotes) LIKE CONCAT('%', SearchText, '%'))
   ORDER BY CASE WHEN OrderDirection = 'desc' THEN NULL WHEN OrderBy = 'ParameterName' THEN p.ParameterName
              WHEN OrderBy = 'ParameterValue' THEN p.ParameterValue WHEN OrderBy = 'TableName' THEN p.TableName
              WHEN OrderBy = 'ParameterID' THEN p.ParameterID WHEN OrderBy = 'DetailNotes' THEN p.DetailNotes
              WHEN OrderBy = 'CreatedDate' THEN p.CreatedDate ELSE LPAD(p.SRID, 11, '0') END,
            CASE WHEN OrderDirection <> 'desc' THEN NULL WHEN OrderBy = 'ParameterName' THEN p.ParameterName
              WHEN OrderBy = 'ParameterValue' THEN p.ParameterValue WHEN OrderBy = 'TableName' THEN p.TableName
              WHEN OrderBy = 'ParameterID' THEN p.ParameterID WHEN OrderBy = 'DetailNotes' THEN p.DetailNotes
              WHEN OrderBy = 'CreatedDate' THEN p.CreatedDate ELSE LPAD(p.SRID, 11, '0') END DESC
   LIMIT RowSkip, RowTake;
END //
CREATE PROCEDURE ParameterConfigAdd(IN ParameterName VARCHAR(200), IN ParameterValue VARCHAR(1000), IN TableName VARCHAR(200),
  IN ParameterID VARCHAR(200), IN DetailNotes VARCHAR(1000), IN CreatedDate DATETIME)
BEGIN
  INSERT INTO ParameterConfig (ParameterName, ParameterValue, TableName, ParameterID, DetailNotes, CreatedDate)
  VALUES (ParameterName, ParameterValue, TableName, ParameterID, DetailNotes, CreatedDate);
END //
CREATE PROCEDURE ParameterConfigUpdate(IN SRID INT, IN ParameterName VARCHAR(200), IN ParameterValue VARCHAR(1000),
  IN TableName VARCHAR(200), IN ParameterID VARCHAR(200), IN DetailNotes VARCHAR(1000))
BEGIN
  UPDATE ParameterConfig p SET p.ParameterName = ParameterName, p.ParameterValue = ParameterValue, p.TableName = TableName,
    p.ParameterID = ParameterID, p.DetailNotes = DetailNotes WHERE p.SRID = SRID;
END //
CREATE PROCEDURE ParameterConfigDelete(IN SRID INT)
BEGIN
  DELETE p FROM ParameterConfig p WHERE p.SRID = SRID;
END //

-- Users with their companies (CompanyIds, comma separated); UserRoleId > 0 keeps the users of that role.
CREATE PROCEDURE UserGet(IN UserId INT, IN UserRoleId INT, IN SearchText VARCHAR(200), IN OrderBy VARCHAR(50),
  IN OrderDirection VARCHAR(4), IN PageNumber INT, IN PageSize INT, OUT TotalPageCount INT, OUT TotalRecord INT,
  IN IsPagingRequired TINYINT(1))
BEGIN
  DECLARE RowSkip INT DEFAULT 0;
  DECLARE RowTake INT DEFAULT 2147483647;
  IF IsPagingRequired THEN
    SET RowSkip = (PageNumber - 1) * PageSize;
    SET RowTake = PageSize;
  END IF;
  SELECT COUNT(*) INTO TotalRecord FROM UserProfile u
   WHERE (IFNULL(UserId, 0) = 0 OR u.UserId = UserId)
     AND (IFNULL(UserRoleId, 0) = 0 OR EXISTS (SELECT 1 FROM webpages_UsersInRoles r WHERE r.UserId = u.UserId AND r.RoleId = UserRoleId))
     AND (IFNULL(SearchText, '') = '' OR CONCAT_WS(' ', u.UserCode, u.FirstName, u.LastName, u.Email, u.Location) LIKE CONCAT('%', SearchText, '%'));
  SET TotalPageCount = IF(IFNULL(PageSize, 0) > 0, CEIL(TotalRecord / PageSize), 1);
  SELECT u.UserId, u.UserCode, u.Email, u.FirstName, u.LastName, u.Gender, u.Location, u.IsActive, u.CreatedBy, u.CreatedDate,
         (SELECT GROUP_CONCAT(c.Company ORDER BY c.Company) FROM UserCompany c WHERE c.UserId = u.UserId) AS CompanyIds
    FROM UserProfile u
   WHERE (IFNULL(UserId, 0) = 0 OR u.UserId = UserId)
     AND (IFNULL(UserRoleId, 0) = 0 OR EXISTS (SELECT 1 FROM webpages_UsersInRoles r WHERE r.UserId = u.UserId AND r.RoleId = UserRoleId))
     AND (IFNULL(SearchText, '') = '' OR CONCAT_WS(' ', u.UserCode, u.FirstName, u.LastName, u.Email, u.Location) LIKE CONCAT('%', SearchText, '%'))
   ORDER BY CASE WHEN OrderDirection = 'desc' THEN NULL WHEN OrderBy = 'UserCode' THEN u.UserCode WHEN OrderBy = 'FirstName' THEN u.FirstName
              WHEN OrderBy = 'LastName' THEN u.LastName WHEN OrderBy = 'Email' THEN u.Email WHEN OrderBy = 'Location' THEN u.Location
              ELSE LPAD(u.UserId, 11, '0') END,
            CASE WHEN OrderDirection <> 'desc' THEN NULL WHEN OrderBy = 'UserCode' THEN u.UserCode WHEN OrderBy = 'FirstName' THEN u.FirstName
              WHEN OrderBy = 'LastName' THEN u.LastName WHEN OrderBy = 'Email' THEN u.Email WHEN OrderBy = 'Location' THEN u.Location
              ELSE LPAD(u.UserId, 11, '0') END DESC
   LIMIT RowSkip, RowTake;
END //
CREATE PROCEDURE UserCompanyDelete(IN UserId INT)
BEGIN
  DELETE c FROM UserCompany c WHERE c.UserId = UserId;
END //
CREATE PROCEDURE UserCompanyAdd(IN UserId INT, IN Company INT)
BEGIN
  INSERT IGNORE INTO UserCompany (UserId, Company) VALUES (UserId, Company);
END //
CREATE PROCEDURE UserUpdate(IN UserId INT, IN Email VARCHAR(256), IN FirstName VARCHAR(100), IN LastName VARCHAR(100),
  IN Gender VARCHAR(10), IN Location VARCHAR(100), IN LastModifiedBy INT, IN LastModifiedDate DATETIME)
BEGIN
  UPDATE UserProfile u SET u.Email = Email, u.FirstName = FirstName, u.LastName = LastName, u.Gender = Gender,
    u.Location = Location, u.LastModifiedBy = LastModifiedBy, u.LastModifiedDate = LastModifiedDate WHERE u.UserId = UserId;
END //
-- Removes the application's data of a user; the account and profile go through the membership provider.
CREATE PROCEDURE UserDelete(IN UserId INT)
BEGIN
  DELETE c FROM UserCompany c WHERE c.UserId = UserId;
END //
CREATE PROCEDURE UserActiveDeactive(IN UserId INT, IN IsActive TINYINT(1))
BEGIN
  UPDATE UserProfile u SET u.IsActive = IsActive WHERE u.UserId = UserId;
END //
CREATE PROCEDURE UserCheckUserCodeExist(IN UserCode VARCHAR(56), IN UserId INT)
BEGIN
  SELECT COUNT(*) AS Total FROM UserProfile u WHERE u.UserCode = UserCode AND u.UserId <> IFNULL(UserId, 0);
END //
CREATE PROCEDURE UserCheckEmailExist(IN Email VARCHAR(256), IN UserId INT)
BEGIN
  SELECT COUNT(*) AS Total FROM UserProfile u WHERE u.Email = Email AND u.UserId <> IFNULL(UserId, 0);
END //
CREATE PROCEDURE UserUpdatePassword(IN UserId INT, IN Password VARCHAR(128))
BEGIN
  UPDATE UserProfile u SET u.Password = Password WHERE u.UserId = UserId;
END //
CREATE PROCEDURE UserGetPassword(IN UserCode VARCHAR(56))
BEGIN
  SELECT u.Password FROM UserProfile u WHERE u.UserCode = UserCode;
END //

DELIMITER ;

-- Seed: the roles (User is role id 2), a few companies and the admin account (password Admin@123).
INSERT INTO webpages_Roles (RoleId, RoleName) VALUES (1, 'Admin'), (2, 'User');
INSERT INTO CompanyMaster (Company, Description, CreatedDate) VALUES
  (101, 'Alfa Distributie SRL', NOW()), (102, 'Beta Logistic SA', NOW()), (103, 'Gama Servicii SRL', NOW());
INSERT INTO UserProfile (UserId, UserCode, Email, FirstName, LastName, Type, IsActive, IsEmailVerified, CreatedDate)
  VALUES (1, 'admin', 'admin@localhost', 'Admin', 'EInvoice', 'Lx', 1, 1, NOW());
INSERT INTO webpages_Membership (UserId, Password, IsConfirmed, CreateDate, PasswordChangedDate)
  VALUES (1, 'ACJ63INqRMXzSz/Z8t6ijvp2ifvUcxaWchfUsfl6uGRQXkoYruo+joSWo7KIEahlyw==', 1, NOW(), NOW());
INSERT INTO webpages_UsersInRoles (UserId, RoleId) VALUES (1, 1);
