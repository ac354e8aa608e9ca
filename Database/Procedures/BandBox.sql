-- Band box procedures: a building's details, its rooms as a member sees them (his waiting-list
-- place, the room's upcoming bookings), rooms free for a period, booking a room (which raises its
-- invoice), the room waiting list, a member's bookings and his invoices.
-- A booked period [StartDate, EndDate) holds the room: the filter leaves the room out for any
-- period that overlaps it, and a second booking overlapping it is refused.
-- Errors: 102 invalid period or already waiting, 103 no such room, 123 room already booked then.
DELIMITER //

-- Images and videos of a building (RoomId NULL) or of one room, as a List<MediaViewModel> XML; NULL if none.
CREATE FUNCTION FN_BandBoxMediaXml(BuildingId INT, RoomId INT) RETURNS LONGTEXT READS SQL DATA
BEGIN
    DECLARE Xml LONGTEXT;
    SELECT GROUP_CONCAT(CONCAT('<MediaViewModel><MediaId>', m.MediaId, '</MediaId><MediaType>', CASE m.MediaType WHEN 2 THEN 'VIDEO' ELSE 'IMAGE' END,
            '</MediaType>', COALESCE(CONCAT('<MediaURL>', FN_XmlText(m.MediaURL), '</MediaURL>'), ''),
            COALESCE(CONCAT('<MediaURL_T>', FN_XmlText(m.MediaURL_T), '</MediaURL_T>'), ''),
            COALESCE(CONCAT('<MediaURL_S>', FN_XmlText(m.MediaURL_S), '</MediaURL_S>'), ''),
            '<UploadedDate>', FN_UnixTime(m.CreatedDate), '</UploadedDate><Status>true</Status></MediaViewModel>')
        ORDER BY m.MediaId SEPARATOR '') INTO Xml
    FROM BandBoxMedia m
    WHERE m.BuildingId = BuildingId AND ((RoomId IS NULL AND m.RoomId IS NULL) OR m.RoomId = RoomId);
    RETURN CONCAT('<ArrayOfMediaViewModel>', Xml, '</ArrayOfMediaViewModel>');
END //

-- Amenities of a building (RoomId NULL) or of one room, as a List<AmenityViewModel> XML; NULL if none.
CREATE FUNCTION FN_BandBoxAmenityXml(BuildingId INT, RoomId INT) RETURNS LONGTEXT READS SQL DATA
BEGIN
    DECLARE Xml LONGTEXT;
    SELECT GROUP_CONCAT(CONCAT('<AmenityViewModel><AmenityId>', a.AmenityId, '</AmenityId><Title>', FN_XmlText(a.Title), '</Title>',
            COALESCE(CONCAT('<Description>', FN_XmlText(a.Description), '</Description>'), ''), '</AmenityViewModel>')
        ORDER BY a.AmenityId SEPARATOR '') INTO Xml
    FROM BandBoxAmenityLinks l JOIN BandBoxAmenities a ON a.AmenityId = l.AmenityId
    WHERE l.BuildingId = BuildingId AND ((RoomId IS NULL AND l.RoomId IS NULL) OR l.RoomId = RoomId);
    RETURN CONCAT('<ArrayOfAmenityViewModel>', Xml, '</ArrayOfAmenityViewModel>');
END //

-- The room's periods booked from now on (the first 100), as a List<BookingViewModel> XML; the
-- note only on Viewer's own bookings. NULL if none.
CREATE FUNCTION FN_BandBoxBookingXml(RoomId INT, Viewer BIGINT) RETURNS LONGTEXT READS SQL DATA
BEGIN
    DECLARE Xml LONGTEXT;
    SELECT GROUP_CONCAT(CONCAT('<BookingViewModel><BuildingId>', k.BuildingId, '</BuildingId><RoomId>', k.RoomId, '</RoomId><StartDate>', k.StartDate,
            '</StartDate><EndDate>', k.EndDate, '</EndDate>',
            CASE WHEN k.UserId = Viewer THEN COALESCE(CONCAT('<BookingNote>', FN_XmlText(k.BookingNote), '</BookingNote>'), '') ELSE '' END,
            '</BookingViewModel>')
        ORDER BY k.StartDate SEPARATOR '' LIMIT 100) INTO Xml
    FROM BandBoxBookings k
    WHERE k.RoomId = RoomId AND k.EndDate > UNIX_TIMESTAMP();
    RETURN CONCAT('<ArrayOfBookingViewModel>', Xml, '</ArrayOfBookingViewModel>');
