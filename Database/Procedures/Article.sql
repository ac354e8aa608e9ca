-- Article procedures (ModuleType 4): a member writes, edits, publishes and deletes his articles;
-- everyone browses and searches the published ones, keeps favourites (UserFavorites) and comes
-- back to the article he saw last (UserLastVisits). Lists page by 10, PageIndex 1 being the first.
-- Errors: 102 invalid input, 103 no such article or favourite, 105 another member's article.

-- One row an article with what every list shows: its picture (its latest image in Media), the
-- author's name as PostedBy, the creation time in Unix seconds and its average rating.
CREATE VIEW ArticleCards AS
SELECT a.ArticleId, a.UserId, a.ArticleTitle, a.Description AS ArticleDescription, a.RelatedLink,
    a.IsPublished AS Publish, a.TotalViewed, UNIX_TIMESTAMP(a.CreatedDate) AS CreatedDate, a.CreatedDate AS CreatedAt,
    (SELECT CAST(AVG(r.Rating) AS FLOAT) FROM Ratings r WHERE r.ModuleType = 4 AND r.ModuleId = a.ArticleId) AS AvgRating,
    COALESCE(a.ModifiedBy, a.UserId) AS ModifiedBy, TRIM(CONCAT_WS(' ', u.FirstName, u.LastName)) AS PostedBy,
    (SELECT m.MediaURL FROM Media m WHERE m.ModuleType = 4 AND m.ModuleId = a.ArticleId AND m.MediaType = 1 AND m.IsDeleted = 0 ORDER BY m.MediaId DESC LIMIT 1) AS ProfilePicURL,
    (SELECT m.MediaURL_T FROM Media m WHERE m.ModuleType = 4 AND m.ModuleId = a.ArticleId AND m.MediaType = 1 AND m.IsDeleted = 0 ORDER BY m.MediaId DESC LIMIT 1) AS ThumbnailProfilePicURL,
    (SELECT m.MediaURL_S FROM Media m WHERE m.ModuleType = 4 AND m.ModuleId = a.ArticleId AND m.MediaType = 1 AND m.IsDeleted = 0 ORDER BY m.MediaId DESC LIMIT 1) AS SmallPicURL
FROM Articles a JOIN Users u ON u.UserId = a.UserId;

DELIMITER //

