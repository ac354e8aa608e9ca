-- Social media procedures: the SoundCloud tracks and YouTube videos listed on an item of any module
-- (ModuleType = CMModules, ModuleId = the item). The member who lists them on his item keeps them;
-- an update hands in the item's whole new list (TrackId/VideoId 0 adds, a known id changes that
-- one, a stored one left out is removed, with its shares). Lists page 10 rows, PageIndex from 1,
-- in the order added; dates go out as unix times. Helpers shared with Rating, Report and MyMusic.
-- Errors: 102 invalid input, 103 no such item or entry, 105 another member's item or entry,
-- 106 already listed.
DELIMITER //

-- NULL when the member may list media on the item, else why not (102, 103 or 105 before a colon).
CREATE FUNCTION FN_SocialMediaListError(UserId BIGINT, ModuleType INT, ModuleId BIGINT, Items INT, Invalid INT) RETURNS LONGTEXT READS SQL DATA
BEGIN
    DECLARE Owner BIGINT DEFAULT FN_ItemOwner(ModuleType, ModuleId);
    IF COALESCE(ModuleType, 0) <= 0 OR COALESCE(ModuleId, 0) <= 0 OR Items = 0 OR Invalid > 0 THEN
        RETURN '102:Every entry needs its id or URL, and the item its module and id.';
    ELSEIF Owner IS NULL THEN
        RETURN '103:The item does not exist.';
    ELSEIF Owner > 0 AND Owner <> UserId THEN
        RETURN '105:The item is another member''s.';
    END IF;
    RETURN NULL;
END //

-- The SoundCloud tracks listed on item ModuleId of module ModuleType as a List<SoundCloudTrackViewModel>
-- (Module: the CMModules name); NULL when it has none.
CREATE FUNCTION FN_SocialMediaTracksXml(ModuleType INT, Module VARCHAR(32), ModuleId BIGINT) RETURNS LONGTEXT READS SQL DATA
RETURN (SELECT CONCAT('<ArrayOfSoundCloudTrackViewModel>', GROUP_CONCAT(CONCAT('<SoundCloudTrackViewModel><TrackId>', t.ModuleSoundCloudTrackId, '</TrackId>',
        COALESCE(CONCAT('<SoundCloudTrackId>', FN_XmlText(t.SoundCloudTrackId), '</SoundCloudTrackId>'), ''),
        COALESCE(CONCAT('<Title>', FN_XmlText(t.Title), '</Title>'), ''), COALESCE(CONCAT('<Artist>', FN_XmlText(t.Artist), '</Artist>'), ''),
        COALESCE(CONCAT('<URL>', FN_XmlText(t.URL), '</URL>'), ''), '<ModuleId>', t.ModuleId, '</ModuleId><Module>', Module, '</Module><AddedDate>',
        UNIX_TIMESTAMP(t.CreatedDate), '</AddedDate></SoundCloudTrackViewModel>') ORDER BY t.ModuleSoundCloudTrackId SEPARATOR ''),
        '</ArrayOfSoundCloudTrackViewModel>')
    FROM ModuleSoundCloudTracks t WHERE t.ModuleType = ModuleType AND t.ModuleId = ModuleId) //