END //

-- The types of a building's rooms, with how many rooms are of each, as a List<RoomTypeViewModel> XML; NULL if none.
CREATE FUNCTION FN_BandBoxRoomTypeXml(BuildingId INT) RETURNS LONGTEXT READS SQL DATA
BEGIN
    DECLARE Xml LONGTEXT;
    SELECT GROUP_CONCAT(CONCAT('<RoomTypeViewModel><RoomTypeId>', t.RoomTypeId, '</RoomTypeId><Title>', FN_XmlText(t.Title), '</Title>',
            COALESCE(CONCAT('<Description>', FN_XmlText(t.Description), '</Description>'), ''), '<RoomCount>', t.RoomCount,
            '</RoomCount></RoomTypeViewModel>') ORDER BY t.RoomTypeId SEPARATOR '') INTO Xml
    FROM (SELECT y.RoomTypeId, y.Title, y.Description, COUNT(*) AS RoomCount FROM BandBoxRooms r JOIN BandBoxRoomTypes y ON y.RoomTypeId = r.RoomTypeId
          WHERE r.BuildingId = BuildingId GROUP BY y.RoomTypeId, y.Title, y.Description) t;
    RETURN CONCAT('<ArrayOfRoomTypeViewModel>', Xml, '</ArrayOfRoomTypeViewModel>');
END //

-- The items of an invoice as a List<InvoiceItemViewModel> XML; NULL if none.
CREATE FUNCTION FN_BandBoxInvoiceItemXml(InvoiceId BIGINT) RETURNS LONGTEXT READS SQL DATA
BEGIN
    DECLARE Xml LONGTEXT;
    SELECT GROUP_CONCAT(CONCAT('<InvoiceItemViewModel><InvoiceItemId>', i.InvoiceItemId, '</InvoiceItemId><Description>', FN_XmlText(i.Description),
            '</Description><Quantity>', i.Quantity, '</Quantity><UnitPrice>', i.UnitPrice, '</UnitPrice><Amount>', i.Amount, '</Amount></InvoiceItemViewModel>')
        ORDER BY i.InvoiceItemId SEPARATOR '') INTO Xml
    FROM BandBoxInvoiceItems i WHERE i.InvoiceId = InvoiceId;
    RETURN CONCAT('<ArrayOfInvoiceItemViewModel>', Xml, '</ArrayOfInvoiceItemViewModel>');
END //

