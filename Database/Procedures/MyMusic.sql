-- My music procedures: a member's music is every SoundCloud track (MediaType 1) and YouTube video
-- (MediaType 2) he listed on his items (SocialMedia.sql); he shares them with other members, picked
-- from his bands (BandId, 0 none), and a member sees what was shared with him until it is unshared.
-- Lists are "load more" pages of 10, newest first: SharedId is the id of the last track, video or
-- member shown (0 for the first page); TotalRecords counts the whole list. A track of a discussion
-- topic (ModuleType 8) carries the topic and its number of comments. Dates go out as unix times.
-- The bands are the band module's (Bands, BandMembers): those the member owns or plays in.
-- Notification types made here: 160 a track, 161 a video was shared with you (ModuleType 16,
-- ModuleId = the track or video).
-- Errors: 102 invalid input, 103 no such track, video, member or share, 105 another member's.
DELIMITER //

-- Whether the member owns or plays in the band.
CREATE FUNCTION FN_MyMusicInBand(UserId BIGINT, BandId BIGINT) RETURNS BOOLEAN READS SQL DATA
BEGIN
    RETURN EXISTS (SELECT 1 FROM Bands b WHERE b.BandId = BandId AND b.UserId = UserId)
        OR EXISTS (SELECT 1 FROM BandMembers m WHERE m.BandId = BandId AND m.UserId = UserId);
END //

CREATE PROCEDURE USP_GetMyMusicSoundCloudList(IN UserId BIGINT, IN SharedId BIGINT, INOUT TotalRecords INT)
BEGIN
    SELECT COUNT(*) INTO TotalRecords FROM ModuleSoundCloudTracks t WHERE t.UserId = UserId;
    SELECT t.ModuleSoundCloudTrackId, t.SoundCloudTrackId, t.Title, t.Artist, t.URL, t.ModuleId, t.ModuleType,
        FN_UnixTime(t.CreatedDate) AS AddedDate, CASE WHEN t.ModuleType = 8 THEN t.ModuleId ELSE 0 END AS TopicId,
        CASE WHEN t.ModuleType = 8 THEN FN_Int((SELECT COUNT(*) FROM TopicComments c WHERE c.TopicId = t.ModuleId)) END AS DiscussCount
    FROM ModuleSoundCloudTracks t
    WHERE t.UserId = UserId AND (COALESCE(SharedId, 0) = 0 OR t.ModuleSoundCloudTrackId < SharedId)
    ORDER BY t.ModuleSoundCloudTrackId DESC LIMIT 10;
END //

CREATE PROCEDURE USP_GetMyMusicYouTubeList(IN UserId BIGINT, IN SharedId BIGINT, INOUT TotalRecords INT)
BEGIN
    SELECT COUNT(*) INTO TotalRecords FROM ModuleYouTubeVideos v WHERE v.UserId = UserId;
    SELECT v.ModuleYouTubeVideoId, v.YouTubeVideoId, v.Title, v.Artist, v.URL, v.ModuleId, v.ModuleType,
        FN_UnixTime(v.CreatedDate) AS AddedDate, CASE WHEN v.ModuleType = 8 THEN v.ModuleId ELSE 0 END AS TopicId,
        CASE WHEN v.ModuleType = 8 THEN FN_Int((SELECT COUNT(*) FROM TopicComments c WHERE c.TopicId = v.ModuleId)) END AS DiscussCount
    FROM ModuleYouTubeVideos v
    WHERE v.UserId = UserId AND (COALESCE(SharedId, 0) = 0 OR v.ModuleYouTubeVideoId < SharedId)
    ORDER BY v.ModuleYouTubeVideoId DESC LIMIT 10;
END //

-- MediaType 1: the SoundCloud ids of the member's tracks; 2: the YouTube ids of his videos.
CREATE PROCEDURE USP_GetMyMusicMediaId(IN UserId BIGINT, IN MediaType INT)
BEGIN
    SELECT DISTINCT t.SoundCloudTrackId AS MediaId FROM ModuleSoundCloudTracks t
    WHERE MediaType = 1 AND t.UserId = UserId AND t.SoundCloudTrackId IS NOT NULL
    UNION
    SELECT DISTINCT v.YouTubeVideoId FROM ModuleYouTubeVideos v
    WHERE MediaType = 2 AND v.UserId = UserId AND v.YouTubeVideoId IS NOT NULL;
