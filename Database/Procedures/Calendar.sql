-- Calendar procedures: the classes of a lesson series are events (ModuleType 7, ModuleId the
-- series) owned by its teacher, made when the series gets its first approved student; the teacher
-- and the approved students are the event's users. EventDate is the Unix time at the start of the
-- class day, StartTime/EndTime the series' timing. Notices: 80 a class declined, 81 cancelled.
DELIMITER //

-- The event's users other than ExceptUserId who did not decline it, as ArrayOfEventMemberViewModel.
CREATE FUNCTION FN_EventMembersXml(EventId BIGINT, ExceptUserId BIGINT) RETURNS LONGTEXT READS SQL DATA
BEGIN
    RETURN (SELECT CONCAT('<ArrayOfEventMemberViewModel>', GROUP_CONCAT(CONCAT('<EventMemberViewModel>', FN_XmlElement('UserId', eu.UserId),
        FN_XmlElement('UserName', FN_LearnUserName(eu.UserId)), '</EventMemberViewModel>') ORDER BY eu.EventUserId SEPARATOR ''),
        '</ArrayOfEventMemberViewModel>')
        FROM EventUsers eu WHERE eu.EventId = EventId AND eu.UserId <> ExceptUserId AND eu.Declined = 0);
END //

-- Makes the series' class events (with the teacher as their user) when it has none: one a flagged
-- week day from the start to the end date (the start day alone when no day is flagged), at most
-- TotalClasses when that is set, within two years.
CREATE PROCEDURE Learn_EnsureSeriesEvents(IN SeriesId BIGINT)
BEGIN
    DECLARE EventOwner BIGINT;
    DECLARE Title VARCHAR(1000);
    DECLARE FirstDay DATE;
    DECLARE LastDay DATE;
    DECLARE D DATE;
    DECLARE Days VARCHAR(7);
    DECLARE Total INT;
    DECLARE TimeFrom INT;
    DECLARE TimeTo INT;
    DECLARE Made INT DEFAULT 0;
    DECLARE Existing BIGINT;
    SET Existing = (SELECT MIN(e.EventId) FROM Events e WHERE e.ModuleType = 7 AND e.ModuleId = SeriesId);
    SELECT s.UserId, CONCAT_WS(' - ', l.LessonName, NULLIF(s.SeriesName, '')), DATE(FROM_UNIXTIME(s.StartDate)), DATE(FROM_UNIXTIME(s.EndDate)),
        CONCAT(s.Sun_Class, s.Mon_Class, s.Tue_Class, s.Wed_Class, s.Thu_Class, s.Fri_Class, s.Sat_Class), s.TotalClasses, s.TimingFrom, s.TimingEnd
        INTO EventOwner, Title, FirstDay, LastDay, Days, Total, TimeFrom, TimeTo
    FROM LessonSeries s JOIN Lessons l ON l.LessonId = s.LessonId WHERE s.SeriesId = SeriesId AND s.IsDeleted = 0;
    IF EventOwner IS NOT NULL AND Existing IS NULL THEN
        SET D = FirstDay, LastDay = LEAST(LastDay, FirstDay + INTERVAL 731 DAY);
        WHILE D <= LastDay AND (COALESCE(Total, 0) <= 0 OR Made < Total) DO
            IF IF(Days = '0000000', D = FirstDay, SUBSTRING(Days, DAYOFWEEK(D), 1) = '1') THEN
                INSERT INTO Events (OwnerId, ModuleType, ModuleId, Title, EventDate, StartTime, EndTime)
                VALUES (EventOwner, 7, SeriesId, Title, UNIX_TIMESTAMP(D), TimeFrom, TimeTo);
                INSERT INTO EventUsers (EventId, UserId) VALUES (LAST_INSERT_ID(), EventOwner);
                SET Made = Made + 1;
            END IF;
            SET D = D + INTERVAL 1 DAY;
        END WHILE;
    END IF;
END //

-- The approved student joins every class of the series.
CREATE PROCEDURE Learn_AddSeriesEventUser(IN SeriesId BIGINT, IN StudentId BIGINT)
BEGIN
    DECLARE Done BOOLEAN DEFAULT 0;
    DECLARE Id BIGINT;
    DECLARE Cur CURSOR FOR SELECT e.EventId FROM Events e WHERE e.ModuleType = 7 AND e.ModuleId = SeriesId;
    DECLARE CONTINUE HANDLER FOR NOT FOUND SET Done = 1;
    CALL Learn_EnsureSeriesEvents(SeriesId);
    SET Done = 0;
    OPEN Cur;
    Classes: LOOP
        FETCH Cur INTO Id;
        IF Done THEN LEAVE Classes; END IF;
        INSERT IGNORE INTO EventUsers (EventId, UserId) VALUES (Id, StudentId);
    END LOOP;
    CLOSE Cur;
