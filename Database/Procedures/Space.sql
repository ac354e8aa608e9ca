-- Space procedures: a member's own spaces (create, update, delete, publish), finding published
-- spaces (with their ratings from the shared Ratings table), favourites (UserFavorites, ModuleType 5),
-- the last visited space (UserLastVisits), and meetings scheduled to see a space, in one-hour
-- slots within the space's opening hours.
-- Lists page 10 rows, PageIndex from 1. Dates go out as unix times.
-- Notification type made here: 60 a meeting was scheduled at your space.
-- Errors: 104 space not available, 120 not your space, 121 no such location of yours,
-- 122 no such contact of yours, 123 time not available, 124 not in favourites, 125 own space,
-- 126 title missing.
DELIMITER //

-- Minutes after midnight of an opening time such as '09:00' or '6:30 PM'; Fallback when unreadable.
CREATE FUNCTION FN_SpaceMinutes(Value VARCHAR(32), Fallback INT) RETURNS INT DETERMINISTIC
BEGIN
    DECLARE T TIME;
    IF Value IS NULL OR TRIM(Value) = '' THEN
        RETURN Fallback;
    END IF;
    IF UPPER(TRIM(Value)) LIKE '%M' THEN
        SET T = COALESCE(STR_TO_DATE(TRIM(Value), '%h:%i %p'), STR_TO_DATE(TRIM(Value), '%h %p'));
    ELSE
        SET T = STR_TO_DATE(TRIM(Value), '%H:%i');
    END IF;
    RETURN COALESCE(HOUR(T) * 60 + MINUTE(T), Fallback);
END //

-- Whether the hour starting at unix time Slot can still be booked at the space: the space is
-- published, the hour lies in the future, within the opening hours (09:00 to 18:00 when they are
-- not given) and from the available date on, and nobody has booked it yet.
CREATE FUNCTION FN_SpaceSlotOpen(SpaceId BIGINT, Slot BIGINT) RETURNS BOOLEAN READS SQL DATA
BEGIN
    DECLARE OpenMin INT;
    DECLARE CloseMin INT;
    DECLARE Avail DATETIME;
    DECLARE SlotAt DATETIME DEFAULT FROM_UNIXTIME(Slot);
    DECLARE StartMin INT;
    SELECT FN_SpaceMinutes(s.TimingFrom, 540), FN_SpaceMinutes(s.TimingTo, 1080), s.AvailableFrom INTO OpenMin, CloseMin, Avail
    FROM Spaces s JOIN Users u ON u.UserId = s.UserId
    WHERE s.SpaceId = SpaceId AND s.IsDeleted = 0 AND s.Publish = 1 AND u.IsDeleted = 0;
    IF OpenMin IS NULL OR SlotAt IS NULL THEN
        RETURN 0;
    END IF;
    IF CloseMin <= OpenMin THEN
        SET CloseMin = 1440;
    END IF;
    SET StartMin = HOUR(SlotAt) * 60 + MINUTE(SlotAt);
    RETURN Slot > UNIX_TIMESTAMP() AND MINUTE(SlotAt) = 0 AND SECOND(SlotAt) = 0
        AND StartMin >= OpenMin AND StartMin + 60 <= CloseMin
        AND (Avail IS NULL OR DATE(SlotAt) >= DATE(Avail))
        AND NOT EXISTS (SELECT 1 FROM SpaceMeetings m WHERE m.SpaceId = SpaceId AND m.ScheduleTime = Slot);
END //

-- The meetings at a space that Viewer may see, as a List<SpaceScheduleMeetingViewModel> XML:
-- meeting MeetingId, or else the upcoming ones; the owner sees all, anyone else his own. NULL if none.
CREATE FUNCTION FN_SpaceMeetingXml(SpaceId BIGINT, Viewer BIGINT, MeetingId BIGINT) RETURNS LONGTEXT READS SQL DATA
BEGIN
    DECLARE Owner BIGINT;
    DECLARE Xml LONGTEXT;
    SELECT s.UserId INTO Owner FROM Spaces s WHERE s.SpaceId = SpaceId;
    SELECT GROUP_CONCAT(CONCAT('<SpaceScheduleMeetingViewModel><ScheduleMeetingId>', m.MeetingId, '</ScheduleMeetingId><UserId>', m.UserId,
            '</UserId><UserName>', FN_XmlText(TRIM(CONCAT_WS(' ', u.FirstName, u.LastName))), '</UserName><ScheduleDate>', m.ScheduleDate,
            '</ScheduleDate><ScheduleTime>', m.ScheduleTime, '</ScheduleTime>',
            COALESCE(CONCAT('<EmailAddress>', FN_XmlText(e.ContactDetail), '</EmailAddress>'), ''),
            COALESCE(CONCAT('<PhoneNo>', FN_XmlText(p.ContactDetail), '</PhoneNo>'), ''),
            COALESCE(CONCAT('<CompanyName>', FN_XmlText(m.CompanyName), '</CompanyName>'), ''),
            COALESCE(CONCAT('<Notes>', FN_XmlText(m.Notes), '</Notes>'), ''), '</SpaceScheduleMeetingViewModel>')
        ORDER BY m.ScheduleTime SEPARATOR '' LIMIT 20) INTO Xml
    FROM SpaceMeetings m
    JOIN Users u ON u.UserId = m.UserId
    LEFT JOIN UserContacts e ON e.ContactId = m.EmailContactId
    LEFT JOIN UserContacts p ON p.ContactId = m.PhoneContactId
    WHERE m.SpaceId = SpaceId AND (m.UserId = Viewer OR Owner = Viewer)
      AND ((COALESCE(MeetingId, 0) > 0 AND m.MeetingId = MeetingId) OR (COALESCE(MeetingId, 0) = 0 AND m.ScheduleTime >= UNIX_TIMESTAMP()));
    RETURN CONCAT('<ArrayOfSpaceScheduleMeetingViewModel>', Xml, '</ArrayOfSpaceScheduleMeetingViewModel>');