END //

CREATE PROCEDURE USP_GetMediaTrackSharedWithMe(IN UserId BIGINT, IN SharedId BIGINT, INOUT TotalRecords INT)
BEGIN
    SELECT COUNT(*) INTO TotalRecords FROM SharedMedia s JOIN ModuleSoundCloudTracks t ON t.ModuleSoundCloudTrackId = s.MediaId
    WHERE s.SharedWithId = UserId AND s.MediaType = 1;
    SELECT t.ModuleSoundCloudTrackId, t.SoundCloudTrackId, t.Title, t.Artist, t.URL, t.ModuleId, t.ModuleType,
        FN_UnixTime(t.CreatedDate) AS AddedDate, CASE WHEN t.ModuleType = 8 THEN t.ModuleId ELSE 0 END AS TopicId,
        CASE WHEN t.ModuleType = 8 THEN FN_Int((SELECT COUNT(*) FROM TopicComments c WHERE c.TopicId = t.ModuleId)) END AS DiscussCount
    FROM SharedMedia s JOIN ModuleSoundCloudTracks t ON t.ModuleSoundCloudTrackId = s.MediaId
    WHERE s.SharedWithId = UserId AND s.MediaType = 1 AND (COALESCE(SharedId, 0) = 0 OR t.ModuleSoundCloudTrackId < SharedId)
    ORDER BY t.ModuleSoundCloudTrackId DESC LIMIT 10;
END //

CREATE PROCEDURE USP_GetMediaVideoSharedWithMe(IN UserId BIGINT, IN SharedId BIGINT, INOUT TotalRecords INT)
BEGIN
    SELECT COUNT(*) INTO TotalRecords FROM SharedMedia s JOIN ModuleYouTubeVideos v ON v.ModuleYouTubeVideoId = s.MediaId
    WHERE s.SharedWithId = UserId AND s.MediaType = 2;
    SELECT v.ModuleYouTubeVideoId, v.YouTubeVideoId, v.Title, v.Artist, v.URL, v.ModuleId, v.ModuleType,
        FN_UnixTime(v.CreatedDate) AS AddedDate, CASE WHEN v.ModuleType = 8 THEN v.ModuleId ELSE 0 END AS TopicId,
        CASE WHEN v.ModuleType = 8 THEN FN_Int((SELECT COUNT(*) FROM TopicComments c WHERE c.TopicId = v.ModuleId)) END AS DiscussCount
    FROM SharedMedia s JOIN ModuleYouTubeVideos v ON v.ModuleYouTubeVideoId = s.MediaId
    WHERE s.SharedWithId = UserId AND s.MediaType = 2 AND (COALESCE(SharedId, 0) = 0 OR v.ModuleYouTubeVideoId < SharedId)
    ORDER BY v.ModuleYouTubeVideoId DESC LIMIT 10;
END //