-- One building with its images, the room types its rooms are of (with their number), amenities,
-- guides, facts and support team; no row when there is no such building.
CREATE PROCEDURE USP_GetBuildingDetail(IN BuildingId INT)
BEGIN
    SELECT b.BuildingId AS id, b.Title AS title, b.Street AS street, ci.CityName AS city, st.StateName AS state, co.CountryName AS country,
        b.Zip AS zip, b.Latitude AS lat, b.Longitude AS lng, FN_UnixTime(b.LaunchDate) AS launch_date, b.LaunchDateReason AS launch_date_reason,
        b.Summary AS summary, FN_UnixTime(b.CreatedDate) AS date_entered, FN_UnixTime(COALESCE(b.ModifiedDate, b.CreatedDate)) AS date_modified,
        b.FloorPlanURL AS floor_plan, FN_BandBoxMediaXml(b.BuildingId, NULL) AS MediaList,
        FN_BandBoxRoomTypeXml(b.BuildingId) AS RoomTypeList,
        FN_BandBoxAmenityXml(b.BuildingId, NULL) AS AmenitiesList,
        (SELECT CONCAT('<ArrayOfBuildingGuideViewModel>', GROUP_CONCAT(CONCAT('<BuildingGuideViewModel><GuideId>', g.GuideId, '</GuideId><Title>',
                FN_XmlText(g.Title), '</Title>', COALESCE(CONCAT('<Description>', FN_XmlText(g.Description), '</Description>'), ''),
                COALESCE(CONCAT('<GuideURL>', FN_XmlText(g.GuideURL), '</GuideURL>'), ''), '</BuildingGuideViewModel>')
                ORDER BY g.SortOrder, g.GuideId SEPARATOR ''), '</ArrayOfBuildingGuideViewModel>')
         FROM BandBoxGuides g WHERE g.BuildingId = b.BuildingId) AS BuildingGuideList,
        (SELECT CONCAT('<ArrayOfBuildingInfoViewModel>', GROUP_CONCAT(CONCAT('<BuildingInfoViewModel><InfoId>', i.InfoId, '</InfoId><Title>',
                FN_XmlText(i.Title), '</Title>', COALESCE(CONCAT('<Description>', FN_XmlText(i.Description), '</Description>'), ''),
                '</BuildingInfoViewModel>') ORDER BY i.SortOrder, i.InfoId SEPARATOR ''), '</ArrayOfBuildingInfoViewModel>')
         FROM BandBoxInfo i WHERE i.BuildingId = b.BuildingId) AS BuildingInfoList,
        (SELECT CONCAT('<ArrayOfBuildingSupportTeamViewModel>', GROUP_CONCAT(CONCAT('<BuildingSupportTeamViewModel><SupportTeamId>', s.SupportTeamId,
                '</SupportTeamId><Name>', FN_XmlText(s.Name), '</Name>', COALESCE(CONCAT('<Designation>', FN_XmlText(s.Designation), '</Designation>'), ''),
                COALESCE(CONCAT('<EmailAddress>', FN_XmlText(s.EmailAddress), '</EmailAddress>'), ''),
                COALESCE(CONCAT('<PhoneNo>', FN_XmlText(s.PhoneNo), '</PhoneNo>'), ''),
                COALESCE(CONCAT('<ProfilePicURL>', FN_XmlText(s.ProfilePicURL), '</ProfilePicURL>'), ''), '</BuildingSupportTeamViewModel>')
                ORDER BY s.SortOrder, s.SupportTeamId SEPARATOR ''), '</ArrayOfBuildingSupportTeamViewModel>')
         FROM BandBoxSupportTeam s WHERE s.BuildingId = b.BuildingId) AS SupportTeamList
    FROM BandBoxBuildings b
    LEFT JOIN Cities ci ON ci.CityId = b.CityId
    LEFT JOIN States st ON st.StateId = b.StateId
    LEFT JOIN Countries co ON co.CountryId = b.CountryId
    WHERE b.BuildingId = BuildingId;
END //

-- Every room of the building, with its upcoming bookings and whether UserId waits for it.
CREATE PROCEDURE USP_GetBuildingRoomList(IN UserId BIGINT, IN BuildingId INT)
BEGIN
    CALL USP_GetRooms_Filter(UserId, BuildingId, 0, 0, NULL);
END //

