-- Performance procedures (module 6): a member's own performances (create, update, delete, publish,
-- the today/upcoming/older lists), finding published ones, an artist's line-up, the members'
-- interest (going, maybe, not going) and the last visited performance (UserLastVisits).
-- Lists give 10 rows after the performance PlayId (0: from the first) in the list's order, and
-- the number of all matching ones. Only published performances show to others; the owner sees his
-- own always. A performance has ended once its last day is before today.
-- Notification type made here: 66 a member answered your performance.
-- Errors: 112 performance not found, 140 title missing, 141 not your performance, band or artist profile, 142 no such
-- location of yours, 143 no such contact of yours, 144 ends before it starts, 145 lowest rate above
-- highest, 147 unknown interest type, 148 no interest to remove.
DELIMITER //

-- Whether Viewer may see performance PlayId: it is published, or his own.
CREATE FUNCTION FN_PlayVisible(PlayId BIGINT, Viewer BIGINT) RETURNS BOOLEAN READS SQL DATA
BEGIN
    RETURN EXISTS (SELECT 1 FROM Plays p JOIN Users u ON u.UserId = p.UserId
                   WHERE p.PlayId = PlayId AND u.IsDeleted = 0 AND (p.Publish = 1 OR p.UserId = Viewer));
END //

-- The error of a performance's fields, or 0: title, own band (ModuleType 3) or artist profile (2),
-- own location and contacts, dates, rates.
CREATE FUNCTION FN_PlayCheck(UserId BIGINT, ModuleType INT, ModuleId BIGINT, Title LONGTEXT, StartDay INT, EndDay INT,
    AdultLow DOUBLE, AdultHigh DOUBLE, ChildLow DOUBLE, ChildHigh DOUBLE, EmailId BIGINT, PhoneId BIGINT, LocationId BIGINT) RETURNS INT READS SQL DATA
BEGIN
    IF COALESCE(TRIM(Title), '') = '' THEN
        RETURN 140;
    ELSEIF ModuleType IN (2, 3) AND COALESCE(FN_ItemOwner(IF(ModuleType = 2, 12, ModuleType), ModuleId), 0) <> UserId THEN
        RETURN 141;
    ELSEIF COALESCE(LocationId, 0) > 0
       AND NOT EXISTS (SELECT 1 FROM UserLocations l WHERE l.LocationId = LocationId AND l.UserId = UserId AND l.IsDeleted = 0) THEN
        RETURN 142;
    ELSEIF (COALESCE(EmailId, 0) > 0 AND NOT EXISTS (SELECT 1 FROM UserContacts c
                WHERE c.ContactId = EmailId AND c.UserId = UserId AND c.ContactType = 1 AND c.IsDeleted = 0))
        OR (COALESCE(PhoneId, 0) > 0 AND NOT EXISTS (SELECT 1 FROM UserContacts c
                WHERE c.ContactId = PhoneId AND c.UserId = UserId AND c.ContactType = 2 AND c.IsDeleted = 0)) THEN
        RETURN 143;
    ELSEIF COALESCE(StartDay, 0) > 0 AND COALESCE(EndDay, 0) > 0 AND EndDay < StartDay THEN
        RETURN 144;
    ELSEIF AdultLow > AdultHigh OR ChildLow > ChildHigh THEN
        RETURN 145;
    END IF;
    RETURN 0;
END //

CREATE FUNCTION FN_PlayError(Code INT) RETURNS VARCHAR(255) DETERMINISTIC
BEGIN
    RETURN CASE Code
        WHEN 112 THEN 'Performance not found.'
        WHEN 140 THEN 'The performance needs a title.'
        WHEN 141 THEN 'This is not your performance, band or artist profile.'
        WHEN 142 THEN 'No such location of yours.'
        WHEN 143 THEN 'No such contact of yours.'
        WHEN 144 THEN 'The performance ends before it starts.'
        WHEN 145 THEN 'The lowest rate is above the highest.'
        WHEN 147 THEN 'Unknown interest type.'
        WHEN 148 THEN 'You have no interest in this performance.'
    END;
END //