-- The YouTube videos listed on the item as a List<YouTubeVideoViewModel>; NULL when it has none.
CREATE FUNCTION FN_SocialMediaVideosXml(ModuleType INT, Module VARCHAR(32), ModuleId BIGINT) RETURNS LONGTEXT READS SQL DATA
RETURN (SELECT CONCAT('<ArrayOfYouTubeVideoViewModel>', GROUP_CONCAT(CONCAT('<YouTubeVideoViewModel><VideoId>', v.ModuleYouTubeVideoId, '</VideoId>',
        COALESCE(CONCAT('<YouTubeVideoId>', FN_XmlText(v.YouTubeVideoId), '</YouTubeVideoId>'), ''),
        COALESCE(CONCAT('<Title>', FN_XmlText(v.Title), '</Title>'), ''), COALESCE(CONCAT('<Artist>', FN_XmlText(v.Artist), '</Artist>'), ''),
        COALESCE(CONCAT('<URL>', FN_XmlText(v.URL), '</URL>'), ''), '<ModuleId>', v.ModuleId, '</ModuleId><Module>', Module, '</Module><AddedDate>',
        UNIX_TIMESTAMP(v.CreatedDate), '</AddedDate></YouTubeVideoViewModel>') ORDER BY v.ModuleYouTubeVideoId SEPARATOR ''),
        '</ArrayOfYouTubeVideoViewModel>')
    FROM ModuleYouTubeVideos v WHERE v.ModuleType = ModuleType AND v.ModuleId = ModuleId) //