END //

-- The student (or, for StudentId NULL, everyone) leaves every class of the series.
CREATE PROCEDURE Learn_RemoveSeriesEventUser(IN SeriesId BIGINT, IN StudentId BIGINT)
BEGIN
    DECLARE Done BOOLEAN DEFAULT 0;
    DECLARE Id BIGINT;
    DECLARE Cur CURSOR FOR SELECT eu.EventUserId FROM EventUsers eu JOIN Events e ON e.EventId = eu.EventId
        WHERE e.ModuleType = 7 AND e.ModuleId = SeriesId AND (StudentId IS NULL OR eu.UserId = StudentId);
    DECLARE CONTINUE HANDLER FOR NOT FOUND SET Done = 1;
    OPEN Cur;
    Places: LOOP
        FETCH Cur INTO Id;
        IF Done THEN LEAVE Places; END IF;
        DELETE FROM EventUsers WHERE EventUsers.EventUserId = Id;
    END LOOP;
    CLOSE Cur;
END //

CREATE PROCEDURE Learn_RemoveSeriesEvents(IN SeriesId BIGINT)
BEGIN
    DECLARE Done BOOLEAN DEFAULT 0;
    DECLARE Id BIGINT;
    DECLARE Cur CURSOR FOR SELECT e.EventId FROM Events e WHERE e.ModuleType = 7 AND e.ModuleId = SeriesId;
    DECLARE CONTINUE HANDLER FOR NOT FOUND SET Done = 1;
    CALL Learn_RemoveSeriesEventUser(SeriesId, NULL);
    SET Done = 0;
    OPEN Cur;
    Classes: LOOP
        FETCH Cur INTO Id;
        IF Done THEN LEAVE Classes; END IF;
        DELETE FROM Events WHERE Events.EventId = Id;
    END LOOP;
    CLOSE Cur;
END //

-- After the series' schedule changed: its classes made anew for the teacher and approved students.
CREATE PROCEDURE Learn_RebuildSeriesEvents(IN SeriesId BIGINT)
BEGIN
    DECLARE Done BOOLEAN DEFAULT 0;
    DECLARE Student BIGINT;
    DECLARE Cur CURSOR FOR SELECT j.UserId FROM UserJoinedSeries j WHERE j.SeriesId = SeriesId AND j.Status = 2;
    DECLARE CONTINUE HANDLER FOR NOT FOUND SET Done = 1;
    CALL Learn_RemoveSeriesEvents(SeriesId);
    SET Done = 0;
    OPEN Cur;
    Students: LOOP
        FETCH Cur INTO Student;
        IF Done THEN LEAVE Students; END IF;
        CALL Learn_AddSeriesEventUser(SeriesId, Student);
        SET Done = 0;
    END LOOP;
    CLOSE Cur;
END //

