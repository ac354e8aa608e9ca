-- Discussion procedures: topics and artist/band feeds (one Topics table, told apart by Type), their
-- comments and likes, the lists that show them and the member's last visited topic.
-- A topic is seen by everyone while published and always by its owner and the member it is addressed
-- to (ToUserId: the artist of a patronage message window); a deleted one by no one.
-- Lists give pages of 10, PageIndex from 1, newest first. Dates go out as seconds since 1970.
-- Errors: 102 invalid input, 103 no such topic or comment, 105 someone else's topic, comment, band or
-- artist profile.
-- Notification type made here: 80 a comment on the member's topic (ModuleType 8, ModuleId the topic).
DELIMITER //

-- <Name>Value</Name> for the XML lists that GenericSerializer reads; '' for NULL, so the property
-- keeps its default. Text that the service stored HTML-encoded (comment texts) is already valid
-- XML text whose decoded value is the plain text, so it goes in as it is (IsEncoded).
CREATE FUNCTION FN_DiscussXml(Name VARCHAR(64), Value LONGTEXT, IsEncoded BOOLEAN) RETURNS LONGTEXT DETERMINISTIC
BEGIN
    IF Value IS NULL THEN
        RETURN '';
    END IF;
    IF NOT IsEncoded THEN
        SET Value = REPLACE(Value, '&', '&amp;');
    END IF;
    RETURN CONCAT('<', Name, '>', REPLACE(REPLACE(Value, '<', '&lt;'), '>', '&gt;'), '</', Name, '>');
END //

-- Whether member ForUserId may see topic ForTopicId.
CREATE FUNCTION FN_DiscussCanSee(ForUserId BIGINT, ForTopicId BIGINT) RETURNS BOOLEAN READS SQL DATA
BEGIN
    RETURN EXISTS (SELECT 1 FROM Topics t WHERE t.TopicId = ForTopicId AND t.IsDeleted = 0 AND (t.IsPublished = 1 OR t.UserId = ForUserId OR t.ToUserId = ForUserId));
END //

-- The topic type a list's MediaType text selects: '5' artist feeds, '6' band feeds, anything else
-- (the DAL sends '1' when the client names none) discussion topics (0 here, types 1-4).
CREATE FUNCTION FN_DiscussKind(MediaType LONGTEXT) RETURNS INT DETERMINISTIC
BEGIN
    RETURN CASE TRIM(MediaType) WHEN '5' THEN 5 WHEN '6' THEN 6 ELSE 0 END;
END //

DELIMITER ;

-- Every column the topic result classes read, for topics not deleted. A gallery image (media
-- type 6) is shown as an image (1); no picture as NULL. LatestComment: the 3 newest comments.
CREATE VIEW DiscussTopicRows AS
SELECT t.TopicId, t.Title AS TopicTitle, t.Detail AS TopicDescription, t.ImageURL, t.ImageURL_T, t.ImageURL_S,
    CONCAT_WS(' ', u.FirstName, u.LastName) AS PostedBy, t.IsPublished AS Publish, t.ViewCount,
    (SELECT COUNT(*) FROM TopicComments c WHERE c.TopicId = t.TopicId) AS CommentCount,
    t.Type, t.ModuleId, UNIX_TIMESTAMP(t.CreatedDate) AS CreatedDate, t.UserId,
    CONCAT_WS(' ', u.FirstName, u.LastName) AS OwnerName, NULLIF(IF(t.MediaType = 6, 1, t.MediaType), 0) AS MediaType,
    u.ProfilePicURL, t.LikeCount,
    (SELECT CONCAT('<ArrayOfTopicCommentViewModel>', GROUP_CONCAT(CONCAT('<TopicCommentViewModel>',
            FN_DiscussXml('CommentId', c.CommentId, 0), FN_DiscussXml('TopicId', c.TopicId, 0),
            FN_DiscussXml('CommentText', c.CommentText, 1),
            FN_DiscussXml('CommentType', ELT(c.CommentType, 'NORMAL', 'MUSIC', 'IMAGE', 'VIDEO', 'POLL'), 0),
            FN_DiscussXml('MediaURL', c.MediaURL, 0), FN_DiscussXml('MediaURL_T', c.MediaURL_T, 0),
            FN_DiscussXml('MediaURL_S', c.MediaURL_S, 0), FN_DiscussXml('CreatedDate', UNIX_TIMESTAMP(c.CreatedDate), 0),
            FN_DiscussXml('UserId', c.UserId, 0), FN_DiscussXml('UserName', CONCAT_WS(' ', cu.FirstName, cu.LastName), 0),
            FN_DiscussXml('ProfilePicURL', cu.ProfilePicURL, 0), '</TopicCommentViewModel>')
            ORDER BY c.CommentId DESC SEPARATOR '' LIMIT 3), '</ArrayOfTopicCommentViewModel>')
     FROM TopicComments c JOIN Users cu ON cu.UserId = c.UserId WHERE c.TopicId = t.TopicId) AS LatestComment,
    t.CreatedDate AS CreatedAt