-- One row always: the track when it is shared with the member, else NULLs (the DAL's "not found").
CREATE PROCEDURE USP_GetSingleTrackSharedWithMe(IN UserId BIGINT, IN MediaId BIGINT)
BEGIN
    SELECT t.ModuleSoundCloudTrackId, t.SoundCloudTrackId, t.Title, t.Artist, t.URL, t.ModuleId, t.ModuleType,
        FN_UnixTime(t.CreatedDate) AS AddedDate, t.UserId AS CreatedBy,
        CASE WHEN t.ModuleType = 8 THEN t.ModuleId ELSE 0 END AS TopicId,
        CASE WHEN t.ModuleType = 8 THEN FN_Int((SELECT COUNT(*) FROM TopicComments c WHERE c.TopicId = t.ModuleId)) END AS DiscussCount
    FROM (SELECT 1 AS One) d
    LEFT JOIN (SharedMedia s JOIN ModuleSoundCloudTracks t ON t.ModuleSoundCloudTrackId = s.MediaId)
        ON s.SharedWithId = UserId AND s.MediaType = 1 AND s.MediaId = MediaId;
END //

-- No row when the video is not shared with the member.
CREATE PROCEDURE USP_GetSingleVideoSharedWithMe(IN UserId BIGINT, IN MediaId BIGINT)
BEGIN
    SELECT v.ModuleYouTubeVideoId, v.YouTubeVideoId, v.Title, v.Artist, v.URL, v.ModuleId, v.ModuleType,
        FN_UnixTime(v.CreatedDate) AS AddedDate, v.UserId AS CreatedBy,
        CASE WHEN v.ModuleType = 8 THEN v.ModuleId ELSE 0 END AS TopicId,
        CASE WHEN v.ModuleType = 8 THEN FN_Int((SELECT COUNT(*) FROM TopicComments c WHERE c.TopicId = v.ModuleId)) END AS DiscussCount
    FROM SharedMedia s JOIN ModuleYouTubeVideos v ON v.ModuleYouTubeVideoId = s.MediaId
    WHERE s.SharedWithId = UserId AND s.MediaType = 2 AND s.MediaId = MediaId;
END //

-- The members one of the member's tracks or videos is shared with, newest member id first.
CREATE PROCEDURE USP_GetMemberListWithMediaShared(IN UserId BIGINT, IN MediaId BIGINT, IN MediaType INT, IN SharedId BIGINT,
    INOUT TotalRecords INT)
BEGIN
    SELECT COUNT(*) INTO TotalRecords FROM SharedMedia s
    WHERE s.UserId = UserId AND s.MediaId = MediaId AND s.MediaType = MediaType;
    SELECT s.SharedWithId, COALESCE(NULLIF(TRIM(CONCAT_WS(' ', u.FirstName, u.LastName)), ''), u.UserName) AS UserName,
        u.ProfilePicURL AS PicURL, u.ProfilePicURL_T AS ThumbPicURL, s.BandId, b.BandTitle,
        FN_UnixTime(s.CreatedDate) AS CreatedDate
    FROM SharedMedia s JOIN Users u ON u.UserId = s.SharedWithId LEFT JOIN Bands b ON b.BandId = s.BandId
    WHERE s.UserId = UserId AND s.MediaId = MediaId AND s.MediaType = MediaType
      AND (COALESCE(SharedId, 0) = 0 OR s.SharedWithId < SharedId)
    ORDER BY s.SharedWithId DESC LIMIT 10;
END //

-- Shares one of the member's tracks (MediaType 1) or videos (2) with the members whose ids
-- ShareWithIdXML lists (a List<long> as XmlSerializer writes it), all in band BandId when one is
-- given; each member newly shared with is told, NotificationId is the last notice made (0 when all
-- had it already).
CREATE PROCEDURE USP_MMShareMediaWithMember(IN UserId BIGINT, IN BandId BIGINT, IN MediaId BIGINT, IN MediaType INT,
    IN ShareWithIdXML LONGTEXT, IN IPAddress LONGTEXT, INOUT Result BIGINT, INOUT NotificationId BIGINT,
    INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE N INT DEFAULT COALESCE(ExtractValue(COALESCE(ShareWithIdXML, ''), 'count(/ArrayOfLong/long)'), 0);
    DECLARE I INT DEFAULT 1;
    DECLARE MemberId BIGINT;
    DECLARE Owner BIGINT;
    DECLARE MediaTitle LONGTEXT;
    DECLARE SharerName LONGTEXT;
    DECLARE Problem LONGTEXT DEFAULT NULL;
    SET Result = 0, NotificationId = 0, ErrorCode = 0, ErrorText = NULL;
    IF MediaType = 1 THEN
        SELECT t.UserId, t.Title INTO Owner, MediaTitle FROM ModuleSoundCloudTracks t WHERE t.ModuleSoundCloudTrackId = MediaId;
    ELSEIF MediaType = 2 THEN
        SELECT v.UserId, v.Title INTO Owner, MediaTitle FROM ModuleYouTubeVideos v WHERE v.ModuleYouTubeVideoId = MediaId;
    END IF;
    IF MediaType NOT IN (1, 2) OR N = 0 THEN
        SET Problem = '102:Share a track (1) or video (2) with at least one member.';
    ELSEIF COALESCE(BandId, 0) > 0 AND NOT FN_MyMusicInBand(UserId, BandId) THEN
        SET Problem = '103:You have no such band.';
    ELSEIF Owner IS NULL THEN
        SET Problem = '103:The track or video does not exist.';
    ELSEIF Owner <> UserId THEN
        SET Problem = '105:The track or video is another member''s.';
    END IF;
    WHILE Problem IS NULL AND I <= N DO
        SET MemberId = COALESCE(NULLIF(ExtractValue(ShareWithIdXML, CONCAT('/ArrayOfLong/long[', I, ']')), ''), 0);
        IF MemberId = UserId THEN
            SET Problem = '102:You cannot share with yourself.';
        ELSEIF NOT EXISTS (SELECT 1 FROM Users u WHERE u.UserId = MemberId AND u.IsDeleted = 0) THEN
            SET Problem = '103:The member does not exist.';
        ELSEIF COALESCE(BandId, 0) > 0 AND NOT FN_MyMusicInBand(MemberId, BandId) THEN
            SET Problem = '103:The member is not in that band.';
        END IF;
        SET I = I + 1;
    END WHILE;
    IF Problem IS NOT NULL THEN
        SET ErrorCode = SUBSTRING_INDEX(Problem, ':', 1), ErrorText = SUBSTRING(Problem, 5);
    ELSE
        SELECT COALESCE(NULLIF(TRIM(CONCAT_WS(' ', u.FirstName, u.LastName)), ''), u.UserName) INTO SharerName FROM Users u WHERE u.UserId = UserId;
        SET I = 1;
        WHILE I <= N DO
            SET MemberId = ExtractValue(ShareWithIdXML, CONCAT('/ArrayOfLong/long[', I, ']'));
            INSERT IGNORE INTO SharedMedia (UserId, BandId, MediaType, MediaId, SharedWithId, IPAddress)
            VALUES (UserId, COALESCE(BandId, 0), MediaType, MediaId, MemberId, IPAddress);
            IF ROW_COUNT() > 0 THEN
                INSERT INTO Notifications (UserId, FromUserId, ModuleType, ModuleId, NotificationType, Message)
                VALUES (MemberId, UserId, 16, MediaId, 159 + MediaType,
                    CONCAT(SharerName, ' shared a ', IF(MediaType = 1, 'track', 'video'), ' with you', COALESCE(CONCAT(': ', MediaTitle), ''), '.'));
                SET NotificationId = LAST_INSERT_ID();
            END IF;
            SET I = I + 1;
        END WHILE;
        SET Result = N;
    END IF;
END //

CREATE PROCEDURE USP_DeleteMemberFromSharedMedia(IN UserId BIGINT, IN ShareWithId BIGINT, IN MediaId BIGINT, IN MediaType INT,
    INOUT Result BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE Sharer BIGINT;
    SELECT s.UserId INTO Sharer FROM SharedMedia s WHERE s.MediaType = MediaType AND s.MediaId = MediaId AND s.SharedWithId = ShareWithId;
    SET Result = 0, ErrorCode = 0, ErrorText = NULL;
    IF Sharer IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'The media is not shared with that member.';
    ELSEIF Sharer <> UserId THEN
        SET ErrorCode = 105, ErrorText = 'The media is another member''s.';
    ELSE
        DELETE FROM SharedMedia WHERE SharedMedia.MediaType = MediaType AND SharedMedia.MediaId = MediaId AND SharedMedia.SharedWithId = ShareWithId;
        SET Result = 1;
    END IF;
END //

-- The bands the member owns or plays in, each with its other members (under the name the owner
-- gave them) as XmlSerializer writes a List<MMBandMemberViewModel>.
CREATE PROCEDURE USP_GetShareMediaMasterDetail(IN UserId BIGINT)
BEGIN
    SELECT b.BandId, b.BandTitle,
        (SELECT CONCAT('<ArrayOfMMBandMemberViewModel>', GROUP_CONCAT(CONCAT('<MMBandMemberViewModel><UserId>', u.UserId,
                '</UserId><UserName>', FN_XmlText(COALESCE(NULLIF(TRIM(m.MemberName), ''), NULLIF(TRIM(CONCAT_WS(' ', u.FirstName, u.LastName)), ''), u.UserName)),
                '</UserName></MMBandMemberViewModel>') ORDER BY u.UserId SEPARATOR ''), '</ArrayOfMMBandMemberViewModel>')
         FROM Users u LEFT JOIN BandMembers m ON m.BandId = b.BandId AND m.UserId = u.UserId
         WHERE u.IsDeleted = 0 AND u.UserId <> UserId AND (u.UserId = b.UserId OR m.UserId IS NOT NULL)) AS BandMember
    FROM Bands b
    WHERE FN_MyMusicInBand(UserId, b.BandId)
    ORDER BY b.BandId DESC;
END //

DELIMITER ;