-- The user's events relative to the day of TodayDate (now for 0): Type 1 that day's, 2 the
-- earlier ones (latest first), 3 the later ones, 0 all; 10 a page, PageIndex from 1.
CREATE PROCEDURE USP_GetUserEventList(IN UserId BIGINT, IN Type INT, IN TodayDate INT, IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE Today DATE DEFAULT DATE(IF(COALESCE(TodayDate, 0) > 0, FROM_UNIXTIME(TodayDate), NOW()));
    DECLARE DayStart INT DEFAULT UNIX_TIMESTAMP(Today);
    DECLARE DayEnd INT DEFAULT UNIX_TIMESTAMP(Today + INTERVAL 1 DAY);
    DECLARE Skip INT;
    SET PageSize = 10, Skip = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * 10;
    SELECT COUNT(*) INTO TotalRecords FROM EventUsers eu JOIN Events e ON e.EventId = eu.EventId
    WHERE eu.UserId = UserId AND CASE COALESCE(Type, 0) WHEN 1 THEN e.EventDate >= DayStart AND e.EventDate < DayEnd
        WHEN 2 THEN e.EventDate < DayStart WHEN 3 THEN e.EventDate >= DayEnd ELSE 1 END;
    SELECT eu.EventUserId, e.EventId, e.EventDate, eu.UserId, eu.Accepted, eu.Declined, eu.DeclinedMessage, e.Title,
        e.EventDate AS StartDate, e.EventDate AS EndDate, e.StartTime, e.EndTime, e.ModuleType AS Module, e.ModuleId, e.OwnerId,
        e.IsCancelled, e.CancelledMessage, FN_EventMembersXml(e.EventId, UserId) AS OtherUsersInEvent, FN_LearnUserName(e.OwnerId) AS OwnerName
    FROM EventUsers eu JOIN Events e ON e.EventId = eu.EventId
    WHERE eu.UserId = UserId AND CASE COALESCE(Type, 0) WHEN 1 THEN e.EventDate >= DayStart AND e.EventDate < DayEnd
        WHEN 2 THEN e.EventDate < DayStart WHEN 3 THEN e.EventDate >= DayEnd ELSE 1 END
    ORDER BY IF(Type = 2, -e.EventDate, e.EventDate), IF(Type = 2, -e.StartTime, e.StartTime), e.EventId
    LIMIT 10 OFFSET Skip;
END //

-- Type 1: the user declines his place in the event (EventUserId, or his one of EventId); its
-- owner is told. Type 2: the owner cancels the event; its other users are told. Result 1 when
-- done, 0 otherwise; UsersInEvents the event's other users who did not decline.
CREATE PROCEDURE USP_DeclineCancelEvent(IN UserId BIGINT, IN EventId BIGINT, IN EventUserId BIGINT, IN Type INT, IN Message LONGTEXT,
    INOUT Result INT, INOUT UsersInEvents LONGTEXT, INOUT NotificationId BIGINT)
BEGIN
    DECLARE FoundEvent BIGINT;
    DECLARE FoundEventUser BIGINT;
    DECLARE EventOwner BIGINT;
    DECLARE Cancelled BOOLEAN;
    DECLARE WasDeclined BOOLEAN;
    DECLARE Title VARCHAR(1000);
    SET Result = 0, UsersInEvents = NULL, NotificationId = NULL;
    IF Type = 1 THEN
        SELECT e.EventId, eu.EventUserId, e.OwnerId, e.IsCancelled, eu.Declined, e.Title INTO FoundEvent, FoundEventUser, EventOwner, Cancelled, WasDeclined, Title
        FROM EventUsers eu JOIN Events e ON e.EventId = eu.EventId
        WHERE eu.UserId = UserId AND IF(COALESCE(EventUserId, 0) > 0, eu.EventUserId = EventUserId, eu.EventId = EventId);
        IF FoundEvent IS NOT NULL AND EventOwner <> UserId AND NOT Cancelled AND NOT WasDeclined THEN
            UPDATE EventUsers eu SET eu.Declined = 1, eu.Accepted = 0, eu.DeclinedMessage = Message WHERE eu.EventUserId = FoundEventUser;
            CALL Learn_Notify(EventOwner, UserId, FoundEvent, 80, CONCAT(FN_LearnUserName(UserId), ' will not come to ', Title, '.'), NotificationId);
            SET Result = 1;
        END IF;
    ELSEIF Type = 2 THEN
        SELECT e.EventId, e.OwnerId, e.IsCancelled, e.Title INTO FoundEvent, EventOwner, Cancelled, Title FROM Events e WHERE e.EventId = EventId;
        IF FoundEvent IS NOT NULL AND EventOwner = UserId AND NOT Cancelled THEN
            UPDATE Events e SET e.IsCancelled = 1, e.CancelledMessage = Message WHERE e.EventId = FoundEvent;
            INSERT INTO Notifications (UserId, FromUserId, ModuleType, ModuleId, NotificationType, Message)
            SELECT eu.UserId, UserId, 7, FoundEvent, 81, LEFT(CONCAT(FN_LearnUserName(UserId), ' cancelled ', Title, '.'), 2000)
            FROM EventUsers eu WHERE eu.EventId = FoundEvent AND eu.UserId <> UserId AND eu.Declined = 0;
            SET NotificationId = COALESCE((SELECT MAX(n.NotificationId) FROM Notifications n WHERE n.ModuleType = 7 AND n.ModuleId = FoundEvent AND n.NotificationType = 81), 0);
            SET Result = 1;
        END IF;
    END IF;
    IF Result = 1 THEN
        SET UsersInEvents = FN_EventMembersXml(FoundEvent, UserId);
    END IF;
END //

DELIMITER ;