-- The columns every performance row carries; the procedures add the viewer's interest and rating.
-- FirstDay/LastDay are the days it runs, for filters and order.
CREATE VIEW VW_PlayDetail AS
SELECT p.PlayId, p.ModuleType, p.ModuleId,
    CASE p.ModuleType WHEN 1 THEN TRIM(CONCAT_WS(' ', u.FirstName, u.LastName)) WHEN 2 THEN a.Title WHEN 3 THEN b.BandTitle END AS ModuleName,
    p.UserId, TRIM(CONCAT_WS(' ', u.FirstName, u.LastName)) AS OwnerName, p.Title, p.PlayDescription,
    p.DateRangeStart, p.DateRangeEnd, p.StartTime, p.IsFreeEvent, p.AdultRateLowest, p.AdultRateHighest,
    p.ChildRateLowest AS ChildRateLowrest, p.ChildRateHighest,
    e.ContactId AS EmailContactDetailId, e.ContactDetail AS EmailAddress, ph.ContactId AS PhoneContactDetailId, ph.ContactDetail AS PhoneNo,
    l.LocationId, l.CountryId, co.CountryName, l.StateId, st.StateName, l.CityId, ci.CityName AS City, l.Street, l.Zip, l.IsPrimary,
    COALESCE(l.Latitude, 0) AS Latitude, COALESCE(l.Longitude, 0) AS Logitude, p.BookingLink, NULLIF(p.AdditionalInfo, '') AS AdditionalInfo,
    (SELECT CONCAT('<ArrayOfMediaViewModel>', GROUP_CONCAT(CONCAT('<MediaViewModel><MediaId>', m.MediaId, '</MediaId><MediaType>',
        CASE m.MediaType WHEN 2 THEN 'VIDEO' WHEN 3 THEN 'AUDIO' WHEN 4 THEN 'SOUNDCLOUD' WHEN 5 THEN 'YOUTUBE' WHEN 6 THEN 'GalleryImage' ELSE 'IMAGE' END,
        '</MediaType>', COALESCE(CONCAT('<MediaURL>', FN_XmlText(m.MediaURL), '</MediaURL>'), ''),
        COALESCE(CONCAT('<MediaURL_T>', FN_XmlText(m.MediaURL_T), '</MediaURL_T>'), ''),
        COALESCE(CONCAT('<MediaURL_S>', FN_XmlText(m.MediaURL_S), '</MediaURL_S>'), ''), '<UploadedDate>', UNIX_TIMESTAMP(m.CreatedDate),
        '</UploadedDate><Status>true</Status></MediaViewModel>') ORDER BY m.MediaId SEPARATOR ''), '</ArrayOfMediaViewModel>')
     FROM Media m WHERE m.ModuleType = 6 AND m.ModuleId = p.PlayId AND m.IsDeleted = 0) AS Media,
    (SELECT CAST(AVG(r.Rating) AS FLOAT) FROM Ratings r WHERE r.ModuleType = 6 AND r.ModuleId = p.PlayId) AS AvgRating, p.Publish,
    FN_Int(UNIX_TIMESTAMP(p.CreatedDate)) AS CreatedDate, FN_Int(UNIX_TIMESTAMP(COALESCE(p.ModifiedDate, p.CreatedDate))) AS ModifiedDate,
    p.ModifiedBy AS ModifiedByUser,
    FN_Int((SELECT COUNT(*) FROM PlayInterests i WHERE i.PlayId = p.PlayId AND i.InterestType = 1)) AS GoingCount,
    FN_Int((SELECT COUNT(*) FROM PlayInterests i WHERE i.PlayId = p.PlayId AND i.InterestType = 2)) AS MayBeCount,
    FN_Int((SELECT COUNT(*) FROM PlayInterests i WHERE i.PlayId = p.PlayId AND i.InterestType = 3)) AS NotGoingCount,
    COALESCE(NULLIF(p.DateRangeStart, 0), p.DateRangeEnd, 0) AS FirstDay,
    GREATEST(COALESCE(p.DateRangeStart, 0), COALESCE(p.DateRangeEnd, 0)) AS LastDay, p.StartTime AS SortTime
FROM Plays p
JOIN Users u ON u.UserId = p.UserId AND u.IsDeleted = 0
LEFT JOIN ArtistProfiles a ON p.ModuleType = 2 AND a.ArtistId = p.ModuleId
LEFT JOIN Bands b ON p.ModuleType = 3 AND b.BandId = p.ModuleId
LEFT JOIN UserLocations l ON l.LocationId = p.LocationId
LEFT JOIN Countries co ON co.CountryId = l.CountryId
LEFT JOIN States st ON st.StateId = l.StateId
LEFT JOIN Cities ci ON ci.CityId = l.CityId
LEFT JOIN UserContacts e ON e.ContactId = p.EmailContactDetailId
LEFT JOIN UserContacts ph ON ph.ContactId = p.PhoneContactDetailId //