FROM Topics t JOIN Users u ON u.UserId = t.UserId
WHERE t.IsDeleted = 0;

CREATE VIEW DiscussCommentRows AS
SELECT c.CommentId, c.TopicId, c.CommentText, c.CommentType, c.MediaURL, c.MediaURL_T, c.MediaURL_S,
    UNIX_TIMESTAMP(c.CreatedDate) AS CreatedDate, c.UserId, CONCAT_WS(' ', u.FirstName, u.LastName) AS UserName, u.ProfilePicURL
FROM TopicComments c JOIN Users u ON u.UserId = c.UserId;

DELIMITER //

-- Type: 1-4 discussion topics, 5 artist feed (ModuleId 0 or the member's artist profile), 6 band feed
-- (ModuleId the member's band).
CREATE PROCEDURE USP_CreateModuleTopic(IN Title LONGTEXT, IN Detail LONGTEXT, IN MediaType INT, IN ImageURL LONGTEXT,
    IN ImageURL_T LONGTEXT, IN ImageURL_S LONGTEXT, IN Type INT, IN ModuleId BIGINT, IN UserId BIGINT, IN ToUserId BIGINT,
    IN IPAddress LONGTEXT, INOUT TopicId BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    SET TopicId = 0, ErrorCode = 0, ErrorText = NULL;
    IF COALESCE(Type, 0) NOT BETWEEN 1 AND 6 THEN
        SET ErrorCode = 102, ErrorText = 'Invalid topic type.';
    ELSEIF COALESCE(TRIM(Title), '') = '' AND COALESCE(TRIM(Detail), '') = '' AND ImageURL IS NULL THEN
        SET ErrorCode = 102, ErrorText = 'A topic needs a title, a text or a picture.';
    ELSEIF (Type = 6 OR (Type = 5 AND COALESCE(ModuleId, 0) > 0))
       AND COALESCE(FN_ItemOwner(IF(Type = 6, 3, 12), ModuleId), 0) <> UserId THEN
        SET ErrorCode = 105, ErrorText = 'The band or artist profile is not yours.';
    ELSE
        INSERT INTO Topics (UserId, Title, Detail, Type, ModuleId, ToUserId, MediaType, ImageURL, ImageURL_T, ImageURL_S, IPAddress)
        VALUES (UserId, Title, Detail, Type, NULLIF(ModuleId, 0), NULLIF(ToUserId, 0), IF(ImageURL IS NULL, 0, COALESCE(MediaType, 0)),
            FN_MediaUrl(ImageURL), FN_MediaUrl(ImageURL_T), FN_MediaUrl(ImageURL_S), IPAddress);
        SET TopicId = LAST_INSERT_ID();
    END IF;
END //

-- IsPicChanged > 0 replaces the picture with the one given (none given removes it).
CREATE PROCEDURE USP_UpdateTopicDetail(IN TopicId BIGINT, IN Title LONGTEXT, IN Detail LONGTEXT, IN MediaType INT,
    IN ImageURL LONGTEXT, IN ImageURL_T LONGTEXT, IN ImageURL_S LONGTEXT, IN IsPicChanged INT, IN UserId BIGINT,
    INOUT Result INT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE OwnerId BIGINT;
    SELECT t.UserId INTO OwnerId FROM Topics t WHERE t.TopicId = TopicId AND t.IsDeleted = 0;
    IF OwnerId IS NULL THEN
        SET Result = 0, ErrorCode = 103, ErrorText = 'Topic does not exist.';
    ELSEIF OwnerId <> UserId THEN
        SET Result = 0, ErrorCode = 105, ErrorText = 'Only the topic''s owner can change it.';
    ELSE
        UPDATE Topics t SET t.Title = Title, t.Detail = Detail,
            t.MediaType = IF(IsPicChanged > 0, IF(ImageURL IS NULL, 0, COALESCE(MediaType, 0)), t.MediaType),
            t.ImageURL = IF(IsPicChanged > 0, FN_MediaUrl(ImageURL), t.ImageURL),
            t.ImageURL_T = IF(IsPicChanged > 0, FN_MediaUrl(ImageURL_T), t.ImageURL_T),
            t.ImageURL_S = IF(IsPicChanged > 0, FN_MediaUrl(ImageURL_S), t.ImageURL_S), t.ModifiedDate = NOW()
        WHERE t.TopicId = TopicId;
        SET Result = 1, ErrorCode = 0, ErrorText = NULL;
    END IF;
END //

CREATE PROCEDURE USP_DeleteTopic(IN TopicId BIGINT, IN UserId BIGINT, INOUT Result INT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE OwnerId BIGINT;
    SELECT t.UserId INTO OwnerId FROM Topics t WHERE t.TopicId = TopicId AND t.IsDeleted = 0;
    IF OwnerId IS NULL THEN
        SET Result = 0, ErrorCode = 103, ErrorText = 'Topic does not exist.';
    ELSEIF OwnerId <> UserId THEN
        SET Result = 0, ErrorCode = 105, ErrorText = 'Only the topic''s owner can delete it.';
    ELSE
        UPDATE Topics t SET t.IsDeleted = 1, t.ModifiedDate = NOW() WHERE t.TopicId = TopicId;
        SET Result = 1, ErrorCode = 0, ErrorText = NULL;
    END IF;
END //

-- The caller reads the row count: 1 for the owner's topic, 0 for any other.
CREATE PROCEDURE USP_UpdateTopicPublishInfo(IN UserId BIGINT, IN TopicId BIGINT, IN IsPublish BOOLEAN)
BEGIN
    UPDATE Topics t SET t.IsPublished = COALESCE(IsPublish, 0), t.ModifiedDate = NOW()
    WHERE t.TopicId = TopicId AND t.UserId = UserId AND t.IsDeleted = 0;
END //

-- Choice 1 likes, anything else takes the like back; ID is the topic's like count after it. The
-- caller reads the row count, so the count's update is the last statement (none for a topic the
-- member cannot see).
CREATE PROCEDURE USP_LikeOrUnlikeTopic(IN UserId BIGINT, IN TopiocId BIGINT, IN Choice INT, INOUT ID BIGINT,
    INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    IF NOT FN_DiscussCanSee(UserId, TopiocId) THEN
        SET ID = 0, ErrorCode = 103, ErrorText = 'Topic does not exist.';
    ELSE
        IF Choice = 1 THEN
            INSERT IGNORE INTO TopicLikes (TopicId, UserId) VALUES (TopiocId, UserId);
        ELSE
            DELETE l FROM TopicLikes l WHERE l.TopicId = TopiocId AND l.UserId = UserId;
        END IF;
        SET ID = (SELECT COUNT(*) FROM TopicLikes l WHERE l.TopicId = TopiocId), ErrorCode = 0, ErrorText = NULL;
        UPDATE Topics t SET t.LikeCount = ID, t.ModifiedDate = NOW() WHERE t.TopicId = TopiocId;
    END IF;
END //

-- The topic TopicId, or with TopicId 0 the discussion topic the member saw last. Seeing a discussion
-- topic makes it the member's last visited one; someone else's topic counts a view.
CREATE PROCEDURE USP_GetLastVisitTopicDetail(IN UserId BIGINT, IN TopicId BIGINT)
BEGIN
    DECLARE FoundId BIGINT;
    DECLARE OwnerId BIGINT;
    DECLARE Kind INT;
    IF COALESCE(TopicId, 0) > 0 THEN
        SELECT t.TopicId, t.UserId, t.Type INTO FoundId, OwnerId, Kind FROM Topics t
        WHERE t.TopicId = TopicId AND t.IsDeleted = 0 AND (t.IsPublished = 1 OR t.UserId = UserId OR t.ToUserId = UserId);
    ELSE
        SELECT t.TopicId, t.UserId, t.Type INTO FoundId, OwnerId, Kind FROM UserLastVisits l JOIN Topics t ON t.TopicId = l.ModuleId
        WHERE l.UserId = UserId AND l.ModuleType = 8 AND t.IsDeleted = 0 AND (t.IsPublished = 1 OR t.UserId = UserId);
    END IF;
    IF FoundId IS NOT NULL THEN
        IF OwnerId <> UserId THEN
            UPDATE Topics t SET t.ViewCount = t.ViewCount + 1 WHERE t.TopicId = FoundId;
        END IF;
        IF Kind BETWEEN 1 AND 4 THEN
            INSERT INTO UserLastVisits (UserId, ModuleType, ModuleId, VisitedDate) VALUES (UserId, 8, FoundId, NOW())
            ON DUPLICATE KEY UPDATE ModuleId = FoundId, VisitedDate = NOW();
        END IF;
    END IF;
    SELECT v.* FROM DiscussTopicRows v WHERE v.TopicId = FoundId;
END //

-- Published discussion topics of all members.
CREATE PROCEDURE USP_GetFindTopicList(IN UserId BIGINT, IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE SkipRows INT;
    SET PageSize = 10;
    SET SkipRows = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * PageSize;
    SELECT SQL_CALC_FOUND_ROWS v.* FROM DiscussTopicRows v
    WHERE v.Publish = 1 AND v.Type BETWEEN 1 AND 4
    ORDER BY v.TopicId DESC LIMIT 10 OFFSET SkipRows;
    SET TotalRecords = FOUND_ROWS();
END //

-- Published topics of the kind MediaType selects whose title, text or owner's name holds SearchText.
CREATE PROCEDURE USP_GetSearchFindTopicList(IN UserId BIGINT, IN MediaType LONGTEXT, IN SearchText LONGTEXT, IN PageIndex INT,
    INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE SkipRows INT;
    DECLARE Kind INT DEFAULT FN_DiscussKind(MediaType);
    SET PageSize = 10;
    SET SkipRows = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * PageSize;
    SELECT SQL_CALC_FOUND_ROWS v.* FROM DiscussTopicRows v
    WHERE v.Publish = 1 AND ((Kind = 0 AND v.Type BETWEEN 1 AND 4) OR v.Type = Kind)
      AND (COALESCE(SearchText, '') = '' OR v.TopicTitle LIKE CONCAT('%', SearchText, '%')
           OR v.TopicDescription LIKE CONCAT('%', SearchText, '%') OR v.OwnerName LIKE CONCAT('%', SearchText, '%'))
    ORDER BY v.TopicId DESC LIMIT 10 OFFSET SkipRows;
    SET TotalRecords = FOUND_ROWS();
END //

-- Topics of the kind MediaType selects: SubModuleId 0 the member's own (published or not), 1 the
-- published ones of all members, 2 the published ones of the other members. UserLikeStatus is 1
-- where the member likes the topic.
CREATE PROCEDURE USP_GetUserTopicList(IN UserId BIGINT, IN MediaType LONGTEXT, IN SubModuleId INT, IN PageIndex INT,
    INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE SkipRows INT;
    DECLARE Kind INT DEFAULT FN_DiscussKind(MediaType);
    SET PageSize = 10;
    SET SkipRows = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * PageSize;
    SELECT SQL_CALC_FOUND_ROWS v.*,
        EXISTS (SELECT 1 FROM TopicLikes l WHERE l.TopicId = v.TopicId AND l.UserId = UserId) AS UserLikeStatus
    FROM DiscussTopicRows v
    WHERE ((Kind = 0 AND v.Type BETWEEN 1 AND 4) OR v.Type = Kind)
      AND CASE SubModuleId WHEN 1 THEN v.Publish = 1 WHEN 2 THEN v.Publish = 1 AND v.UserId <> UserId ELSE v.UserId = UserId END
    ORDER BY v.TopicId DESC LIMIT 10 OFFSET SkipRows;
    SET TotalRecords = FOUND_ROWS();
END //

-- The member's published discussion topics, the items beats can promote.
CREATE PROCEDURE USP_GetTopicListForRedeemBeat(IN UserId BIGINT, IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE SkipRows INT;
    SET PageSize = 10;
    SET SkipRows = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * PageSize;
    SELECT SQL_CALC_FOUND_ROWS v.* FROM DiscussTopicRows v
    WHERE v.UserId = UserId AND v.Publish = 1 AND v.Type BETWEEN 1 AND 4
    ORDER BY v.TopicId DESC LIMIT 10 OFFSET SkipRows;
    SET TotalRecords = FOUND_ROWS();
END //

-- Discussion topics the member started or commented on, most recently active first.
CREATE PROCEDURE USP_MyThreadList(IN UserId BIGINT, IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    CALL USP_SearchMyThreadList(UserId, NULL, PageIndex, PageSize, TotalRecords);
END //

CREATE PROCEDURE USP_SearchMyThreadList(IN UserId BIGINT, IN SearchText LONGTEXT, IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE SkipRows INT;
    SET PageSize = 10;
    SET SkipRows = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * PageSize;
    SELECT SQL_CALC_FOUND_ROWS v.* FROM DiscussTopicRows v
    WHERE v.Type BETWEEN 1 AND 4 AND (v.Publish = 1 OR v.UserId = UserId)
      AND (v.UserId = UserId OR EXISTS (SELECT 1 FROM TopicComments c WHERE c.TopicId = v.TopicId AND c.UserId = UserId))
      AND (COALESCE(SearchText, '') = '' OR v.TopicTitle LIKE CONCAT('%', SearchText, '%')
           OR v.TopicDescription LIKE CONCAT('%', SearchText, '%') OR v.OwnerName LIKE CONCAT('%', SearchText, '%'))
    ORDER BY COALESCE((SELECT MAX(c.CreatedDate) FROM TopicComments c WHERE c.TopicId = v.TopicId), v.CreatedAt) DESC, v.TopicId DESC
    LIMIT 10 OFFSET SkipRows;
    SET TotalRecords = FOUND_ROWS();
END //

-- Comments of a topic the member can see, newest first; CommentId > 0 starts the list at that
-- comment (it and the older ones).
CREATE PROCEDURE USP_GetTopicCommentList(IN UserId BIGINT, IN TopicId BIGINT, IN CommentId BIGINT, IN PageIndex INT,
    INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE SkipRows INT;
    SET PageSize = 10;
    SET SkipRows = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * PageSize;
    SELECT SQL_CALC_FOUND_ROWS c.* FROM DiscussCommentRows c
    WHERE c.TopicId = TopicId AND FN_DiscussCanSee(UserId, TopicId) AND (COALESCE(CommentId, 0) = 0 OR c.CommentId <= CommentId)
    ORDER BY c.CommentId DESC LIMIT 10 OFFSET SkipRows;
    SET TotalRecords = FOUND_ROWS();
END //

-- As USP_GetTopicCommentList, from the comment a notification names; LatestCount is the number of
-- comments made after it.
CREATE PROCEDURE USP_GetTopicCommentListForNotification(IN UserId BIGINT, IN TopicId BIGINT, IN CommentId BIGINT, IN PageIndex INT,
    INOUT LatestCount INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    CALL USP_GetTopicCommentList(UserId, TopicId, CommentId, PageIndex, PageSize, TotalRecords);
    SELECT COUNT(*) INTO LatestCount FROM TopicComments c
    WHERE c.TopicId = TopicId AND COALESCE(CommentId, 0) > 0 AND c.CommentId > CommentId AND FN_DiscussCanSee(UserId, TopicId);
END //

-- The comments made after CommentId, newest first (with CommentId 0 the newest 10); LatestCount
-- counts all comments after CommentId.
CREATE PROCEDURE USP_GetTopicLatestCommentList(IN UserId BIGINT, IN TopicId BIGINT, IN CommentId BIGINT, INOUT LatestCount INT)
BEGIN
    DECLARE Take INT DEFAULT IF(COALESCE(CommentId, 0) = 0, 10, 100000);
    SELECT COUNT(*) INTO LatestCount FROM TopicComments c
    WHERE c.TopicId = TopicId AND c.CommentId > COALESCE(CommentId, 0) AND FN_DiscussCanSee(UserId, TopicId);
    SELECT c.* FROM DiscussCommentRows c
    WHERE c.TopicId = TopicId AND c.CommentId > COALESCE(CommentId, 0) AND FN_DiscussCanSee(UserId, TopicId)
    ORDER BY c.CommentId DESC LIMIT Take;
END //

-- A comment on a topic the member can see; someone else's topic gets a notification for its owner.
-- The new comment comes back as the row.
CREATE PROCEDURE USP_CreateTopicComment(IN UserId BIGINT, IN TopicId BIGINT, IN CommentText LONGTEXT, IN CommentType INT,
    IN MediaURL LONGTEXT, IN MediaURL_T LONGTEXT, IN MediaURL_S LONGTEXT, IN UserTimeStamp INT, IN IPAddress LONGTEXT,
    INOUT CommentId BIGINT, INOUT NotificationId BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE OwnerId BIGINT;
    DECLARE TopicTitle LONGTEXT;
    SET CommentId = 0, NotificationId = 0, ErrorCode = 0, ErrorText = NULL;
    SELECT t.UserId, t.Title INTO OwnerId, TopicTitle FROM Topics t
    WHERE t.TopicId = TopicId AND t.IsDeleted = 0 AND (t.IsPublished = 1 OR t.UserId = UserId OR t.ToUserId = UserId);
    IF OwnerId IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'Topic does not exist.';
    ELSEIF COALESCE(CommentType, 0) NOT BETWEEN 1 AND 5 THEN
        SET ErrorCode = 102, ErrorText = 'Invalid comment type.';
    ELSEIF COALESCE(TRIM(CommentText), '') = '' AND MediaURL IS NULL THEN
        SET ErrorCode = 102, ErrorText = 'A comment needs a text or a file.';
    ELSE
        INSERT INTO TopicComments (TopicId, UserId, CommentText, CommentType, MediaURL, MediaURL_T, MediaURL_S, UserTimeStamp, IPAddress)
        VALUES (TopicId, UserId, CommentText, CommentType, FN_MediaUrl(MediaURL), FN_MediaUrl(MediaURL_T), FN_MediaUrl(MediaURL_S), UserTimeStamp, IPAddress);
        SET CommentId = LAST_INSERT_ID();
        IF OwnerId <> UserId THEN
            INSERT INTO Notifications (UserId, FromUserId, ModuleType, ModuleId, NotificationType, Message)
            SELECT OwnerId, u.UserId, 8, TopicId, 80,
                CONCAT(CONCAT_WS(' ', u.FirstName, u.LastName), ' commented on your topic "', COALESCE(TopicTitle, ''), '".')
            FROM Users u WHERE u.UserId = UserId;
            SET NotificationId = LAST_INSERT_ID();
        END IF;
    END IF;
    SELECT c.* FROM DiscussCommentRows c WHERE c.CommentId = CommentId;
END //

-- A comment may be deleted by its author or by the topic's owner.
CREATE PROCEDURE USP_DeleteComment(IN UserId BIGINT, IN CommentId BIGINT, INOUT Result INT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE AuthorId BIGINT;
    DECLARE OwnerId BIGINT;
    SELECT c.UserId, t.UserId INTO AuthorId, OwnerId FROM TopicComments c JOIN Topics t ON t.TopicId = c.TopicId
    WHERE c.CommentId = CommentId AND t.IsDeleted = 0;
    IF AuthorId IS NULL THEN
        SET Result = 0, ErrorCode = 103, ErrorText = 'Comment does not exist.';
    ELSEIF UserId <> AuthorId AND UserId <> OwnerId THEN
        SET Result = 0, ErrorCode = 105, ErrorText = 'Only the comment''s author or the topic''s owner can delete it.';
    ELSE
        DELETE c FROM TopicComments c WHERE c.CommentId = CommentId;
        SET Result = 1, ErrorCode = 0, ErrorText = NULL;
    END IF;
END //

DELIMITER ;
