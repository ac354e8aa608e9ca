-- Song-card album procedures (ModuleType 19): an album's detail by its id or QR code and by a hash
-- key (the album's own or a song card's), the public library list, the member's private list (the
-- albums he added to his favourites, UserFavorites), and the NFC writer's jobs: saving a card's
-- UID, listing the albums to write and linking a card to an album under the card's hash key.
-- Errors: 102 invalid input, 106 song card UID already saved, 111 album not found, 112 album not
-- in the favourite list, 113 song card not saved, 114 song card already linked, 115 hash key used.
DELIMITER //

-- One row an album with what every result shows: dates in Unix seconds, the number of members
-- who added it (LikeCount) and its tracks as XmlSerializer's List<AlbumMediaViewModel>.
CREATE VIEW QRCodeAlbumCards AS
SELECT a.AlbumId AS Id, a.AlbumCode, a.HashKey, a.Title, a.AlbumPic, a.Description, a.Type, a.Status, a.NFCURL,
    FN_UnixTime(a.CreatedDate) AS CreatedDate, a.CreatedBy, NULLIF(TRIM(CONCAT_WS(' ', u.FirstName, u.LastName)), '') AS CreatedByName,
    FN_UnixTime(COALESCE(a.ModifiedDate, a.CreatedDate)) AS ModifiedDate, FN_Int(COALESCE(a.ModifiedBy, 0)) AS ModifiedBy,
    FN_Int((SELECT COUNT(*) FROM UserFavorites f WHERE f.ModuleType = 19 AND f.ModuleId = a.AlbumId)) AS LikeCount,
    (SELECT CONCAT('<ArrayOfAlbumMediaViewModel>', COALESCE(GROUP_CONCAT(CONCAT('<AlbumMediaViewModel><MediaId>', m.MediaId, '</MediaId>',
        COALESCE(CONCAT('<Title>', FN_XmlText(m.Title), '</Title>'), ''), '<MediaType>', m.MediaType, '</MediaType>',
        COALESCE(CONCAT('<MediaURL>', FN_XmlText(m.MediaURL), '</MediaURL>'), ''),
        COALESCE(CONCAT('<MediaURL_T>', FN_XmlText(m.MediaURL_T), '</MediaURL_T>'), ''),
        '</AlbumMediaViewModel>') ORDER BY m.MediaId SEPARATOR ''), ''), '</ArrayOfAlbumMediaViewModel>')
     FROM Media m WHERE m.ModuleType = 19 AND m.ModuleId = a.AlbumId AND m.IsDeleted = 0) AS MediaList
FROM QRCodeAlbums a LEFT JOIN Users u ON u.UserId = a.CreatedBy //

-- The active album whose QR code (or id) is AlbumCode; no row when there is none.
CREATE PROCEDURE USP_GetQRCodeAlbumDetail(IN AlbumCode LONGTEXT)
BEGIN
    SELECT c.Id, c.Title, c.AlbumPic, c.Type, c.Status, c.CreatedDate, c.CreatedBy, c.ModifiedDate, c.ModifiedBy, c.MediaList, c.Description
    FROM QRCodeAlbumCards c
    WHERE c.Status = 1 AND (c.AlbumCode = TRIM(AlbumCode) OR CAST(c.Id AS CHAR) = TRIM(AlbumCode))
    ORDER BY c.AlbumCode = TRIM(AlbumCode) DESC LIMIT 1;
END //