-- The rows of the temporary list PlayList (PlayId, RowNo) that follow AfterId, Size at most, with
-- Viewer's interest and rating; ends the list.
CREATE PROCEDURE PlayRows(IN Viewer BIGINT, IN AfterId BIGINT, IN Size INT)
BEGIN
    DECLARE SkipRows INT;
    SET SkipRows = COALESCE((SELECT t.RowNo FROM PlayList t WHERE t.PlayId = AfterId), 0);
    SELECT d.*, FN_RatingXml(6, 'Performance', d.PlayId, Viewer) AS UserRating, COALESCE(i.InterestId, 0) AS InterestId, COALESCE(i.InterestType, 0) AS InterestType
    FROM PlayList t JOIN VW_PlayDetail d ON d.PlayId = t.PlayId
    LEFT JOIN PlayInterests i ON i.PlayId = d.PlayId AND i.UserId = Viewer
    WHERE t.RowNo > SkipRows ORDER BY t.RowNo LIMIT Size;
    DROP TEMPORARY TABLE PlayList;
END //

-- One performance, when Viewer may see it (else no row).
CREATE PROCEDURE PlayOne(IN Viewer BIGINT, IN PlayId BIGINT)
BEGIN
    DROP TEMPORARY TABLE IF EXISTS PlayList;
    CREATE TEMPORARY TABLE PlayList AS SELECT p.PlayId, 1 AS RowNo FROM Plays p WHERE p.PlayId = PlayId AND FN_PlayVisible(p.PlayId, Viewer);
    CALL PlayRows(Viewer, 0, 1);
END //

