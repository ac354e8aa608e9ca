-- Bands (module Band, ModuleType 3): a member's band in a category and sub category, with the
-- members he lists on it. Pictures are the band's rows in Media (its profile picture and its
-- gallery); favourites and last visits are kept in UserFavorites and UserLastVisits.
CREATE TABLE BandCategories (
    CategoryId INT PRIMARY KEY,
    CategoryName VARCHAR(255) NOT NULL,
    IconURL VARCHAR(1000)
);

CREATE TABLE BandSubCategories (
    SubCategoryId INT PRIMARY KEY,
    CategoryId INT NOT NULL,
    SubCategoryName VARCHAR(255) NOT NULL,
    KEY IX_BandSubCategories_CategoryId (CategoryId)
);

CREATE TABLE Bands (
    BandId BIGINT AUTO_INCREMENT PRIMARY KEY,
    UserId BIGINT NOT NULL,
    CategoryId INT NOT NULL,
    SubCategoryId INT NOT NULL,
    BandTitle VARCHAR(500) NOT NULL,
    Description TEXT,
    IsPublished BOOLEAN NOT NULL DEFAULT 0,
    IPAddress VARCHAR(64),
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ModifiedDate DATETIME,
    KEY IX_Bands_UserId (UserId)
);

-- The members of a band: other members of the site, under the name the owner gave them.
CREATE TABLE BandMembers (
    BandId BIGINT NOT NULL,
    UserId BIGINT NOT NULL,
    MemberName VARCHAR(255),
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (BandId, UserId),
    KEY IX_BandMembers_UserId (UserId)
);
