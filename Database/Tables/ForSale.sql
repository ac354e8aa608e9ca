-- Equipment that members offer for sale (module ForSale, ModuleType 11), under the categories and
-- sub-categories of the seed. Images are Media rows (ModuleType 11), favourites UserFavorites rows,
-- the item's address a UserLocations row of its seller; ratings of an item are Ratings rows.

CREATE TABLE ForSaleCategories (
    CategoryId INT PRIMARY KEY,
    CategoryName VARCHAR(255) NOT NULL,
    IconURL VARCHAR(1000),
    DisplaySequence INT NOT NULL DEFAULT 0
);

CREATE TABLE ForSaleSubCategories (
    SubCategoryId INT PRIMARY KEY,
    CategoryId INT NOT NULL,
    SubCategoryName VARCHAR(255) NOT NULL,
    DisplaySequence INT NOT NULL DEFAULT 0
);

-- Price, shipping charge and tax share the one CurrencyId (1 = USD).
CREATE TABLE Equipments (
    EquipmentId BIGINT AUTO_INCREMENT PRIMARY KEY,
    UserId BIGINT NOT NULL,
    Title VARCHAR(500) NOT NULL,
    Description TEXT,
    CategoryId INT NOT NULL,
    SubCategoryId INT NOT NULL DEFAULT 0,
    EmailContactId BIGINT,
    PhoneContactId BIGINT,
    LocationId BIGINT NOT NULL,
    Price DOUBLE NOT NULL DEFAULT 0,
    ShippingCharge DOUBLE NOT NULL DEFAULT 0,
    Tax DOUBLE NOT NULL DEFAULT 0,
    CurrencyId INT NOT NULL DEFAULT 1,
    Publish BOOLEAN NOT NULL DEFAULT 1,
    IPAddress VARCHAR(64),
    IsDeleted BOOLEAN NOT NULL DEFAULT 0,
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ModifiedDate DATETIME,
    KEY IX_Equipments_UserId (UserId)
);