-- The building's rooms of the comma-separated RoomTypes (none: all types) that no booking holds
-- within [StartDate, EndDate) (EndDate 0: open end; both 0: at any time). An empty period finds none.
CREATE PROCEDURE USP_GetRooms_Filter(IN UserId BIGINT, IN BuildingId INT, IN StartDate INT, IN EndDate INT, IN RoomTypes LONGTEXT)
BEGIN
    DECLARE AnyTime BOOLEAN DEFAULT COALESCE(StartDate, 0) <= 0 AND COALESCE(EndDate, 0) <= 0;
    DECLARE Since INT DEFAULT GREATEST(COALESCE(StartDate, 0), 0);
    DECLARE Till INT DEFAULT CASE WHEN COALESCE(EndDate, 0) > 0 THEN EndDate ELSE 2147483647 END;
    DECLARE Types LONGTEXT DEFAULT REPLACE(COALESCE(RoomTypes, ''), ' ', '');
    SELECT r.RoomId, r.BuildingId AS building_id, r.Title AS title, r.SeatsRangeStart AS seats_range_start, r.SeatsRangeEnd AS seats_range_end,
        r.RoomTypeId AS room_type, r.Dimension AS dimension, r.TimingStart AS timing_start, r.TimingEnd AS timing_end,
        CAST(r.MonthlyRent AS DOUBLE) AS monthly_rent, FN_UnixTime(r.CreatedDate) AS date_entered,
        FN_UnixTime(COALESCE(r.ModifiedDate, r.CreatedDate)) AS date_modified, FN_BandBoxMediaXml(r.BuildingId, r.RoomId) AS MediaList,
        FN_BandBoxBookingXml(r.RoomId, UserId) AS BookingDetails, FN_BandBoxAmenityXml(r.BuildingId, r.RoomId) AS RoomAmenities,
        FN_Bool(w.WaitingListId IS NOT NULL) AS join_waiting
    FROM BandBoxRooms r
    LEFT JOIN BandBoxWaitingList w ON w.RoomId = r.RoomId AND w.UserId = UserId
    WHERE r.BuildingId = BuildingId
      AND (REPLACE(Types, ',', '') = '' OR FIND_IN_SET(r.RoomTypeId, Types) > 0)
      AND (AnyTime OR (Till > Since AND NOT EXISTS (SELECT 1 FROM BandBoxBookings k WHERE k.RoomId = r.RoomId AND k.StartDate < Till AND k.EndDate > Since)))
    ORDER BY r.RoomId;
END //

