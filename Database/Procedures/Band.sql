-- Band procedures (ModuleType 3): a member adds, edits, publishes and deletes his bands and lists
-- their members (other members of the site); everyone browses the published bands by category,
-- searches them, keeps favourites (UserFavorites), comes back to the band he saw last
-- (UserLastVisits) and sees their pictures. A band's profile picture is its latest image in Media
-- outside the gallery; its gallery is its Media rows of GalleryType 2 (USP_UpdateMultipleMediaType),
-- typed as the MediaType enum (1 image, 2 video, 3 audio). Ratings, SoundCloud tracks and YouTube
-- videos of a band are the shared ones of ModuleType 3. Lists page by 10, PageIndex 1 being the first.
-- Errors: 102 invalid input, 103 no such band, 104 no such member, 105 another member's band.

-- One row a band with what every list shows; dates as DATETIME (FN_UnixTime makes them INT).
CREATE VIEW BandCards AS
SELECT b.BandId, b.UserId, b.CategoryId, c.CategoryName, b.SubCategoryId, s.SubCategoryName, b.BandTitle,
    b.Description AS BandDescription, b.IsPublished AS Publish, b.CreatedDate AS CreatedAt,
    TRIM(CONCAT_WS(' ', u.FirstName, u.LastName)) AS BandOwnerName,
    (SELECT m.MediaURL FROM Media m WHERE m.ModuleType = 3 AND m.ModuleId = b.BandId AND m.MediaType = 1 AND COALESCE(m.GalleryType, 0) <> 2 AND m.IsDeleted = 0 ORDER BY m.MediaId DESC LIMIT 1) AS ProfilePicURL,
    (SELECT m.MediaURL_T FROM Media m WHERE m.ModuleType = 3 AND m.ModuleId = b.BandId AND m.MediaType = 1 AND COALESCE(m.GalleryType, 0) <> 2 AND m.IsDeleted = 0 ORDER BY m.MediaId DESC LIMIT 1) AS ThumbnailProfilePicURL,
    (SELECT m.MediaURL_S FROM Media m WHERE m.ModuleType = 3 AND m.ModuleId = b.BandId AND m.MediaType = 1 AND COALESCE(m.GalleryType, 0) <> 2 AND m.IsDeleted = 0 ORDER BY m.MediaId DESC LIMIT 1) AS SmallPicURL,
    (SELECT AVG(r.Rating) FROM Ratings r WHERE r.ModuleType = 3 AND r.ModuleId = b.BandId) AS Rating,
    (SELECT COUNT(*) FROM UserFavorites f WHERE f.ModuleType = 3 AND f.ModuleId = b.BandId) AS LoveCount,
    (SELECT COUNT(*) FROM Media m WHERE m.ModuleType = 3 AND m.ModuleId = b.BandId AND m.GalleryType = 2 AND m.MediaType = 1 AND m.IsDeleted = 0) AS Images,
    (SELECT COUNT(*) FROM Media m WHERE m.ModuleType = 3 AND m.ModuleId = b.BandId AND m.GalleryType = 2 AND m.MediaType = 2 AND m.IsDeleted = 0) AS Videos,
    (SELECT COUNT(*) FROM Media m WHERE m.ModuleType = 3 AND m.ModuleId = b.BandId AND m.GalleryType = 2 AND m.MediaType = 3 AND m.IsDeleted = 0) AS Records
FROM Bands b JOIN Users u ON u.UserId = b.UserId
LEFT JOIN BandCategories c ON c.CategoryId = b.CategoryId
LEFT JOIN BandSubCategories s ON s.SubCategoryId = b.SubCategoryId;

DELIMITER //

-- The members of a band as a List<BandMemberViewModel>; NULL when it has none.
CREATE FUNCTION FN_BandMembersXml(BandId BIGINT) RETURNS LONGTEXT READS SQL DATA
RETURN (SELECT CONCAT('<ArrayOfBandMemberViewModel>', GROUP_CONCAT(CONCAT('<BandMemberViewModel><UserId>', m.UserId,
        '</UserId><UserName>', FN_XmlText(m.MemberName), '</UserName></BandMemberViewModel>') ORDER BY m.CreatedDate, m.UserId SEPARATOR ''),
        '</ArrayOfBandMemberViewModel>')
    FROM BandMembers m WHERE m.BandId = BandId) //