CREATE PROCEDURE USP_InsertSoundCloudTrackDetails(IN UserId BIGINT, IN ModuleType INT, IN ModuleId BIGINT, IN InputXML LONGTEXT,
    INOUT Result BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE Root VARCHAR(100) DEFAULT '/ArrayOfSoundCloudTrackViewModel/SoundCloudTrackViewModel';
    DECLARE N INT DEFAULT COALESCE(ExtractValue(COALESCE(InputXML, ''), CONCAT('count(', Root, ')')), 0);
    DECLARE I INT DEFAULT 1;
    DECLARE P VARCHAR(200);
    DECLARE Problem LONGTEXT DEFAULT FN_SocialMediaListError(UserId, ModuleType, ModuleId, N,
        ExtractValue(COALESCE(InputXML, ''), CONCAT('count(', Root, '[not(SoundCloudTrackId) and not(URL)])')));
    SET Result = 0, ErrorCode = 0, ErrorText = NULL;
    IF Problem IS NOT NULL THEN
        SET ErrorCode = SUBSTRING_INDEX(Problem, ':', 1), ErrorText = SUBSTRING(Problem, 5);
    ELSE
        WHILE I <= N DO
            SET P = CONCAT(Root, '[', I, ']/');
            INSERT INTO ModuleSoundCloudTracks (UserId, ModuleType, ModuleId, SoundCloudTrackId, Title, Artist, URL)
            SELECT UserId, ModuleType, ModuleId, x.TrackKey, FN_XmlValue(InputXML, CONCAT(P, 'Title')),
                FN_XmlValue(InputXML, CONCAT(P, 'Artist')), x.Link
            FROM (SELECT FN_XmlValue(InputXML, CONCAT(P, 'SoundCloudTrackId')) AS TrackKey,
                         FN_XmlValue(InputXML, CONCAT(P, 'URL')) AS Link) x
            WHERE NOT EXISTS (SELECT 1 FROM ModuleSoundCloudTracks t WHERE t.ModuleType = ModuleType AND t.ModuleId = ModuleId
                AND (t.SoundCloudTrackId <=> x.TrackKey) AND (x.TrackKey IS NOT NULL OR t.URL <=> x.Link));
            IF ROW_COUNT() > 0 THEN
                SET Result = LAST_INSERT_ID();
            END IF;
            SET I = I + 1;
        END WHILE;
        IF Result = 0 THEN
            SET ErrorCode = 106, ErrorText = 'The tracks are listed on the item already.';
        END IF;
    END IF;
END //

CREATE PROCEDURE USP_InsertYouTubeVideoDetails(IN UserId BIGINT, IN ModuleType INT, IN ModuleId BIGINT, IN InputXML LONGTEXT,
    INOUT Result BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE Root VARCHAR(100) DEFAULT '/ArrayOfYouTubeVideoViewModel/YouTubeVideoViewModel';
    DECLARE N INT DEFAULT COALESCE(ExtractValue(COALESCE(InputXML, ''), CONCAT('count(', Root, ')')), 0);
    DECLARE I INT DEFAULT 1;
    DECLARE P VARCHAR(200);
    DECLARE Problem LONGTEXT DEFAULT FN_SocialMediaListError(UserId, ModuleType, ModuleId, N,
        ExtractValue(COALESCE(InputXML, ''), CONCAT('count(', Root, '[not(YouTubeVideoId) and not(URL)])')));
    SET Result = 0, ErrorCode = 0, ErrorText = NULL;
    IF Problem IS NOT NULL THEN
        SET ErrorCode = SUBSTRING_INDEX(Problem, ':', 1), ErrorText = SUBSTRING(Problem, 5);
    ELSE
        WHILE I <= N DO
            SET P = CONCAT(Root, '[', I, ']/');
            INSERT INTO ModuleYouTubeVideos (UserId, ModuleType, ModuleId, YouTubeVideoId, Title, Artist, URL)
            SELECT UserId, ModuleType, ModuleId, x.VideoKey, FN_XmlValue(InputXML, CONCAT(P, 'Title')),
                FN_XmlValue(InputXML, CONCAT(P, 'Artist')), x.Link
            FROM (SELECT FN_XmlValue(InputXML, CONCAT(P, 'YouTubeVideoId')) AS VideoKey,
                         FN_XmlValue(InputXML, CONCAT(P, 'URL')) AS Link) x
            WHERE NOT EXISTS (SELECT 1 FROM ModuleYouTubeVideos v WHERE v.ModuleType = ModuleType AND v.ModuleId = ModuleId
                AND (v.YouTubeVideoId <=> x.VideoKey) AND (x.VideoKey IS NOT NULL OR v.URL <=> x.Link));
            IF ROW_COUNT() > 0 THEN
                SET Result = LAST_INSERT_ID();
            END IF;
            SET I = I + 1;
        END WHILE;
        IF Result = 0 THEN
            SET ErrorCode = 106, ErrorText = 'The videos are listed on the item already.';
        END IF;
    END IF;
END //

-- The item's new track list; every TrackId above 0 must be one of the member's tracks on the item.
CREATE PROCEDURE USP_UpdateSoundCloudTrackList(IN UserId BIGINT, IN ModuleType INT, IN ModuleId BIGINT, IN InputXML LONGTEXT,
    IN IPAddress LONGTEXT, INOUT Result BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE Root VARCHAR(100) DEFAULT '/ArrayOfUpdateSoundCloudTrackViewModel/UpdateSoundCloudTrackViewModel';
    DECLARE N INT DEFAULT COALESCE(ExtractValue(COALESCE(InputXML, ''), CONCAT('count(', Root, ')')), 0);
    DECLARE I INT DEFAULT 1;
    DECLARE P VARCHAR(200);
    DECLARE Id BIGINT;
    DECLARE Problem LONGTEXT DEFAULT FN_SocialMediaListError(UserId, ModuleType, ModuleId, N,
        ExtractValue(COALESCE(InputXML, ''), CONCAT('count(', Root, '[not(SoundCloudTrackId) and not(URL)])')));
    SET Result = 0, ErrorCode = 0, ErrorText = NULL;
    CREATE OR REPLACE TEMPORARY TABLE SocialMediaKept (Id BIGINT PRIMARY KEY, Pos INT);
    WHILE Problem IS NULL AND I <= N DO
        SET Id = COALESCE(NULLIF(ExtractValue(InputXML, CONCAT(Root, '[', I, ']/TrackId')), ''), 0);
        IF Id > 0 THEN
            IF NOT EXISTS (SELECT 1 FROM ModuleSoundCloudTracks t WHERE t.ModuleSoundCloudTrackId = Id AND t.ModuleType = ModuleType AND t.ModuleId = ModuleId) THEN
                SET Problem = '103:No such track on the item.';
            ELSEIF NOT EXISTS (SELECT 1 FROM ModuleSoundCloudTracks t WHERE t.ModuleSoundCloudTrackId = Id AND t.UserId = UserId) THEN
                SET Problem = '105:The track is another member''s.';
            ELSE
                INSERT IGNORE INTO SocialMediaKept VALUES (Id, I);
            END IF;
        END IF;
        SET I = I + 1;
    END WHILE;
    IF Problem IS NOT NULL THEN
        SET ErrorCode = SUBSTRING_INDEX(Problem, ':', 1), ErrorText = SUBSTRING(Problem, 5);
    ELSE
        DELETE s FROM SharedMedia s JOIN ModuleSoundCloudTracks t ON t.ModuleSoundCloudTrackId = s.MediaId
        WHERE s.MediaType = 1 AND t.UserId = UserId AND t.ModuleType = ModuleType AND t.ModuleId = ModuleId
          AND t.ModuleSoundCloudTrackId NOT IN (SELECT k.Id FROM SocialMediaKept k);
        DELETE t FROM ModuleSoundCloudTracks t WHERE t.UserId = UserId AND t.ModuleType = ModuleType AND t.ModuleId = ModuleId
          AND t.ModuleSoundCloudTrackId NOT IN (SELECT k.Id FROM SocialMediaKept k);
        SET I = 1;
        WHILE I <= N DO
            SET P = CONCAT(Root, '[', I, ']/');
            SET Id = COALESCE(NULLIF(ExtractValue(InputXML, CONCAT(P, 'TrackId')), ''), 0);
            IF Id > 0 THEN
                UPDATE ModuleSoundCloudTracks t SET t.SoundCloudTrackId = FN_XmlValue(InputXML, CONCAT(P, 'SoundCloudTrackId')),
                    t.Title = FN_XmlValue(InputXML, CONCAT(P, 'Title')), t.Artist = FN_XmlValue(InputXML, CONCAT(P, 'Artist')),
                    t.URL = FN_XmlValue(InputXML, CONCAT(P, 'URL')), t.IPAddress = IPAddress, t.ModifiedDate = NOW()
                WHERE t.ModuleSoundCloudTrackId = Id;
            ELSE
                INSERT INTO ModuleSoundCloudTracks (UserId, ModuleType, ModuleId, SoundCloudTrackId, Title, Artist, URL, IPAddress)
                VALUES (UserId, ModuleType, ModuleId, FN_XmlValue(InputXML, CONCAT(P, 'SoundCloudTrackId')),
                    FN_XmlValue(InputXML, CONCAT(P, 'Title')), FN_XmlValue(InputXML, CONCAT(P, 'Artist')),
                    FN_XmlValue(InputXML, CONCAT(P, 'URL')), IPAddress);
            END IF;
            SET I = I + 1;
        END WHILE;
        SET Result = N;
    END IF;
    DROP TEMPORARY TABLE SocialMediaKept;
END //

CREATE PROCEDURE USP_UpdateYouTubeVideoList(IN UserId BIGINT, IN ModuleType INT, IN ModuleId BIGINT, IN InputXML LONGTEXT,
    IN IPAddress LONGTEXT, INOUT Result BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE Root VARCHAR(100) DEFAULT '/ArrayOfUpdateYouTubeVideoViewModel/UpdateYouTubeVideoViewModel';
    DECLARE N INT DEFAULT COALESCE(ExtractValue(COALESCE(InputXML, ''), CONCAT('count(', Root, ')')), 0);
    DECLARE I INT DEFAULT 1;
    DECLARE P VARCHAR(200);
    DECLARE Id BIGINT;
    DECLARE Problem LONGTEXT DEFAULT FN_SocialMediaListError(UserId, ModuleType, ModuleId, N,
        ExtractValue(COALESCE(InputXML, ''), CONCAT('count(', Root, '[not(YouTubeVideoId) and not(URL)])')));
    SET Result = 0, ErrorCode = 0, ErrorText = NULL;
    CREATE OR REPLACE TEMPORARY TABLE SocialMediaKept (Id BIGINT PRIMARY KEY, Pos INT);
    WHILE Problem IS NULL AND I <= N DO
        SET Id = COALESCE(NULLIF(ExtractValue(InputXML, CONCAT(Root, '[', I, ']/VideoId')), ''), 0);
        IF Id > 0 THEN
            IF NOT EXISTS (SELECT 1 FROM ModuleYouTubeVideos v WHERE v.ModuleYouTubeVideoId = Id AND v.ModuleType = ModuleType AND v.ModuleId = ModuleId) THEN
                SET Problem = '103:No such video on the item.';
            ELSEIF NOT EXISTS (SELECT 1 FROM ModuleYouTubeVideos v WHERE v.ModuleYouTubeVideoId = Id AND v.UserId = UserId) THEN
                SET Problem = '105:The video is another member''s.';
            ELSE
                INSERT IGNORE INTO SocialMediaKept VALUES (Id, I);
            END IF;
        END IF;
        SET I = I + 1;
    END WHILE;
    IF Problem IS NOT NULL THEN
        SET ErrorCode = SUBSTRING_INDEX(Problem, ':', 1), ErrorText = SUBSTRING(Problem, 5);
    ELSE
        DELETE s FROM SharedMedia s JOIN ModuleYouTubeVideos v ON v.ModuleYouTubeVideoId = s.MediaId
        WHERE s.MediaType = 2 AND v.UserId = UserId AND v.ModuleType = ModuleType AND v.ModuleId = ModuleId
          AND v.ModuleYouTubeVideoId NOT IN (SELECT k.Id FROM SocialMediaKept k);
        DELETE v FROM ModuleYouTubeVideos v WHERE v.UserId = UserId AND v.ModuleType = ModuleType AND v.ModuleId = ModuleId
          AND v.ModuleYouTubeVideoId NOT IN (SELECT k.Id FROM SocialMediaKept k);
        SET I = 1;
        WHILE I <= N DO
            SET P = CONCAT(Root, '[', I, ']/');
            SET Id = COALESCE(NULLIF(ExtractValue(InputXML, CONCAT(P, 'VideoId')), ''), 0);
            IF Id > 0 THEN
                UPDATE ModuleYouTubeVideos v SET v.YouTubeVideoId = FN_XmlValue(InputXML, CONCAT(P, 'YouTubeVideoId')),
                    v.Title = FN_XmlValue(InputXML, CONCAT(P, 'Title')), v.Artist = FN_XmlValue(InputXML, CONCAT(P, 'Artist')),
                    v.URL = FN_XmlValue(InputXML, CONCAT(P, 'URL')), v.IPAddress = IPAddress, v.ModifiedDate = NOW()
                WHERE v.ModuleYouTubeVideoId = Id;
            ELSE
                INSERT INTO ModuleYouTubeVideos (UserId, ModuleType, ModuleId, YouTubeVideoId, Title, Artist, URL, IPAddress)
                VALUES (UserId, ModuleType, ModuleId, FN_XmlValue(InputXML, CONCAT(P, 'YouTubeVideoId')),
                    FN_XmlValue(InputXML, CONCAT(P, 'Title')), FN_XmlValue(InputXML, CONCAT(P, 'Artist')),
                    FN_XmlValue(InputXML, CONCAT(P, 'URL')), IPAddress);
            END IF;
            SET I = I + 1;
        END WHILE;
        SET Result = N;
    END IF;
    DROP TEMPORARY TABLE SocialMediaKept;
END //

CREATE PROCEDURE USP_GetModuleSoundCloudTrackList(IN UserId BIGINT, IN ModuleType INT, IN ModuleId BIGINT, IN PageIndex INT,
    INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE SkipRows INT;
    SET PageSize = 10;
    SET SkipRows = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * PageSize;
    SELECT COUNT(*) INTO TotalRecords FROM ModuleSoundCloudTracks t WHERE t.ModuleType = ModuleType AND t.ModuleId = ModuleId;
    SELECT t.ModuleSoundCloudTrackId, t.SoundCloudTrackId, t.Title, t.Artist, t.URL, t.ModuleId, FN_UnixTime(t.CreatedDate) AS AddedDate
    FROM ModuleSoundCloudTracks t WHERE t.ModuleType = ModuleType AND t.ModuleId = ModuleId
    ORDER BY t.ModuleSoundCloudTrackId LIMIT PageSize OFFSET SkipRows;
END //

CREATE PROCEDURE USP_GetModuleYouTubeVideoList(IN UserId BIGINT, IN ModuleType INT, IN ModuleId BIGINT, IN PageIndex INT,
    INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE SkipRows INT;
    SET PageSize = 10;
    SET SkipRows = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * PageSize;
    SELECT COUNT(*) INTO TotalRecords FROM ModuleYouTubeVideos v WHERE v.ModuleType = ModuleType AND v.ModuleId = ModuleId;
    SELECT v.ModuleYouTubeVideoId, v.YouTubeVideoId, v.Title, v.Artist, v.URL, v.ModuleId, FN_UnixTime(v.CreatedDate) AS AddedDate
    FROM ModuleYouTubeVideos v WHERE v.ModuleType = ModuleType AND v.ModuleId = ModuleId
    ORDER BY v.ModuleYouTubeVideoId LIMIT PageSize OFFSET SkipRows;
END //

-- The member's own tracks, of module ModuleType or (0, or 16 Listen: all his music) of every module,
-- newest first: what he may promote with beats.
CREATE PROCEDURE USP_GetUserAllAudioFromAllModules(IN UserId BIGINT, IN ModuleType INT, IN PageIndex INT,
    INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE SkipRows INT;
    SET PageSize = 10;
    SET SkipRows = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * PageSize;
    SELECT COUNT(*) INTO TotalRecords FROM ModuleSoundCloudTracks t
    WHERE t.UserId = UserId AND (COALESCE(ModuleType, 0) IN (0, 16) OR t.ModuleType = ModuleType);
    SELECT t.ModuleSoundCloudTrackId AS TrackId, t.SoundCloudTrackId, t.Title, t.Artist, t.URL, t.ModuleId, t.ModuleType,
        FN_UnixTime(t.CreatedDate) AS AddedDate, t.UserId AS CreatedBy
    FROM ModuleSoundCloudTracks t
    WHERE t.UserId = UserId AND (COALESCE(ModuleType, 0) IN (0, 16) OR t.ModuleType = ModuleType)
    ORDER BY t.ModuleSoundCloudTrackId DESC LIMIT PageSize OFFSET SkipRows;
END //

CREATE PROCEDURE USP_GetUserAllVideoFromAllModules(IN UserId BIGINT, IN ModuleType INT, IN PageIndex INT,
    INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE SkipRows INT;
    SET PageSize = 10;
    SET SkipRows = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * PageSize;
    SELECT COUNT(*) INTO TotalRecords FROM ModuleYouTubeVideos v
    WHERE v.UserId = UserId AND (COALESCE(ModuleType, 0) IN (0, 16) OR v.ModuleType = ModuleType);
    SELECT v.ModuleYouTubeVideoId AS VideoId, v.YouTubeVideoId, v.Title, v.Artist, v.URL, v.ModuleId, v.ModuleType,
        FN_UnixTime(v.CreatedDate) AS AddedDate, v.UserId AS CreatedBy
    FROM ModuleYouTubeVideos v
    WHERE v.UserId = UserId AND (COALESCE(ModuleType, 0) IN (0, 16) OR v.ModuleType = ModuleType)
    ORDER BY v.ModuleYouTubeVideoId DESC LIMIT PageSize OFFSET SkipRows;
END //

DELIMITER ;
