-- Tables that every module shares: users and their sign-in accounts, verification codes,
-- contacts, places and locations, media, favourites and notifications.

CREATE TABLE Users (
    UserId BIGINT AUTO_INCREMENT PRIMARY KEY,
    UserName VARCHAR(255) NOT NULL,
    FirstName VARCHAR(255),
    LastName VARCHAR(255),
    Password VARCHAR(255),
    PasswordLastChanged DATETIME,
    Birthday DATETIME,
    Gender INT,
    UserCode BIGINT,
    FacebookId VARCHAR(255),
    ProfilePicURL VARCHAR(1000),
    ProfilePicURL_T VARCHAR(1000),
    ProfilePicLastChanged DATETIME,
    Salutation VARCHAR(32),
    MiddleName VARCHAR(255),
    PreferedLanguage VARCHAR(64),
    Description TEXT,
    IPAddress VARCHAR(64),
    IsAccountVerified BOOLEAN NOT NULL DEFAULT 0,
    IsDeleted BOOLEAN NOT NULL DEFAULT 0,
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ModifiedDate DATETIME,
    KEY IX_Users_UserName (UserName)
);

-- One sign-in account a user and service (e-mail, Facebook...), holding its session token.
CREATE TABLE UserAccounts (
    UserAccountId BIGINT AUTO_INCREMENT PRIMARY KEY,
    UserId BIGINT NOT NULL,
    ServiceTypeId INT NOT NULL,
    ServiceToken VARCHAR(1000),
    AccessToken VARCHAR(64),
    AccessTokenExpiry DATETIME,
    IsLoggedOut BOOLEAN NOT NULL DEFAULT 0,
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    KEY IX_UserAccounts_AccessToken (AccessToken)
);

-- Codes for sign-up verification (type 1) and password reset (type 2).
CREATE TABLE VerificationTokens (
    VerificationTokenId BIGINT AUTO_INCREMENT PRIMARY KEY,
    UserId BIGINT NOT NULL,
    AccountTypeId INT,
    VerificationType INT NOT NULL,
    Token VARCHAR(64) NOT NULL,
    ExpiryDate DATETIME NOT NULL,
    IsVerified BOOLEAN NOT NULL DEFAULT 0,
    IsUsed BOOLEAN NOT NULL DEFAULT 0,
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

-- E-mail addresses (ContactType 1) and phone numbers (ContactType 2) of a user.
CREATE TABLE UserContacts (
    ContactId BIGINT AUTO_INCREMENT PRIMARY KEY,
    UserId BIGINT NOT NULL,
    ContactType INT NOT NULL,
    ContactDetail VARCHAR(255) NOT NULL,
    CountryCode VARCHAR(16),
    IsPrimary BOOLEAN NOT NULL DEFAULT 0,
    IsVerified BOOLEAN NOT NULL DEFAULT 0,
    VerificationToken VARCHAR(64),
    VerificationTokenExpiry DATETIME,
    IPAddress VARCHAR(64),
    IsDeleted BOOLEAN NOT NULL DEFAULT 0,
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE Regions (
    RegionId INT PRIMARY KEY,
    RegionName VARCHAR(255) NOT NULL
);

CREATE TABLE Countries (
    CountryId INT PRIMARY KEY,
    RegionId INT NOT NULL,
    CountryName VARCHAR(255) NOT NULL,
    CountryCode VARCHAR(16)
);

CREATE TABLE States (
    StateId INT PRIMARY KEY,
    CountryId INT NOT NULL,
    StateName VARCHAR(255) NOT NULL
);

CREATE TABLE Cities (
    CityId INT PRIMARY KEY,
    StateId INT NOT NULL,
    CityName VARCHAR(255) NOT NULL
);

CREATE TABLE UserLocations (
    LocationId BIGINT AUTO_INCREMENT PRIMARY KEY,
    UserId BIGINT NOT NULL,
    Street VARCHAR(500),
    CityId INT,
    StateId INT,
    CountryId INT,
    Zip VARCHAR(32),
    Latitude DECIMAL(10,6),
    Longitude DECIMAL(10,6),
    IsPrimary BOOLEAN NOT NULL DEFAULT 0,
    IPAddress VARCHAR(64),
    IsDeleted BOOLEAN NOT NULL DEFAULT 0,
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

-- Files and links of any module's item (ModuleType = CMModules, MediaType = MediaType).
CREATE TABLE Media (
    MediaId BIGINT AUTO_INCREMENT PRIMARY KEY,
    UserId BIGINT NOT NULL,
    ModuleType INT NOT NULL,
    ModuleId BIGINT NOT NULL,
    MediaType INT NOT NULL,
    GalleryType INT,
    MediaURL VARCHAR(1000),
    MediaURL_T VARCHAR(1000),
    MediaURL_S VARCHAR(1000),
    Title VARCHAR(500),
    IPAddress VARCHAR(64),
    IsDeleted BOOLEAN NOT NULL DEFAULT 0,
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

-- A user's favourite items of any module.
CREATE TABLE UserFavorites (
    FavoriteId BIGINT AUTO_INCREMENT PRIMARY KEY,
    UserId BIGINT NOT NULL,
    ModuleType INT NOT NULL,
    ModuleId BIGINT NOT NULL,
    IPAddress VARCHAR(64),
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    UNIQUE KEY UX_UserFavorites (UserId, ModuleType, ModuleId)
);

-- The item of each module a user saw last.
CREATE TABLE UserLastVisits (
    UserId BIGINT NOT NULL,
    ModuleType INT NOT NULL,
    ModuleId BIGINT NOT NULL,
    VisitedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (UserId, ModuleType)
);

-- Notices to a user that other modules' procedures create.
CREATE TABLE Notifications (
    NotificationId BIGINT AUTO_INCREMENT PRIMARY KEY,
    UserId BIGINT NOT NULL,
    FromUserId BIGINT,
    ModuleType INT,
    ModuleId BIGINT,
    NotificationType INT,
    Message VARCHAR(2000),
    IsSeen BOOLEAN NOT NULL DEFAULT 0,
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);