-- The band's SoundCloud tracks as a List<SoundCloudTrackViewModel>; NULL when it has none.
CREATE FUNCTION FN_BandTracksXml(BandId BIGINT) RETURNS LONGTEXT READS SQL DATA
RETURN FN_SocialMediaTracksXml(3, 'BAND', BandId) //

-- The band's YouTube videos as a List<YouTubeVideoViewModel>; NULL when it has none.
CREATE FUNCTION FN_BandVideosXml(BandId BIGINT) RETURNS LONGTEXT READS SQL DATA
RETURN FN_SocialMediaVideosXml(3, 'BAND', BandId) //

-- The member's own rating of the band as a one-item List<RatingViewModel>; NULL when he has none.
CREATE FUNCTION FN_BandUserRatingXml(BandId BIGINT, UserId BIGINT) RETURNS LONGTEXT READS SQL DATA
RETURN FN_RatingXml(3, 'BAND', BandId, UserId) //

-- NULL when the band's category and sub category are known and match, else the reason.
CREATE FUNCTION FN_BandCategoryError(CategoryId INT, SubCategoryId INT) RETURNS LONGTEXT READS SQL DATA
RETURN IF(EXISTS (SELECT 1 FROM BandSubCategories s WHERE s.SubCategoryId = SubCategoryId AND s.CategoryId = CategoryId),
    NULL, 'Choose a category and one of its sub categories.') //

-- NULL when every member of a List<BandMemberViewModel> is a member of the site, else the reason.
CREATE FUNCTION FN_BandMembersError(MemberXml LONGTEXT) RETURNS LONGTEXT READS SQL DATA
BEGIN
    DECLARE Root VARCHAR(100) DEFAULT '/ArrayOfBandMemberViewModel/BandMemberViewModel';
    DECLARE N INT DEFAULT COALESCE(ExtractValue(COALESCE(MemberXml, ''), CONCAT('count(', Root, ')')), 0);
    DECLARE I INT DEFAULT 1;
    DECLARE MemberId LONGTEXT;
    WHILE I <= N DO
        SET MemberId = FN_XmlValue(MemberXml, CONCAT(Root, '[', I, ']/UserId'));
        IF NOT COALESCE(MemberId REGEXP '^[0-9]{1,18}$', 0)
           OR NOT EXISTS (SELECT 1 FROM Users u WHERE u.UserId = MemberId AND u.IsDeleted = 0) THEN
            RETURN 'A band member is not a member of the site.';
        END IF;
        SET I = I + 1;
    END WHILE;
    RETURN NULL;
END //

-- Makes the members of a List<BandMemberViewModel> the band's members (the owner is skipped); a
-- member's name is the one given, else his name on the site.
CREATE PROCEDURE BandSaveMembers(IN TheBandId BIGINT, IN OwnerId BIGINT, IN MemberXml LONGTEXT)
BEGIN
    DECLARE Root VARCHAR(100) DEFAULT '/ArrayOfBandMemberViewModel/BandMemberViewModel';
    DECLARE N INT DEFAULT COALESCE(ExtractValue(COALESCE(MemberXml, ''), CONCAT('count(', Root, ')')), 0);
    DECLARE I INT DEFAULT 1;
    DELETE FROM BandMembers WHERE BandMembers.BandId = TheBandId;
    WHILE I <= N DO
        INSERT IGNORE INTO BandMembers (BandId, UserId, MemberName)
        SELECT TheBandId, u.UserId, LEFT(COALESCE(NULLIF(TRIM(FN_XmlValue(MemberXml, CONCAT(Root, '[', I, ']/UserName'))), ''), TRIM(CONCAT_WS(' ', u.FirstName, u.LastName))), 255)
        FROM Users u WHERE u.UserId = FN_XmlValue(MemberXml, CONCAT(Root, '[', I, ']/UserId')) AND u.UserId <> OwnerId;
        SET I = I + 1;
    END WHILE;
END //

