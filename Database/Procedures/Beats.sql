-- Beats procedures: paying beats to another member, redeeming beats to promote one of the member's
-- items, the passbook and its totals; and the member's notifications (the shared Notifications
-- table, one row a recipient, which other modules' procedures fill too).
-- Notification types made here: 50 beats received, 51 an item promoted.
-- Errors: 103 not found, 104 no such member, 111 balance too low, 112 not a positive amount,
-- 113 paying oneself.
DELIMITER //

CREATE PROCEDURE USP_GetBeatsDetail(IN UserId BIGINT, INOUT TotalEarnedBeats DOUBLE, INOUT TotalSpentBeats DOUBLE)
BEGIN
    SELECT COALESCE(SUM(CASE WHEN b.BeatType = 2 THEN b.Beats END), 0), COALESCE(SUM(CASE WHEN b.BeatType = 1 THEN b.Beats END), 0)
    INTO TotalEarnedBeats, TotalSpentBeats
    FROM BeatsPassbook b WHERE b.UserId = UserId;
END //

-- BeatType 1 spent, 2 earned, NULL or 0 both; pages of 10, PageIndex from 1, newest first.
CREATE PROCEDURE USP_GetBeatsPassbookDetail(IN UserId BIGINT, IN BeatType INT, IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE SkipRows INT;
    SET PageSize = 10;
    SET SkipRows = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * PageSize;
    SELECT COUNT(*) INTO TotalRecords FROM BeatsPassbook b
    WHERE b.UserId = UserId AND (COALESCE(BeatType, 0) = 0 OR b.BeatType = BeatType);
    SELECT b.BeatId, CAST(b.Beats AS DOUBLE) AS Beats, b.BeatType, b.ModuleType,
        COALESCE(e.EarnBeadModuleType, r.RedeemBeatModuleType, 'Beats Exchange') AS Module,
        b.Description, FN_UnixTime(b.CreatedDate) AS CreatedDate
    FROM BeatsPassbook b
    LEFT JOIN EarnBeatsMaster e ON e.Id = b.EarnBeatsMasterId
    LEFT JOIN RedeemBeatsMaster r ON r.Id = b.RedeemBeatsMasterId
    WHERE b.UserId = UserId AND (COALESCE(BeatType, 0) = 0 OR b.BeatType = BeatType)
    ORDER BY b.CreatedDate DESC, b.BeatId DESC
    LIMIT PageSize OFFSET SkipRows;
END //

-- Moves Beats (rounded to cents) from UserId to PayToUserId: a spent row for the payer, an earned
-- row and a notice for the payee. The payer's row lock keeps two payments from both passing the
-- balance check.
CREATE PROCEDURE USP_PayBeats(IN UserId BIGINT, IN PayToUserId BIGINT, IN Beats DOUBLE,
    INOUT Result INT, INOUT NotificationId BIGINT, INOUT RemaningBeats DOUBLE, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE Amount DECIMAL(18,2) DEFAULT ROUND(COALESCE(Beats, 0), 2);
    DECLARE Balance DECIMAL(18,2);
    DECLARE PayerName VARCHAR(600);
    DECLARE PayeeName VARCHAR(600);
    DECLARE EXIT HANDLER FOR SQLEXCEPTION BEGIN ROLLBACK; RESIGNAL; END;
    SET Result = 0, NotificationId = NULL, RemaningBeats = NULL, ErrorCode = 0, ErrorText = NULL;
    START TRANSACTION;
    SELECT TRIM(CONCAT_WS(' ', u.FirstName, u.LastName)) INTO PayerName FROM Users u WHERE u.UserId = UserId AND u.IsDeleted = 0 FOR UPDATE;
    SELECT TRIM(CONCAT_WS(' ', u.FirstName, u.LastName)) INTO PayeeName FROM Users u WHERE u.UserId = PayToUserId AND u.IsDeleted = 0;
    SELECT COALESCE(SUM(CASE WHEN b.BeatType = 2 THEN b.Beats ELSE -b.Beats END), 0) INTO Balance FROM BeatsPassbook b WHERE b.UserId = UserId;
    IF PayerName IS NULL OR PayeeName IS NULL THEN
        SET ErrorCode = 104, ErrorText = 'User does not exist.';
    ELSEIF PayToUserId = UserId THEN
        SET ErrorCode = 113, ErrorText = 'You cannot pay beats to yourself.';
    ELSEIF Amount <= 0 THEN
        SET ErrorCode = 112, ErrorText = 'Beats to pay must be more than zero.';
    ELSEIF Amount > Balance THEN
        SET ErrorCode = 111, ErrorText = 'Not enough beats.';
    ELSE
        INSERT INTO BeatsPassbook (UserId, BeatType, Beats, ModuleType, ModuleId, Description)
        VALUES (UserId, 1, Amount, 1, PayToUserId, CONCAT('Paid to ', PayeeName, '.'));
        INSERT INTO BeatsPassbook (UserId, BeatType, Beats, ModuleType, ModuleId, Description)
        VALUES (PayToUserId, 2, Amount, 1, UserId, CONCAT('Received from ', PayerName, '.'));
        INSERT INTO Notifications (UserId, FromUserId, ModuleType, ModuleId, NotificationType, Message)
        VALUES (PayToUserId, UserId, 1, UserId, 50, CONCAT(PayerName, ' paid you ', TRIM(TRAILING '.' FROM TRIM(TRAILING '0' FROM Amount)), ' beats.'));
        SET NotificationId = LAST_INSERT_ID(), Result = 1, RemaningBeats = Balance - Amount;
    END IF;
    COMMIT;
    IF Result = 0 THEN
        SET RemaningBeats = Balance;
    END IF;
END //

-- Spends the price of redeem offer RedeemBeatMasterId on promoting ItemToPromote, which must be
-- the member's own item of the offer's module: a spent row, and a notice of the promoted item to
-- every other verified member who follows that module (has a favourite or a last visit in it);
-- the notices' ids, comma separated, in NotificationIds.
CREATE PROCEDURE USP_RedeemBeats(IN UserId BIGINT, IN ItemToPromote LONGTEXT, IN RedeemBeatMasterId INT,
    INOUT Result INT, INOUT NotificationIds LONGTEXT, INOUT NotificationTypeId INT, INOUT BeatsBalance DOUBLE, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE OfferModule INT;
    DECLARE OfferName VARCHAR(100);
    DECLARE OfferDetail VARCHAR(500);
    DECLARE Price DECIMAL(18,2);
    DECLARE Balance DECIMAL(18,2);
    DECLARE MemberName VARCHAR(600);
    DECLARE ItemId BIGINT;
    DECLARE OwnerId BIGINT;
    DECLARE FirstNotice BIGINT;
    DECLARE EXIT HANDLER FOR SQLEXCEPTION BEGIN ROLLBACK; RESIGNAL; END;
    SET Result = 0, NotificationIds = NULL, NotificationTypeId = NULL, BeatsBalance = NULL, ErrorCode = 0, ErrorText = NULL;
    IF TRIM(ItemToPromote) REGEXP '^[0-9]{1,18}$' THEN
        SET ItemId = CAST(TRIM(ItemToPromote) AS UNSIGNED);
    END IF;
    START TRANSACTION;
    SELECT TRIM(CONCAT_WS(' ', u.FirstName, u.LastName)) INTO MemberName FROM Users u WHERE u.UserId = UserId AND u.IsDeleted = 0 FOR UPDATE;
    SELECT COALESCE(SUM(CASE WHEN b.BeatType = 2 THEN b.Beats ELSE -b.Beats END), 0) INTO Balance FROM BeatsPassbook b WHERE b.UserId = UserId;
    SELECT r.ModuleType, r.RedeemBeatModuleType, r.ModuleDetail, r.Beats INTO OfferModule, OfferName, OfferDetail, Price
    FROM RedeemBeatsMaster r WHERE r.Id = RedeemBeatMasterId;
    CALL USP_GetBeatsItemOwner(OfferName, ItemId, OwnerId);
    IF MemberName IS NULL THEN
        SET ErrorCode = 104, ErrorText = 'User does not exist.';
    ELSEIF Price IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'Redeem offer does not exist.';
    ELSEIF OwnerId IS NULL OR OwnerId <> UserId THEN
        SET ErrorCode = 103, ErrorText = 'The item to promote is not one of yours.';
    ELSEIF Price > Balance THEN
        SET ErrorCode = 111, ErrorText = 'Not enough beats.';
    ELSE
        INSERT INTO BeatsPassbook (UserId, BeatType, Beats, ModuleType, ModuleId, RedeemBeatsMasterId, Description)
        VALUES (UserId, 1, Price, OfferModule, ItemId, RedeemBeatMasterId, OfferDetail);
        SET FirstNotice = (SELECT COALESCE(MAX(n.NotificationId), 0) FROM Notifications n);
        INSERT INTO Notifications (UserId, FromUserId, ModuleType, ModuleId, NotificationType, Message)
        SELECT u.UserId, UserId, OfferModule, ItemId, 51, CONCAT(MemberName, ' promotes: ', OfferName, '.')
        FROM Users u WHERE u.UserId <> UserId AND u.IsDeleted = 0 AND u.IsAccountVerified = 1
          AND (EXISTS (SELECT 1 FROM UserFavorites f WHERE f.UserId = u.UserId AND f.ModuleType = OfferModule)
            OR EXISTS (SELECT 1 FROM UserLastVisits v WHERE v.UserId = u.UserId AND v.ModuleType = OfferModule));
        SELECT GROUP_CONCAT(n.NotificationId ORDER BY n.NotificationId) INTO NotificationIds FROM Notifications n
        WHERE n.NotificationId > FirstNotice AND n.FromUserId = UserId AND n.NotificationType = 51 AND n.ModuleType = OfferModule AND n.ModuleId = ItemId;
        SET Balance = Balance - Price, NotificationTypeId = 51, Result = 1;
    END IF;
    COMMIT;
    SET BeatsBalance = Balance;
END //

-- The owner of item ItemId of the kind a redeem offer promotes, NULL when there is none (an
-- unpublished band, space or equipment counts as none) or when that kind's module has no table yet.
CREATE PROCEDURE USP_GetBeatsItemOwner(IN ItemKind VARCHAR(100), IN ItemId BIGINT, OUT OwnerId BIGINT)
BEGIN
    DECLARE CONTINUE HANDLER FOR SQLSTATE '42S02' SET OwnerId = NULL;
    SET OwnerId = NULL;
    CASE ItemKind
        WHEN 'Article' THEN SELECT a.UserId INTO OwnerId FROM Articles a WHERE a.ArticleId = ItemId;
        WHEN 'Band' THEN SELECT b.UserId INTO OwnerId FROM Bands b WHERE b.BandId = ItemId AND b.IsPublished = 1;
        WHEN 'Space' THEN SELECT s.UserId INTO OwnerId FROM Spaces s WHERE s.SpaceId = ItemId AND s.IsDeleted = 0 AND s.Publish = 1;
        WHEN 'Topic' THEN SELECT t.UserId INTO OwnerId FROM Topics t WHERE t.TopicId = ItemId AND t.IsDeleted = 0;
        WHEN 'Lesson' THEN SELECT l.UserId INTO OwnerId FROM Lessons l WHERE l.LessonId = ItemId AND l.IsDeleted = 0;
        WHEN 'Song' THEN SELECT m.UserId INTO OwnerId FROM ModuleSoundCloudTracks m WHERE m.ModuleSoundCloudTrackId = ItemId;
        WHEN 'Video' THEN SELECT m.UserId INTO OwnerId FROM ModuleYouTubeVideos m WHERE m.ModuleYouTubeVideoId = ItemId;
        WHEN 'Equipment' THEN SELECT e.UserId INTO OwnerId FROM Equipments e WHERE e.EquipmentId = ItemId AND e.IsDeleted = 0 AND e.Publish = 1;
        ELSE SET OwnerId = NULL;
    END CASE;
END //

-- One page (10 a page, PageIndex from 1) of the member's notifications, newest first;
-- NotificationTypeId 0 or NULL lists every type, UnseenOnly only those not yet seen.
CREATE PROCEDURE USP_GetUserNotificationList(IN UserId BIGINT, IN NotificationTypeId INT, IN UnseenOnly BOOLEAN, IN PageIndex INT,
    INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE SkipRows INT;
    SET PageSize = 10;
    SET SkipRows = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * PageSize;
    SELECT COUNT(*) INTO TotalRecords FROM Notifications n
    WHERE n.UserId = UserId AND (COALESCE(NotificationTypeId, 0) = 0 OR n.NotificationType = NotificationTypeId)
      AND (COALESCE(UnseenOnly, 0) = 0 OR n.IsSeen = 0);
    SELECT n.NotificationId AS NotificationToId, n.NotificationId, COALESCE(n.NotificationType, 0) AS NotificationTypeId,
        n.ModuleType, n.ModuleId, n.Message, n.FromUserId, TRIM(CONCAT_WS(' ', f.FirstName, f.LastName)) AS FromUserName,
        f.ProfilePicURL AS FromUserProfilePicURL, n.IsSeen, FN_UnixTime(n.CreatedDate) AS CreatedDate
    FROM Notifications n LEFT JOIN Users f ON f.UserId = n.FromUserId
    WHERE n.UserId = UserId AND (COALESCE(NotificationTypeId, 0) = 0 OR n.NotificationType = NotificationTypeId)
      AND (COALESCE(UnseenOnly, 0) = 0 OR n.IsSeen = 0)
    ORDER BY n.CreatedDate DESC, n.NotificationId DESC
    LIMIT PageSize OFFSET SkipRows;
END //

CREATE PROCEDURE USP_GetUnseenNotificationCount(IN UserId BIGINT, INOUT UnseenCount INT)
BEGIN
    SELECT COUNT(*) INTO UnseenCount FROM Notifications n WHERE n.UserId = UserId AND n.IsSeen = 0;
END //

-- The update is the last statement: its row count (rows found) tells the DAL whether the member
-- has that notification.
CREATE PROCEDURE USP_UpdateMessageSeen(IN UserId BIGINT, IN NotificationToId BIGINT)
BEGIN
    UPDATE Notifications n SET n.IsSeen = 1 WHERE n.NotificationId = NotificationToId AND n.UserId = UserId;
END //

DELIMITER ;