END //

-- Viewer's rating of a space (the shared Ratings table) as a List<RatingViewModel> XML; NULL if none.
CREATE FUNCTION FN_SpaceUserRatingXml(SpaceId BIGINT, Viewer BIGINT) RETURNS LONGTEXT READS SQL DATA
BEGIN
    RETURN FN_RatingXml(5, 'SPACE', SpaceId, Viewer);
END //

-- Reads the rent rows of a List<SpaceRentViewModel> XML into SpaceRents; NULL or '' leaves them as they are.
CREATE PROCEDURE USP_SpaceSaveRents(IN SpaceId BIGINT, IN RentDetailXML LONGTEXT)
BEGIN
    DECLARE N INT;
    DECLARE I INT DEFAULT 1;
    IF RentDetailXML IS NOT NULL AND TRIM(RentDetailXML) <> '' THEN
        DELETE FROM SpaceRents WHERE SpaceRents.SpaceId = SpaceId;
        SET N = ExtractValue(RentDetailXML, 'count(/ArrayOfSpaceRentViewModel/SpaceRentViewModel)');
        WHILE I <= N DO
            INSERT INTO SpaceRents (SpaceId, CurrencyId, Rent)
            VALUES (SpaceId, COALESCE(NULLIF(ExtractValue(RentDetailXML, CONCAT('/ArrayOfSpaceRentViewModel/SpaceRentViewModel[', I, ']/CurrencyId')), ''), 1),
                    COALESCE(NULLIF(ExtractValue(RentDetailXML, CONCAT('/ArrayOfSpaceRentViewModel/SpaceRentViewModel[', I, ']/Rent')), ''), 0));
            SET I = I + 1;
        END WHILE;
    END IF;
END //

