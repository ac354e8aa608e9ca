-- Articles a user writes (module Read/Article, ModuleType 4). The picture is the article's row in
-- Media; favourites and last visits are kept in UserFavorites and UserLastVisits.
CREATE TABLE Articles (
    ArticleId BIGINT AUTO_INCREMENT PRIMARY KEY,
    UserId BIGINT NOT NULL,
    ArticleTitle VARCHAR(500) NOT NULL,
    Description TEXT,
    RelatedLink VARCHAR(1000),
    IsPublished BOOLEAN NOT NULL DEFAULT 0,
    TotalViewed INT NOT NULL DEFAULT 0,
    IPAddress VARCHAR(64),
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ModifiedDate DATETIME,
    ModifiedBy BIGINT,
    KEY IX_Articles_UserId (UserId)
);