CREATE PROCEDURE USP_InsertArticleDetail(IN UserId BIGINT, IN ArticleTitle LONGTEXT, IN Description LONGTEXT, IN RelatedLink LONGTEXT,
    IN IPAddress LONGTEXT, INOUT ArticleID BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    IF COALESCE(TRIM(ArticleTitle), '') = '' THEN
        SET ArticleID = 0, ErrorCode = 102, ErrorText = 'The article needs a title.';
    ELSE
        -- A new article is a draft until its author publishes it.
        INSERT INTO Articles (UserId, ArticleTitle, Description, RelatedLink, IPAddress, ModifiedBy)
        VALUES (UserId, TRIM(ArticleTitle), Description, RelatedLink, IPAddress, UserId);
        SET ArticleID = LAST_INSERT_ID(), ErrorCode = 0, ErrorText = NULL;
    END IF;
END //

CREATE PROCEDURE USP_UpdateArticleDetail(IN UserId BIGINT, IN ArticleId BIGINT, IN ArticleTitle LONGTEXT, IN Description LONGTEXT,
    IN RelatedLink LONGTEXT, INOUT Result INT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE OwnerId BIGINT;
    SELECT a.UserId INTO OwnerId FROM Articles a WHERE a.ArticleId = ArticleId;
    IF OwnerId IS NULL THEN
        SET Result = 0, ErrorCode = 103, ErrorText = 'Article not found.';
    ELSEIF OwnerId <> UserId THEN
        SET Result = 0, ErrorCode = 105, ErrorText = 'This article belongs to another member.';
    ELSEIF COALESCE(TRIM(ArticleTitle), '') = '' THEN
        SET Result = 0, ErrorCode = 102, ErrorText = 'The article needs a title.';
    ELSE
        UPDATE Articles a SET a.ArticleTitle = TRIM(ArticleTitle), a.Description = Description, a.RelatedLink = RelatedLink,
            a.ModifiedDate = NOW(), a.ModifiedBy = UserId
        WHERE a.ArticleId = ArticleId;
        SET Result = 1, ErrorCode = 0, ErrorText = NULL;
    END IF;
END //

-- Removes the article with its pictures, and the favourites and last visits that point to it.
CREATE PROCEDURE USP_DeleteArticle(IN ArticleId BIGINT, IN UserId BIGINT, INOUT Result INT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE OwnerId BIGINT;
    SELECT a.UserId INTO OwnerId FROM Articles a WHERE a.ArticleId = ArticleId;
    IF OwnerId IS NULL THEN
        SET Result = 0, ErrorCode = 103, ErrorText = 'Article not found.';
    ELSEIF OwnerId <> UserId THEN
        SET Result = 0, ErrorCode = 105, ErrorText = 'This article belongs to another member.';
    ELSE
        DELETE FROM UserFavorites WHERE UserFavorites.ModuleType = 4 AND UserFavorites.ModuleId = ArticleId;
        DELETE FROM UserLastVisits WHERE UserLastVisits.ModuleType = 4 AND UserLastVisits.ModuleId = ArticleId;
        UPDATE Media m SET m.IsDeleted = 1 WHERE m.ModuleType = 4 AND m.ModuleId = ArticleId;
        DELETE FROM Articles WHERE Articles.ArticleId = ArticleId;
        SET Result = 1, ErrorCode = 0, ErrorText = NULL;
    END IF;
END //

-- The DAL reads the count of the last statement: 1 when the author's article was set, 0 when
-- the article is missing or another member's.
CREATE PROCEDURE USP_UpdateArticlePublishInfo(IN UserId BIGINT, IN ArticleId BIGINT, IN IsPublish BOOLEAN)
BEGIN
    UPDATE Articles a SET a.IsPublished = COALESCE(IsPublish, 0), a.ModifiedDate = NOW(), a.ModifiedBy = UserId
    WHERE a.ArticleId = ArticleId AND a.UserId = UserId;
END //

-- IsManageDetail: the author's editable article, no row for anyone else's. Otherwise the article
-- (or, for ArticleId 0, the one the member saw last) when it is published or his own: reading it
-- counts a view from anyone but its author and makes it his last visit. An article that cannot
-- be shown comes back as one row with ArticleId 0.
CREATE PROCEDURE USP_GetArticleDetail(IN IsManageDetail BOOLEAN, IN ArticleId BIGINT, IN UserId BIGINT)
BEGIN
    DECLARE FoundId BIGINT;
    IF IsManageDetail THEN
        SET FoundId = (SELECT a.ArticleId FROM Articles a WHERE a.ArticleId = ArticleId AND a.UserId = UserId);
    ELSE
        IF COALESCE(ArticleId, 0) > 0 THEN
            SET FoundId = ArticleId;
        ELSE
            SET FoundId = (SELECT v.ModuleId FROM UserLastVisits v WHERE v.UserId = UserId AND v.ModuleType = 4);
        END IF;
        SET FoundId = (SELECT a.ArticleId FROM Articles a WHERE a.ArticleId = FoundId AND (a.IsPublished = 1 OR a.UserId = UserId));
        UPDATE Articles a SET a.TotalViewed = a.TotalViewed + 1 WHERE a.ArticleId = FoundId AND a.UserId <> UserId;
        IF FoundId IS NOT NULL THEN
            INSERT INTO UserLastVisits (UserId, ModuleType, ModuleId, VisitedDate) VALUES (UserId, 4, FoundId, NOW())
            ON DUPLICATE KEY UPDATE ModuleId = FoundId, VisitedDate = NOW();
        END IF;
    END IF;
    IF FoundId IS NULL AND NOT IsManageDetail THEN
        SELECT 0 AS ArticleId, NULL AS ArticleTitle, NULL AS ArticleDescription, NULL AS RelatedLink, NULL AS ProfilePicURL,
            NULL AS ThumbnailProfilePicURL, NULL AS SmallPicURL, 0 AS CreatedDate, 0 AS ModifiedBy, 0 AS UserId, NULL AS UserName,
            0 AS FavoriteArticleId, 0 AS TotalViewed, FALSE AS Publish, NULL AS AvgRating, NULL AS UserRating;
    ELSE
        -- For the author's view of another member's article this is an empty set.
        SELECT c.ArticleId, c.ArticleTitle, c.ArticleDescription, c.RelatedLink, c.ProfilePicURL, c.ThumbnailProfilePicURL, c.SmallPicURL,
            c.CreatedDate, c.ModifiedBy, c.UserId, c.PostedBy AS UserName,
            COALESCE((SELECT f.FavoriteId FROM UserFavorites f WHERE f.UserId = UserId AND f.ModuleType = 4 AND f.ModuleId = c.ArticleId), 0) AS FavoriteArticleId,
            c.TotalViewed, c.Publish, c.AvgRating, FN_RatingXml(4, 'Article', c.ArticleId, UserId) AS UserRating
        FROM ArticleCards c WHERE c.ArticleId = FoundId;
    END IF;
END //

-- Published articles of every member, newest first, with this member's favourite id (0 if none).
CREATE PROCEDURE USP_GetArticleList(IN UserId BIGINT, IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE Skip INT;
    SET PageSize = 10, Skip = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * 10;
    SELECT COUNT(*) INTO TotalRecords FROM Articles a WHERE a.IsPublished = 1;
    SELECT c.ArticleId, c.ArticleTitle, c.ArticleDescription, c.TotalViewed AS TotalViewCount, c.CreatedDate, c.ProfilePicURL,
        c.ThumbnailProfilePicURL, c.SmallPicURL, COALESCE(f.FavoriteId, 0) AS FavoriteArticleId, c.PostedBy, c.AvgRating, FN_RatingXml(4, 'Article', c.ArticleId, UserId) AS UserRating
    FROM ArticleCards c LEFT JOIN UserFavorites f ON f.UserId = UserId AND f.ModuleType = 4 AND f.ModuleId = c.ArticleId
    WHERE c.Publish = 1
    ORDER BY c.CreatedAt DESC, c.ArticleId DESC LIMIT 10 OFFSET Skip;
END //

-- Published articles whose title or text holds SearchText (all of them for an empty text).
CREATE PROCEDURE USP_SearchArticleList(IN UserId BIGINT, IN SearchText LONGTEXT, IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE Skip INT;
    DECLARE Pattern LONGTEXT;
    SET PageSize = 10, Skip = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * 10;
    SET Pattern = CONCAT('%', COALESCE(TRIM(SearchText), ''), '%');
    SELECT COUNT(*) INTO TotalRecords FROM Articles a
    WHERE a.IsPublished = 1 AND (a.ArticleTitle LIKE Pattern OR a.Description LIKE Pattern);
    SELECT c.ArticleId, c.ArticleTitle, c.ArticleDescription, c.TotalViewed AS TotalViewCount, c.CreatedDate, c.ProfilePicURL,
        c.ThumbnailProfilePicURL, c.SmallPicURL, f.FavoriteId AS FavoriteArticleId, c.PostedBy, c.AvgRating, FN_RatingXml(4, 'Article', c.ArticleId, UserId) AS UserRating
    FROM ArticleCards c LEFT JOIN UserFavorites f ON f.UserId = UserId AND f.ModuleType = 4 AND f.ModuleId = c.ArticleId
    WHERE c.Publish = 1 AND (c.ArticleTitle LIKE Pattern OR c.ArticleDescription LIKE Pattern)
    ORDER BY c.CreatedAt DESC, c.ArticleId DESC LIMIT 10 OFFSET Skip;
END //

-- The member's own articles, drafts included.
CREATE PROCEDURE USP_GetUserArticleList(IN UserId BIGINT, IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE Skip INT;
    SET PageSize = 10, Skip = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * 10;
    SELECT COUNT(*) INTO TotalRecords FROM Articles a WHERE a.UserId = UserId;
    SELECT c.ArticleId, c.ArticleTitle, c.ArticleDescription, c.TotalViewed AS TotalViewCount, c.CreatedDate, c.ProfilePicURL,
        c.ThumbnailProfilePicURL, c.SmallPicURL, c.PostedBy, c.Publish, c.AvgRating, FN_RatingXml(4, 'Article', c.ArticleId, UserId) AS UserRating
    FROM ArticleCards c WHERE c.UserId = UserId
    ORDER BY c.CreatedAt DESC, c.ArticleId DESC LIMIT 10 OFFSET Skip;
END //

-- The member's published articles, the ones he can promote with beats.
CREATE PROCEDURE USP_GetArticleListForRedeemBeat(IN UserId BIGINT, IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE Skip INT;
    SET PageSize = 10, Skip = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * 10;
    SELECT COUNT(*) INTO TotalRecords FROM Articles a WHERE a.UserId = UserId AND a.IsPublished = 1;
    SELECT c.ArticleId, c.ArticleTitle, c.ArticleDescription, c.TotalViewed AS TotalViewCount, c.CreatedDate, c.ProfilePicURL,
        c.ThumbnailProfilePicURL, c.SmallPicURL, c.PostedBy, c.Publish, c.AvgRating, FN_RatingXml(4, 'Article', c.ArticleId, UserId) AS UserRating
    FROM ArticleCards c WHERE c.UserId = UserId AND c.Publish = 1
    ORDER BY c.CreatedAt DESC, c.ArticleId DESC LIMIT 10 OFFSET Skip;
END //

-- Mode 1 adds ArticleId (published or his own) to the member's favourites and returns the
-- favourite's id, the same one when it is there already; Mode 0 removes the favourite whose id
-- is given in ArticleId and returns that id.
CREATE PROCEDURE USP_AddOrRemoveArticleFavoriteList(IN UserId BIGINT, IN Mode INT, IN ArticleId BIGINT, IN IPAddress LONGTEXT,
    INOUT ID BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    SET ID = 0, ErrorCode = 0, ErrorText = NULL;
    IF Mode = 1 THEN
        IF NOT EXISTS (SELECT 1 FROM Articles a WHERE a.ArticleId = ArticleId AND (a.IsPublished = 1 OR a.UserId = UserId)) THEN
            SET ErrorCode = 103, ErrorText = 'Article not found.';
        ELSE
            INSERT IGNORE INTO UserFavorites (UserId, ModuleType, ModuleId, IPAddress) VALUES (UserId, 4, ArticleId, IPAddress);
            SET ID = (SELECT f.FavoriteId FROM UserFavorites f WHERE f.UserId = UserId AND f.ModuleType = 4 AND f.ModuleId = ArticleId);
        END IF;
    ELSE
        DELETE FROM UserFavorites WHERE UserFavorites.FavoriteId = ArticleId AND UserFavorites.UserId = UserId AND UserFavorites.ModuleType = 4;
        IF ROW_COUNT() > 0 THEN
            SET ID = ArticleId;
        ELSE
            SET ErrorCode = 103, ErrorText = 'Favourite not found.';
        END IF;
    END IF;
END //

-- The member's favourite articles that are published or his own, latest favourite first.
CREATE PROCEDURE USP_GetUserFavouriteArticlesList(IN UserId BIGINT, IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE Skip INT;
    SET PageSize = 10, Skip = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * 10;
    SELECT COUNT(*) INTO TotalRecords FROM UserFavorites f JOIN Articles a ON a.ArticleId = f.ModuleId
    WHERE f.UserId = UserId AND f.ModuleType = 4 AND (a.IsPublished = 1 OR a.UserId = UserId);
    SELECT c.ArticleId, c.ArticleTitle, c.ArticleDescription, c.TotalViewed AS TotalViewCount, c.CreatedDate, c.ProfilePicURL,
        c.ThumbnailProfilePicURL, c.SmallPicURL, f.FavoriteId AS FavoriteArticleId, c.PostedBy, c.AvgRating, FN_RatingXml(4, 'Article', c.ArticleId, UserId) AS UserRating
    FROM UserFavorites f JOIN ArticleCards c ON c.ArticleId = f.ModuleId
    WHERE f.UserId = UserId AND f.ModuleType = 4 AND (c.Publish = 1 OR c.UserId = UserId)
    ORDER BY f.FavoriteId DESC LIMIT 10 OFFSET Skip;
END //

-- The same favourites, narrowed to those whose title or text holds SearchText.
CREATE PROCEDURE USP_GetSerachFavouriteArticlesList(IN UserId BIGINT, IN SearchText LONGTEXT, IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE Skip INT;
    DECLARE Pattern LONGTEXT;
    SET PageSize = 10, Skip = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * 10;
    SET Pattern = CONCAT('%', COALESCE(TRIM(SearchText), ''), '%');
    SELECT COUNT(*) INTO TotalRecords FROM UserFavorites f JOIN Articles a ON a.ArticleId = f.ModuleId
    WHERE f.UserId = UserId AND f.ModuleType = 4 AND (a.IsPublished = 1 OR a.UserId = UserId)
      AND (a.ArticleTitle LIKE Pattern OR a.Description LIKE Pattern);
    SELECT c.ArticleId, c.ArticleTitle, c.ArticleDescription, c.TotalViewed AS TotalViewCount, c.CreatedDate, c.ProfilePicURL,
        c.ThumbnailProfilePicURL, c.SmallPicURL, f.FavoriteId AS FavoriteArticleId, c.PostedBy, c.AvgRating, FN_RatingXml(4, 'Article', c.ArticleId, UserId) AS UserRating
    FROM UserFavorites f JOIN ArticleCards c ON c.ArticleId = f.ModuleId
    WHERE f.UserId = UserId AND f.ModuleType = 4 AND (c.Publish = 1 OR c.UserId = UserId)
      AND (c.ArticleTitle LIKE Pattern OR c.ArticleDescription LIKE Pattern)
    ORDER BY f.FavoriteId DESC LIMIT 10 OFFSET Skip;
END //

DELIMITER ;