-- The checks a new or changed space passes: a title, the member's own location, and his own
-- e-mail (contact type 1) and phone (type 2) when given.
CREATE PROCEDURE USP_SpaceCheckInput(IN UserId BIGINT, IN Title LONGTEXT, IN EmailId BIGINT, IN PhoneId BIGINT, IN LocationId BIGINT,
    INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    SET ErrorCode = 0, ErrorText = NULL;
    IF Title IS NULL OR TRIM(Title) = '' THEN
        SET ErrorCode = 126, ErrorText = 'Title is required.';
    ELSEIF NOT EXISTS (SELECT 1 FROM UserLocations l WHERE l.LocationId = LocationId AND l.UserId = UserId AND l.IsDeleted = 0) THEN
        SET ErrorCode = 121, ErrorText = 'Location not found.';
    ELSEIF COALESCE(EmailId, 0) > 0 AND NOT EXISTS (SELECT 1 FROM UserContacts c WHERE c.ContactId = EmailId AND c.UserId = UserId AND c.ContactType = 1 AND c.IsDeleted = 0) THEN
        SET ErrorCode = 122, ErrorText = 'E-mail address not found.';
    ELSEIF COALESCE(PhoneId, 0) > 0 AND NOT EXISTS (SELECT 1 FROM UserContacts c WHERE c.ContactId = PhoneId AND c.UserId = UserId AND c.ContactType = 2 AND c.IsDeleted = 0) THEN
        SET ErrorCode = 122, ErrorText = 'Phone number not found.';
    END IF;
END //

CREATE PROCEDURE USP_CreateSpace(IN UserId BIGINT, IN Title LONGTEXT, IN Description LONGTEXT, IN SpaceArea LONGTEXT, IN Capacity LONGTEXT,
    IN Wifi BOOLEAN, IN Parking BOOLEAN, IN TimingFrom LONGTEXT, IN TimingTo LONGTEXT, IN EmailAddressId BIGINT, IN PhoneNumberId BIGINT,
    IN LocationId BIGINT, IN AvailableDate DATETIME, IN RentDetailXML LONGTEXT, IN IPAddress LONGTEXT,
    INOUT SpaceId BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    SET SpaceId = 0;
    CALL USP_SpaceCheckInput(UserId, Title, EmailAddressId, PhoneNumberId, LocationId, ErrorCode, ErrorText);
    IF ErrorCode = 0 THEN
        INSERT INTO Spaces (UserId, Title, Description, SpaceArea, Capacity, Wifi, Parking, TimingFrom, TimingTo,
            EmailContactId, PhoneContactId, LocationId, AvailableFrom, IPAddress)
        VALUES (UserId, TRIM(Title), Description, SpaceArea, Capacity, Wifi, Parking, TimingFrom, TimingTo,
            NULLIF(EmailAddressId, 0), NULLIF(PhoneNumberId, 0), LocationId, AvailableDate, IPAddress);
        SET SpaceId = LAST_INSERT_ID();
        CALL USP_SpaceSaveRents(SpaceId, RentDetailXML);
    END IF;
END //

-- Replaces every field of the member's space; rents only when RentDetailXML is given.
CREATE PROCEDURE USP_UpdateSpaceDetails(IN UserId BIGINT, IN SpaceId BIGINT, IN Title LONGTEXT, IN Description LONGTEXT, IN SpaceArea LONGTEXT,
    IN AudienceCapacity LONGTEXT, IN Wifi BOOLEAN, IN Parking BOOLEAN, IN TimingFrom LONGTEXT, IN TimingTo LONGTEXT, IN EmailContactId BIGINT,
    IN PhoneContactId BIGINT, IN LocationId BIGINT, IN AvailableFrom DATETIME, IN RentDetailXML LONGTEXT,
    INOUT Result BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE Owner BIGINT;
    SET Result = 0, ErrorCode = 0, ErrorText = NULL;
    SELECT s.UserId INTO Owner FROM Spaces s WHERE s.SpaceId = SpaceId AND s.IsDeleted = 0;
    IF Owner IS NULL THEN
        SET ErrorCode = 104, ErrorText = 'Space not available.';
    ELSEIF Owner <> UserId THEN
        SET ErrorCode = 120, ErrorText = 'This space is not yours.';
    ELSE
        CALL USP_SpaceCheckInput(UserId, Title, EmailContactId, PhoneContactId, LocationId, ErrorCode, ErrorText);
    END IF;
    IF Owner = UserId AND ErrorCode = 0 THEN
        UPDATE Spaces s SET s.Title = TRIM(Title), s.Description = Description, s.SpaceArea = SpaceArea, s.Capacity = AudienceCapacity,
            s.Wifi = Wifi, s.Parking = Parking, s.TimingFrom = TimingFrom, s.TimingTo = TimingTo,
            s.EmailContactId = NULLIF(EmailContactId, 0), s.PhoneContactId = NULLIF(PhoneContactId, 0), s.LocationId = LocationId,
            s.AvailableFrom = AvailableFrom, s.ModifiedDate = NOW()
        WHERE s.SpaceId = SpaceId;
        CALL USP_SpaceSaveRents(SpaceId, RentDetailXML);
        SET Result = 1;
    END IF;
END //

CREATE PROCEDURE USP_DeleteSpaceDetail(IN SpaceId BIGINT, IN UserId BIGINT, INOUT Result INT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE Owner BIGINT;
    SET Result = 0, ErrorCode = 0, ErrorText = NULL;
    SELECT s.UserId INTO Owner FROM Spaces s WHERE s.SpaceId = SpaceId AND s.IsDeleted = 0;
    IF Owner IS NULL THEN
        SET ErrorCode = 104, ErrorText = 'Space not available.';
    ELSEIF Owner <> UserId THEN
        SET ErrorCode = 120, ErrorText = 'This space is not yours.';
    ELSE
        UPDATE Spaces s SET s.IsDeleted = 1, s.ModifiedDate = NOW() WHERE s.SpaceId = SpaceId;
        DELETE FROM UserFavorites WHERE UserFavorites.ModuleType = 5 AND UserFavorites.ModuleId = SpaceId;
        SET Result = 1;
    END IF;
END //

-- The update is the last statement: the call reports 1 when the member's space was found, else 0.
CREATE PROCEDURE USP_UpdateSpacePublishInfo(IN UserId BIGINT, IN SpaceId BIGINT, IN IsPublish BOOLEAN)
BEGIN
    UPDATE Spaces s SET s.Publish = COALESCE(IsPublish, 0), s.ModifiedDate = NOW()
    WHERE s.SpaceId = SpaceId AND s.UserId = UserId AND s.IsDeleted = 0;
END //

-- Mode 1 adds a published space to the member's favourites (ID: the favourite, also when it was
-- one already), Mode 0 removes it (ID: the removed favourite).
CREATE PROCEDURE USP_AddOrRemoveSpaceFavoriteList(IN UserId BIGINT, IN Mode INT, IN SpaceId BIGINT, IN IPAddress LONGTEXT,
    INOUT ID BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE Fav BIGINT;
    SET ID = 0, ErrorCode = 0, ErrorText = NULL;
    SELECT f.FavoriteId INTO Fav FROM UserFavorites f WHERE f.UserId = UserId AND f.ModuleType = 5 AND f.ModuleId = SpaceId;
    IF Mode = 1 THEN
        IF NOT EXISTS (SELECT 1 FROM Spaces s JOIN Users u ON u.UserId = s.UserId
                       WHERE s.SpaceId = SpaceId AND s.IsDeleted = 0 AND s.Publish = 1 AND u.IsDeleted = 0) THEN
            SET ErrorCode = 104, ErrorText = 'Space not available.';
        ELSEIF Fav IS NOT NULL THEN
            SET ID = Fav;
        ELSE
            INSERT INTO UserFavorites (UserId, ModuleType, ModuleId, IPAddress) VALUES (UserId, 5, SpaceId, IPAddress);
            SET ID = LAST_INSERT_ID();
        END IF;
    ELSEIF Fav IS NULL THEN
        SET ErrorCode = 124, ErrorText = 'This space is not in your favourite list.';
    ELSE
        DELETE FROM UserFavorites WHERE FavoriteId = Fav;
        SET ID = Fav;
    END IF;
END //

-- The space columns every space row carries; the find lists and details add the viewer's columns.
CREATE VIEW VW_SpaceDetail AS
SELECT s.SpaceId, s.Title, s.Description, s.SpaceArea AS Space_Area, s.Capacity, s.Wifi, s.Parking, s.TimingFrom, s.TimingTo,
    s.AvailableFrom, s.UserId, s.Publish, s.IsDeleted, UNIX_TIMESTAMP(s.CreatedDate) AS CreatedDate, s.CreatedDate AS CreatedOn,
    l.LocationId, l.CountryId, co.CountryName, l.CityId, ci.CityName AS City, l.StateId, st.StateName, l.Street, l.Zip, l.IsPrimary,
    l.Latitude, l.Longitude AS Logitude,
    e.ContactId AS EmailContactDetailId, e.ContactDetail AS EmailAddress, p.ContactId AS PhoneContactDetailId, p.ContactDetail AS PhoneNo,
    (SELECT CONCAT('<ArrayOfSpaceRentViewModel>', GROUP_CONCAT(CONCAT('<SpaceRentViewModel><CurrencyId>', r.CurrencyId, '</CurrencyId><Rent>', r.Rent,
        '</Rent></SpaceRentViewModel>') ORDER BY r.SpaceRentId SEPARATOR ''), '</ArrayOfSpaceRentViewModel>')
     FROM SpaceRents r WHERE r.SpaceId = s.SpaceId) AS RentDetail,
    (SELECT CONCAT('<ArrayOfMediaViewModel>', GROUP_CONCAT(CONCAT('<MediaViewModel><MediaId>', m.MediaId, '</MediaId><MediaType>IMAGE</MediaType>',
        COALESCE(CONCAT('<MediaURL>', FN_XmlText(m.MediaURL), '</MediaURL>'), ''), COALESCE(CONCAT('<MediaURL_T>', FN_XmlText(m.MediaURL_T), '</MediaURL_T>'), ''),
        COALESCE(CONCAT('<MediaURL_S>', FN_XmlText(m.MediaURL_S), '</MediaURL_S>'), ''), '<UploadedDate>', UNIX_TIMESTAMP(m.CreatedDate),
        '</UploadedDate></MediaViewModel>') ORDER BY m.MediaId SEPARATOR ''), '</ArrayOfMediaViewModel>')
     FROM Media m WHERE m.ModuleType = 5 AND m.ModuleId = s.SpaceId AND m.MediaType = 1 AND m.IsDeleted = 0) AS Media,
    (SELECT MIN(r.Rent) FROM SpaceRents r WHERE r.SpaceId = s.SpaceId AND r.CurrencyId = 1) AS UsdRent,
    (SELECT CAST(AVG(r.Rating) AS FLOAT) FROM Ratings r WHERE r.ModuleType = 5 AND r.ModuleId = s.SpaceId) AS AvgRating,
    TRIM(CONCAT_WS(' ', u.FirstName, u.LastName)) AS OwnerName, u.IsDeleted AS OwnerDeleted
FROM Spaces s
JOIN Users u ON u.UserId = s.UserId
LEFT JOIN UserLocations l ON l.LocationId = s.LocationId
LEFT JOIN Countries co ON co.CountryId = l.CountryId
LEFT JOIN States st ON st.StateId = l.StateId
LEFT JOIN Cities ci ON ci.CityId = l.CityId
LEFT JOIN UserContacts e ON e.ContactId = s.EmailContactId
LEFT JOIN UserContacts p ON p.ContactId = s.PhoneContactId //

-- Published spaces nearest to Latitude/Longitude first (newest first when no position is given).
CREATE PROCEDURE USP_GetFindSpaceList(IN UserId BIGINT, IN Latitude DECIMAL(18,6), IN Longitude DECIMAL(18,6), IN PageIndex INT,
    INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    CALL USP_GetFindSpaceList_Filter(UserId, NULL, 0, 0, 0, 0, 0, 0, 0, Latitude, Longitude, PageIndex, PageSize, TotalRecords);
END //

-- Filters: postal code (prefix), average rating at least SpaceRating, USD rent and capacity within
-- their bounds (0 leaves a bound open). Sorted by rating, by date or by distance.
CREATE PROCEDURE USP_GetFindSpaceList_Filter(IN UserId BIGINT, IN PostalCode LONGTEXT, IN SpaceRating INT, IN PriceStart INT, IN PriceEnd INT,
    IN CapacityStart INT, IN CapacityEnd INT, IN SortByRecent INT, IN SortByRating INT, IN Latitute DECIMAL(18,6), IN Longitude DECIMAL(18,6),
    IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE SkipRows INT;
    DECLARE Near BOOLEAN DEFAULT COALESCE(Latitute, 0) <> 0 OR COALESCE(Longitude, 0) <> 0;
    SET PageSize = 10;
    SET SkipRows = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * PageSize;
    DROP TEMPORARY TABLE IF EXISTS SpaceFound;
    CREATE TEMPORARY TABLE SpaceFound AS
    SELECT d.SpaceId, d.CreatedOn, COALESCE(d.AvgRating, 0) AS Rating,
        CASE WHEN Near THEN POW(d.Latitude - Latitute, 2) + POW((d.Logitude - Longitude) * COS(RADIANS(Latitute)), 2) ELSE 0 END AS Distance
    FROM VW_SpaceDetail d
    WHERE d.Publish = 1 AND d.IsDeleted = 0 AND d.OwnerDeleted = 0 AND d.LocationId IS NOT NULL
      AND (COALESCE(TRIM(PostalCode), '') = '' OR d.Zip LIKE CONCAT(TRIM(PostalCode), '%'))
      AND (COALESCE(SpaceRating, 0) <= 0 OR COALESCE(d.AvgRating, 0) >= SpaceRating)
      AND (COALESCE(PriceStart, 0) <= 0 OR d.UsdRent >= PriceStart)
      AND (COALESCE(PriceEnd, 0) <= 0 OR d.UsdRent <= PriceEnd)
      AND (COALESCE(CapacityStart, 0) <= 0 OR CAST(d.Capacity AS DECIMAL(18,2)) >= CapacityStart)
      AND (COALESCE(CapacityEnd, 0) <= 0 OR CAST(d.Capacity AS DECIMAL(18,2)) <= CapacityEnd);
    SELECT COUNT(*) INTO TotalRecords FROM SpaceFound;
    SELECT d.SpaceId, d.Title, d.Description, d.Space_Area, d.Capacity, d.Wifi, d.Parking, d.TimingFrom, d.TimingTo, d.AvailableFrom,
        d.UserId, d.Publish, d.CreatedDate, d.LocationId, d.CountryId, d.CountryName, d.CityId, d.City, d.StateId, d.StateName, d.Street,
        d.Zip, d.IsPrimary, d.Latitude, d.Logitude, d.EmailContactDetailId, d.EmailAddress, d.PhoneContactDetailId, d.PhoneNo,
        d.RentDetail, d.Media, CAST(f.Rating AS DOUBLE) AS AvgRating, FN_SpaceUserRatingXml(d.SpaceId, UserId) AS UserRating,
        COALESCE((SELECT v.FavoriteId FROM UserFavorites v WHERE v.UserId = UserId AND v.ModuleType = 5 AND v.ModuleId = d.SpaceId), 0) AS FavouriteId,
        d.OwnerName, FN_SpaceMeetingXml(d.SpaceId, UserId, 0) AS MeetingScheduled
    FROM SpaceFound f JOIN VW_SpaceDetail d ON d.SpaceId = f.SpaceId
    ORDER BY CASE WHEN SortByRating = 1 THEN f.Rating END DESC,
             CASE WHEN SortByRecent = 1 OR NOT Near THEN f.CreatedOn END DESC,
             CASE WHEN SortByRecent = 1 OR NOT Near THEN f.SpaceId END DESC,
             f.Distance, f.CreatedOn DESC, f.SpaceId DESC
    LIMIT PageSize OFFSET SkipRows;
    DROP TEMPORARY TABLE SpaceFound;
END //

-- The member's own spaces, published or not, newest first.
CREATE PROCEDURE USP_GetUserSpaceList(IN UserId BIGINT, IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE SkipRows INT;
    SET PageSize = 10;
    SET SkipRows = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * PageSize;
    SELECT COUNT(*) INTO TotalRecords FROM Spaces s WHERE s.UserId = UserId AND s.IsDeleted = 0;
    SELECT d.SpaceId, d.Title, d.Description, d.Space_Area, d.Capacity, d.Wifi, d.Parking, d.TimingFrom, d.TimingTo, d.AvailableFrom,
        d.UserId, d.Publish, d.CreatedDate, d.LocationId, d.CountryId, d.CountryName, d.CityId, d.City, d.StateId, d.StateName, d.Street,
        d.Zip, d.IsPrimary, d.Latitude, d.Logitude, d.EmailContactDetailId, d.EmailAddress, d.PhoneContactDetailId, d.PhoneNo,
        d.RentDetail, d.Media, d.AvgRating
    FROM VW_SpaceDetail d
    WHERE d.UserId = UserId AND d.IsDeleted = 0
    ORDER BY d.CreatedOn DESC, d.SpaceId DESC
    LIMIT PageSize OFFSET SkipRows;
END //

-- The member's published spaces, the ones beats can promote, newest first.
CREATE PROCEDURE USP_GetSpaceListForRedeemBeat(IN UserId BIGINT, IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE SkipRows INT;
    SET PageSize = 10;
    SET SkipRows = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * PageSize;
    SELECT COUNT(*) INTO TotalRecords FROM Spaces s WHERE s.UserId = UserId AND s.IsDeleted = 0 AND s.Publish = 1;
    SELECT d.SpaceId, d.Title, d.Description, d.Space_Area, d.Capacity, d.Wifi, d.Parking, d.TimingFrom, d.TimingTo, d.AvailableFrom,
        d.UserId, d.Publish, d.CreatedDate, d.LocationId, d.CountryId, d.CountryName, d.CityId, d.City, d.StateId, d.StateName, d.Street,
        d.Zip, d.IsPrimary, d.Latitude, d.Logitude, d.EmailContactDetailId, d.EmailAddress, d.PhoneContactDetailId, d.PhoneNo,
        d.RentDetail, d.Media, d.AvgRating
    FROM VW_SpaceDetail d
    WHERE d.UserId = UserId AND d.IsDeleted = 0 AND d.Publish = 1
    ORDER BY d.CreatedOn DESC, d.SpaceId DESC
    LIMIT PageSize OFFSET SkipRows;
END //

-- The member's favourite spaces that are still published, last added first.
CREATE PROCEDURE USP_GetUserFavouriteSpaceList(IN UserId BIGINT, IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE SkipRows INT;
    SET PageSize = 10;
    SET SkipRows = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * PageSize;
    SELECT COUNT(*) INTO TotalRecords FROM UserFavorites f JOIN VW_SpaceDetail d ON d.SpaceId = f.ModuleId
    WHERE f.UserId = UserId AND f.ModuleType = 5 AND d.Publish = 1 AND d.IsDeleted = 0 AND d.OwnerDeleted = 0 AND d.LocationId IS NOT NULL;
    SELECT d.SpaceId, d.Title, d.Description, d.Space_Area, d.Capacity, d.Wifi, d.Parking, d.TimingFrom, d.TimingTo, d.AvailableFrom,
        d.Publish, d.CreatedDate, d.LocationId, d.CountryId, d.CountryName, d.CityId, d.City, d.StateId, d.StateName, d.Street,
        d.Zip, d.IsPrimary, d.Latitude, d.Logitude, d.EmailContactDetailId, d.EmailAddress, d.PhoneContactDetailId, d.PhoneNo,
        d.RentDetail, d.Media, f.FavoriteId, d.UserId, d.OwnerName AS SpaceOwnerName, d.AvgRating, FN_SpaceUserRatingXml(d.SpaceId, UserId) AS UserRating, d.OwnerName,
        FN_SpaceMeetingXml(d.SpaceId, UserId, 0) AS MeetingScheduled
    FROM UserFavorites f JOIN VW_SpaceDetail d ON d.SpaceId = f.ModuleId
    WHERE f.UserId = UserId AND f.ModuleType = 5 AND d.Publish = 1 AND d.IsDeleted = 0 AND d.OwnerDeleted = 0 AND d.LocationId IS NOT NULL
    ORDER BY f.CreatedDate DESC, f.FavoriteId DESC
    LIMIT PageSize OFFSET SkipRows;
END //

-- SpaceId given: that space, remembered as the member's last visited one when it is published.
-- SpaceId 0: the space he visited last. The caller turns deleted and unpublished ones away.
CREATE PROCEDURE USP_GetLastVisitSpaceDetail(IN UserId BIGINT, IN SpaceId BIGINT)
BEGIN
    DECLARE Shown BIGINT DEFAULT COALESCE(SpaceId, 0);
    IF Shown > 0 THEN
        IF EXISTS (SELECT 1 FROM Spaces s WHERE s.SpaceId = Shown AND s.IsDeleted = 0 AND s.Publish = 1) THEN
            INSERT INTO UserLastVisits (UserId, ModuleType, ModuleId, VisitedDate) VALUES (UserId, 5, Shown, NOW())
            ON DUPLICATE KEY UPDATE ModuleId = Shown, VisitedDate = NOW();
        END IF;
    ELSE
        SELECT v.ModuleId INTO Shown FROM UserLastVisits v WHERE v.UserId = UserId AND v.ModuleType = 5;
    END IF;
    SELECT d.SpaceId, d.Title, d.Description, d.Space_Area, d.Capacity, d.Wifi, d.Parking, d.TimingFrom, d.TimingTo, d.AvailableFrom,
        d.UserId, d.Publish, d.CreatedDate, d.LocationId, d.CountryId, d.CountryName, d.CityId, d.City, d.StateId, d.StateName, d.Street,
        d.Zip, d.IsPrimary, d.Latitude, d.Logitude, d.EmailContactDetailId, d.EmailAddress, d.PhoneContactDetailId, d.PhoneNo,
        d.RentDetail, d.Media, d.AvgRating, FN_SpaceUserRatingXml(d.SpaceId, UserId) AS UserRating,
        COALESCE((SELECT v.FavoriteId FROM UserFavorites v WHERE v.UserId = UserId AND v.ModuleType = 5 AND v.ModuleId = d.SpaceId), 0) AS FavouriteId,
        FN_Bool(d.IsDeleted OR d.OwnerDeleted) AS IsDeleted, d.OwnerName, d.OwnerDeleted, FN_SpaceMeetingXml(d.SpaceId, UserId, 0) AS MeetingScheduled
    FROM VW_SpaceDetail d WHERE d.SpaceId = Shown;
END //

-- The space of a meeting notice with meeting MeetingId (0: the upcoming ones), for the space's owner
-- or the member who scheduled it; no row for anyone else.
CREATE PROCEDURE USP_GetSpaceDetail_Notification_WithMeetingId(IN UserId BIGINT, IN SpaceId BIGINT, IN MeetingId BIGINT)
BEGIN
    SELECT d.SpaceId, d.Title, d.Description, d.Space_Area, d.Capacity, d.Wifi, d.Parking, d.TimingFrom, d.TimingTo, d.AvailableFrom,
        FN_Bool(d.IsDeleted OR d.OwnerDeleted) AS IsDeleted, d.Publish, d.CreatedDate, d.UserId, d.OwnerName, d.OwnerDeleted, d.LocationId, d.CountryId,
        d.CountryName, d.CityId, d.City, d.StateId, d.StateName, d.Street, d.Zip, d.IsPrimary, d.Latitude, d.Logitude,
        d.EmailContactDetailId, d.EmailAddress, d.PhoneContactDetailId, d.PhoneNo, d.RentDetail, d.Media, d.AvgRating, FN_SpaceUserRatingXml(d.SpaceId, UserId) AS UserRating,
        COALESCE((SELECT v.FavoriteId FROM UserFavorites v WHERE v.UserId = UserId AND v.ModuleType = 5 AND v.ModuleId = d.SpaceId), 0) AS FavouriteId,
        x.Xml AS MeetingScheduled
    FROM VW_SpaceDetail d JOIN (SELECT FN_SpaceMeetingXml(SpaceId, UserId, MeetingId) AS Xml) x
    WHERE d.SpaceId = SpaceId AND (x.Xml IS NOT NULL OR (COALESCE(MeetingId, 0) = 0 AND d.UserId = UserId));
END //

-- The free hours of the space on the day of unix time SelectedDate.
CREATE PROCEDURE USP_GetAailableTimeForSelectedDate(IN UserId BIGINT, IN SpaceId BIGINT, IN SelectedDate INT)
BEGIN
    DECLARE DayStart BIGINT DEFAULT UNIX_TIMESTAMP(DATE(FROM_UNIXTIME(SelectedDate)));
    WITH RECURSIVE Hours (H) AS (SELECT 0 UNION ALL SELECT H + 1 FROM Hours WHERE H < 23)
    SELECT FN_Int(UNIX_TIMESTAMP(FROM_UNIXTIME(DayStart) + INTERVAL h.H HOUR)) AS BookingTimeStamp
    FROM Hours h
    WHERE FN_SpaceSlotOpen(SpaceId, UNIX_TIMESTAMP(FROM_UNIXTIME(DayStart) + INTERVAL h.H HOUR))
    ORDER BY h.H;
END //

-- Suggestions: the first free hour of each of the next five days that have one (within 60 days).
CREATE PROCEDURE USP_GetSuggestedDateTimeToMeet(IN UserId BIGINT, IN SpaceId BIGINT)
BEGIN
    WITH RECURSIVE Days (D) AS (SELECT 0 UNION ALL SELECT D + 1 FROM Days WHERE D < 60),
         Hours (H) AS (SELECT 0 UNION ALL SELECT H + 1 FROM Hours WHERE H < 23),
         Slots AS (SELECT d.D, UNIX_TIMESTAMP(CURDATE() + INTERVAL d.D DAY + INTERVAL h.H HOUR) AS Slot FROM Days d JOIN Hours h)
    SELECT FN_Int(MIN(s.Slot)) AS SuggestedBookingSlotsTimeStamp
    FROM Slots s
    WHERE FN_SpaceSlotOpen(SpaceId, s.Slot)
    GROUP BY s.D
    ORDER BY s.D
    LIMIT 5;
END //

-- Books the hour ScheduleTime (a unix time; a value under one day counts from ScheduleDate's
-- midnight) at another member's published space, and notifies the space's owner.
CREATE PROCEDURE USP_CreateScheduleMeetingDetail(IN UserId BIGINT, IN ScheduleDate INT, IN ScheduleTime INT, IN EmailId BIGINT, IN PhoneId BIGINT,
    IN CompanyName LONGTEXT, IN Notes LONGTEXT, IN SpaceId BIGINT, IN SpaceTitle LONGTEXT,
    INOUT ScheduleMeetingId BIGINT, INOUT NotificationId BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE Owner BIGINT;
    DECLARE Title VARCHAR(500);
    DECLARE Slot BIGINT DEFAULT CASE WHEN COALESCE(ScheduleTime, 0) < 86400
        THEN UNIX_TIMESTAMP(DATE(FROM_UNIXTIME(COALESCE(ScheduleDate, 0)))) + COALESCE(ScheduleTime, 0) ELSE ScheduleTime END;
    DECLARE EXIT HANDLER FOR SQLEXCEPTION BEGIN ROLLBACK; RESIGNAL; END;
    SET ScheduleMeetingId = 0, NotificationId = 0, ErrorCode = 0, ErrorText = NULL;
    START TRANSACTION;
    SELECT s.UserId, s.Title INTO Owner, Title FROM Spaces s JOIN Users u ON u.UserId = s.UserId
    WHERE s.SpaceId = SpaceId AND s.IsDeleted = 0 AND s.Publish = 1 AND u.IsDeleted = 0 FOR UPDATE;
    IF Owner IS NULL THEN
        SET ErrorCode = 104, ErrorText = 'Space not available.';
    ELSEIF Owner = UserId THEN
        SET ErrorCode = 125, ErrorText = 'You cannot schedule a meeting at your own space.';
    ELSEIF COALESCE(EmailId, 0) > 0 AND NOT EXISTS (SELECT 1 FROM UserContacts c WHERE c.ContactId = EmailId AND c.UserId = UserId AND c.ContactType = 1 AND c.IsDeleted = 0) THEN
        SET ErrorCode = 122, ErrorText = 'E-mail address not found.';
    ELSEIF COALESCE(PhoneId, 0) > 0 AND NOT EXISTS (SELECT 1 FROM UserContacts c WHERE c.ContactId = PhoneId AND c.UserId = UserId AND c.ContactType = 2 AND c.IsDeleted = 0) THEN
        SET ErrorCode = 122, ErrorText = 'Phone number not found.';
    ELSEIF NOT FN_SpaceSlotOpen(SpaceId, Slot) THEN
        SET ErrorCode = 123, ErrorText = 'This time is not available.';
    ELSE
        INSERT INTO SpaceMeetings (SpaceId, UserId, ScheduleDate, ScheduleTime, EmailContactId, PhoneContactId, CompanyName, Notes)
        VALUES (SpaceId, UserId, UNIX_TIMESTAMP(DATE(FROM_UNIXTIME(Slot))), Slot, NULLIF(EmailId, 0), NULLIF(PhoneId, 0), CompanyName, Notes);
        SET ScheduleMeetingId = LAST_INSERT_ID();
        INSERT INTO Notifications (UserId, FromUserId, ModuleType, ModuleId, NotificationType, Message)
        SELECT Owner, UserId, 5, SpaceId, 60, CONCAT(TRIM(CONCAT_WS(' ', u.FirstName, u.LastName)), ' scheduled a meeting at your space "', Title,
            '" on ', DATE_FORMAT(FROM_UNIXTIME(Slot), '%Y-%m-%d at %H:%i'), '.')
        FROM Users u WHERE u.UserId = UserId;
        SET NotificationId = LAST_INSERT_ID();
        UPDATE SpaceMeetings m SET m.NotificationId = NotificationId WHERE m.MeetingId = ScheduleMeetingId;
    END IF;
    COMMIT;
END //

DELIMITER ;