CREATE PROCEDURE USP_GetBandCategorySubCategoryList()
BEGIN
    SELECT c.CategoryId, c.CategoryName, c.IconURL,
        (SELECT CONCAT('<ArrayOfBandSubCategoryViewModel>', GROUP_CONCAT(CONCAT('<BandSubCategoryViewModel><CategoryId>', s.CategoryId,
            '</CategoryId><SubCategoryId>', s.SubCategoryId, '</SubCategoryId><SubCategoryName>', FN_XmlText(s.SubCategoryName),
            '</SubCategoryName></BandSubCategoryViewModel>') ORDER BY s.SubCategoryName, s.SubCategoryId SEPARATOR ''), '</ArrayOfBandSubCategoryViewModel>')
         FROM BandSubCategories s WHERE s.CategoryId = c.CategoryId) AS SubCategories,
        (SELECT COUNT(*) FROM BandSubCategories s WHERE s.CategoryId = c.CategoryId) AS TotalSubCategory
    FROM BandCategories c ORDER BY c.CategoryName, c.CategoryId;
END //

CREATE PROCEDURE USP_GetBandCategoryAllSubCategory(IN CategoryId INT)
BEGIN
    SELECT s.CategoryId, s.SubCategoryId, s.SubCategoryName FROM BandSubCategories s
    WHERE s.CategoryId = CategoryId ORDER BY s.SubCategoryName, s.SubCategoryId;
END //

-- Sub categories whose name holds SearchData, of CategoryId (of every category for 0).
CREATE PROCEDURE USP_SearchBandSubCategory(IN CategoryId INT, IN SearchData LONGTEXT)
BEGIN
    SELECT s.CategoryId, s.SubCategoryId, s.SubCategoryName FROM BandSubCategories s
    WHERE (COALESCE(CategoryId, 0) = 0 OR s.CategoryId = CategoryId)
      AND s.SubCategoryName LIKE CONCAT('%', COALESCE(TRIM(SearchData), ''), '%')
    ORDER BY s.SubCategoryName, s.SubCategoryId;
END //

