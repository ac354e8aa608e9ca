-- Media shared by every module. The business layer stores an uploaded file under its media folder
-- and hands in the path relative to it; Media keeps the full URL (MediaBaseUrl() followed by that
-- path), so lists read Media.MediaURL as it is. A URL handed in whole (http...) is kept as given.
DELIMITER //

-- The prefix (CDN_URL) of the stored media URLs: where this machine serves the media folder.
CREATE FUNCTION MediaBaseUrl() RETURNS VARCHAR(255) DETERMINISTIC
RETURN 'http://127.0.0.1:8085/media/' //

-- A media path the business layer stored, as the whole URL Media keeps (MediaBaseUrl() followed
-- by it); a URL handed in whole (http...) as given; NULL for none.
CREATE FUNCTION FN_MediaUrl(Path LONGTEXT) RETURNS LONGTEXT DETERMINISTIC
RETURN CASE WHEN COALESCE(TRIM(Path), '') = '' THEN NULL
    WHEN Path LIKE 'http://%' OR Path LIKE 'https://%' THEN Path ELSE CONCAT(MediaBaseUrl(), Path) END //

-- The member who owns item ModuleId of module ModuleType (CMModules); NULL when there is no such
-- item, 0 when the module keeps no table that tells (then nobody's item is refused).
CREATE FUNCTION FN_ItemOwner(ModuleType INT, ModuleId BIGINT) RETURNS BIGINT READS SQL DATA
BEGIN
    DECLARE Owner BIGINT DEFAULT NULL;
    DECLARE CONTINUE HANDLER FOR SQLSTATE '42S02' SET Owner = 0;
    CASE ModuleType
        WHEN 1 THEN SELECT u.UserId INTO Owner FROM Users u WHERE u.UserId = ModuleId AND u.IsDeleted = 0;
        WHEN 3 THEN SELECT b.UserId INTO Owner FROM Bands b WHERE b.BandId = ModuleId;
        WHEN 4 THEN SELECT a.UserId INTO Owner FROM Articles a WHERE a.ArticleId = ModuleId;
        WHEN 5 THEN SELECT s.UserId INTO Owner FROM Spaces s WHERE s.SpaceId = ModuleId AND s.IsDeleted = 0;
        WHEN 6 THEN SELECT p.UserId INTO Owner FROM Plays p WHERE p.PlayId = ModuleId;
        WHEN 7 THEN SELECT l.UserId INTO Owner FROM Lessons l WHERE l.LessonId = ModuleId AND l.IsDeleted = 0;
        WHEN 8 THEN SELECT t.UserId INTO Owner FROM Topics t WHERE t.TopicId = ModuleId AND t.IsDeleted = 0;
        WHEN 9 THEN SELECT p.UserId INTO Owner FROM Producers p WHERE p.ProducerId = ModuleId;
        WHEN 11 THEN SELECT e.UserId INTO Owner FROM Equipments e WHERE e.EquipmentId = ModuleId AND e.IsDeleted = 0;
        WHEN 12 THEN SELECT a.UserId INTO Owner FROM ArtistProfiles a WHERE a.ArtistId = ModuleId AND a.IsDeleted = 0;
        ELSE SET Owner = 0;
    END CASE;
    RETURN Owner;
END //

-- Replaces the one media item of TypeOfMedia of a module's item (a profile picture, an article's
-- picture): the earlier one is marked deleted and its URLs returned. Result 0 when there is no URL
-- or the item is not the caller's (FN_ItemOwner); gallery items (GalleryType 2) are never the one
-- replaced.
CREATE PROCEDURE USP_UpdateSingleMediaType(IN UserId BIGINT, IN Module INT, IN ModuleId BIGINT, IN TypeOfMedia INT,
    IN MediaURL LONGTEXT, IN MediaURL_T LONGTEXT, IN MediaURL_S LONGTEXT, INOUT CDN_URL LONGTEXT,
    INOUT OldURL LONGTEXT, INOUT OldURL_T LONGTEXT, INOUT OldURL_S LONGTEXT, INOUT Result INT)