CREATE PROCEDURE USP_CreatePlay(IN UserId BIGINT, IN ModuleType INT, IN ModuleId BIGINT, IN Title LONGTEXT, IN PlayDescription LONGTEXT,
    IN StartDateRange INT, IN EndDateRange INT, IN StartTime INT, IN IsFreeEvent BOOLEAN, IN AdultRateLowest DOUBLE, IN AdultRateHighest DOUBLE,
    IN ChildRateLowrest DOUBLE, IN ChildRateHighest DOUBLE, IN EmailContactDetailId BIGINT, IN PhoneContactDetailId BIGINT, IN LocationId BIGINT,
    IN BookingLink LONGTEXT, IN AdditionalInfo LONGTEXT, IN IPAddress LONGTEXT, INOUT PlayId BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE Code INT DEFAULT FN_PlayCheck(UserId, ModuleType, ModuleId, Title, StartDateRange, EndDateRange, AdultRateLowest, AdultRateHighest,
        ChildRateLowrest, ChildRateHighest, EmailContactDetailId, PhoneContactDetailId, LocationId);
    IF Code > 0 THEN
        SET PlayId = 0, ErrorCode = Code, ErrorText = FN_PlayError(Code);
    ELSE
        -- A performance of the member himself (module 1) is his user id's.
        INSERT INTO Plays (UserId, ModuleType, ModuleId, Title, PlayDescription, DateRangeStart, DateRangeEnd, StartTime, IsFreeEvent,
            AdultRateLowest, AdultRateHighest, ChildRateLowest, ChildRateHighest, EmailContactDetailId, PhoneContactDetailId, LocationId,
            BookingLink, AdditionalInfo, IPAddress)
        VALUES (UserId, COALESCE(ModuleType, 0), IF(ModuleType = 1, UserId, NULLIF(ModuleId, 0)), TRIM(Title), PlayDescription,
            StartDateRange, EndDateRange, StartTime, COALESCE(IsFreeEvent, 0), AdultRateLowest, AdultRateHighest, ChildRateLowrest,
            ChildRateHighest, NULLIF(EmailContactDetailId, 0), NULLIF(PhoneContactDetailId, 0), NULLIF(LocationId, 0), BookingLink,
            AdditionalInfo, IPAddress);
        SET PlayId = LAST_INSERT_ID(), ErrorCode = 0, ErrorText = NULL;
    END IF;
END //

CREATE PROCEDURE USP_UpdatePlay(IN UserId BIGINT, IN PlayId BIGINT, IN ModuleType INT, IN ModuleId BIGINT, IN Title LONGTEXT,
    IN PlayDescription LONGTEXT, IN StartDateRange INT, IN EndDateRange INT, IN StartTime INT, IN IsFreeEvent BOOLEAN,
    IN AdultRateLowest DOUBLE, IN AdultRateHighest DOUBLE, IN ChildRateLowrest DOUBLE, IN ChildRateHighest DOUBLE,
    IN EmailContactDetailId BIGINT, IN PhoneContactDetailId BIGINT, IN LocationId BIGINT, IN BookingLink LONGTEXT,
    IN AdditionalInfo LONGTEXT, IN IPAddress LONGTEXT, INOUT Result BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE Owner BIGINT;
    DECLARE Code INT;
    SELECT p.UserId INTO Owner FROM Plays p WHERE p.PlayId = PlayId;
    SET Code = CASE WHEN Owner IS NULL THEN 112 WHEN Owner <> UserId THEN 141
        ELSE FN_PlayCheck(UserId, ModuleType, ModuleId, Title, StartDateRange, EndDateRange, AdultRateLowest, AdultRateHighest, ChildRateLowrest,
            ChildRateHighest, EmailContactDetailId, PhoneContactDetailId, LocationId) END;
    IF Code > 0 THEN
        SET Result = 0, ErrorCode = Code, ErrorText = FN_PlayError(Code);
    ELSE
        UPDATE Plays p SET p.ModuleType = COALESCE(ModuleType, 0), p.ModuleId = IF(ModuleType = 1, UserId, NULLIF(ModuleId, 0)),
            p.Title = TRIM(Title), p.PlayDescription = PlayDescription, p.DateRangeStart = StartDateRange, p.DateRangeEnd = EndDateRange,
            p.StartTime = StartTime, p.IsFreeEvent = COALESCE(IsFreeEvent, 0), p.AdultRateLowest = AdultRateLowest,
            p.AdultRateHighest = AdultRateHighest, p.ChildRateLowest = ChildRateLowrest, p.ChildRateHighest = ChildRateHighest,
            p.EmailContactDetailId = NULLIF(EmailContactDetailId, 0), p.PhoneContactDetailId = NULLIF(PhoneContactDetailId, 0),
            p.LocationId = NULLIF(LocationId, 0), p.BookingLink = BookingLink, p.AdditionalInfo = AdditionalInfo,
            p.IPAddress = IPAddress, p.ModifiedDate = NOW(), p.ModifiedBy = UserId
        WHERE p.PlayId = PlayId;
        SET Result = 1, ErrorCode = 0, ErrorText = NULL;
    END IF;
END //

-- Removes the performance with its interests, favourites and visits; its media are marked deleted.
CREATE PROCEDURE USP_DeletePlayDetail(IN PlayId BIGINT, IN UserId BIGINT, INOUT Result INT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE Owner BIGINT;
    SELECT p.UserId INTO Owner FROM Plays p WHERE p.PlayId = PlayId;
    IF Owner IS NULL OR Owner <> UserId THEN
        SET Result = 0, ErrorCode = IF(Owner IS NULL, 112, 141), ErrorText = FN_PlayError(ErrorCode);
    ELSE
        DELETE FROM PlayInterests WHERE PlayInterests.PlayId = PlayId;
        DELETE FROM UserFavorites WHERE UserFavorites.ModuleType = 6 AND UserFavorites.ModuleId = PlayId;
        DELETE FROM UserLastVisits WHERE UserLastVisits.ModuleType = 6 AND UserLastVisits.ModuleId = PlayId;
        UPDATE Media m SET m.IsDeleted = 1 WHERE m.ModuleType = 6 AND m.ModuleId = PlayId;
        DELETE FROM Plays WHERE Plays.PlayId = PlayId;
        SET Result = 1, ErrorCode = 0, ErrorText = NULL;
    END IF;
END //

-- The update is the last statement: the call reports 1 when the performance is the member's.
CREATE PROCEDURE USP_UpdatePlayPublishInfo(IN UserId BIGINT, IN PlayId BIGINT, IN IsPublish BOOLEAN)
BEGIN
    UPDATE Plays p SET p.Publish = COALESCE(IsPublish, 0), p.ModifiedDate = NOW(), p.ModifiedBy = UserId
    WHERE p.PlayId = PlayId AND p.UserId = UserId;
END //

-- Mode 1 records the member's answer (InterestType 1 going, 2 maybe, 3 not going; a new answer
-- replaces the old) and tells the owner; Mode 2 takes it back (also once unpublished). ID is the interest's id.
CREATE PROCEDURE USP_AddPerformanceIntoInterestList(IN UserId BIGINT, IN Mode INT, IN PlayId BIGINT, IN InterestType INT, IN IPAddress LONGTEXT,
    INOUT ID BIGINT, INOUT NotificationId BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE Owner BIGINT;
    DECLARE PlayTitle LONGTEXT;
    DECLARE Code INT DEFAULT 0;
    SET ID = 0, NotificationId = 0;
    SELECT p.UserId, p.Title INTO Owner, PlayTitle FROM Plays p WHERE p.PlayId = PlayId AND (Mode = 2 OR FN_PlayVisible(p.PlayId, UserId));
    SELECT i.InterestId INTO ID FROM PlayInterests i WHERE i.PlayId = PlayId AND i.UserId = UserId;
    SET Code = CASE WHEN Owner IS NULL THEN 112
        WHEN Mode = 1 AND COALESCE(InterestType, 0) NOT IN (1, 2, 3) THEN 147
        WHEN Mode = 2 AND ID = 0 THEN 148
        WHEN Mode NOT IN (1, 2) THEN 147 ELSE 0 END;
    IF Code > 0 THEN
        SET ID = 0, ErrorCode = Code, ErrorText = FN_PlayError(Code);
    ELSEIF Mode = 2 THEN
        DELETE FROM PlayInterests WHERE PlayInterests.InterestId = ID;
        SET ErrorCode = 0, ErrorText = NULL;
    ELSE
        IF ID > 0 THEN
            UPDATE PlayInterests i SET i.InterestType = InterestType, i.IPAddress = IPAddress, i.CreatedDate = NOW() WHERE i.InterestId = ID;
        ELSE
            INSERT INTO PlayInterests (PlayId, UserId, InterestType, IPAddress) VALUES (PlayId, UserId, InterestType, IPAddress);
            SET ID = LAST_INSERT_ID();
        END IF;
        IF Owner <> UserId THEN
            INSERT INTO Notifications (UserId, FromUserId, ModuleType, ModuleId, NotificationType, Message)
            SELECT Owner, u.UserId, 6, PlayId, 66, CONCAT(TRIM(CONCAT_WS(' ', u.FirstName, u.LastName)),
                CASE InterestType WHEN 1 THEN ' is going to' WHEN 2 THEN ' may go to' ELSE ' is not going to' END,
                ' your performance "', PlayTitle, '".')
            FROM Users u WHERE u.UserId = UserId;
            SET NotificationId = LAST_INSERT_ID();
        END IF;
        SET ErrorCode = 0, ErrorText = NULL;
    END IF;
END //

-- PlayId given: that performance, remembered as the member's last visited one. PlayId 0: the one
-- he visited last. No row when he may not see it.
CREATE PROCEDURE USP_GetLastVisitPlay(IN UserId BIGINT, IN PlayId BIGINT)
BEGIN
    DECLARE Shown BIGINT DEFAULT COALESCE(PlayId, 0);
    IF Shown > 0 THEN
        IF FN_PlayVisible(Shown, UserId) THEN
            INSERT INTO UserLastVisits (UserId, ModuleType, ModuleId, VisitedDate) VALUES (UserId, 6, Shown, NOW())
            ON DUPLICATE KEY UPDATE ModuleId = Shown, VisitedDate = NOW();
        END IF;
    ELSE
        SELECT v.ModuleId INTO Shown FROM UserLastVisits v WHERE v.UserId = UserId AND v.ModuleType = 6;
    END IF;
    CALL PlayOne(UserId, Shown);
END //

-- The performance a notice names, for its owner, a member who answered it, or anyone when published.
CREATE PROCEDURE USP_GetPlayDetailForNotfication(IN UserId BIGINT, IN PlayId BIGINT)
BEGIN
    DROP TEMPORARY TABLE IF EXISTS PlayList;
    CREATE TEMPORARY TABLE PlayList AS SELECT p.PlayId, 1 AS RowNo FROM Plays p
    WHERE p.PlayId = PlayId AND (FN_PlayVisible(p.PlayId, UserId)
        OR EXISTS (SELECT 1 FROM PlayInterests i WHERE i.PlayId = p.PlayId AND i.UserId = UserId));
    CALL PlayRows(UserId, 0, 1);
END //

-- PlayId given: that performance (a list's detail). PlayId 0: all the member's own, newest first.
-- TeacherProfileId: 0, the member has no teacher profile here.
CREATE PROCEDURE USP_GetUserPlayList(IN UserId BIGINT, IN PlayId BIGINT, INOUT TotalRecord INT, INOUT TeacherProfileId BIGINT)
BEGIN
    SET TeacherProfileId = 0;
    DROP TEMPORARY TABLE IF EXISTS PlayList;
    IF COALESCE(PlayId, 0) > 0 THEN
        CREATE TEMPORARY TABLE PlayList AS SELECT p.PlayId, 1 AS RowNo FROM Plays p WHERE p.PlayId = PlayId AND FN_PlayVisible(p.PlayId, UserId);
    ELSE
        CREATE TEMPORARY TABLE PlayList AS SELECT d.PlayId, ROW_NUMBER() OVER (ORDER BY d.PlayId DESC) AS RowNo
        FROM VW_PlayDetail d WHERE d.UserId = UserId;
    END IF;
    SELECT FN_Int(COUNT(*)) INTO TotalRecord FROM PlayList;
    CALL PlayRows(UserId, 0, 1000000);
END //

-- Published performances that have not ended (or run from StartDate on, up to EndDate), of
-- performer kind ModuleType (0: any), free or not as IsFreeEvent lists ('0,1', '1'); the nearest
-- to Latitute/Longitude first when a position is given, then the soonest.
CREATE PROCEDURE USP_GetFindPerformanceList(IN UserId BIGINT, IN PlayId BIGINT, IN ModuleType INT, IN IsFreeEvent LONGTEXT,
    IN StartDate INT, IN EndDate INT, IN Latitute DECIMAL(18,6), IN Longitude DECIMAL(18,6), INOUT TotalRecords INT)
BEGIN
    DECLARE Kind INT DEFAULT COALESCE(ModuleType, 0);
    DECLARE Free LONGTEXT DEFAULT COALESCE(NULLIF(TRIM(IsFreeEvent), ''), '0,1');
    DECLARE FromDay BIGINT DEFAULT IF(COALESCE(StartDate, 0) > 0, StartDate, UNIX_TIMESTAMP(CURDATE()));
    DECLARE UntilDay BIGINT DEFAULT IF(COALESCE(EndDate, 0) > 0, EndDate, NULL);
    DECLARE Lat DOUBLE DEFAULT COALESCE(Latitute, 0);
    DECLARE Lon DOUBLE DEFAULT COALESCE(Longitude, 0);
    DECLARE Near BOOLEAN DEFAULT NOT (Lat = 0 AND Lon = 0);
    DROP TEMPORARY TABLE IF EXISTS PlayList;
    CREATE TEMPORARY TABLE PlayList AS SELECT d.PlayId, ROW_NUMBER() OVER (ORDER BY
            IF(Near AND d.LocationId IS NOT NULL, POW(d.Latitude - Lat, 2) + POW((d.Logitude - Lon) * COS(RADIANS(Lat)), 2), NULL) IS NULL,
            IF(Near AND d.LocationId IS NOT NULL, POW(d.Latitude - Lat, 2) + POW((d.Logitude - Lon) * COS(RADIANS(Lat)), 2), NULL),
            d.FirstDay, d.SortTime, d.PlayId) AS RowNo
    FROM VW_PlayDetail d
    WHERE d.Publish = 1 AND (Kind = 0 OR d.ModuleType = Kind) AND FIND_IN_SET(d.IsFreeEvent, Free) > 0
      AND d.LastDay >= FromDay AND (UntilDay IS NULL OR d.FirstDay <= UntilDay);
    SELECT FN_Int(COUNT(*)) INTO TotalRecords FROM PlayList;
    CALL PlayRows(UserId, PlayId, 10);
END //

-- The published performances of artist or band profile ArtistId (0: of any) that have not ended,
-- the soonest first.
CREATE PROCEDURE USP_GetLineUpPerformanceList(IN UserId BIGINT, IN ArtistId BIGINT, IN PlayId BIGINT, INOUT TotalRecords INT)
BEGIN
    DECLARE Artist BIGINT DEFAULT COALESCE(ArtistId, 0);
    DROP TEMPORARY TABLE IF EXISTS PlayList;
    CREATE TEMPORARY TABLE PlayList AS SELECT d.PlayId, ROW_NUMBER() OVER (ORDER BY d.FirstDay, d.SortTime, d.PlayId) AS RowNo
    FROM VW_PlayDetail d
    WHERE d.Publish = 1 AND d.ModuleType IN (2, 3) AND (Artist = 0 OR d.ModuleId = Artist) AND d.LastDay >= UNIX_TIMESTAMP(CURDATE());
    SELECT FN_Int(COUNT(*)) INTO TotalRecords FROM PlayList;
    CALL PlayRows(UserId, PlayId, 10);
END //

-- The member's own performances whose title or description holds SearchText (NULL or '': all),
-- of Type 1 today, 2 upcoming (the soonest first) or 3 older (the latest first); 0 all.
CREATE PROCEDURE USP_GetSearchMyPerformanceList(IN UserId BIGINT, IN PlayId BIGINT, IN SearchText LONGTEXT, IN Type INT, INOUT TotalRecords INT)
BEGIN
    DECLARE Kind INT DEFAULT COALESCE(Type, 0);
    DECLARE Today BIGINT DEFAULT UNIX_TIMESTAMP(CURDATE());
    DECLARE Pattern LONGTEXT DEFAULT CONCAT('%', REPLACE(REPLACE(REPLACE(COALESCE(TRIM(SearchText), ''), '\\', '\\\\'), '%', '\\%'), '_', '\\_'), '%');
    DROP TEMPORARY TABLE IF EXISTS PlayList;
    CREATE TEMPORARY TABLE PlayList AS SELECT d.PlayId, ROW_NUMBER() OVER (ORDER BY
            IF(Kind = 3, -d.LastDay, d.FirstDay), IF(Kind = 3, -d.SortTime, d.SortTime), IF(Kind = 3, -d.PlayId, d.PlayId)) AS RowNo
    FROM VW_PlayDetail d
    WHERE d.UserId = UserId AND (d.Title LIKE Pattern OR d.PlayDescription LIKE Pattern)
      AND CASE Kind WHEN 1 THEN d.FirstDay < Today + 86400 AND d.LastDay >= Today
                    WHEN 2 THEN d.FirstDay >= Today + 86400
                    WHEN 3 THEN d.LastDay < Today ELSE 1 END;
    SELECT FN_Int(COUNT(*)) INTO TotalRecords FROM PlayList;
    CALL PlayRows(UserId, PlayId, 10);
END //

CREATE PROCEDURE USP_GetMyPerformanceList(IN UserId BIGINT, IN PlayId BIGINT, IN Type INT, INOUT TotalRecords INT)
BEGIN
    CALL USP_GetSearchMyPerformanceList(UserId, PlayId, NULL, Type, TotalRecords);
END //

-- The member's own published performances that have not ended, of artist or band profile ArtistId
-- (0: all of them), the soonest first: those he may promote with beats.
CREATE PROCEDURE USP_GetUserPlayList_ForRedeemBeat(IN UserId BIGINT, IN ArtistId BIGINT, IN PlayId BIGINT, INOUT TotalRecord INT)
BEGIN
    DECLARE Artist BIGINT DEFAULT COALESCE(ArtistId, 0);
    DROP TEMPORARY TABLE IF EXISTS PlayList;
    CREATE TEMPORARY TABLE PlayList AS SELECT d.PlayId, ROW_NUMBER() OVER (ORDER BY d.FirstDay, d.SortTime, d.PlayId) AS RowNo
    FROM VW_PlayDetail d
    WHERE d.UserId = UserId AND d.Publish = 1 AND d.LastDay >= UNIX_TIMESTAMP(CURDATE())
      AND (Artist = 0 OR (d.ModuleType IN (2, 3) AND d.ModuleId = Artist));
    SELECT FN_Int(COUNT(*)) INTO TotalRecord FROM PlayList;
    CALL PlayRows(UserId, PlayId, 10);
END //

DELIMITER ;