-- A new band is a draft until its owner publishes it.
CREATE PROCEDURE USP_InsertBandDetail(IN UserId BIGINT, IN CategoryId INT, IN SubCategoryId INT, IN BandTitle LONGTEXT,
    IN BandDescription LONGTEXT, IN BandMemberList LONGTEXT, IN IPAddress LONGTEXT, INOUT BandID BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    SET BandID = 0, ErrorCode = 0, ErrorText = NULL;
    IF COALESCE(TRIM(BandTitle), '') = '' THEN
        SET ErrorCode = 102, ErrorText = 'The band needs a title.';
    ELSEIF FN_BandCategoryError(CategoryId, SubCategoryId) IS NOT NULL THEN
        SET ErrorCode = 102, ErrorText = FN_BandCategoryError(CategoryId, SubCategoryId);
    ELSEIF FN_BandMembersError(BandMemberList) IS NOT NULL THEN
        SET ErrorCode = 104, ErrorText = FN_BandMembersError(BandMemberList);
    ELSE
        INSERT INTO Bands (UserId, CategoryId, SubCategoryId, BandTitle, Description, IPAddress)
        VALUES (UserId, CategoryId, SubCategoryId, TRIM(BandTitle), BandDescription, IPAddress);
        SET BandID = LAST_INSERT_ID();
        CALL BandSaveMembers(BandID, UserId, BandMemberList);
    END IF;
END //

-- An empty BandMemberList keeps the members; a list (even an empty one) replaces them.
CREATE PROCEDURE USP_UpdateBandDetail(IN BandId BIGINT, IN UserId BIGINT, IN CategoryId INT, IN SubCategoryId INT, IN BandTitle LONGTEXT,
    IN BandDescription LONGTEXT, IN BandMemberList LONGTEXT, INOUT Result BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE OwnerId BIGINT;
    SET Result = 0, ErrorCode = 0, ErrorText = NULL;
    SELECT b.UserId INTO OwnerId FROM Bands b WHERE b.BandId = BandId;
    IF OwnerId IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'Band not found.';
    ELSEIF OwnerId <> UserId THEN
        SET ErrorCode = 105, ErrorText = 'This band belongs to another member.';
    ELSEIF COALESCE(TRIM(BandTitle), '') = '' THEN
        SET ErrorCode = 102, ErrorText = 'The band needs a title.';
    ELSEIF FN_BandCategoryError(CategoryId, SubCategoryId) IS NOT NULL THEN
        SET ErrorCode = 102, ErrorText = FN_BandCategoryError(CategoryId, SubCategoryId);
    ELSEIF FN_BandMembersError(BandMemberList) IS NOT NULL THEN
        SET ErrorCode = 104, ErrorText = FN_BandMembersError(BandMemberList);
    ELSE
        UPDATE Bands b SET b.CategoryId = CategoryId, b.SubCategoryId = SubCategoryId, b.BandTitle = TRIM(BandTitle),
            b.Description = BandDescription, b.ModifiedDate = NOW()
        WHERE b.BandId = BandId;
        IF COALESCE(BandMemberList, '') <> '' THEN
            CALL BandSaveMembers(BandId, UserId, BandMemberList);
        END IF;
        SET Result = 1;
    END IF;
END //

-- Removes the band with its members, and the favourites and last visits that point to it; its
-- pictures are marked deleted.
CREATE PROCEDURE USP_DeleteBandDetail(IN BandId BIGINT, IN UserId BIGINT, INOUT Result INT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE OwnerId BIGINT;
    SET Result = 0, ErrorCode = 0, ErrorText = NULL;
    SELECT b.UserId INTO OwnerId FROM Bands b WHERE b.BandId = BandId;
    IF OwnerId IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'Band not found.';
    ELSEIF OwnerId <> UserId THEN
        SET ErrorCode = 105, ErrorText = 'This band belongs to another member.';
    ELSE
        DELETE FROM BandMembers WHERE BandMembers.BandId = BandId;
        DELETE FROM UserFavorites WHERE UserFavorites.ModuleType = 3 AND UserFavorites.ModuleId = BandId;
        DELETE FROM UserLastVisits WHERE UserLastVisits.ModuleType = 3 AND UserLastVisits.ModuleId = BandId;
        UPDATE Media m SET m.IsDeleted = 1 WHERE m.ModuleType = 3 AND m.ModuleId = BandId;
        DELETE FROM Bands WHERE Bands.BandId = BandId;
        SET Result = 1;
    END IF;
END //

-- The DAL reads the count of the last statement: 1 when the owner's band was set, 0 when the band
-- is missing or another member's.
CREATE PROCEDURE USP_UpdateBandPublishInfo(IN BandId BIGINT, IN IsPublish BOOLEAN, IN UserId BIGINT)
BEGIN
    UPDATE Bands b SET b.IsPublished = COALESCE(IsPublish, 0), b.ModifiedDate = NOW()
    WHERE b.BandId = BandId AND b.UserId = UserId;
END //

-- The member's own bands, drafts included, with everything the manage view shows.
CREATE PROCEDURE USP_GetUserBandList(IN UserId BIGINT, IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE Skip INT;
    SET PageSize = 10, Skip = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * 10;
    SELECT COUNT(*) INTO TotalRecords FROM Bands b WHERE b.UserId = UserId;
    SELECT c.BandId, c.CategoryId, c.CategoryName, c.SubCategoryId, c.SubCategoryName, c.BandTitle, c.ProfilePicURL,
        c.ThumbnailProfilePicURL, c.SmallPicURL, c.Publish, FN_UnixTime(c.CreatedAt) AS CreatedDate, c.BandDescription,
        FN_BandMembersXml(c.BandId) AS BandMember, FN_BandTracksXml(c.BandId) AS SoundCloudTrackList, FN_BandVideosXml(c.BandId) AS YouTubeVideoList,
        c.UserId AS BandOwnerId, c.BandOwnerName, COALESCE(f.FavoriteId, 0) AS FavouriteBandid, c.LoveCount AS BandLoveCount,
        c.Images AS ImagesCount, CAST(c.Rating AS FLOAT) AS AvgRating, FN_BandUserRatingXml(c.BandId, UserId) AS UserRatingDetail
    FROM BandCards c LEFT JOIN UserFavorites f ON f.UserId = UserId AND f.ModuleType = 3 AND f.ModuleId = c.BandId
    WHERE c.UserId = UserId
    ORDER BY c.CreatedAt DESC, c.BandId DESC LIMIT 10 OFFSET Skip;
END //

-- The bands the member is listed in by their owners.
CREATE PROCEDURE USP_GetUserBandMemberList(IN UserId BIGINT, IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE Skip INT;
    SET PageSize = 10, Skip = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * 10;
    SELECT COUNT(*) INTO TotalRecords FROM BandMembers m WHERE m.UserId = UserId;
    SELECT c.BandId, c.CategoryId, c.CategoryName, c.SubCategoryId, c.SubCategoryName, c.BandTitle, c.ProfilePicURL,
        c.ThumbnailProfilePicURL, c.SmallPicURL, c.Publish, FN_UnixTime(c.CreatedAt) AS CreatedDate, c.BandDescription
    FROM BandMembers m JOIN BandCards c ON c.BandId = m.BandId
    WHERE m.UserId = UserId
    ORDER BY m.CreatedDate DESC, c.BandId DESC LIMIT 10 OFFSET Skip;
END //

-- The member leaves the band; the delete is the last statement, so the call reports 1 when he was
-- one of its members and 0 otherwise.
CREATE PROCEDURE USP_RemoveMemberFromBand(IN UserId BIGINT, IN BandId BIGINT)
BEGIN
    DELETE FROM BandMembers WHERE BandMembers.BandId = BandId AND BandMembers.UserId = UserId;
END //

-- Published bands of CategoryId (every category for 0) and of the sub categories in the comma
-- separated BandSubCategoryIds (all for none), newest first, with this member's favourite id.
CREATE PROCEDURE USP_GetBandsThumnailViewList(IN BandCategoryId INT, IN BandSubCategoryIds LONGTEXT, IN UserId BIGINT, IN PageIndex INT,
    INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE Skip INT;
    DECLARE Subs LONGTEXT DEFAULT REPLACE(COALESCE(BandSubCategoryIds, ''), ' ', '');
    SET PageSize = 10, Skip = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * 10;
    SELECT COUNT(*) INTO TotalRecords FROM Bands b
    WHERE b.IsPublished = 1 AND (COALESCE(BandCategoryId, 0) = 0 OR b.CategoryId = BandCategoryId)
      AND (Subs = '' OR FIND_IN_SET(b.SubCategoryId, Subs));
    SELECT c.BandId, c.CategoryId, c.CategoryName, c.SubCategoryId, c.SubCategoryName, c.BandTitle, c.UserId, c.ProfilePicURL,
        c.ThumbnailProfilePicURL, c.SmallPicURL, FN_UnixTime(c.CreatedAt) AS CreatedDate, COALESCE(f.FavoriteId, 0) AS FavouriteBandid,
        c.BandOwnerName, CAST(c.Rating AS DOUBLE) AS BandRating
    FROM BandCards c LEFT JOIN UserFavorites f ON f.UserId = UserId AND f.ModuleType = 3 AND f.ModuleId = c.BandId
    WHERE c.Publish = 1 AND (COALESCE(BandCategoryId, 0) = 0 OR c.CategoryId = BandCategoryId)
      AND (Subs = '' OR FIND_IN_SET(c.SubCategoryId, Subs))
    ORDER BY c.CreatedAt DESC, c.BandId DESC LIMIT 10 OFFSET Skip;
END //

-- Published bands of CategoryId (every category for 0) whose title or text holds SearchString.
CREATE PROCEDURE USP_SearchBandThumbnailViewList(IN BandCategoryId INT, IN UserId BIGINT, IN SearchString LONGTEXT, IN PageIndex INT,
    INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE Skip INT;
    DECLARE Pattern LONGTEXT DEFAULT CONCAT('%', COALESCE(TRIM(SearchString), ''), '%');
    SET PageSize = 10, Skip = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * 10;
    SELECT COUNT(*) INTO TotalRecords FROM Bands b
    WHERE b.IsPublished = 1 AND (COALESCE(BandCategoryId, 0) = 0 OR b.CategoryId = BandCategoryId)
      AND (b.BandTitle LIKE Pattern OR b.Description LIKE Pattern);
    SELECT c.BandId, c.CategoryId, c.CategoryName, c.SubCategoryId, c.SubCategoryName, c.BandTitle, c.UserId, c.ProfilePicURL,
        c.ThumbnailProfilePicURL, c.SmallPicURL, FN_UnixTime(c.CreatedAt) AS CreatedDate, COALESCE(f.FavoriteId, 0) AS FavouriteBandid,
        c.BandOwnerName, CAST(c.Rating AS DOUBLE) AS BandRating
    FROM BandCards c LEFT JOIN UserFavorites f ON f.UserId = UserId AND f.ModuleType = 3 AND f.ModuleId = c.BandId
    WHERE c.Publish = 1 AND (COALESCE(BandCategoryId, 0) = 0 OR c.CategoryId = BandCategoryId)
      AND (c.BandTitle LIKE Pattern OR c.BandDescription LIKE Pattern)
    ORDER BY c.CreatedAt DESC, c.BandId DESC LIMIT 10 OFFSET Skip;
END //

-- The band when it is published or the member's own (no row otherwise); it becomes his last visit.
CREATE PROCEDURE USP_GetBandDetail(IN BandId BIGINT, IN UserId BIGINT)
BEGIN
    DECLARE FoundId BIGINT;
    SET FoundId = (SELECT b.BandId FROM Bands b WHERE b.BandId = BandId AND (b.IsPublished = 1 OR b.UserId = UserId));
    IF FoundId IS NOT NULL THEN
        INSERT INTO UserLastVisits (UserId, ModuleType, ModuleId, VisitedDate) VALUES (UserId, 3, FoundId, NOW())
        ON DUPLICATE KEY UPDATE ModuleId = FoundId, VisitedDate = NOW();
    END IF;
    SELECT c.BandId, c.CategoryId, c.CategoryName, c.SubCategoryId, c.SubCategoryName, c.BandTitle, c.BandDescription,
        FN_UnixTime(c.CreatedAt) AS CreatedDate, FN_BandMembersXml(c.BandId) AS BandMember, c.ProfilePicURL, c.ThumbnailProfilePicURL,
        c.SmallPicURL, COALESCE(f.FavoriteId, 0) AS FavouriteBandid, CAST(c.Rating AS FLOAT) AS AvgRating, c.LoveCount AS BandLoveCount,
        c.Records AS RecordCount, c.Videos AS VideoCount, c.Images AS ImagesCount, NULL AS SounCloudID, NULL AS YouTubeID,
        FN_BandTracksXml(c.BandId) AS SoundCloudTrackList, FN_BandVideosXml(c.BandId) AS YouTubeVideoList,
        FN_BandUserRatingXml(c.BandId, UserId) AS UserRatingDetail, c.BandOwnerName, c.UserId AS BandOwnerId
    FROM BandCards c LEFT JOIN UserFavorites f ON f.UserId = UserId AND f.ModuleType = 3 AND f.ModuleId = c.BandId
    WHERE c.BandId = FoundId;
END //

-- The band the member saw last (or band BandId, when given, which then becomes his last visit),
-- if it is still published or his own: Result 1 and its row; Result 0 and ErrorText 112 otherwise.
CREATE PROCEDURE USP_GetLastVisitBandDetail(IN BandId BIGINT, IN UserId BIGINT, INOUT Result INT, INOUT ErrorText INT)
BEGIN
    DECLARE FoundId BIGINT;
    IF COALESCE(BandId, 0) > 0 THEN
        SET FoundId = BandId;
    ELSE
        SET FoundId = (SELECT v.ModuleId FROM UserLastVisits v WHERE v.UserId = UserId AND v.ModuleType = 3);
    END IF;
    SET FoundId = (SELECT b.BandId FROM Bands b WHERE b.BandId = FoundId AND (b.IsPublished = 1 OR b.UserId = UserId));
    IF FoundId IS NULL THEN
        SET Result = 0, ErrorText = 112;
    ELSE
        INSERT INTO UserLastVisits (UserId, ModuleType, ModuleId, VisitedDate) VALUES (UserId, 3, FoundId, NOW())
        ON DUPLICATE KEY UPDATE ModuleId = FoundId, VisitedDate = NOW();
        SET Result = 1, ErrorText = NULL;
    END IF;
    SELECT c.BandId, c.CategoryId, c.CategoryName, c.SubCategoryId, c.SubCategoryName, c.BandTitle, c.BandDescription,
        FN_UnixTime(c.CreatedAt) AS CreatedDate, c.BandOwnerName, c.ProfilePicURL, c.ThumbnailProfilePicURL, c.SmallPicURL,
        COALESCE(f.FavoriteId, 0) AS FavouriteBandid, CAST(c.Rating AS FLOAT) AS AvgRating, c.LoveCount AS BandLoveCount,
        c.Records AS RecordCount, c.Videos AS VideoCount, c.Images AS ImagesCount, FN_BandMembersXml(c.BandId) AS BandMember,
        NULL AS SounCloudID, NULL AS YouTubeID, FN_BandTracksXml(c.BandId) AS SoundCloudTrackList, FN_BandVideosXml(c.BandId) AS YouTubeVideoList,
        FN_BandUserRatingXml(c.BandId, UserId) AS UserRatingDetail, c.UserId AS BandOwnerId
    FROM BandCards c LEFT JOIN UserFavorites f ON f.UserId = UserId AND f.ModuleType = 3 AND f.ModuleId = c.BandId
    WHERE c.BandId = FoundId;
END //

-- The gallery of a published band: its items of MediaType (every type for 0), oldest first.
CREATE PROCEDURE USP_GetBandGalleryImageList(IN BandId BIGINT, IN MediaType INT, IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE Skip INT;
    SET PageSize = 10, Skip = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * 10;
    SELECT COUNT(*) INTO TotalRecords FROM Media m JOIN Bands b ON b.BandId = m.ModuleId AND b.IsPublished = 1
    WHERE m.ModuleType = 3 AND m.ModuleId = BandId AND m.GalleryType = 2 AND m.IsDeleted = 0
      AND (COALESCE(MediaType, 0) = 0 OR m.MediaType = MediaType);
    SELECT m.MediaId AS BandImageId, m.MediaType, m.MediaURL AS OriginalMediaURL, m.MediaURL_T AS ThumbnailMediaURL,
        m.MediaURL_S AS SmallMediaURL, NOT m.IsDeleted AS Status, FN_UnixTime(m.CreatedDate) AS CreatedDate
    FROM Media m JOIN Bands b ON b.BandId = m.ModuleId AND b.IsPublished = 1
    WHERE m.ModuleType = 3 AND m.ModuleId = BandId AND m.GalleryType = 2 AND m.IsDeleted = 0
      AND (COALESCE(MediaType, 0) = 0 OR m.MediaType = MediaType)
    ORDER BY m.MediaId LIMIT 10 OFFSET Skip;
END //

-- The same gallery for the band's manage view, published or not.
CREATE PROCEDURE USP_GetUserBandGalleryImageList(IN BandId BIGINT, IN MediaType INT, IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE Skip INT;
    SET PageSize = 10, Skip = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * 10;
    SELECT COUNT(*) INTO TotalRecords FROM Media m
    WHERE m.ModuleType = 3 AND m.ModuleId = BandId AND m.GalleryType = 2 AND m.IsDeleted = 0
      AND (COALESCE(MediaType, 0) = 0 OR m.MediaType = MediaType);
    SELECT m.MediaId, m.MediaType, m.MediaURL AS OriginalMediaURL, m.MediaURL_T AS ThumbnailMediaURL,
        m.MediaURL_S AS SmallMediaURL, NOT m.IsDeleted AS Status, FN_UnixTime(m.CreatedDate) AS CreatedDate
    FROM Media m
    WHERE m.ModuleType = 3 AND m.ModuleId = BandId AND m.GalleryType = 2 AND m.IsDeleted = 0
      AND (COALESCE(MediaType, 0) = 0 OR m.MediaType = MediaType)
    ORDER BY m.MediaId LIMIT 10 OFFSET Skip;
END //

-- Adds a band that is published or his own to the member's favourites and returns the favourite's
-- id, the same one when it is there already.
CREATE PROCEDURE USP_AddBandInFavouriteList(IN UserId BIGINT, IN BandId BIGINT, IN IPAddress LONGTEXT,
    INOUT ID BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    SET ID = 0, ErrorCode = 0, ErrorText = NULL;
    IF NOT EXISTS (SELECT 1 FROM Bands b WHERE b.BandId = BandId AND (b.IsPublished = 1 OR b.UserId = UserId)) THEN
        SET ErrorCode = 103, ErrorText = 'Band not found.';
    ELSE
        INSERT IGNORE INTO UserFavorites (UserId, ModuleType, ModuleId, IPAddress) VALUES (UserId, 3, BandId, IPAddress);
        SET ID = (SELECT f.FavoriteId FROM UserFavorites f WHERE f.UserId = UserId AND f.ModuleType = 3 AND f.ModuleId = BandId);
    END IF;
END //

CREATE PROCEDURE USP_RemoveBandFromFavouriteList(IN UserId BIGINT, IN BandId BIGINT)
BEGIN
    DELETE FROM UserFavorites WHERE UserFavorites.UserId = UserId AND UserFavorites.ModuleType = 3 AND UserFavorites.ModuleId = BandId;
END //

-- The member's favourite bands that are published or his own, latest favourite first.
CREATE PROCEDURE USP_GetUserFavouriteBandsThumnailViewList(IN UserId BIGINT, IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE Skip INT;
    SET PageSize = 10, Skip = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * 10;
    SELECT COUNT(*) INTO TotalRecords FROM UserFavorites f JOIN Bands b ON b.BandId = f.ModuleId
    WHERE f.UserId = UserId AND f.ModuleType = 3 AND (b.IsPublished = 1 OR b.UserId = UserId);
    SELECT c.BandId, c.CategoryId, c.BandTitle, c.ProfilePicURL, c.ThumbnailProfilePicURL, c.SmallPicURL, c.UserId,
        f.FavoriteId AS FavoriteBandId, c.CategoryName, c.BandOwnerName, CAST(c.Rating AS FLOAT) AS AvgRating, c.SubCategoryId, c.SubCategoryName
    FROM UserFavorites f JOIN BandCards c ON c.BandId = f.ModuleId
    WHERE f.UserId = UserId AND f.ModuleType = 3 AND (c.Publish = 1 OR c.UserId = UserId)
    ORDER BY f.FavoriteId DESC LIMIT 10 OFFSET Skip;
END //

-- The same favourites, narrowed to those whose title or text holds SearchString.
CREATE PROCEDURE USP_SearchFavoriteBandThumbnailViewList(IN UserId BIGINT, IN SearchString LONGTEXT, IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE Skip INT;
    DECLARE Pattern LONGTEXT DEFAULT CONCAT('%', COALESCE(TRIM(SearchString), ''), '%');
    SET PageSize = 10, Skip = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * 10;
    SELECT COUNT(*) INTO TotalRecords FROM UserFavorites f JOIN Bands b ON b.BandId = f.ModuleId
    WHERE f.UserId = UserId AND f.ModuleType = 3 AND (b.IsPublished = 1 OR b.UserId = UserId)
      AND (b.BandTitle LIKE Pattern OR b.Description LIKE Pattern);
    SELECT c.BandId, c.CategoryId, c.CategoryName, c.SubCategoryId, c.SubCategoryName, c.BandTitle, c.UserId, c.ProfilePicURL,
        c.ThumbnailProfilePicURL, c.SmallPicURL, FN_UnixTime(c.CreatedAt) AS CreatedDate, f.FavoriteId AS FavouriteBandid,
        c.BandOwnerName, CAST(c.Rating AS DOUBLE) AS BandRating
    FROM UserFavorites f JOIN BandCards c ON c.BandId = f.ModuleId
    WHERE f.UserId = UserId AND f.ModuleType = 3 AND (c.Publish = 1 OR c.UserId = UserId)
      AND (c.BandTitle LIKE Pattern OR c.BandDescription LIKE Pattern)
    ORDER BY f.FavoriteId DESC LIMIT 10 OFFSET Skip;
END //

-- The member's published bands, the ones he can promote with beats.
CREATE PROCEDURE USP_GetBandListForRedeemBeat(IN UserId BIGINT, IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE Skip INT;
    SET PageSize = 10, Skip = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * 10;
    SELECT COUNT(*) INTO TotalRecords FROM Bands b WHERE b.UserId = UserId AND b.IsPublished = 1;
    SELECT c.BandId, c.CategoryId, c.CategoryName, c.SubCategoryId, c.SubCategoryName, c.BandTitle, c.UserId, c.ProfilePicURL,
        c.ThumbnailProfilePicURL, c.SmallPicURL, FN_UnixTime(c.CreatedAt) AS CreatedDate, CAST(c.Rating AS DOUBLE) AS BandRating
    FROM BandCards c WHERE c.UserId = UserId AND c.Publish = 1
    ORDER BY c.CreatedAt DESC, c.BandId DESC LIMIT 10 OFFSET Skip;
END //

DELIMITER ;