-- Books room RoomId of building BuildingId from StartDate to EndDate (unix times, from today on)
-- when no booking of the room overlaps that period, and raises its invoice: the monthly rent for
-- every started 30 days, plus the building's tax, due at the start. Result: the booking id.
-- The room's row lock keeps two bookings of one room from both passing the check.
CREATE PROCEDURE USP_BookRoom(IN UserId BIGINT, IN BuildingId INT, IN RoomId INT, IN StartDate INT, IN EndDate INT, IN IsConfirmed BOOLEAN,
    IN BookingNote LONGTEXT, INOUT Result INT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE Found INT;
    DECLARE RoomTitle VARCHAR(500);
    DECLARE Rent DECIMAL(18,2);
    DECLARE Taken INT DEFAULT 0;
    DECLARE Cur VARCHAR(8);
    DECLARE TaxPct DECIMAL(5,2);
    DECLARE Months INT;
    DECLARE Gross DECIMAL(18,2);
    DECLARE TaxAmount DECIMAL(18,2);
    DECLARE NewInvoice BIGINT;
    DECLARE EXIT HANDLER FOR SQLEXCEPTION BEGIN ROLLBACK; RESIGNAL; END;
    SET Result = 0, ErrorCode = 0, ErrorText = NULL;
    START TRANSACTION;
    SELECT r.RoomId, r.Title, r.MonthlyRent INTO Found, RoomTitle, Rent
    FROM BandBoxRooms r WHERE r.RoomId = RoomId AND r.BuildingId = BuildingId FOR UPDATE;
    IF Found IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'Room not found.';
    ELSEIF COALESCE(EndDate, 0) <= COALESCE(StartDate, 0) THEN
        SET ErrorCode = 102, ErrorText = 'The end date must come after the start date.';
    ELSEIF StartDate < UNIX_TIMESTAMP(CURDATE()) THEN
        SET ErrorCode = 102, ErrorText = 'A booking can not start in the past.';
    ELSE
        SELECT COUNT(*) INTO Taken FROM BandBoxBookings k WHERE k.RoomId = RoomId AND k.StartDate < EndDate AND k.EndDate > StartDate;
        IF Taken > 0 THEN
            SET ErrorCode = 123, ErrorText = 'This room is already booked for that time.';
        ELSE
            SELECT b.Currency, b.TaxPercent INTO Cur, TaxPct FROM BandBoxBuildings b WHERE b.BuildingId = BuildingId;
            INSERT INTO BandBoxBookings (UserId, BuildingId, RoomId, StartDate, EndDate, IsConfirmed, Status, BookingNote)
            VALUES (UserId, BuildingId, RoomId, StartDate, EndDate, COALESCE(IsConfirmed, 0), CASE WHEN IsConfirmed THEN 2 ELSE 1 END, BookingNote);
            SET Result = LAST_INSERT_ID();
            SET Months = CEIL((EndDate - StartDate) / 2592000);
            SET Gross = Rent * Months;
            SET TaxAmount = ROUND(Gross * COALESCE(TaxPct, 0) / 100, 2);
            INSERT INTO BandBoxInvoices (UserId, BookingId, BuildingId, RoomId, Currency, Notes, GrossAmount, Tax, NetAmount, DueDate, PeriodStart, PeriodEnd)
            VALUES (UserId, Result, BuildingId, RoomId, COALESCE(Cur, 'USD'), BookingNote, Gross, TaxAmount, Gross + TaxAmount, StartDate, StartDate, EndDate);
            SET NewInvoice = LAST_INSERT_ID();
            INSERT INTO BandBoxInvoiceItems (InvoiceId, Description, Quantity, UnitPrice, Amount)
            VALUES (NewInvoice, CONCAT(RoomTitle, ' - monthly rent'), Months, Rent, Gross);
        END IF;
    END IF;
    COMMIT;
END //

-- Puts UserId on the waiting list of room RoomId (of building BandBoxId, when that is given) and
-- hands back his address and name and the room's title for the notice. Result: the waiting list id.
CREATE PROCEDURE USP_Create_BandBoxWaitingList(IN UserId BIGINT, IN BandBoxId INT, IN RoomId INT, IN Description LONGTEXT,
    INOUT Result INT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT, INOUT UserEmail LONGTEXT, INOUT UserFullName LONGTEXT, INOUT BandBoxTitle LONGTEXT)
BEGIN
    DECLARE Found INT;
    DECLARE Building INT;
    DECLARE Title LONGTEXT;
    DECLARE Waiting INT;
    DECLARE Email VARCHAR(255);
    DECLARE FullName VARCHAR(512);
    SET Result = 0, ErrorCode = 0, ErrorText = NULL, UserEmail = NULL, UserFullName = NULL, BandBoxTitle = NULL;
    SELECT r.RoomId, r.BuildingId, CONCAT(r.Title, ' - ', b.Title) INTO Found, Building, Title
    FROM BandBoxRooms r JOIN BandBoxBuildings b ON b.BuildingId = r.BuildingId WHERE r.RoomId = RoomId;
    SELECT w.WaitingListId INTO Waiting FROM BandBoxWaitingList w WHERE w.RoomId = RoomId AND w.UserId = UserId;
    IF Found IS NULL OR (COALESCE(BandBoxId, 0) > 0 AND Building <> BandBoxId) THEN
        SET ErrorCode = 103, ErrorText = 'Room not found.';
    ELSEIF Waiting IS NOT NULL THEN
        SET ErrorCode = 102, ErrorText = 'You are already on the waiting list of this room.';
    ELSE
        INSERT INTO BandBoxWaitingList (UserId, RoomId, Description) VALUES (UserId, RoomId, Description);
        SET Result = LAST_INSERT_ID();
        SELECT u.UserName, TRIM(CONCAT_WS(' ', u.FirstName, u.LastName)) INTO Email, FullName FROM Users u WHERE u.UserId = UserId;
        SET UserEmail = Email, UserFullName = FullName, BandBoxTitle = Title;
    END IF;
END //

-- UserId's bookings in building BuildingId (0: in every building), latest booked first.
CREATE PROCEDURE USP_GetMySpaceList(IN UserId BIGINT, IN BuildingId INT)
BEGIN
    SELECT r.RoomId, r.BuildingId AS building_id, b.Title AS BuildingTitle, r.Title AS title, r.SeatsRangeStart AS seats_range_start,
        r.SeatsRangeEnd AS seats_range_end, r.RoomTypeId AS room_type, r.Dimension AS dimension, r.TimingStart AS timing_start,
        r.TimingEnd AS timing_end, CAST(r.MonthlyRent AS DOUBLE) AS monthly_rent, FN_UnixTime(r.CreatedDate) AS date_entered,
        FN_UnixTime(COALESCE(r.ModifiedDate, r.CreatedDate)) AS date_modified, k.BookingId, FN_UnixTime(k.CreatedDate) AS BookingDate,
        k.StartDate AS BookedStartDate, k.EndDate AS BookedEndDate, k.Status AS BookingStatus,
        FN_BandBoxMediaXml(r.BuildingId, r.RoomId) AS MediaList, FN_BandBoxAmenityXml(r.BuildingId, r.RoomId) AS RoomAmenities
    FROM BandBoxBookings k
    JOIN BandBoxRooms r ON r.RoomId = k.RoomId
    JOIN BandBoxBuildings b ON b.BuildingId = r.BuildingId
    WHERE k.UserId = UserId AND (COALESCE(BuildingId, 0) = 0 OR k.BuildingId = BuildingId)
    ORDER BY k.BookingId DESC;
END //

-- UserId's invoices, newest first, ten at a time: those before LatestInvoiceId (0: from the
-- newest), of InvoiceType (0 all, 1 due, 2 paid) and building BandBoxId (0 all). LatestCount: how
-- many invoices match the type and building in all.
CREATE PROCEDURE USP_GetUserBandBoxInvoiceList(IN UserId BIGINT, IN InvoiceType INT, IN LatestInvoiceId BIGINT, IN BandBoxId INT, INOUT LatestCount INT)
BEGIN
    SELECT COUNT(*) INTO LatestCount FROM BandBoxInvoices v
    WHERE v.UserId = UserId AND (COALESCE(InvoiceType, 0) = 0 OR v.Status = InvoiceType) AND (COALESCE(BandBoxId, 0) = 0 OR v.BuildingId = BandBoxId);
    SELECT v.InvoiceId AS Id, CAST(UNIX_TIMESTAMP(v.InvoiceDate) AS SIGNED) AS InvoiceDate, b.Title AS BuildingTitle, r.Title AS RoomTitle, v.Notes,
        CAST(v.GrossAmount AS DOUBLE) AS GrossAmount, CAST(v.Tax AS DOUBLE) AS Tax, CAST(v.NetAmount AS DOUBLE) AS NetAmount,
        v.DueDate AS InvoiceDueDate, CAST(v.PeriodStart AS SIGNED) AS InvoicePeriodStart, CAST(v.PeriodEnd AS SIGNED) AS InvoicePeriodEnd,
        v.Status, FN_BandBoxInvoiceItemXml(v.InvoiceId) AS InvoiceItemList,
        CAST(COALESCE(UNIX_TIMESTAMP(v.CollectedDate), 0) AS SIGNED) AS CollectedDate, CAST(v.CollectedAmount AS DOUBLE) AS CollectedAmount, v.Currency
    FROM BandBoxInvoices v
    JOIN BandBoxRooms r ON r.RoomId = v.RoomId
    JOIN BandBoxBuildings b ON b.BuildingId = v.BuildingId
    WHERE v.UserId = UserId AND (COALESCE(InvoiceType, 0) = 0 OR v.Status = InvoiceType) AND (COALESCE(BandBoxId, 0) = 0 OR v.BuildingId = BandBoxId)
      AND (COALESCE(LatestInvoiceId, 0) <= 0 OR v.InvoiceId < LatestInvoiceId)
    ORDER BY v.InvoiceId DESC
    LIMIT 10;
END //

DELIMITER ;