BEGIN
    SET CDN_URL = NULL, OldURL = NULL, OldURL_T = NULL, OldURL_S = NULL, Result = 0;
    IF COALESCE(MediaURL, '') <> ''
       AND COALESCE(FN_ItemOwner(Module, ModuleId), -1) IN (0, UserId) THEN
        SET CDN_URL = IF(MediaURL LIKE 'http://%' OR MediaURL LIKE 'https://%', '', MediaBaseUrl());
        SELECT m.MediaURL, m.MediaURL_T, m.MediaURL_S INTO OldURL, OldURL_T, OldURL_S FROM Media m
        WHERE m.ModuleType = Module AND m.ModuleId = ModuleId AND m.MediaType = TypeOfMedia AND m.IsDeleted = 0 AND COALESCE(m.GalleryType, 0) <> 2
        ORDER BY m.MediaId DESC LIMIT 1;
        UPDATE Media m SET m.IsDeleted = 1
        WHERE m.ModuleType = Module AND m.ModuleId = ModuleId AND m.MediaType = TypeOfMedia AND m.IsDeleted = 0 AND COALESCE(m.GalleryType, 0) <> 2;
        INSERT INTO Media (UserId, ModuleType, ModuleId, MediaType, MediaURL, MediaURL_T, MediaURL_S)
        VALUES (UserId, Module, ModuleId, TypeOfMedia, CONCAT(CDN_URL, MediaURL),
            CONCAT(CDN_URL, COALESCE(MediaURL_T, MediaURL)), CONCAT(CDN_URL, COALESCE(MediaURL_S, MediaURL)));
        SET Result = 1;
    END IF;
END //

-- Adds one more media item to a module's item (a space's images, a band's gallery), marked as a
-- gallery item (GalleryType 2), which USP_UpdateSingleMediaType never replaces; Result is the new MediaId, 0 when
-- there is no URL or the item is not the caller's (FN_ItemOwner).
CREATE PROCEDURE USP_UpdateMultipleMediaType(IN UserId BIGINT, IN Module INT, IN ModuleId BIGINT, IN TypeOfMedia INT,
    IN MediaURL LONGTEXT, IN MediaURL_T LONGTEXT, IN MediaURL_S LONGTEXT, IN IPAddress LONGTEXT,
    INOUT CDN_URL LONGTEXT, INOUT Result BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    SET CDN_URL = NULL, Result = 0, ErrorCode = 0, ErrorText = NULL;
    IF COALESCE(MediaURL, '') = '' THEN
        SET ErrorCode = 102, ErrorText = 'No media was given.';
    ELSEIF COALESCE(FN_ItemOwner(Module, ModuleId), -1) NOT IN (0, UserId) THEN
        SET ErrorCode = 104, ErrorText = 'The item is not available.';
    ELSE
        SET CDN_URL = IF(MediaURL LIKE 'http://%' OR MediaURL LIKE 'https://%', '', MediaBaseUrl());
        INSERT INTO Media (UserId, ModuleType, ModuleId, MediaType, GalleryType, MediaURL, MediaURL_T, MediaURL_S, IPAddress)
        VALUES (UserId, Module, ModuleId, TypeOfMedia, 2, CONCAT(CDN_URL, MediaURL),
            CONCAT(CDN_URL, COALESCE(MediaURL_T, MediaURL)), CONCAT(CDN_URL, COALESCE(MediaURL_S, MediaURL)), IPAddress);
        SET Result = LAST_INSERT_ID();
    END IF;
END //

-- Marks the caller's media items MediaIds (comma separated) deleted; Result is their number, 0 and
-- nothing deleted when any id is missing, already deleted or another member's.
CREATE PROCEDURE USP_DeleteMulitpleMedia(IN UserId BIGINT, IN MediaIds LONGTEXT, INOUT Result INT, INOUT ErrorCode LONGTEXT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE Ids LONGTEXT DEFAULT REPLACE(COALESCE(MediaIds, ''), ' ', '');
    DECLARE Wanted INT DEFAULT IF(Ids = '', 0, 1 + LENGTH(Ids) - LENGTH(REPLACE(Ids, ',', '')));
    DECLARE Found INT;
    SET Result = 0, ErrorCode = NULL, ErrorText = NULL;
    SELECT COUNT(*) INTO Found FROM Media m WHERE FIND_IN_SET(m.MediaId, Ids) AND m.UserId = UserId AND m.IsDeleted = 0;
    IF Wanted = 0 OR Found <> Wanted THEN
        SET ErrorCode = '104', ErrorText = 'Media not found.';
    ELSE
        UPDATE Media m SET m.IsDeleted = 1 WHERE FIND_IN_SET(m.MediaId, Ids) AND m.UserId = UserId;
        SET Result = Found;
    END IF;
END //

DELIMITER ;