-- The active album of the hash key: the album's own (AlbumNID 0) or a linked song card's
-- (AlbumNID the card's id); no row when neither holds it.
CREATE PROCEDURE USP_GetQRCodeAlbumDetailByHashKey(IN AlbumHashKey LONGTEXT)
BEGIN
    DECLARE FoundId INT;
    DECLARE CardId INT DEFAULT 0;
    SET FoundId = (SELECT a.AlbumId FROM QRCodeAlbums a WHERE a.HashKey = AlbumHashKey);
    IF FoundId IS NULL THEN
        SET CardId = (SELECT s.SongCardId FROM SongCards s WHERE s.LinkHashKey = AlbumHashKey);
        SET FoundId = (SELECT s.AlbumId FROM SongCards s WHERE s.SongCardId = CardId);
    END IF;
    SELECT c.Id, c.Title, c.AlbumPic, c.Type, c.Status, c.Description, c.CreatedDate, c.CreatedBy, c.ModifiedDate, c.ModifiedBy,
        c.MediaList, FN_Int(COALESCE(CardId, 0)) AS AlbumNID
    FROM QRCodeAlbumCards c WHERE c.Id = FoundId AND c.Status = 1;
END //

-- The library: active public albums, with the member's favourite id (0 if he has not added it).
CREATE PROCEDURE USP_GetAlbumList_CMLibrary(IN UserId BIGINT)
BEGIN
    SELECT c.Id, c.Title, c.AlbumPic, c.Description, c.Type, c.Status, c.CreatedDate, c.CreatedBy, c.AlbumCode, c.CreatedByName,
        c.ModifiedDate, c.ModifiedBy, c.MediaList, FN_Int(COALESCE(f.FavoriteId, 0)) AS FavoriteAlbumId, c.LikeCount
    FROM QRCodeAlbumCards c LEFT JOIN UserFavorites f ON f.UserId = UserId AND f.ModuleType = 19 AND f.ModuleId = c.Id
    WHERE c.Status = 1 AND c.Type = 1
    ORDER BY c.Id;
END //

-- The member's private list: the active albums, public or private, he added, latest first.
CREATE PROCEDURE USP_GetAlbumList_CMLibrary_Favorite(IN UserId BIGINT)
BEGIN
    SELECT c.Id, c.Title, c.AlbumPic, c.Description, c.Type, c.Status, c.CreatedDate, c.CreatedBy, c.AlbumCode, c.CreatedByName,
        c.ModifiedDate, c.ModifiedBy, c.MediaList, f.FavoriteId AS FavoriteAlbumId, c.LikeCount
    FROM UserFavorites f JOIN QRCodeAlbumCards c ON c.Id = f.ModuleId
    WHERE f.UserId = UserId AND f.ModuleType = 19 AND c.Status = 1
    ORDER BY f.FavoriteId DESC;
END //

-- Every active album a card can be written for, with the URL to write and the id of the card
-- linked to it last (AlbumNID, 0 if none); FavoriteAlbumId is UserId's favourite id.
CREATE PROCEDURE USP_GetAlbumList_ToWriteNFC(IN UserId BIGINT)
BEGIN
    SELECT c.Id, c.Title, c.AlbumPic, c.Description, c.Type, c.Status, c.CreatedDate, c.CreatedBy, c.AlbumCode, c.CreatedByName,
        c.ModifiedDate, c.ModifiedBy, c.NFCURL, FN_Int(COALESCE(f.FavoriteId, 0)) AS FavoriteAlbumId, c.LikeCount, c.MediaList,
        FN_Int(COALESCE((SELECT MAX(s.SongCardId) FROM SongCards s WHERE s.AlbumId = c.Id), 0)) AS AlbumNID
    FROM QRCodeAlbumCards c LEFT JOIN UserFavorites f ON f.UserId = UserId AND f.ModuleType = 19 AND f.ModuleId = c.Id
    WHERE c.Status = 1
    ORDER BY c.Id;
END //

-- Mode 1 adds the active album AlbumId to the member's favourites and returns the favourite's id
-- (the same one when it is there already) with a message in ErrorText; Mode 0 removes the album
-- from them and returns the removed favourite's id. SubModuleId (the card it came through) is
-- not kept.
CREATE PROCEDURE USP_AddOrRemoveAlbumFavoriteList(IN UserId BIGINT, IN Mode INT, IN AlbumId BIGINT, IN SubModuleId BIGINT,
    IN IPAddress LONGTEXT, INOUT ID BIGINT, INOUT ErrorCode BIGINT, INOUT ErrorText LONGTEXT)
BEGIN
    SET ID = 0, ErrorCode = 0, ErrorText = NULL;
    IF Mode = 1 THEN
        IF NOT EXISTS (SELECT 1 FROM QRCodeAlbums a WHERE a.AlbumId = AlbumId AND a.Status = 1) THEN
            SET ErrorCode = 111, ErrorText = 'Album not found.';
        ELSE
            INSERT IGNORE INTO UserFavorites (UserId, ModuleType, ModuleId, IPAddress) VALUES (UserId, 19, AlbumId, IPAddress);
            SET ErrorText = IF(ROW_COUNT() > 0, 'Album added to favourite list.', 'Album is already in favourite list.');
            SET ID = (SELECT f.FavoriteId FROM UserFavorites f WHERE f.UserId = UserId AND f.ModuleType = 19 AND f.ModuleId = AlbumId);
        END IF;
    ELSE
        SET ID = COALESCE((SELECT f.FavoriteId FROM UserFavorites f WHERE f.UserId = UserId AND f.ModuleType = 19 AND f.ModuleId = AlbumId), 0);
        DELETE FROM UserFavorites WHERE UserFavorites.FavoriteId = ID;
        IF ID = 0 THEN
            SET ErrorCode = 112, ErrorText = 'Album is not in favourite list.';
        END IF;
    END IF;
END //

-- Saves a new song card's UID and returns the card's id; a UID is saved once.
CREATE PROCEDURE USP_SaveNFCUID(IN NFCID LONGTEXT, INOUT ID BIGINT, INOUT ErrorCode BIGINT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE Uid LONGTEXT DEFAULT TRIM(NFCID);
    SET ID = 0, ErrorCode = 0, ErrorText = NULL;
    IF COALESCE(Uid, '') = '' OR CHAR_LENGTH(Uid) > 64 THEN
        SET ErrorCode = 102, ErrorText = 'Invalid song card UID.';
    ELSE
        INSERT IGNORE INTO SongCards (NFCUID) VALUES (Uid);
        IF ROW_COUNT() > 0 THEN
            SET ID = LAST_INSERT_ID();
        ELSE
            SET ErrorCode = 106, ErrorText = 'Song card UID already saved.';
        END IF;
    END IF;
END //

-- Links the saved, unlinked song card NFCID to the active album AlbumId under LinkHasKey, the
-- hash key that then opens the album; returns the card's id.
CREATE PROCEDURE USP_SaveNFCAblumLinkDetail(IN NFCID LONGTEXT, IN AlbumId INT, IN LinkHasKey LONGTEXT,
    INOUT ID BIGINT, INOUT ErrorCode BIGINT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE CardId INT;
    DECLARE LinkedAlbumId INT;
    DECLARE KeyText LONGTEXT DEFAULT TRIM(LinkHasKey);
    SET ID = 0, ErrorCode = 0, ErrorText = NULL;
    SET CardId = (SELECT s.SongCardId FROM SongCards s WHERE s.NFCUID = TRIM(NFCID));
    SET LinkedAlbumId = (SELECT s.AlbumId FROM SongCards s WHERE s.SongCardId = CardId);
    IF COALESCE(KeyText, '') = '' OR CHAR_LENGTH(KeyText) > 64 THEN
        SET ErrorCode = 102, ErrorText = 'Invalid link hash key.';
    ELSEIF CardId IS NULL THEN
        SET ErrorCode = 113, ErrorText = 'Song card UID not saved.';
    ELSEIF NOT EXISTS (SELECT 1 FROM QRCodeAlbums a WHERE a.AlbumId = AlbumId AND a.Status = 1) THEN
        SET ErrorCode = 111, ErrorText = 'Album not found.';
    ELSEIF LinkedAlbumId IS NOT NULL THEN
        SET ErrorCode = 114, ErrorText = 'Song card already linked to an album.';
    ELSEIF EXISTS (SELECT 1 FROM SongCards s WHERE s.LinkHashKey = KeyText)
        OR EXISTS (SELECT 1 FROM QRCodeAlbums a WHERE a.HashKey = KeyText) THEN
        SET ErrorCode = 115, ErrorText = 'Link hash key already used.';
    ELSE
        UPDATE SongCards s SET s.AlbumId = AlbumId, s.LinkHashKey = KeyText, s.LinkedDate = NOW()
        WHERE s.SongCardId = CardId AND s.AlbumId IS NULL;
        IF ROW_COUNT() > 0 THEN
            SET ID = CardId;
        ELSE
            SET ErrorCode = 114, ErrorText = 'Song card already linked to an album.';
        END IF;
    END IF;
END //

DELIMITER ;
