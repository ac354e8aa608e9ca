-- Rating procedures: a member rates (1 to 5, with a title and text) an item of any module
-- (ModuleType = CMModules, ModuleId = the item) once, not his own; he may change or delete his
-- rating. AvgRating is the item's average after the change. Lists page 10 rows, PageIndex from 1,
-- newest first; dates go out as unix times. Owners come from FN_ItemOwner (Media.sql).
-- Errors: 102 invalid input, 103 no such item or rating, 105 own item or another member's rating,
-- 106 rated already.
DELIMITER //

-- The average rating of the member's items of a module (of every module for NULL), 0 when none is rated.
CREATE FUNCTION FN_RatingAverage(ModuleType INT, OwnerId BIGINT) RETURNS FLOAT READS SQL DATA
RETURN (SELECT COALESCE(AVG(r.Rating), 0) FROM Ratings r WHERE r.ModuleType = COALESCE(ModuleType, r.ModuleType) AND r.OwnerId = OwnerId) //

-- The member's own rating of an item as a one-item List<RatingViewModel> (Module: the CMModules
-- name); NULL when he has none.
CREATE FUNCTION FN_RatingXml(ModuleType INT, Module VARCHAR(32), ModuleId BIGINT, UserId BIGINT) RETURNS LONGTEXT READS SQL DATA
RETURN (SELECT CONCAT('<ArrayOfRatingViewModel><RatingViewModel>', FN_XmlElement('RatingId', r.RatingId),
        FN_XmlElement('Rating', r.Rating), FN_XmlElement('RatingTitle', r.RatingTitle),
        FN_XmlElement('RatingDescription', r.RatingDescription), FN_XmlElement('Module', Module),
        FN_XmlElement('ModuleId', r.ModuleId), FN_XmlElement('OwnerId', r.OwnerId),
        FN_XmlElement('CreatedDate', FN_UnixTime(r.CreatedDate)), FN_XmlElement('ModifiedDate', FN_UnixTime(r.ModifiedDate)),
        '</RatingViewModel></ArrayOfRatingViewModel>')
    FROM Ratings r WHERE r.ModuleType = ModuleType AND r.ModuleId = ModuleId AND r.UserId = UserId) //

CREATE PROCEDURE USP_AddRating(IN ModuleType INT, IN ModuleId BIGINT, IN OwnerId BIGINT, IN UserId BIGINT, IN Rating INT,
    IN RatingTitle LONGTEXT, IN RatingDescription LONGTEXT, IN IPAddress LONGTEXT,
    INOUT RatingId BIGINT, INOUT AvgRating FLOAT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE Owner BIGINT DEFAULT FN_ItemOwner(ModuleType, ModuleId);
    SET RatingId = 0, AvgRating = 0, ErrorCode = 0, ErrorText = NULL;
    IF Owner = 0 THEN
        SET Owner = COALESCE(OwnerId, 0);
    END IF;
    IF COALESCE(ModuleType, 0) <= 0 OR COALESCE(ModuleId, 0) <= 0 OR COALESCE(Rating, 0) NOT BETWEEN 1 AND 5 THEN
        SET ErrorCode = 102, ErrorText = 'A rating is from 1 to 5, of an item of a module.';
    ELSEIF Owner IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'The item does not exist.';
    ELSEIF Owner = UserId THEN
        SET ErrorCode = 105, ErrorText = 'You cannot rate your own item.';
    ELSEIF EXISTS (SELECT 1 FROM Ratings r WHERE r.ModuleType = ModuleType AND r.ModuleId = ModuleId AND r.UserId = UserId) THEN
        SET ErrorCode = 106, ErrorText = 'You have rated this item already.';
    ELSE
        INSERT INTO Ratings (ModuleType, ModuleId, OwnerId, UserId, Rating, RatingTitle, RatingDescription, IPAddress)
        VALUES (ModuleType, ModuleId, Owner, UserId, Rating, RatingTitle, RatingDescription, IPAddress);
        SET RatingId = LAST_INSERT_ID();
        SET AvgRating = (SELECT AVG(r.Rating) FROM Ratings r WHERE r.ModuleType = ModuleType AND r.ModuleId = ModuleId);
    END IF;
END //

-- The update is the last statement: its row count (rows found) tells the DAL whether the member's
-- rating of that item was changed.
CREATE PROCEDURE USP_UpdateRating(IN RatingId BIGINT, IN ModuleType INT, IN ModuleId BIGINT, IN UserId BIGINT, IN Rating INT,
    IN RatingTitle LONGTEXT, IN RatingDescription LONGTEXT, INOUT AvgRating FLOAT)
BEGIN
    SET AvgRating = (SELECT AVG(CASE WHEN r.RatingId = RatingId AND r.UserId = UserId THEN Rating ELSE r.Rating END)
        FROM Ratings r WHERE r.ModuleType = ModuleType AND r.ModuleId = ModuleId);
    UPDATE Ratings r SET r.Rating = Rating, r.RatingTitle = RatingTitle, r.RatingDescription = RatingDescription, r.ModifiedDate = NOW()
    WHERE r.RatingId = RatingId AND r.UserId = UserId AND r.ModuleType = ModuleType AND r.ModuleId = ModuleId
      AND COALESCE(Rating, 0) BETWEEN 1 AND 5;
END //

CREATE PROCEDURE USP_DeleteRating(IN ModuleType INT, IN RatingId BIGINT, IN UserId BIGINT,
    INOUT Result BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE RatedBy BIGINT;
    SELECT r.UserId INTO RatedBy FROM Ratings r WHERE r.RatingId = RatingId AND r.ModuleType = ModuleType;
    SET Result = 0, ErrorCode = 0, ErrorText = NULL;
    IF RatedBy IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'The rating does not exist.';
    ELSEIF RatedBy <> UserId THEN
        SET ErrorCode = 105, ErrorText = 'The rating is another member''s.';
    ELSE
        DELETE FROM Ratings WHERE Ratings.RatingId = RatingId;
        SET Result = 1;
    END IF;
END //

CREATE PROCEDURE USP_GetRatingList(IN ModuleType INT, IN ModuleId BIGINT, IN UserId BIGINT, IN PageIndex INT,
    INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE SkipRows INT;
    SET PageSize = 10;
    SET SkipRows = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * PageSize;
    SELECT COUNT(*) INTO TotalRecords FROM Ratings r WHERE r.ModuleType = ModuleType AND r.ModuleId = ModuleId;
    SELECT r.RatingId, r.Rating, r.RatingTitle, r.RatingDescription, r.UserId,
        COALESCE(NULLIF(TRIM(CONCAT_WS(' ', u.FirstName, u.LastName)), ''), u.UserName) AS UserName,
        u.ProfilePicURL, u.ProfilePicURL_T AS ThumbnailProfilePicURL, r.OwnerId,
        FN_UnixTime(r.CreatedDate) AS CreatedDate, FN_UnixTime(COALESCE(r.ModifiedDate, r.CreatedDate)) AS ModifiedDate
    FROM Ratings r LEFT JOIN Users u ON u.UserId = r.UserId
    WHERE r.ModuleType = ModuleType AND r.ModuleId = ModuleId
    ORDER BY r.RatingId DESC LIMIT PageSize OFFSET SkipRows;
END //

DELIMITER ;
