-- Learn procedures (ModuleType 7): teacher profiles, lessons and series, joining a series, private
-- lesson requests and tasks. Lists page by 10, PageIndex 1 being the first. Int dates are Unix
-- seconds. Others see a lesson when it is published and not deleted, and its series when they are
-- published too; a teacher sees all of his own.
-- Errors: 102 invalid input, 103 no such item, 105 another user's item, 106 not possible in the
-- item's present state, 112 no teacher profile.
-- EF runs each call in a transaction; conditions are read into variables or through cursors
-- (plain reads) rather than IF EXISTS or INSERT ... SELECT, which lock index gaps in InnoDB and
-- let two concurrent calls deadlock.
-- Notices (Notifications.NotificationType): 71 join request, 72 approved, 73 rejected, 74 dropped,
-- 75 removed, 76 private lesson request, 77 task listed, 78 task submitted, 79 task closed.

DELIMITER //

-- An IsYesNo or bool value of an XML input.
CREATE FUNCTION FN_LearnIsTrue(Value LONGTEXT) RETURNS BOOLEAN DETERMINISTIC
BEGIN
    RETURN COALESCE(LOWER(TRIM(Value)) IN ('true', 'yes', '1'), 0);
END //

CREATE FUNCTION FN_LearnUserName(UserId BIGINT) RETURNS VARCHAR(600) READS SQL DATA
BEGIN
    RETURN (SELECT TRIM(CONCAT_WS(' ', u.FirstName, u.LastName)) FROM Users u WHERE u.UserId = UserId);
END //

-- Approved-pending-rejected students of a series, e.g. '5-2-1'.
CREATE FUNCTION FN_LearnStudentCounts(SeriesId BIGINT) RETURNS VARCHAR(64) READS SQL DATA
BEGIN
    RETURN (SELECT CONCAT(COUNT(CASE WHEN j.Status = 2 THEN 1 END), '-', COUNT(CASE WHEN j.Status = 1 THEN 1 END), '-',
        COUNT(CASE WHEN j.Status = 3 THEN 1 END)) FROM UserJoinedSeries j WHERE j.SeriesId = SeriesId);
END //

-- The teacher's published lessons.
CREATE FUNCTION FN_LearnActiveLessons(TeacherUserId BIGINT) RETURNS INT READS SQL DATA
BEGIN
    RETURN (SELECT COUNT(*) FROM Lessons l WHERE l.UserId = TeacherUserId AND l.IsPublished = 1 AND l.IsDeleted = 0);
END //

CREATE FUNCTION FN_LearnLessonRating(LessonId BIGINT) RETURNS FLOAT READS SQL DATA
BEGIN
    RETURN (SELECT COALESCE(AVG(r.Rating), 0) FROM Ratings r WHERE r.ModuleType = 7 AND r.ModuleId = LessonId);
END //

-- The average rating of the teacher's lessons.
CREATE FUNCTION FN_LearnTeacherRating(TeacherUserId BIGINT) RETURNS FLOAT READS SQL DATA
BEGIN
    RETURN (SELECT COALESCE(AVG(r.Rating), 0) FROM Ratings r JOIN Lessons l ON l.LessonId = r.ModuleId
        WHERE r.ModuleType = 7 AND l.UserId = TeacherUserId);
END //

-- The user's own rating of a lesson as ArrayOfRatingViewModel, NULL when he has none.
CREATE FUNCTION FN_LearnRatingXml(UserId BIGINT, LessonId BIGINT) RETURNS LONGTEXT READS SQL DATA
BEGIN
    RETURN FN_RatingXml(7, 'LearnLesson', LessonId, UserId);
END //

-- One AdvancedSeriesViewModel element: the series with its place, its student counts and the
-- join request JoinId, or (JoinId 0) the viewer's own request for it.
CREATE FUNCTION FN_LearnSeriesXml(SeriesId BIGINT, ViewerId BIGINT, JoinId BIGINT) RETURNS LONGTEXT READS SQL DATA
BEGIN
    DECLARE X LONGTEXT;
    SELECT CONCAT('<AdvancedSeriesViewModel>', FN_XmlElement('SeriesId', s.SeriesId), FN_XmlElement('SeriesName', s.SeriesName),
        FN_XmlElement('StartDate', s.StartDate), FN_XmlElement('EndDate', s.EndDate), FN_XmlElement('LocationId', COALESCE(s.LocationId, 0)),
        IF(loc.LocationId IS NULL, '', CONCAT('<SeriesLocation>', FN_XmlElement('AddressID', loc.LocationId),
            FN_XmlElement('CountryID', loc.CountryId), FN_XmlElement('CountryName', co.CountryName),
            FN_XmlElement('StateID', loc.StateId), FN_XmlElement('StateName', st.StateName),
            FN_XmlElement('CityID', loc.CityId), FN_XmlElement('City', ci.CityName), FN_XmlElement('Street', loc.Street),
            FN_XmlElement('Zip', loc.Zip), FN_XmlElement('PrimaryAddress', IF(loc.IsPrimary, 'true', 'false')),
            FN_XmlElement('Latitude', COALESCE(loc.Latitude, 0)), FN_XmlElement('Logitude', COALESCE(loc.Longitude, 0)), '</SeriesLocation>')),
        FN_XmlElement('TimingFrom', s.TimingFrom), FN_XmlElement('TimingEnd', s.TimingEnd), FN_XmlElement('RepeatTypeId', s.RepeatTypeId),
        FN_XmlElement('SunClass', IF(s.Sun_Class, 'True', 'False')), FN_XmlElement('MonClass', IF(s.Mon_Class, 'True', 'False')),
        FN_XmlElement('TueClass', IF(s.Tue_Class, 'True', 'False')), FN_XmlElement('WedClass', IF(s.Wed_Class, 'True', 'False')),
        FN_XmlElement('ThuClass', IF(s.Thu_Class, 'True', 'False')), FN_XmlElement('FriClass', IF(s.Fri_Class, 'True', 'False')),
        FN_XmlElement('SatClass', IF(s.Sat_Class, 'True', 'False')), FN_XmlElement('CostPerClass', s.CostPerClass),
        FN_XmlElement('SeriesCost', s.SeriesCost), FN_XmlElement('CurrencyId', s.CurrencyId), FN_XmlElement('Discount', s.Discount),
        FN_XmlElement('TotalClass', s.TotalClasses), FN_XmlElement('BeatsAccepted', IF(s.BeatsAccepted, 'True', 'False')),
        FN_XmlElement('BeatsForClasses', s.BeatsForClasses), FN_XmlElement('BeatsPerClass', s.BeatsPerClass),
        FN_XmlElement('Published', IF(s.IsPublished, 'true', 'false')), FN_XmlElement('IsDeleted', IF(s.IsDeleted, 'true', 'false')),
        FN_XmlElement('CreatedDate', FN_UnixTime(s.CreatedDate)), FN_XmlElement('ModifiedDate', FN_UnixTime(s.ModifiedDate)),
        FN_XmlElement('TopicId', s.TopicId), FN_XmlElement('SeriesStudentsCount', FN_LearnStudentCounts(s.SeriesId)),
        FN_XmlElement('JoinedRequestId', j.UserJoinedSeriesId), FN_XmlElement('RequestStatus', j.Status),
        FN_XmlElement('RequestDate', FN_UnixTime(j.RequestDate)), FN_XmlElement('RejectedDate', FN_UnixTime(j.RejectedDate)),
        FN_XmlElement('ApprovedDate', FN_UnixTime(j.ApprovedDate)), FN_XmlElement('DroppedDate', FN_UnixTime(j.DroppedDate)),
        FN_XmlElement('DroppedBy', j.DroppedBy), FN_XmlElement('DroppedType', j.DroppedType),
        FN_XmlElement('DroppedByName', IF(j.DroppedBy IS NULL, NULL, FN_LearnUserName(j.DroppedBy))),
        FN_XmlElement('DroppedReason', j.DroppedReason), '</AdvancedSeriesViewModel>') INTO X
    FROM LessonSeries s
    LEFT JOIN UserLocations loc ON loc.LocationId = s.LocationId
    LEFT JOIN Countries co ON co.CountryId = loc.CountryId
    LEFT JOIN States st ON st.StateId = loc.StateId
    LEFT JOIN Cities ci ON ci.CityId = loc.CityId
    LEFT JOIN UserJoinedSeries j ON IF(COALESCE(JoinId, 0) > 0, j.UserJoinedSeriesId = JoinId, j.SeriesId = s.SeriesId AND j.UserId = ViewerId)
    WHERE s.SeriesId = SeriesId;
    RETURN X;
END //

-- The lesson's series as ArrayOfAdvancedSeriesViewModel: all that are not deleted, or only the
-- published ones; NULL when there is none.
CREATE FUNCTION FN_LearnSeriesListXml(LessonId BIGINT, ViewerId BIGINT, AllSeries BOOLEAN) RETURNS LONGTEXT READS SQL DATA
BEGIN
    RETURN (SELECT CONCAT('<ArrayOfAdvancedSeriesViewModel>', GROUP_CONCAT(FN_LearnSeriesXml(s.SeriesId, ViewerId, 0) ORDER BY s.SeriesId SEPARATOR ''),
        '</ArrayOfAdvancedSeriesViewModel>')
        FROM LessonSeries s WHERE s.LessonId = LessonId AND s.IsDeleted = 0 AND (AllSeries OR s.IsPublished = 1));
END //

CREATE FUNCTION FN_LearnSoundCloudXml(LessonId BIGINT) RETURNS LONGTEXT READS SQL DATA
BEGIN
    RETURN (SELECT CONCAT('<ArrayOfSoundCloudTrackViewModel>', GROUP_CONCAT(CONCAT('<SoundCloudTrackViewModel>',
        FN_XmlElement('TrackId', t.ModuleSoundCloudTrackId), FN_XmlElement('SoundCloudTrackId', t.SoundCloudTrackId),
        FN_XmlElement('Title', t.Title), FN_XmlElement('Artist', t.Artist), FN_XmlElement('URL', t.URL),
        FN_XmlElement('ModuleId', t.ModuleId), '<Module>LearnLesson</Module>', FN_XmlElement('AddedDate', FN_UnixTime(t.CreatedDate)),
        '</SoundCloudTrackViewModel>') ORDER BY t.ModuleSoundCloudTrackId SEPARATOR ''), '</ArrayOfSoundCloudTrackViewModel>')
        FROM ModuleSoundCloudTracks t WHERE t.ModuleType = 7 AND t.ModuleId = LessonId);
END //

CREATE FUNCTION FN_LearnYouTubeXml(LessonId BIGINT) RETURNS LONGTEXT READS SQL DATA
BEGIN
    RETURN (SELECT CONCAT('<ArrayOfYouTubeVideoViewModel>', GROUP_CONCAT(CONCAT('<YouTubeVideoViewModel>',
        FN_XmlElement('VideoId', v.ModuleYouTubeVideoId), FN_XmlElement('YouTubeVideoId', v.YouTubeVideoId),
        FN_XmlElement('Title', v.Title), FN_XmlElement('Artist', v.Artist), FN_XmlElement('URL', v.URL),
        FN_XmlElement('ModuleId', v.ModuleId), '<Module>LearnLesson</Module>', FN_XmlElement('AddedDate', FN_UnixTime(v.CreatedDate)),
        '</YouTubeVideoViewModel>') ORDER BY v.ModuleYouTubeVideoId SEPARATOR ''), '</ArrayOfYouTubeVideoViewModel>')
        FROM ModuleYouTubeVideos v WHERE v.ModuleType = 7 AND v.ModuleId = LessonId);
END //

CREATE FUNCTION FN_LearnSkillsXml(TeacherProfileId BIGINT) RETURNS LONGTEXT READS SQL DATA
BEGIN
    RETURN (SELECT CONCAT('<ArrayOfTeacherSkillViewModel>', GROUP_CONCAT(CONCAT('<TeacherSkillViewModel>', FN_XmlElement('CategoryId', k.CategoryId),
        FN_XmlElement('SubCategoryId', k.SubCategoryId), '</TeacherSkillViewModel>') ORDER BY k.CategoryId, k.SubCategoryId SEPARATOR ''),
        '</ArrayOfTeacherSkillViewModel>')
        FROM TeacherSkills k WHERE k.TeacherProfileId = TeacherProfileId);
END //

-- The teacher's places: his addresses in UserLocations.
CREATE FUNCTION FN_LearnTeacherLocationsXml(TeacherUserId BIGINT) RETURNS LONGTEXT READS SQL DATA
BEGIN
    RETURN (SELECT CONCAT('<ArrayOfTeacherLocationViewModel>', GROUP_CONCAT(CONCAT('<TeacherLocationViewModel>', FN_XmlElement('LocationId', loc.LocationId),
        FN_XmlElement('City', ci.CityName), FN_XmlElement('Latitude', COALESCE(loc.Latitude, 0)),
        FN_XmlElement('Longitude', COALESCE(loc.Longitude, 0)), '</TeacherLocationViewModel>') ORDER BY loc.LocationId SEPARATOR ''),
        '</ArrayOfTeacherLocationViewModel>')
        FROM UserLocations loc LEFT JOIN Cities ci ON ci.CityId = loc.CityId WHERE loc.UserId = TeacherUserId AND loc.IsDeleted = 0);
END //

-- Kilometres from (Latitude, Longitude) to the teacher's nearest place; NULL when either is unknown.
CREATE FUNCTION FN_LearnTeacherDistance(TeacherUserId BIGINT, Latitude DOUBLE, Longitude DOUBLE) RETURNS DOUBLE READS SQL DATA
BEGIN
    IF Latitude IS NULL OR Longitude IS NULL OR (Latitude = 0 AND Longitude = 0) THEN
        RETURN NULL;
    END IF;
    RETURN (SELECT MIN(6371 * 2 * ASIN(SQRT(POW(SIN(RADIANS(loc.Latitude - Latitude) / 2), 2)
        + COS(RADIANS(Latitude)) * COS(RADIANS(loc.Latitude)) * POW(SIN(RADIANS(loc.Longitude - Longitude) / 2), 2))))
        FROM UserLocations loc WHERE loc.UserId = TeacherUserId AND loc.IsDeleted = 0 AND loc.Latitude IS NOT NULL AND loc.Longitude IS NOT NULL);
END //

-- One row a lesson with its teacher's profile and contacts.
CREATE VIEW LearnLessonCards AS
SELECT l.LessonId, l.CategoryId, l.SubCategoryId, l.LessonName, l.LessonLevelId, l.AgeGroupId, l.Description,
    l.LessonPicUrl, l.LessonPicUrl_T, l.UserId, l.IsPrivateLesson, l.IsPublished AS LDPublish, l.IsDeleted AS LDIsDeleted,
    FN_UnixTime(l.CreatedDate) AS LDCreatedDate, l.UserId AS LDCreatedBy, FN_UnixTime(l.ModifiedDate) AS LDModifiedDate,
    COALESCE(l.ModifiedBy, l.UserId) AS LDModifiedBy, l.CreatedDate AS CreatedAt,
    COALESCE(t.TeacherProfileId, 0) AS TeacherProfileId, t.TeacherName, t.ProfilePicURL, t.ProfilePicURL_T AS ProfileImageURL_T,
    t.ContactEmailId, e.ContactDetail AS EmailAddress, t.ContactPhoneId, p.ContactDetail AS PhoneNo
FROM Lessons l
LEFT JOIN TeacherProfiles t ON t.UserId = l.UserId
LEFT JOIN UserContacts e ON e.ContactId = t.ContactEmailId
LEFT JOIN UserContacts p ON p.ContactId = t.ContactPhoneId //

-- A notice of the learn module to ToUserId; its id in NewId.
CREATE PROCEDURE Learn_Notify(IN ToUserId BIGINT, IN FromUserId BIGINT, IN ModuleId BIGINT, IN NoticeType INT, IN Message LONGTEXT, OUT NewId BIGINT)
BEGIN
    INSERT INTO Notifications (UserId, FromUserId, ModuleType, ModuleId, NotificationType, Message)
    VALUES (ToUserId, FromUserId, 7, ModuleId, NoticeType, LEFT(Message, 2000));
    SET NewId = LAST_INSERT_ID();
END //

-- Why a series' dates and times can not be stored, NULL when they can.
CREATE FUNCTION FN_LearnSeriesError(StartDate INT, EndDate INT, TimingFrom INT, TimingEnd INT) RETURNS VARCHAR(200) DETERMINISTIC
BEGIN
    RETURN CASE
        WHEN COALESCE(StartDate, 0) <= 0 THEN 'Series start date is required.'
        WHEN COALESCE(EndDate, 0) <= 0 THEN 'Series end date is required.'
        WHEN EndDate < StartDate THEN 'Series end date can not be before its start date.'
        WHEN COALESCE(TimingEnd, 0) <= COALESCE(TimingFrom, 0) THEN 'Series timing is required.'
        ELSE NULL END;
END //

-- Why a lesson's category, level and age group can not be stored, NULL when they can.
CREATE FUNCTION FN_LearnLessonError(LessonName LONGTEXT, CategoryId INT, SubCategoryId INT, LevelId INT, AgeGroupId INT) RETURNS VARCHAR(200) READS SQL DATA
BEGIN
    RETURN CASE
        WHEN COALESCE(TRIM(LessonName), '') = '' THEN 'Lesson name is required.'
        WHEN NOT EXISTS (SELECT 1 FROM LearnCategories c WHERE c.Id = CategoryId) THEN 'Unknown category.'
        WHEN COALESCE(SubCategoryId, 0) > 0 AND NOT EXISTS (SELECT 1 FROM LearnSubCategories sc WHERE sc.SubCategoryId = SubCategoryId AND sc.CategoryId = CategoryId)
            THEN 'Unknown sub-category of the category.'
        WHEN NOT EXISTS (SELECT 1 FROM LessonLevels v WHERE v.Id = LevelId) THEN 'Unknown level.'
        WHEN NOT EXISTS (SELECT 1 FROM LessonAgeGroups g WHERE g.Id = AgeGroupId) THEN 'Unknown age group.'
        ELSE NULL END;
END //

-- Why skills (ArrayOfTeacherSkillViewModel) or contacts can not be stored, NULL when they can.
CREATE FUNCTION FN_LearnProfileError(UserId BIGINT, TeacherName LONGTEXT, SkillsXML LONGTEXT, EmailId BIGINT, PhoneNumberId BIGINT) RETURNS VARCHAR(200) READS SQL DATA
BEGIN
    DECLARE N INT DEFAULT ExtractValue(COALESCE(SkillsXML, ''), 'count(/ArrayOfTeacherSkillViewModel/TeacherSkillViewModel)');
    DECLARE I INT DEFAULT 1;
    DECLARE Cat INT;
    DECLARE Sub INT;
    IF COALESCE(TRIM(TeacherName), '') = '' THEN
        RETURN 'Teacher name is required.';
    END IF;
    IF COALESCE(EmailId, 0) > 0 AND NOT EXISTS (SELECT 1 FROM UserContacts c WHERE c.ContactId = EmailId AND c.UserId = UserId AND c.ContactType = 1 AND c.IsDeleted = 0) THEN
        RETURN 'The contact e-mail is not one of yours.';
    END IF;
    IF COALESCE(PhoneNumberId, 0) > 0 AND NOT EXISTS (SELECT 1 FROM UserContacts c WHERE c.ContactId = PhoneNumberId AND c.UserId = UserId AND c.ContactType = 2 AND c.IsDeleted = 0) THEN
        RETURN 'The contact phone is not one of yours.';
    END IF;
    WHILE I <= N DO
        SET Cat = COALESCE(FN_XmlValue(SkillsXML, CONCAT('/ArrayOfTeacherSkillViewModel/TeacherSkillViewModel[', I, ']/CategoryId')), 0);
        SET Sub = COALESCE(FN_XmlValue(SkillsXML, CONCAT('/ArrayOfTeacherSkillViewModel/TeacherSkillViewModel[', I, ']/SubCategoryId')), 0);
        IF NOT EXISTS (SELECT 1 FROM LearnCategories c WHERE c.Id = Cat)
            OR (Sub > 0 AND NOT EXISTS (SELECT 1 FROM LearnSubCategories sc WHERE sc.SubCategoryId = Sub AND sc.CategoryId = Cat)) THEN
            RETURN 'Unknown skill category.';
        END IF;
        SET I = I + 1;
    END WHILE;
    RETURN NULL;
END //

CREATE PROCEDURE Learn_StoreSkills(IN TeacherProfileId BIGINT, IN SkillsXML LONGTEXT)
BEGIN
    DECLARE N INT DEFAULT ExtractValue(COALESCE(SkillsXML, ''), 'count(/ArrayOfTeacherSkillViewModel/TeacherSkillViewModel)');
    DECLARE I INT DEFAULT 1;
    DECLARE Done BOOLEAN DEFAULT 0;
    DECLARE Cat INT;
    DECLARE Sub INT;
    DECLARE Cur CURSOR FOR SELECT k.CategoryId, k.SubCategoryId FROM TeacherSkills k WHERE k.TeacherProfileId = TeacherProfileId;
    DECLARE CONTINUE HANDLER FOR NOT FOUND SET Done = 1;
    OPEN Cur;
    Skills: LOOP
        FETCH Cur INTO Cat, Sub;
        IF Done THEN LEAVE Skills; END IF;
        DELETE FROM TeacherSkills WHERE TeacherSkills.TeacherProfileId = TeacherProfileId AND TeacherSkills.CategoryId = Cat AND TeacherSkills.SubCategoryId = Sub;
    END LOOP;
    CLOSE Cur;
    WHILE I <= N DO
        INSERT IGNORE INTO TeacherSkills (TeacherProfileId, CategoryId, SubCategoryId)
        VALUES (TeacherProfileId, FN_XmlValue(SkillsXML, CONCAT('/ArrayOfTeacherSkillViewModel/TeacherSkillViewModel[', I, ']/CategoryId')),
            COALESCE(FN_XmlValue(SkillsXML, CONCAT('/ArrayOfTeacherSkillViewModel/TeacherSkillViewModel[', I, ']/SubCategoryId')), 0));
        SET I = I + 1;
    END WHILE;
END //

-- ---------------------------------------------------------------------------------------------
-- Categories and teachers

CREATE PROCEDURE USP_GetLearnCategorySubCategory()
BEGIN
    SELECT c.Id, c.CategoryName, c.IconURL,
        (SELECT CONCAT('<ArrayOfLearnSubCategoryViewModel>', GROUP_CONCAT(CONCAT('<LearnSubCategoryViewModel>', FN_XmlElement('CategoryId', sc.CategoryId),
            FN_XmlElement('SubCategoryId', sc.SubCategoryId), FN_XmlElement('SubCategoryName', sc.SubCategoryName), '</LearnSubCategoryViewModel>')
            ORDER BY sc.DisplaySequence, sc.SubCategoryId SEPARATOR ''), '</ArrayOfLearnSubCategoryViewModel>')
         FROM LearnSubCategories sc WHERE sc.CategoryId = c.Id) AS SubCategories
    FROM LearnCategories c ORDER BY c.DisplaySequence, c.Id;
END //

-- The caller's own profile.
CREATE PROCEDURE USP_GetTeacherProfile(IN UserId BIGINT)
BEGIN
    SELECT t.TeacherProfileId, t.TeacherName, t.Description, t.TeachingSince, t.ExpertiseTypeId, t.ProfilePicURL, t.ContactEmailId,
        t.ContactPhoneId, t.OpenForPrivateLesson, FN_LearnSkillsXml(t.TeacherProfileId) AS Skills, t.ProfilePicURL_T
    FROM TeacherProfiles t WHERE t.UserId = UserId;
END //

-- UseProfilePic takes the user's own picture; otherwise the uploaded one (if any).
CREATE PROCEDURE USP_CreateUserTeacherProfile(IN UserId BIGINT, IN TeacherName LONGTEXT, IN Description LONGTEXT, IN TeachingSince INT,
    IN SkillsXML LONGTEXT, IN ExpertiseTypeId INT, IN EmailId BIGINT, IN PhoneNumberId BIGINT, IN OpenForPrivateLesson BOOLEAN,
    IN IPAddress LONGTEXT, IN UseProfilePic BOOLEAN, IN ProfilePicURL LONGTEXT, IN ProfileImageURL_T LONGTEXT,
    INOUT TeacherProfileId BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE Problem VARCHAR(200) DEFAULT FN_LearnProfileError(UserId, TeacherName, SkillsXML, EmailId, PhoneNumberId);
    DECLARE Existing BIGINT;
    SELECT t.TeacherProfileId INTO Existing FROM TeacherProfiles t WHERE t.UserId = UserId;
    SET TeacherProfileId = 0, ErrorCode = 0, ErrorText = NULL;
    IF Existing IS NOT NULL THEN
        SET ErrorCode = 106, ErrorText = 'You already have a teacher profile.';
    ELSEIF Problem IS NOT NULL THEN
        SET ErrorCode = 102, ErrorText = Problem;
    ELSE
        INSERT INTO TeacherProfiles (UserId, TeacherName, Description, TeachingSince, ExpertiseTypeId, ContactEmailId, ContactPhoneId,
            OpenForPrivateLesson, UseProfilePic, ProfilePicURL, ProfilePicURL_T, IPAddress)
        SELECT UserId, TRIM(TeacherName), Description, TeachingSince, ExpertiseTypeId, NULLIF(EmailId, 0), NULLIF(PhoneNumberId, 0),
            COALESCE(OpenForPrivateLesson, 0), COALESCE(UseProfilePic, 0), IF(UseProfilePic, u.ProfilePicURL, FN_MediaUrl(ProfilePicURL)),
            IF(UseProfilePic, u.ProfilePicURL_T, FN_MediaUrl(ProfileImageURL_T)), IPAddress
        FROM Users u WHERE u.UserId = UserId;
        SET TeacherProfileId = LAST_INSERT_ID();
        CALL Learn_StoreSkills(TeacherProfileId, SkillsXML);
    END IF;
END //

-- IsPicChanged sets the picture to the given URLs (none removes it); otherwise it stays.
CREATE PROCEDURE USP_UpdateUserTeacherProfile(IN TeacherProfileId BIGINT, IN UserId BIGINT, IN TeacherName LONGTEXT, IN Description LONGTEXT,
    IN TeachingSince INT, IN SkillsXML LONGTEXT, IN ExpertiseTypeId INT, IN EmailId BIGINT, IN PhoneNumberId BIGINT,
    IN OpenForPrivateLesson BOOLEAN, IN IPAddress LONGTEXT, IN IsPicChanged BOOLEAN, IN ProfilePicURL LONGTEXT, IN ProfileImageURL_T LONGTEXT,
    INOUT Result BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE OwnerId BIGINT;
    DECLARE Problem VARCHAR(200) DEFAULT FN_LearnProfileError(UserId, TeacherName, SkillsXML, EmailId, PhoneNumberId);
    SELECT t.UserId INTO OwnerId FROM TeacherProfiles t WHERE t.TeacherProfileId = TeacherProfileId;
    SET Result = 0, ErrorCode = 0, ErrorText = NULL;
    IF OwnerId IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'Teacher profile not found.';
    ELSEIF OwnerId <> UserId THEN
        SET ErrorCode = 105, ErrorText = 'This teacher profile belongs to another user.';
    ELSEIF Problem IS NOT NULL THEN
        SET ErrorCode = 102, ErrorText = Problem;
    ELSE
        UPDATE TeacherProfiles t SET t.TeacherName = TRIM(TeacherName), t.Description = Description, t.TeachingSince = TeachingSince,
            t.ExpertiseTypeId = ExpertiseTypeId, t.ContactEmailId = NULLIF(EmailId, 0), t.ContactPhoneId = NULLIF(PhoneNumberId, 0),
            t.OpenForPrivateLesson = COALESCE(OpenForPrivateLesson, 0), t.IPAddress = IPAddress, t.ModifiedDate = NOW(),
            t.ProfilePicURL = IF(IsPicChanged, FN_MediaUrl(ProfilePicURL), t.ProfilePicURL), t.ProfilePicURL_T = IF(IsPicChanged, FN_MediaUrl(ProfileImageURL_T), t.ProfilePicURL_T),
            t.UseProfilePic = IF(IsPicChanged, 0, t.UseProfilePic)
        WHERE t.TeacherProfileId = TeacherProfileId;
        CALL Learn_StoreSkills(TeacherProfileId, SkillsXML);
        SET Result = 1;
    END IF;
END //

-- Whether the teacher has a skill or a published lesson in the category (and sub-category; 0 for any).
CREATE FUNCTION FN_LearnTeacherMatches(TeacherProfileId BIGINT, TeacherUserId BIGINT, CategoryId INT, SubCategoryId INT) RETURNS BOOLEAN READS SQL DATA
BEGIN
    RETURN COALESCE(CategoryId, 0) = 0
       OR EXISTS (SELECT 1 FROM TeacherSkills k WHERE k.TeacherProfileId = TeacherProfileId AND k.CategoryId = CategoryId
            AND (COALESCE(SubCategoryId, 0) = 0 OR k.SubCategoryId = SubCategoryId))
       OR EXISTS (SELECT 1 FROM Lessons l WHERE l.UserId = TeacherUserId AND l.IsPublished = 1 AND l.IsDeleted = 0 AND l.CategoryId = CategoryId
            AND (COALESCE(SubCategoryId, 0) = 0 OR l.SubCategoryId = SubCategoryId));
END //

-- Teachers with a skill or a published lesson in the category (and sub-category; 0 for any),
-- nearest first when the caller gives his place, those without a known place last.
CREATE PROCEDURE USP_GetFindTeacherList(IN UserId BIGINT, IN CategoryId INT, IN SubCategoryId INT, IN Latitude DECIMAL(18,2),
    IN Longitude DECIMAL(18,2), IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE Skip INT;
    SET PageSize = 10, Skip = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * 10;
    SELECT COUNT(*) INTO TotalRecords FROM TeacherProfiles t JOIN Users u ON u.UserId = t.UserId AND u.IsDeleted = 0
    WHERE FN_LearnTeacherMatches(t.TeacherProfileId, t.UserId, CategoryId, SubCategoryId);
    SELECT t.TeacherProfileId, t.UserId, t.TeacherName, t.Description, t.TeachingSince, t.ExpertiseTypeId, t.ProfilePicURL,
        t.OpenForPrivateLesson, FN_LearnActiveLessons(t.UserId) AS ActiveLessonCount, CAST(COALESCE(f.Distance, 0) AS DOUBLE) AS Distance,
        FN_LearnSkillsXml(t.TeacherProfileId) AS Skills, FN_LearnTeacherLocationsXml(t.UserId) AS Locations, t.ContactEmailId,
        e.ContactDetail AS EmailAddress, t.ContactPhoneId, p.ContactDetail AS PhoneNo, FN_LearnTeacherRating(t.UserId) AS AvgRating,
        t.ProfilePicURL_T AS ProfileImageURL_T
    FROM (SELECT t0.TeacherProfileId, FN_LearnTeacherDistance(t0.UserId, Latitude, Longitude) AS Distance
          FROM TeacherProfiles t0 JOIN Users u ON u.UserId = t0.UserId AND u.IsDeleted = 0
          WHERE FN_LearnTeacherMatches(t0.TeacherProfileId, t0.UserId, CategoryId, SubCategoryId)) f
    JOIN TeacherProfiles t ON t.TeacherProfileId = f.TeacherProfileId
    LEFT JOIN UserContacts e ON e.ContactId = t.ContactEmailId
    LEFT JOIN UserContacts p ON p.ContactId = t.ContactPhoneId
    ORDER BY f.Distance IS NULL, f.Distance, t.TeacherProfileId DESC
    LIMIT 10 OFFSET Skip;
END //

-- The teacher profile TeacherProfileId, which becomes the caller's last visited teacher, or for
-- 0 the teacher he visited last; no row when there is none.
CREATE PROCEDURE USP_GetLastVisitTeacherDetail(IN UserId BIGINT, IN TeacherProfileId BIGINT)
BEGIN
    DECLARE FoundId BIGINT;
    IF COALESCE(TeacherProfileId, 0) > 0 THEN
        SET FoundId = TeacherProfileId;
    ELSE
        SET FoundId = (SELECT v.ModuleId FROM UserLastVisits v WHERE v.UserId = UserId AND v.ModuleType = 7);
    END IF;
    SET FoundId = (SELECT t.TeacherProfileId FROM TeacherProfiles t JOIN Users u ON u.UserId = t.UserId AND u.IsDeleted = 0
        WHERE t.TeacherProfileId = FoundId);
    IF FoundId IS NOT NULL THEN
        INSERT INTO UserLastVisits (UserId, ModuleType, ModuleId, VisitedDate) VALUES (UserId, 7, FoundId, NOW())
        ON DUPLICATE KEY UPDATE ModuleId = FoundId, VisitedDate = NOW();
    END IF;
    SELECT t.TeacherProfileId, t.UserId, t.TeacherName, t.Description, t.TeachingSince, t.ExpertiseTypeId, t.ProfilePicURL,
        t.ProfilePicURL_T AS ProfileImageURL_T, t.OpenForPrivateLesson,
        FN_LearnActiveLessons(t.UserId) AS ActiveLessonCount,
        0 AS Distance, FN_LearnSkillsXml(t.TeacherProfileId) AS Skills, FN_LearnTeacherLocationsXml(t.UserId) AS Locations,
        FN_LearnTeacherRating(t.UserId) AS AvgRating, t.ContactEmailId, e.ContactDetail AS EmailAddress, t.ContactPhoneId, p.ContactDetail AS PhoneNo
    FROM TeacherProfiles t
    LEFT JOIN UserContacts e ON e.ContactId = t.ContactEmailId
    LEFT JOIN UserContacts p ON p.ContactId = t.ContactPhoneId
    WHERE t.TeacherProfileId = FoundId;
END //

-- One row a class series of the teacher's published lessons (group lessons for Type 0, private
-- ones for 1; all his own when the caller is the teacher), with the caller's request for it.
-- The page counts lessons.
CREATE PROCEDURE USP_GetTeacherLessonsDetail(IN UserId BIGINT, IN TeacherUserId BIGINT, IN Type INT, IN PageIndex INT,
    INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE Skip INT;
    DECLARE Own BOOLEAN DEFAULT (UserId = TeacherUserId);
    SET PageSize = 10, Skip = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * 10;
    SELECT COUNT(*) INTO TotalRecords FROM Lessons l
    WHERE l.UserId = TeacherUserId AND l.IsDeleted = 0 AND (Own OR l.IsPublished = 1) AND l.IsPrivateLesson = (COALESCE(Type, 0) = 1)
      AND EXISTS (SELECT 1 FROM LessonSeries s WHERE s.LessonId = l.LessonId AND s.IsDeleted = 0 AND (Own OR s.IsPublished = 1));
    SELECT c.LessonId, c.CategoryId, c.SubCategoryId, c.LessonName, c.LessonLevelId, c.AgeGroupId, c.Description, c.LessonPicUrl,
        c.LessonPicUrl_T, c.UserId, c.IsPrivateLesson, c.LDPublish, c.LDCreatedDate, c.LDCreatedBy, c.LDModifiedDate, c.LDModifiedBy,
        c.TeacherName, s.SeriesId, s.SeriesName, s.LocationId, s.StartDate AS SeriesStartDate, s.EndDate AS SeriesEndDate, s.TimingFrom,
        s.TimingEnd, s.RepeatTypeId, s.Sun_Class, s.Mon_Class, s.Tue_Class, s.Wed_Class, s.Thu_Class, s.Fri_Class, s.Sat_Class,
        s.CostPerClass, s.SeriesCost, s.CurrencyId, s.Discount, s.TotalClasses, s.BeatsAccepted, s.BeatsForClasses, s.BeatsPerClass,
        s.IsPublished AS SDPublish, FN_UnixTime(s.CreatedDate) AS SDCreatedDate, COALESCE(s.CreatedBy, s.UserId) AS SDCreatedBy,
        FN_UnixTime(s.ModifiedDate) AS SDModifiedDate, COALESCE(s.ModifiedBy, s.UserId) AS SDModifiedBy,
        FN_LearnStudentCounts(s.SeriesId) AS SeriesStudentsCount, j.Status, FN_UnixTime(j.RequestDate) AS RequestDate,
        FN_UnixTime(j.RejectedDate) AS RejectedDate, FN_UnixTime(j.ApprovedDate) AS ApprovedDate, FN_UnixTime(j.DroppedDate) AS DroppedDate,
        j.DroppedBy, j.DroppedReason, FN_UnixTime(j.CreatedDate) AS CreatedDate, FN_LearnLessonRating(c.LessonId) AS AvgRating,
        loc.CountryId, co.CountryName, loc.CityId, ci.CityName AS City, loc.StateId, st.StateName, loc.Street, loc.Zip, loc.IsPrimary,
        COALESCE(loc.Latitude, 0) AS Latitude, COALESCE(loc.Longitude, 0) AS Logitude, j.UserJoinedSeriesId
    FROM (SELECT l.LessonId, l.CreatedDate FROM Lessons l
        WHERE l.UserId = TeacherUserId AND l.IsDeleted = 0 AND (Own OR l.IsPublished = 1) AND l.IsPrivateLesson = (COALESCE(Type, 0) = 1)
          AND EXISTS (SELECT 1 FROM LessonSeries s WHERE s.LessonId = l.LessonId AND s.IsDeleted = 0 AND (Own OR s.IsPublished = 1))
        ORDER BY l.CreatedDate DESC, l.LessonId DESC LIMIT 10 OFFSET Skip) pl
    JOIN LearnLessonCards c ON c.LessonId = pl.LessonId
    JOIN LessonSeries s ON s.LessonId = c.LessonId AND s.IsDeleted = 0 AND (Own OR s.IsPublished = 1)
    LEFT JOIN UserJoinedSeries j ON j.SeriesId = s.SeriesId AND j.UserId = UserId
    LEFT JOIN UserLocations loc ON loc.LocationId = s.LocationId
    LEFT JOIN Countries co ON co.CountryId = loc.CountryId
    LEFT JOIN States st ON st.StateId = loc.StateId
    LEFT JOIN Cities ci ON ci.CityId = loc.CityId
    ORDER BY pl.CreatedDate DESC, pl.LessonId DESC, s.SeriesId;
END //

-- ---------------------------------------------------------------------------------------------
-- Private lessons

CREATE PROCEDURE USP_InsertPrivateLessonRequestDetail(IN UserId BIGINT, IN TeacherUserId BIGINT, IN CategoryIds LONGTEXT, IN ExpertiseId INT,
    IN DayPreference LONGTEXT, IN DaysPreferences LONGTEXT, IN TimeStart INT, IN TimeEnd INT, IN Message LONGTEXT, IN UserTimeStamp INT,
    IN IPAddress LONGTEXT, INOUT Result INT, INOUT NotificationId BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE IsOpen BOOLEAN;
    DECLARE RequestId BIGINT;
    SELECT t.OpenForPrivateLesson INTO IsOpen FROM TeacherProfiles t JOIN Users u ON u.UserId = t.UserId AND u.IsDeleted = 0
    WHERE t.UserId = TeacherUserId;
    SET Result = 0, NotificationId = NULL, ErrorCode = 0, ErrorText = NULL;
    IF IsOpen IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'Teacher not found.';
    ELSEIF TeacherUserId = UserId THEN
        SET ErrorCode = 102, ErrorText = 'You can not ask yourself for a private lesson.';
    ELSEIF NOT IsOpen THEN
        SET ErrorCode = 106, ErrorText = 'This teacher does not give private lessons.';
    ELSEIF COALESCE(TimeEnd, 0) > 0 AND TimeEnd <= COALESCE(TimeStart, 0) THEN
        SET ErrorCode = 102, ErrorText = 'The end time must be after the start time.';
    ELSE
        INSERT INTO PrivateLessonRequests (UserId, TeacherUserId, CategoryIds, ExpertiseId, DayPreference, TimeStart, TimeEnd, Message, UserTimeStamp, IPAddress)
        VALUES (UserId, TeacherUserId, CategoryIds, ExpertiseId, COALESCE(NULLIF(DaysPreferences, ''), DayPreference), TimeStart, TimeEnd, Message, UserTimeStamp, IPAddress);
        SET RequestId = LAST_INSERT_ID();
        CALL Learn_Notify(TeacherUserId, UserId, RequestId, 76, CONCAT(FN_LearnUserName(UserId), ' asks you for a private lesson.'), NotificationId);
        SET Result = RequestId;
    END IF;
END //

-- The request, for the user who asked and the teacher asked.
CREATE PROCEDURE USP_GetPrivateLessonRequestDetail(IN UserId BIGINT, IN RequestId BIGINT)
BEGIN
    SELECT r.TeacherUserId, r.CategoryIds AS CategoryId, r.ExpertiseId, r.DayPreference, r.TimeStart, r.TimeEnd, r.Message
    FROM PrivateLessonRequests r WHERE r.RequestId = RequestId AND (r.UserId = UserId OR r.TeacherUserId = UserId);
END //

-- ---------------------------------------------------------------------------------------------
-- Lessons and series

-- Stores one series of the lesson; its id in NewId.
CREATE PROCEDURE Learn_InsertSeries(IN UserId BIGINT, IN LessonId BIGINT, IN SeriesName LONGTEXT, IN LocationId BIGINT, IN StartDate INT,
    IN EndDate INT, IN TimingFrom INT, IN TimingEnd INT, IN RepeatTypeId INT, IN Sun BOOLEAN, IN Mon BOOLEAN, IN Tue BOOLEAN, IN Wed BOOLEAN,
    IN Thu BOOLEAN, IN Fri BOOLEAN, IN Sat BOOLEAN, IN DaysPreference LONGTEXT, IN CostPerClass DOUBLE, IN SeriesCost DOUBLE, IN CurrencyId INT,
    IN Discount DOUBLE, IN TotalClasses INT, IN BeatsAccepted BOOLEAN, IN BeatsForClasses INT, IN BeatsPerClass DOUBLE, IN IPAddress LONGTEXT,
    OUT NewId BIGINT)
BEGIN
    INSERT INTO LessonSeries (LessonId, UserId, SeriesName, LocationId, StartDate, EndDate, TimingFrom, TimingEnd, RepeatTypeId,
        Sun_Class, Mon_Class, Tue_Class, Wed_Class, Thu_Class, Fri_Class, Sat_Class, DaysPreference, CostPerClass, SeriesCost, CurrencyId,
        Discount, TotalClasses, BeatsAccepted, BeatsForClasses, BeatsPerClass, IPAddress, CreatedBy, ModifiedBy)
    VALUES (LessonId, UserId, SeriesName, NULLIF(LocationId, 0), StartDate, EndDate, COALESCE(TimingFrom, 0), COALESCE(TimingEnd, 0),
        COALESCE(RepeatTypeId, 0), COALESCE(Sun, 0), COALESCE(Mon, 0), COALESCE(Tue, 0), COALESCE(Wed, 0), COALESCE(Thu, 0), COALESCE(Fri, 0),
        COALESCE(Sat, 0), LEFT(DaysPreference, 64), COALESCE(CostPerClass, 0), COALESCE(SeriesCost, 0), COALESCE(CurrencyId, 0),
        COALESCE(Discount, 0), COALESCE(TotalClasses, 0), COALESCE(BeatsAccepted, 0), IF(BeatsAccepted, COALESCE(BeatsForClasses, 0), 0),
        IF(BeatsAccepted, COALESCE(BeatsPerClass, 0), 0), IPAddress, UserId, UserId);
    SET NewId = LAST_INSERT_ID();
END //

-- Why LocationId can not be a series' place, NULL when it can (none, or one of the teacher's).
CREATE FUNCTION FN_LearnLocationError(UserId BIGINT, LocationId BIGINT) RETURNS VARCHAR(200) READS SQL DATA
BEGIN
    IF COALESCE(LocationId, 0) > 0 AND NOT EXISTS (SELECT 1 FROM UserLocations loc WHERE loc.LocationId = LocationId AND loc.UserId = UserId AND loc.IsDeleted = 0) THEN
        RETURN 'The series location is not one of yours.';
    END IF;
    RETURN NULL;
END //

-- A new lesson (a draft until published) with its series from SeriesDetailXML
-- (ArrayOfSeriesViewModel); only a user with a teacher profile lists lessons.
CREATE PROCEDURE USP_CreateLessonDetail(IN UserId BIGINT, IN LessonName LONGTEXT, IN CategoryId INT, IN SubCategoryId INT, IN LevelId INT,
    IN AgeGroupId INT, IN Description LONGTEXT, IN IsLessonPrivate BOOLEAN, IN LessonPicURL LONGTEXT, IN LessonPicURL_T LONGTEXT,
    IN IPAddress LONGTEXT, IN SeriesDetailXML LONGTEXT, INOUT LessonId BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE Root VARCHAR(100) DEFAULT '/ArrayOfSeriesViewModel/SeriesViewModel';
    DECLARE N INT DEFAULT ExtractValue(COALESCE(SeriesDetailXML, ''), CONCAT('count(', Root, ')'));
    DECLARE I INT DEFAULT 1;
    DECLARE P VARCHAR(200);
    DECLARE SeriesId BIGINT;
    DECLARE Problem VARCHAR(200) DEFAULT FN_LearnLessonError(LessonName, CategoryId, SubCategoryId, LevelId, AgeGroupId);
    DECLARE ProfileId BIGINT;
    SELECT t.TeacherProfileId INTO ProfileId FROM TeacherProfiles t WHERE t.UserId = UserId;
    SET LessonId = 0, ErrorCode = 0, ErrorText = NULL;
    IF Problem IS NULL AND N = 0 THEN
        SET Problem = 'Series detail is required.';
    END IF;
    WHILE Problem IS NULL AND I <= N DO
        SET P = CONCAT(Root, '[', I, ']/');
        SET Problem = COALESCE(FN_LearnSeriesError(FN_XmlValue(SeriesDetailXML, CONCAT(P, 'StartDate')), FN_XmlValue(SeriesDetailXML, CONCAT(P, 'EndDate')),
            FN_XmlValue(SeriesDetailXML, CONCAT(P, 'TimingFrom')), FN_XmlValue(SeriesDetailXML, CONCAT(P, 'TimingEnd'))),
            FN_LearnLocationError(UserId, FN_XmlValue(SeriesDetailXML, CONCAT(P, 'LocationId'))));
        SET I = I + 1;
    END WHILE;
    IF ProfileId IS NULL THEN
        SET ErrorCode = 112, ErrorText = 'Create your teacher profile before listing lessons.';
    ELSEIF Problem IS NOT NULL THEN
        SET ErrorCode = 102, ErrorText = Problem;
    ELSE
        INSERT INTO Lessons (UserId, LessonName, Description, CategoryId, SubCategoryId, LessonLevelId, AgeGroupId, IsPrivateLesson,
            LessonPicUrl, LessonPicUrl_T, IPAddress, ModifiedBy)
        VALUES (UserId, TRIM(LessonName), Description, CategoryId, NULLIF(SubCategoryId, 0), LevelId, AgeGroupId, COALESCE(IsLessonPrivate, 0),
            FN_MediaUrl(LessonPicURL), FN_MediaUrl(LessonPicURL_T), IPAddress, UserId);
        SET LessonId = LAST_INSERT_ID(), I = 1;
        WHILE I <= N DO
            SET P = CONCAT(Root, '[', I, ']/');
            CALL Learn_InsertSeries(UserId, LessonId, FN_XmlValue(SeriesDetailXML, CONCAT(P, 'SeriesName')),
                FN_XmlValue(SeriesDetailXML, CONCAT(P, 'LocationId')), FN_XmlValue(SeriesDetailXML, CONCAT(P, 'StartDate')),
                FN_XmlValue(SeriesDetailXML, CONCAT(P, 'EndDate')), FN_XmlValue(SeriesDetailXML, CONCAT(P, 'TimingFrom')),
                FN_XmlValue(SeriesDetailXML, CONCAT(P, 'TimingEnd')), FN_XmlValue(SeriesDetailXML, CONCAT(P, 'RepeatTypeId')),
                FN_LearnIsTrue(FN_XmlValue(SeriesDetailXML, CONCAT(P, 'SunClass'))), FN_LearnIsTrue(FN_XmlValue(SeriesDetailXML, CONCAT(P, 'MonClass'))),
                FN_LearnIsTrue(FN_XmlValue(SeriesDetailXML, CONCAT(P, 'TueClass'))), FN_LearnIsTrue(FN_XmlValue(SeriesDetailXML, CONCAT(P, 'WedClass'))),
                FN_LearnIsTrue(FN_XmlValue(SeriesDetailXML, CONCAT(P, 'ThuClass'))), FN_LearnIsTrue(FN_XmlValue(SeriesDetailXML, CONCAT(P, 'FriClass'))),
                FN_LearnIsTrue(FN_XmlValue(SeriesDetailXML, CONCAT(P, 'SatClass'))), FN_XmlValue(SeriesDetailXML, CONCAT(P, 'DaysPreference')),
                FN_XmlValue(SeriesDetailXML, CONCAT(P, 'CostPerClass')), FN_XmlValue(SeriesDetailXML, CONCAT(P, 'SeriesCost')),
                FN_XmlValue(SeriesDetailXML, CONCAT(P, 'CurrencyId')), FN_XmlValue(SeriesDetailXML, CONCAT(P, 'Discount')),
                FN_XmlValue(SeriesDetailXML, CONCAT(P, 'TotalClass')), FN_LearnIsTrue(FN_XmlValue(SeriesDetailXML, CONCAT(P, 'BeatsAccepted'))),
                FN_XmlValue(SeriesDetailXML, CONCAT(P, 'BeatsForClasses')), FN_XmlValue(SeriesDetailXML, CONCAT(P, 'BeatsPerClass')),
                IPAddress, SeriesId);
            SET I = I + 1;
        END WHILE;
    END IF;
END //

-- IsPicChanged sets the picture to the given URLs (none removes it); otherwise it stays.
CREATE PROCEDURE USP_UpdateLessonDetail(IN UserId BIGINT, IN LessonId BIGINT, IN LessonName LONGTEXT, IN CategoryId INT, IN SubCategoryId INT,
    IN LevelId INT, IN AgeGroupId INT, IN Description LONGTEXT, IN IsPicChanged BOOLEAN, IN LessonPicURL LONGTEXT, IN LessonPicURL_T LONGTEXT,
    IN IPAddress LONGTEXT, INOUT Result BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE OwnerId BIGINT;
    DECLARE Problem VARCHAR(200) DEFAULT FN_LearnLessonError(LessonName, CategoryId, SubCategoryId, LevelId, AgeGroupId);
    SELECT l.UserId INTO OwnerId FROM Lessons l WHERE l.LessonId = LessonId AND l.IsDeleted = 0;
    SET Result = 0, ErrorCode = 0, ErrorText = NULL;
    IF OwnerId IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'Lesson not found.';
    ELSEIF OwnerId <> UserId THEN
        SET ErrorCode = 105, ErrorText = 'This lesson belongs to another user.';
    ELSEIF Problem IS NOT NULL THEN
        SET ErrorCode = 102, ErrorText = Problem;
    ELSE
        UPDATE Lessons l SET l.LessonName = TRIM(LessonName), l.CategoryId = CategoryId, l.SubCategoryId = NULLIF(SubCategoryId, 0),
            l.LessonLevelId = LevelId, l.AgeGroupId = AgeGroupId, l.Description = Description,
            l.LessonPicUrl = IF(IsPicChanged, FN_MediaUrl(LessonPicURL), l.LessonPicUrl), l.LessonPicUrl_T = IF(IsPicChanged, FN_MediaUrl(LessonPicURL_T), l.LessonPicUrl_T),
            l.IPAddress = IPAddress, l.ModifiedDate = NOW(), l.ModifiedBy = UserId
        WHERE l.LessonId = LessonId;
        SET Result = 1;
    END IF;
END //

-- Deletes the teacher's lesson with its series and their classes in the calendar; the last
-- statement reports 1 when his lesson was deleted, 0 when it is missing or another user's.
CREATE PROCEDURE USP_DeleteLessonDetail(IN UserId BIGINT, IN LessonId BIGINT)
BEGIN
    DECLARE Done BOOLEAN DEFAULT 0;
    DECLARE Id BIGINT;
    DECLARE Cur CURSOR FOR SELECT s.SeriesId FROM LessonSeries s JOIN Lessons l ON l.LessonId = s.LessonId
        WHERE s.LessonId = LessonId AND l.UserId = UserId AND l.IsDeleted = 0;
    DECLARE CONTINUE HANDLER FOR NOT FOUND SET Done = 1;
    OPEN Cur;
    Series: LOOP
        FETCH Cur INTO Id;
        IF Done THEN LEAVE Series; END IF;
        CALL Learn_RemoveSeriesEvents(Id);
        SET Done = 0;
    END LOOP;
    CLOSE Cur;
    UPDATE LessonSeries s SET s.IsDeleted = 1, s.ModifiedDate = NOW(), s.ModifiedBy = UserId
    WHERE s.LessonId = LessonId AND s.UserId = UserId AND s.IsDeleted = 0;
    UPDATE Lessons l SET l.IsDeleted = 1, l.IsPublished = 0, l.ModifiedDate = NOW(), l.ModifiedBy = UserId
    WHERE l.LessonId = LessonId AND l.UserId = UserId AND l.IsDeleted = 0;
END //

-- The last statement reports 1 when the teacher's lesson was set, 0 when it is missing or another user's.
CREATE PROCEDURE USP_UpdateLessonPublishInfo(IN UserId BIGINT, IN LessonId BIGINT, IN IsPublish BOOLEAN)
BEGIN
    UPDATE Lessons l SET l.IsPublished = COALESCE(IsPublish, 0), l.ModifiedDate = NOW(), l.ModifiedBy = UserId
    WHERE l.LessonId = LessonId AND l.UserId = UserId AND l.IsDeleted = 0;
END //

CREATE PROCEDURE USP_CreateSeriesDetail(IN UserId BIGINT, IN LessonId BIGINT, IN SeriesName LONGTEXT, IN LocationId BIGINT,
    IN SeriesStartDate INT, IN SeriesEndDate INT, IN TimingFrom INT, IN TimingEnd INT, IN RepeatTypeId INT, IN Sun_Class BOOLEAN,
    IN Mon_Class BOOLEAN, IN Tue_Class BOOLEAN, IN Wed_Class BOOLEAN, IN Thu_Class BOOLEAN, IN Fri_Class BOOLEAN, IN Sat_Class BOOLEAN,
    IN DaysPreference LONGTEXT, IN CostPerClass DOUBLE, IN SeriesCost DOUBLE, IN CurrencyId INT, IN Discount DOUBLE, IN TotalClasses INT,
    IN BeatsAccepted BOOLEAN, IN BeatsForClasses INT, IN BeatsPerClass DOUBLE, IN IPAddress LONGTEXT,
    INOUT Result INT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE OwnerId BIGINT;
    DECLARE NewId BIGINT;
    DECLARE Problem VARCHAR(200) DEFAULT COALESCE(FN_LearnSeriesError(SeriesStartDate, SeriesEndDate, TimingFrom, TimingEnd),
        FN_LearnLocationError(UserId, LocationId));
    SELECT l.UserId INTO OwnerId FROM Lessons l WHERE l.LessonId = LessonId AND l.IsDeleted = 0;
    SET Result = 0, ErrorCode = 0, ErrorText = NULL;
    IF OwnerId IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'Lesson not found.';
    ELSEIF OwnerId <> UserId THEN
        SET ErrorCode = 105, ErrorText = 'This lesson belongs to another user.';
    ELSEIF Problem IS NOT NULL THEN
        SET ErrorCode = 102, ErrorText = Problem;
    ELSE
        CALL Learn_InsertSeries(UserId, LessonId, SeriesName, LocationId, SeriesStartDate, SeriesEndDate, TimingFrom, TimingEnd, RepeatTypeId,
            Sun_Class, Mon_Class, Tue_Class, Wed_Class, Thu_Class, Fri_Class, Sat_Class, DaysPreference, CostPerClass, SeriesCost, CurrencyId,
            Discount, TotalClasses, BeatsAccepted, BeatsForClasses, BeatsPerClass, IPAddress, NewId);
        SET Result = NewId;
    END IF;
END //

-- A change of dates, times or days moves the series' classes in its students' calendars.
CREATE PROCEDURE USP_UpdateSeriesDetail(IN UserId BIGINT, IN SeriesId BIGINT, IN LessonId BIGINT, IN SeriesName LONGTEXT, IN LocationId BIGINT,
    IN SeriesStartDate INT, IN SeriesEndDate INT, IN TimingFrom INT, IN TimingEnd INT, IN RepeatTypeId INT, IN Sun_Class BOOLEAN,
    IN Mon_Class BOOLEAN, IN Tue_Class BOOLEAN, IN Wed_Class BOOLEAN, IN Thu_Class BOOLEAN, IN Fri_Class BOOLEAN, IN Sat_Class BOOLEAN,
    IN CostPerClass DOUBLE, IN SeriesCost DOUBLE, IN CurrencyId INT, IN Discount DOUBLE, IN TotalClasses INT, IN BeatsAccepted BOOLEAN,
    IN BeatsForClasses INT, IN BeatsPerClass DOUBLE, INOUT Result BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE OwnerId BIGINT;
    DECLARE OfLesson BIGINT;
    DECLARE Schedule VARCHAR(200);
    DECLARE Problem VARCHAR(200) DEFAULT COALESCE(FN_LearnSeriesError(SeriesStartDate, SeriesEndDate, TimingFrom, TimingEnd),
        FN_LearnLocationError(UserId, LocationId));
    SELECT s.UserId, s.LessonId, CONCAT_WS(',', s.StartDate, s.EndDate, s.TimingFrom, s.TimingEnd, s.Sun_Class, s.Mon_Class, s.Tue_Class,
        s.Wed_Class, s.Thu_Class, s.Fri_Class, s.Sat_Class, s.TotalClasses) INTO OwnerId, OfLesson, Schedule
    FROM LessonSeries s WHERE s.SeriesId = SeriesId AND s.IsDeleted = 0;
    SET Result = 0, ErrorCode = 0, ErrorText = NULL;
    IF OwnerId IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'Series not found.';
    ELSEIF OwnerId <> UserId THEN
        SET ErrorCode = 105, ErrorText = 'This series belongs to another user.';
    ELSEIF COALESCE(LessonId, 0) > 0 AND LessonId <> OfLesson THEN
        SET ErrorCode = 102, ErrorText = 'The series is not one of the lesson''s.';
    ELSEIF Problem IS NOT NULL THEN
        SET ErrorCode = 102, ErrorText = Problem;
    ELSE
        UPDATE LessonSeries s SET s.SeriesName = SeriesName, s.LocationId = NULLIF(LocationId, 0), s.StartDate = SeriesStartDate,
            s.EndDate = SeriesEndDate, s.TimingFrom = TimingFrom, s.TimingEnd = TimingEnd, s.RepeatTypeId = COALESCE(RepeatTypeId, 0),
            s.Sun_Class = COALESCE(Sun_Class, 0), s.Mon_Class = COALESCE(Mon_Class, 0), s.Tue_Class = COALESCE(Tue_Class, 0),
            s.Wed_Class = COALESCE(Wed_Class, 0), s.Thu_Class = COALESCE(Thu_Class, 0), s.Fri_Class = COALESCE(Fri_Class, 0),
            s.Sat_Class = COALESCE(Sat_Class, 0), s.DaysPreference = CONCAT_WS(',', IF(Sun_Class, 1, NULL), IF(Mon_Class, 2, NULL),
                IF(Tue_Class, 3, NULL), IF(Wed_Class, 4, NULL), IF(Thu_Class, 5, NULL), IF(Fri_Class, 6, NULL), IF(Sat_Class, 7, NULL)),
            s.CostPerClass = COALESCE(CostPerClass, 0), s.SeriesCost = COALESCE(SeriesCost, 0), s.CurrencyId = COALESCE(CurrencyId, 0),
            s.Discount = COALESCE(Discount, 0), s.TotalClasses = COALESCE(TotalClasses, 0), s.BeatsAccepted = COALESCE(BeatsAccepted, 0),
            s.BeatsForClasses = IF(BeatsAccepted, COALESCE(BeatsForClasses, 0), 0), s.BeatsPerClass = IF(BeatsAccepted, COALESCE(BeatsPerClass, 0), 0),
            s.ModifiedDate = NOW(), s.ModifiedBy = UserId
        WHERE s.SeriesId = SeriesId;
        IF Schedule <> (SELECT CONCAT_WS(',', s.StartDate, s.EndDate, s.TimingFrom, s.TimingEnd, s.Sun_Class, s.Mon_Class, s.Tue_Class,
            s.Wed_Class, s.Thu_Class, s.Fri_Class, s.Sat_Class, s.TotalClasses) FROM LessonSeries s WHERE s.SeriesId = SeriesId) THEN
            CALL Learn_RebuildSeriesEvents(SeriesId);
        END IF;
        SET Result = 1;
    END IF;
END //

-- Deletes the teacher's series and its classes; the last statement reports 1 when his series was
-- deleted, 0 when it is missing or another user's.
CREATE PROCEDURE USP_DeleteSeriesDetail(IN UserId BIGINT, IN SeriesId BIGINT)
BEGIN
    DECLARE Found BIGINT;
    SELECT s.SeriesId INTO Found FROM LessonSeries s WHERE s.SeriesId = SeriesId AND s.UserId = UserId AND s.IsDeleted = 0;
    IF Found IS NOT NULL THEN
        CALL Learn_RemoveSeriesEvents(SeriesId);
    END IF;
    UPDATE LessonSeries s SET s.IsDeleted = 1, s.IsPublished = 0, s.ModifiedDate = NOW(), s.ModifiedBy = UserId
    WHERE s.SeriesId = SeriesId AND s.UserId = UserId AND s.IsDeleted = 0;
END //

CREATE PROCEDURE USP_UpdateSeriesPublishInfo(IN UserId BIGINT, IN SeriesId BIGINT, IN IsPublish BOOLEAN)
BEGIN
    UPDATE LessonSeries s SET s.IsPublished = COALESCE(IsPublish, 0), s.ModifiedDate = NOW(), s.ModifiedBy = UserId
    WHERE s.SeriesId = SeriesId AND s.UserId = UserId AND s.IsDeleted = 0;
END //

-- The teacher's own lesson with all its series; no row for another user's.
CREATE PROCEDURE USP_GetManageLessonDetail(IN UserId BIGINT, IN LessonId BIGINT)
BEGIN
    SELECT c.LessonId, c.LessonName, c.Description, c.CategoryId, c.SubCategoryId, c.LessonLevelId, c.AgeGroupId, c.IsPrivateLesson,
        c.LessonPicUrl, c.LessonPicUrl_T, c.LDPublish, FN_LearnSeriesListXml(c.LessonId, UserId, 1) AS SeriesList,
        FN_LearnSoundCloudXml(c.LessonId) AS SoundCloudTrackList, FN_LearnYouTubeXml(c.LessonId) AS YouTubeVideoList
    FROM LearnLessonCards c WHERE c.LessonId = LessonId AND c.UserId = UserId AND c.LDIsDeleted = 0;
END //

-- The teacher's own lessons, drafts included, newest first.
CREATE PROCEDURE USP_GetUserLessonListWithMedia(IN UserId BIGINT, IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE Skip INT;
    SET PageSize = 10, Skip = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * 10;
    SELECT COUNT(*) INTO TotalRecords FROM Lessons l WHERE l.UserId = UserId AND l.IsDeleted = 0;
    SELECT c.LessonId, c.CategoryId, c.SubCategoryId, c.LessonName, c.LessonLevelId, c.AgeGroupId, c.Description, c.LessonPicUrl,
        c.LessonPicUrl_T, c.UserId, c.IsPrivateLesson, c.LDPublish, c.LDCreatedDate, c.LDCreatedBy, c.LDModifiedDate, c.LDModifiedBy,
        FN_LearnSeriesListXml(c.LessonId, UserId, 1) AS SeriesList, FN_LearnSoundCloudXml(c.LessonId) AS SoundCloudTrackList,
        FN_LearnYouTubeXml(c.LessonId) AS YouTubeVideoList
    FROM LearnLessonCards c WHERE c.UserId = UserId AND c.LDIsDeleted = 0
    ORDER BY c.CreatedAt DESC, c.LessonId DESC LIMIT 10 OFFSET Skip;
END //

-- The lessons UserId teaches, as his profile shows them to others: published ones with their
-- published series.
CREATE PROCEDURE USP_GetUserTeachingLessonList(IN UserId BIGINT, IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE Skip INT;
    SET PageSize = 10, Skip = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * 10;
    SELECT COUNT(*) INTO TotalRecords FROM Lessons l WHERE l.UserId = UserId AND l.IsDeleted = 0 AND l.IsPublished = 1;
    SELECT c.LessonId, c.CategoryId, c.SubCategoryId, c.LessonName, c.LessonLevelId, c.AgeGroupId, c.Description, c.LessonPicUrl,
        c.LessonPicUrl_T, c.UserId, c.IsPrivateLesson, c.LDPublish, c.LDCreatedDate, c.LDCreatedBy, c.LDModifiedDate, c.LDModifiedBy,
        FN_LearnSeriesListXml(c.LessonId, 0, 0) AS SeriesList, FN_LearnSoundCloudXml(c.LessonId) AS SoundCloudTrackList,
        FN_LearnYouTubeXml(c.LessonId) AS YouTubeVideoList, c.TeacherProfileId, c.TeacherName, FN_LearnLessonRating(c.LessonId) AS LessonRating
    FROM LearnLessonCards c WHERE c.UserId = UserId AND c.LDIsDeleted = 0 AND c.LDPublish = 1
    ORDER BY c.CreatedAt DESC, c.LessonId DESC LIMIT 10 OFFSET Skip;
END //

-- The teacher's published lessons, the ones he can promote with beats.
CREATE PROCEDURE USP_GetLessonListForRedeemBeat(IN UserId BIGINT, IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE Skip INT;
    SET PageSize = 10, Skip = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * 10;
    SELECT COUNT(*) INTO TotalRecords FROM Lessons l WHERE l.UserId = UserId AND l.IsDeleted = 0 AND l.IsPublished = 1;
    SELECT c.LessonId, c.CategoryId, c.SubCategoryId, c.LessonName, c.LessonLevelId, c.AgeGroupId, c.Description, c.LessonPicUrl,
        c.LessonPicUrl_T, c.UserId, c.IsPrivateLesson, c.LDPublish, c.LDCreatedDate, c.LDCreatedBy, c.LDModifiedDate, c.LDModifiedBy,
        FN_LearnSeriesListXml(c.LessonId, UserId, 0) AS SeriesList, FN_LearnSoundCloudXml(c.LessonId) AS SoundCloudTrackList,
        FN_LearnYouTubeXml(c.LessonId) AS YouTubeVideoList, c.TeacherProfileId, c.TeacherName
    FROM LearnLessonCards c WHERE c.UserId = UserId AND c.LDIsDeleted = 0 AND c.LDPublish = 1
    ORDER BY c.CreatedAt DESC, c.LessonId DESC LIMIT 10 OFFSET Skip;
END //

-- A lesson as a notice or a promotion shows it: published (or the caller's own) with its
-- published series and the caller's request for each; no row otherwise.
CREATE PROCEDURE USP_GetPromoteLessonDetail(IN UserId BIGINT, IN LessonId BIGINT)
BEGIN
    SELECT c.LessonId, c.CategoryId, c.SubCategoryId, c.LessonName, c.LessonLevelId, c.AgeGroupId, c.Description, c.LessonPicUrl,
        c.LessonPicUrl_T, c.UserId, c.IsPrivateLesson, c.LDPublish, c.LDIsDeleted, c.TeacherName, c.ProfilePicURL, c.ProfileImageURL_T,
        FN_LearnSeriesListXml(c.LessonId, UserId, c.UserId = UserId) AS SeriesList, FN_LearnLessonRating(c.LessonId) AS AvgRating,
        c.ContactEmailId, c.EmailAddress, c.ContactPhoneId, c.PhoneNo, c.TeacherProfileId, FN_LearnUserName(c.UserId) AS UserName
    FROM LearnLessonCards c WHERE c.LessonId = LessonId AND c.LDIsDeleted = 0 AND (c.LDPublish = 1 OR c.UserId = UserId);
END //

-- ---------------------------------------------------------------------------------------------
-- Joining a series

-- RequestType (SeriesRequest): 1 the caller asks to join SeriesId; 2 the teacher approves, 3
-- rejects; 4 drops the student (by the teacher) or leaves the series (by the student); 5 removes
-- the request (either of them). The request is StudentSeriesId, or the one of SeriesId and
-- StudentUserId (the caller when 0). Its state comes back in the outputs.
CREATE PROCEDURE USP_RequestForSeries(IN UserId BIGINT, IN LessonId BIGINT, IN SeriesId BIGINT, IN StudentSeriesId BIGINT, IN StudentUserId BIGINT,
    IN RequestType INT, IN DroppedMessage LONGTEXT, INOUT Result BIGINT, INOUT NotificationId BIGINT, INOUT UserJoinedSeriesId BIGINT,
    INOUT Status INT, INOUT RequestDate INT, INOUT RejectedDate INT, INOUT ApprovedDate INT, INOUT DroppedDate INT, INOUT DroppedBy BIGINT,
    INOUT DroppedReason LONGTEXT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE JoinId BIGINT;
    DECLARE JoinStatus INT;
    DECLARE StudentId BIGINT;
    DECLARE TeacherId BIGINT;
    DECLARE OfSeries BIGINT;
    DECLARE OfLesson BIGINT;
    DECLARE IsOpen BOOLEAN;
    DECLARE Title VARCHAR(1000);
    DECLARE Caller VARCHAR(600) DEFAULT FN_LearnUserName(UserId);
    SET Result = 0, NotificationId = NULL, UserJoinedSeriesId = NULL, Status = NULL, RequestDate = NULL, RejectedDate = NULL,
        ApprovedDate = NULL, DroppedDate = NULL, DroppedBy = NULL, DroppedReason = NULL, ErrorCode = 0, ErrorText = NULL;
    IF RequestType = 1 THEN
        SELECT s.SeriesId, s.LessonId, s.UserId, s.IsPublished = 1 AND l.IsPublished = 1 AND l.IsDeleted = 0 AND s.IsDeleted = 0,
            CONCAT_WS(' - ', l.LessonName, NULLIF(s.SeriesName, '')) INTO OfSeries, OfLesson, TeacherId, IsOpen, Title
        FROM LessonSeries s JOIN Lessons l ON l.LessonId = s.LessonId WHERE s.SeriesId = SeriesId;
        SELECT j.UserJoinedSeriesId, j.Status INTO JoinId, JoinStatus FROM UserJoinedSeries j WHERE j.SeriesId = SeriesId AND j.UserId = UserId;
        IF OfSeries IS NULL OR NOT IsOpen THEN
            SET ErrorCode = 103, ErrorText = 'Series not found.';
        ELSEIF COALESCE(LessonId, 0) > 0 AND LessonId <> OfLesson THEN
            SET ErrorCode = 102, ErrorText = 'The series is not one of the lesson''s.';
        ELSEIF TeacherId = UserId THEN
            SET ErrorCode = 102, ErrorText = 'You can not join your own series.';
        ELSEIF JoinStatus IN (1, 2) THEN
            SET ErrorCode = 106, ErrorText = 'You have already asked to join this series.';
        ELSE
            IF JoinId IS NULL THEN
                INSERT INTO UserJoinedSeries (SeriesId, LessonId, UserId, Status, ModifiedBy) VALUES (OfSeries, OfLesson, UserId, 1, UserId);
                SET JoinId = LAST_INSERT_ID();
            ELSE
                UPDATE UserJoinedSeries j SET j.Status = 1, j.RequestDate = NOW(), j.RejectedDate = NULL, j.ApprovedDate = NULL, j.DroppedDate = NULL,
                    j.DroppedBy = NULL, j.DroppedType = NULL, j.DroppedReason = NULL, j.ModifiedDate = NOW(), j.ModifiedBy = UserId
                WHERE j.UserJoinedSeriesId = JoinId;
            END IF;
            CALL Learn_Notify(TeacherId, UserId, JoinId, 71, CONCAT(Caller, ' asks to join ', Title, '.'), NotificationId);
        END IF;
    ELSE
        SELECT j.UserJoinedSeriesId, j.Status, j.UserId, s.UserId, s.SeriesId, CONCAT_WS(' - ', l.LessonName, NULLIF(s.SeriesName, ''))
            INTO JoinId, JoinStatus, StudentId, TeacherId, OfSeries, Title
        FROM UserJoinedSeries j JOIN LessonSeries s ON s.SeriesId = j.SeriesId JOIN Lessons l ON l.LessonId = s.LessonId
        WHERE IF(COALESCE(StudentSeriesId, 0) > 0, j.UserJoinedSeriesId = StudentSeriesId,
            j.SeriesId = SeriesId AND j.UserId = IF(COALESCE(StudentUserId, 0) > 0, StudentUserId, UserId));
        IF JoinId IS NULL THEN
            SET ErrorCode = 103, ErrorText = 'Request not found.';
        ELSEIF RequestType NOT IN (2, 3, 4, 5) THEN
            SET ErrorCode = 102, ErrorText = 'Unknown request type.';
        ELSEIF RequestType IN (2, 3) AND TeacherId <> UserId OR UserId NOT IN (TeacherId, StudentId) THEN
            SET ErrorCode = 105, ErrorText = 'This request is of another user''s series.';
        ELSEIF RequestType = 2 AND JoinStatus NOT IN (1, 3) THEN
            SET ErrorCode = 106, ErrorText = 'Only a pending or rejected request can be approved.';
        ELSEIF RequestType = 3 AND JoinStatus <> 1 THEN
            SET ErrorCode = 106, ErrorText = 'Only a pending request can be rejected.';
        ELSEIF RequestType = 4 AND JoinStatus <> 2 THEN
            SET ErrorCode = 106, ErrorText = 'Only an approved student can be dropped.';
        ELSEIF RequestType = 5 AND JoinStatus = 5 THEN
            SET ErrorCode = 106, ErrorText = 'The request is removed already.';
        ELSEIF RequestType = 2 THEN
            UPDATE UserJoinedSeries j SET j.Status = 2, j.ApprovedDate = NOW(), j.RejectedDate = NULL, j.ModifiedDate = NOW(), j.ModifiedBy = UserId
            WHERE j.UserJoinedSeriesId = JoinId;
            CALL Learn_AddSeriesEventUser(OfSeries, StudentId);
            CALL Learn_Notify(StudentId, UserId, JoinId, 72, CONCAT(Caller, ' approved your request to join ', Title, '.'), NotificationId);
        ELSEIF RequestType = 3 THEN
            UPDATE UserJoinedSeries j SET j.Status = 3, j.RejectedDate = NOW(), j.ModifiedDate = NOW(), j.ModifiedBy = UserId
            WHERE j.UserJoinedSeriesId = JoinId;
            CALL Learn_Notify(StudentId, UserId, JoinId, 73, CONCAT(Caller, ' rejected your request to join ', Title, '.'), NotificationId);
        ELSE
            UPDATE UserJoinedSeries j SET j.Status = RequestType, j.DroppedDate = NOW(), j.DroppedBy = UserId,
                j.DroppedType = IF(UserId = TeacherId, 1, 2), j.DroppedReason = DroppedMessage, j.ModifiedDate = NOW(), j.ModifiedBy = UserId
            WHERE j.UserJoinedSeriesId = JoinId;
            CALL Learn_RemoveSeriesEventUser(OfSeries, StudentId);
            CALL Learn_Notify(IF(UserId = TeacherId, StudentId, TeacherId), UserId, JoinId, 70 + RequestType,
                CONCAT(Caller, IF(RequestType = 4, IF(UserId = TeacherId, ' dropped you from ', ' left '), ' removed the request to join '), Title, '.'),
                NotificationId);
        END IF;
    END IF;
    IF ErrorCode = 0 THEN
        SELECT j.UserJoinedSeriesId, j.Status, FN_UnixTime(j.RequestDate), FN_UnixTime(j.RejectedDate), FN_UnixTime(j.ApprovedDate),
            FN_UnixTime(j.DroppedDate), j.DroppedBy, j.DroppedReason
            INTO UserJoinedSeriesId, Status, RequestDate, RejectedDate, ApprovedDate, DroppedDate, DroppedBy, DroppedReason
        FROM UserJoinedSeries j WHERE j.UserJoinedSeriesId = JoinId;
        SET Result = JoinId;
    END IF;
END //

-- The series' students in Status, newest request first, 10 at a time: those older than
-- UserJoinedSeriesId when it is given. The teacher sees every status, others only the approved
-- students. LatestCount: all the series' students in that status.
CREATE PROCEDURE USP_GetSeriesStudentListWithLatestCount(IN UserId BIGINT, IN SeriesId BIGINT, IN UserJoinedSeriesId BIGINT, IN Status INT,
    INOUT LatestCount INT)
BEGIN
    DECLARE Visible BOOLEAN DEFAULT COALESCE(Status = 2
        OR EXISTS (SELECT 1 FROM LessonSeries s WHERE s.SeriesId = SeriesId AND s.UserId = UserId), 0);
    SELECT COUNT(*) INTO LatestCount FROM UserJoinedSeries j WHERE j.SeriesId = SeriesId AND j.Status = Status AND Visible;
    SELECT j.UserJoinedSeriesId, j.UserId, FN_LearnUserName(j.UserId) AS UserName, u.ProfilePicURL, u.ProfilePicURL_T AS ThumbnailProfilePicURL,
        j.Status, FN_UnixTime(j.RequestDate) AS RequestDate, FN_UnixTime(j.RejectedDate) AS RejectedDate,
        FN_UnixTime(j.ApprovedDate) AS ApprovedDate, FN_UnixTime(j.DroppedDate) AS DroppedDate, j.DroppedBy, j.DroppedReason,
        FN_UnixTime(j.CreatedDate) AS CreatedDate, FN_UnixTime(j.ModifiedDate) AS ModifiedDate, j.ModifiedBy
    FROM UserJoinedSeries j JOIN Users u ON u.UserId = j.UserId
    WHERE j.SeriesId = SeriesId AND j.Status = Status AND Visible
      AND (COALESCE(UserJoinedSeriesId, 0) = 0 OR j.UserJoinedSeriesId < UserJoinedSeriesId)
    ORDER BY j.UserJoinedSeriesId DESC LIMIT 10;
END //

-- A request, for its student and the series' teacher.
CREATE PROCEDURE USP_GetStudentSeriesStatus(IN UserId BIGINT, IN UserJoinedSeriesId BIGINT)
BEGIN
    SELECT j.UserJoinedSeriesId, j.Status, FN_UnixTime(j.RequestDate) AS RequestDate, FN_UnixTime(j.RejectedDate) AS RejectedDate,
        FN_UnixTime(j.ApprovedDate) AS ApprovedDate, FN_UnixTime(j.DroppedDate) AS DroppedDate, j.DroppedBy, j.DroppedReason,
        FN_UnixTime(j.CreatedDate) AS CreatedDate
    FROM UserJoinedSeries j JOIN LessonSeries s ON s.SeriesId = j.SeriesId
    WHERE j.UserJoinedSeriesId = UserJoinedSeriesId AND UserId IN (j.UserId, s.UserId);
END //

-- The lesson of a request, with that series and the request's state (a notice shows it), for its
-- student and teacher; UserJoinedSeriesId 0 takes the caller's request for SeriesId.
CREATE PROCEDURE USP_GetSeriesRequestStatusDetail(IN UserId BIGINT, IN SeriesId BIGINT, IN UserJoinedSeriesId BIGINT)
BEGIN
    DECLARE JoinId BIGINT;
    DECLARE OfSeries BIGINT;
    SELECT j.UserJoinedSeriesId, j.SeriesId INTO JoinId, OfSeries FROM UserJoinedSeries j JOIN LessonSeries s ON s.SeriesId = j.SeriesId
    WHERE IF(COALESCE(UserJoinedSeriesId, 0) > 0, j.UserJoinedSeriesId = UserJoinedSeriesId, j.SeriesId = SeriesId AND j.UserId = UserId)
      AND UserId IN (j.UserId, s.UserId);
    SELECT c.LessonId, c.CategoryId, c.SubCategoryId, c.LessonName, c.LessonLevelId, c.AgeGroupId, c.Description, c.LessonPicUrl,
        c.LessonPicUrl_T, c.UserId, c.IsPrivateLesson, c.LDPublish, c.LDIsDeleted, c.TeacherName, c.ProfilePicURL, c.ProfileImageURL_T,
        CONCAT('<ArrayOfAdvancedSeriesViewModel>', FN_LearnSeriesXml(s.SeriesId, UserId, JoinId), '</ArrayOfAdvancedSeriesViewModel>') AS SeriesList,
        FN_LearnLessonRating(c.LessonId) AS AvgRating, c.ContactEmailId, c.EmailAddress, c.ContactPhoneId, c.PhoneNo,
        FN_LearnUserName(c.UserId) AS UserName, c.TeacherProfileId
    FROM LessonSeries s JOIN LearnLessonCards c ON c.LessonId = s.LessonId WHERE s.SeriesId = OfSeries;
END //

-- ---------------------------------------------------------------------------------------------
-- My lessons

-- UserId's requests to join series, newest first: Type 1 the approved ones, 2 all the others,
-- 0 all; each row the lesson, the series and the request's state.
CREATE PROCEDURE USP_GetMyLessonList(IN UserId BIGINT, IN Type INT, IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE Skip INT;
    SET PageSize = 10, Skip = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * 10;
    SELECT COUNT(*) INTO TotalRecords FROM UserJoinedSeries j
    WHERE j.UserId = UserId AND (COALESCE(Type, 0) = 0 OR (Type = 1) = (j.Status = 2));
    SELECT c.LessonId, c.CategoryId, c.SubCategoryId, c.LessonName, c.LessonLevelId, c.AgeGroupId, c.Description, c.LessonPicUrl,
        c.LessonPicUrl_T, c.IsPrivateLesson, c.LDPublish, c.LDIsDeleted, c.UserId, c.TeacherProfileId, c.TeacherName, c.ProfilePicURL,
        c.ProfileImageURL_T, FN_LearnLessonRating(c.LessonId) AS AvgRating, FN_LearnRatingXml(UserId, c.LessonId) AS UserRating,
        c.ContactEmailId, c.EmailAddress, c.ContactPhoneId, c.PhoneNo, s.SeriesId, s.SeriesName, s.StartDate AS SeriesStartDate,
        s.EndDate AS SeriesEndDate, s.TimingFrom, s.TimingEnd, s.RepeatTypeId, s.Sun_Class, s.Mon_Class, s.Tue_Class, s.Wed_Class,
        s.Thu_Class, s.Fri_Class, s.Sat_Class, s.CostPerClass, s.SeriesCost, s.CurrencyId, s.Discount, s.TotalClasses, s.BeatsAccepted,
        s.BeatsForClasses, s.BeatsPerClass, s.IsPublished AS SDPublish, s.IsDeleted AS SDIsDeleted,
        FN_LearnStudentCounts(s.SeriesId) AS SeriesStudentsCount, loc.LocationId, loc.CountryId, co.CountryName, loc.StateId, st.StateName,
        loc.CityId, ci.CityName AS City, loc.Street, loc.Zip, COALESCE(loc.Latitude, 0) AS Latitude, COALESCE(loc.Longitude, 0) AS Logitude,
        j.UserJoinedSeriesId, j.Status, FN_UnixTime(j.RequestDate) AS RequestDate, FN_UnixTime(j.RejectedDate) AS RejectedDate,
        FN_UnixTime(j.ApprovedDate) AS ApprovedDate, FN_UnixTime(j.DroppedDate) AS DroppedDate, j.DroppedBy, j.DroppedReason, s.TopicId
    FROM UserJoinedSeries j
    JOIN LessonSeries s ON s.SeriesId = j.SeriesId
    JOIN LearnLessonCards c ON c.LessonId = s.LessonId
    LEFT JOIN UserLocations loc ON loc.LocationId = s.LocationId
    LEFT JOIN Countries co ON co.CountryId = loc.CountryId
    LEFT JOIN States st ON st.StateId = loc.StateId
    LEFT JOIN Cities ci ON ci.CityId = loc.CityId
    WHERE j.UserId = UserId AND (COALESCE(Type, 0) = 0 OR (Type = 1) = (j.Status = 2))
    ORDER BY COALESCE(j.ModifiedDate, j.CreatedDate) DESC, j.UserJoinedSeriesId DESC LIMIT 10 OFFSET Skip;
END //

-- ---------------------------------------------------------------------------------------------
-- Tasks

-- Stores the links of ArrayOfString as the task's (ReplyId NULL) or a reply's.
CREATE PROCEDURE Learn_StoreTaskLinks(IN TaskId BIGINT, IN ReplyId BIGINT, IN LinksXML LONGTEXT)
BEGIN
    DECLARE N INT DEFAULT ExtractValue(COALESCE(LinksXML, ''), 'count(/ArrayOfString/string)');
    DECLARE I INT DEFAULT 1;
    DECLARE Link LONGTEXT;
    WHILE I <= N DO
        SET Link = TRIM(FN_XmlValue(LinksXML, CONCAT('/ArrayOfString/string[', I, ']')));
        IF COALESCE(Link, '') <> '' THEN
            INSERT INTO LessonTaskLinks (TaskId, ReplyId, Link) VALUES (TaskId, ReplyId, LEFT(Link, 2000));
        END IF;
        SET I = I + 1;
    END WHILE;
END //

-- Removes the task's own links (not its replies'), one by one.
CREATE PROCEDURE Learn_DeleteTaskLinks(IN TaskId BIGINT)
BEGIN
    DECLARE Done BOOLEAN DEFAULT 0;
    DECLARE Id BIGINT;
    DECLARE Cur CURSOR FOR SELECT k.LinkId FROM LessonTaskLinks k WHERE k.TaskId = TaskId AND k.ReplyId IS NULL;
    DECLARE CONTINUE HANDLER FOR NOT FOUND SET Done = 1;
    OPEN Cur;
    Links: LOOP
        FETCH Cur INTO Id;
        IF Done THEN LEAVE Links; END IF;
        DELETE FROM LessonTaskLinks WHERE LessonTaskLinks.LinkId = Id;
    END LOOP;
    CLOSE Cur;
END //

-- The links of a task (ReplyId NULL) or of a reply, as the inner elements of a List<string>.
CREATE FUNCTION FN_LearnTaskLinksXml(TaskId BIGINT, ReplyId BIGINT) RETURNS LONGTEXT READS SQL DATA
BEGIN
    RETURN (SELECT GROUP_CONCAT(FN_XmlElement('string', k.Link) ORDER BY k.LinkId SEPARATOR '') FROM LessonTaskLinks k
        WHERE k.TaskId = TaskId AND k.ReplyId <=> ReplyId);
END //

CREATE FUNCTION FN_LearnTaskRepliesXml(TaskId BIGINT) RETURNS LONGTEXT READS SQL DATA
BEGIN
    RETURN (SELECT CONCAT('<ArrayOfTaskReplyViewModel>', GROUP_CONCAT(CONCAT('<TaskReplyViewModel>', FN_XmlElement('TaskId', r.TaskId),
        FN_XmlElement('Comment', r.Comment), '<SampleLinks>', COALESCE(FN_LearnTaskLinksXml(r.TaskId, r.ReplyId), ''), '</SampleLinks>',
        '</TaskReplyViewModel>') ORDER BY r.ReplyId SEPARATOR ''), '</ArrayOfTaskReplyViewModel>')
        FROM LessonTaskReplies r WHERE r.TaskId = TaskId);
END //

-- The rating the teacher gave the student when he closed the task (CloseTask rates the student,
-- module User), as ArrayOfRatingViewModel; NULL when there is none.
CREATE FUNCTION FN_LearnTaskRatingXml(TaskId BIGINT) RETURNS LONGTEXT READS SQL DATA
BEGIN
    RETURN (SELECT FN_RatingXml(1, 'User', t.AssignedToId, t.UserId) FROM LessonTasks t WHERE t.TaskId = TaskId);
END //

-- The teacher's lessons that have series with approved students, each series with its students
-- as 'id_name' pairs.
CREATE PROCEDURE USP_GetDetailsToCreateTask(IN UserId BIGINT)
BEGIN
    SELECT l.LessonId, l.LessonName,
        CONCAT('<ArrayOfTaskLessonSeriesViewModel>', GROUP_CONCAT(CONCAT('<TaskLessonSeriesViewModel>', FN_XmlElement('SeriesId', s.SeriesId),
            FN_XmlElement('SeriesName', s.SeriesName), FN_XmlElement('StudentList',
                (SELECT GROUP_CONCAT(CONCAT(j.UserId, '_', REPLACE(REPLACE(COALESCE(FN_LearnUserName(j.UserId), ''), '_', ' '), ',', ' '))
                    ORDER BY j.UserJoinedSeriesId SEPARATOR ',') FROM UserJoinedSeries j WHERE j.SeriesId = s.SeriesId AND j.Status = 2)),
            '</TaskLessonSeriesViewModel>') ORDER BY s.SeriesId SEPARATOR ''), '</ArrayOfTaskLessonSeriesViewModel>') AS SeriesList
    FROM Lessons l JOIN LessonSeries s ON s.LessonId = l.LessonId AND s.IsDeleted = 0
    WHERE l.UserId = UserId AND l.IsDeleted = 0
      AND EXISTS (SELECT 1 FROM UserJoinedSeries j WHERE j.SeriesId = s.SeriesId AND j.Status = 2)
    GROUP BY l.LessonId, l.LessonName
    ORDER BY l.LessonId DESC;
END //

-- Gives the task to each approved student of the teacher's series in AssignToIds (comma
-- separated); the notices' ids, comma separated, in NotificationIds; Result the count of tasks.
CREATE PROCEDURE USP_CreateStudentTask(IN UserId BIGINT, IN LessonId BIGINT, IN SeriesId BIGINT, IN AssignToIds LONGTEXT, IN Title LONGTEXT,
    IN StartDate INT, IN DueDate INT, IN SampleLinks LONGTEXT, IN IPAddress LONGTEXT, INOUT Result INT, INOUT NotificationIds LONGTEXT,
    INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE OwnerId BIGINT;
    DECLARE OfLesson BIGINT;
    DECLARE Ids LONGTEXT DEFAULT REPLACE(COALESCE(AssignToIds, ''), ' ', '');
    DECLARE Item VARCHAR(30);
    DECLARE TaskId BIGINT;
    DECLARE NoticeId BIGINT;
    DECLARE Problem VARCHAR(200);
    DECLARE Approved BOOLEAN;
    DECLARE Chosen INT DEFAULT 0;
    SELECT s.UserId, s.LessonId INTO OwnerId, OfLesson FROM LessonSeries s WHERE s.SeriesId = SeriesId AND s.IsDeleted = 0;
    SET Result = 0, NotificationIds = NULL, ErrorCode = 0, ErrorText = NULL;
    CREATE OR REPLACE TEMPORARY TABLE LearnTaskStudents (StudentId BIGINT PRIMARY KEY);
    WHILE Problem IS NULL AND Ids <> '' DO
        SET Item = SUBSTRING_INDEX(Ids, ',', 1);
        SET Ids = IF(LOCATE(',', Ids) > 0, SUBSTRING(Ids, LOCATE(',', Ids) + 1), '');
        IF Item <> '' THEN
            SET Approved = Item REGEXP '^[0-9]{1,18}$' AND EXISTS (SELECT 1 FROM UserJoinedSeries j WHERE j.SeriesId = SeriesId AND j.UserId = Item AND j.Status = 2);
            IF NOT Approved THEN
                SET Problem = 'A task is given only to approved students of the series.';
            ELSE
                INSERT IGNORE INTO LearnTaskStudents VALUES (Item);
                SET Chosen = Chosen + 1;
            END IF;
        END IF;
    END WHILE;
    IF OwnerId IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'Series not found.';
    ELSEIF OwnerId <> UserId THEN
        SET ErrorCode = 105, ErrorText = 'This series belongs to another user.';
    ELSEIF COALESCE(LessonId, 0) > 0 AND LessonId <> OfLesson THEN
        SET ErrorCode = 102, ErrorText = 'The series is not one of the lesson''s.';
    ELSEIF COALESCE(TRIM(Title), '') = '' THEN
        SET ErrorCode = 102, ErrorText = 'Task title is required.';
    ELSEIF COALESCE(DueDate, 0) > 0 AND DueDate < COALESCE(StartDate, 0) THEN
        SET ErrorCode = 102, ErrorText = 'The due date can not be before the start date.';
    ELSEIF Problem IS NOT NULL THEN
        SET ErrorCode = 102, ErrorText = Problem;
    ELSEIF Chosen = 0 THEN
        SET ErrorCode = 102, ErrorText = 'Choose the students of the task.';
    ELSE
        BEGIN
            DECLARE Done BOOLEAN DEFAULT 0;
            DECLARE Student BIGINT;
            DECLARE Cur CURSOR FOR SELECT t.StudentId FROM LearnTaskStudents t ORDER BY t.StudentId;
            DECLARE CONTINUE HANDLER FOR NOT FOUND SET Done = 1;
            OPEN Cur;
            Students: LOOP
                FETCH Cur INTO Student;
                IF Done THEN LEAVE Students; END IF;
                INSERT INTO LessonTasks (UserId, LessonId, SeriesId, AssignedToId, Title, StartDate, DueDate, IPAddress, ModifiedBy)
                VALUES (UserId, OfLesson, SeriesId, Student, TRIM(Title), StartDate, DueDate, IPAddress, UserId);
                SET TaskId = LAST_INSERT_ID();
                CALL Learn_StoreTaskLinks(TaskId, NULL, SampleLinks);
                CALL Learn_Notify(Student, UserId, TaskId, 77, CONCAT(FN_LearnUserName(UserId), ' gave you a task: ', TRIM(Title), '.'), NoticeId);
                SET NotificationIds = CONCAT_WS(',', NotificationIds, NoticeId), Result = Result + 1, Done = 0;
            END LOOP;
            CLOSE Cur;
        END;
    END IF;
    DROP TEMPORARY TABLE LearnTaskStudents;
END //

-- The teacher changes an open task: its series (SeriesId 0 keeps it), its student (an approved one of
-- the series; 0 keeps it), title, dates and sample links.
CREATE PROCEDURE USP_UpdateStudentTask(IN UserId BIGINT, IN TaskId BIGINT, IN LessonId BIGINT, IN SeriesId BIGINT, IN AssignToId BIGINT,
    IN Title LONGTEXT, IN StartDate INT, IN DueDate INT, IN SampleLinks LONGTEXT, INOUT Result INT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE OwnerId BIGINT;
    DECLARE TaskStatus INT;
    DECLARE NewSeries BIGINT;
    DECLARE NewStudent BIGINT;
    DECLARE SeriesOwner BIGINT;
    DECLARE OfLesson BIGINT;
    DECLARE Approved BOOLEAN;
    SELECT t.UserId, t.Status, IF(COALESCE(SeriesId, 0) > 0, SeriesId, t.SeriesId), IF(COALESCE(AssignToId, 0) > 0, AssignToId, t.AssignedToId)
        INTO OwnerId, TaskStatus, NewSeries, NewStudent
    FROM LessonTasks t WHERE t.TaskId = TaskId;
    SELECT s.UserId, s.LessonId INTO SeriesOwner, OfLesson FROM LessonSeries s WHERE s.SeriesId = NewSeries AND s.IsDeleted = 0;
    SET Approved = EXISTS (SELECT 1 FROM UserJoinedSeries j WHERE j.SeriesId = NewSeries AND j.UserId = NewStudent AND j.Status = 2);
    SET Result = 0, ErrorCode = 0, ErrorText = NULL;
    IF OwnerId IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'Task not found.';
    ELSEIF OwnerId <> UserId THEN
        SET ErrorCode = 105, ErrorText = 'This task belongs to another user.';
    ELSEIF TaskStatus = 3 THEN
        SET ErrorCode = 106, ErrorText = 'The task is closed.';
    ELSEIF SeriesOwner IS NULL OR SeriesOwner <> UserId OR (COALESCE(LessonId, 0) > 0 AND LessonId <> OfLesson) THEN
        SET ErrorCode = 102, ErrorText = 'The series is not one of your lesson''s.';
    ELSEIF NOT Approved THEN
        SET ErrorCode = 102, ErrorText = 'A task is given only to approved students of the series.';
    ELSEIF COALESCE(TRIM(Title), '') = '' THEN
        SET ErrorCode = 102, ErrorText = 'Task title is required.';
    ELSEIF COALESCE(DueDate, 0) > 0 AND DueDate < COALESCE(StartDate, 0) THEN
        SET ErrorCode = 102, ErrorText = 'The due date can not be before the start date.';
    ELSE
        UPDATE LessonTasks t SET t.LessonId = OfLesson, t.SeriesId = NewSeries, t.AssignedToId = NewStudent, t.Title = TRIM(Title),
            t.StartDate = StartDate, t.DueDate = DueDate, t.ModifiedDate = NOW(), t.ModifiedBy = UserId
        WHERE t.TaskId = TaskId;
        CALL Learn_DeleteTaskLinks(TaskId);
        CALL Learn_StoreTaskLinks(TaskId, NULL, SampleLinks);
        SET Result = 1;
    END IF;
END //

-- The student hands in his work on an open task.
CREATE PROCEDURE USP_SubmitTaskReply(IN UserId BIGINT, IN TaskId BIGINT, IN Comment LONGTEXT, IN SampleLinks LONGTEXT, IN IPAddress LONGTEXT,
    INOUT Result INT, INOUT NotificationId BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE StudentId BIGINT;
    DECLARE TeacherId BIGINT;
    DECLARE TaskStatus INT;
    DECLARE TaskTitle VARCHAR(500);
    SELECT t.AssignedToId, t.UserId, t.Status, t.Title INTO StudentId, TeacherId, TaskStatus, TaskTitle FROM LessonTasks t WHERE t.TaskId = TaskId;
    SET Result = 0, NotificationId = NULL, ErrorCode = 0, ErrorText = NULL;
    IF StudentId IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'Task not found.';
    ELSEIF StudentId <> UserId THEN
        SET ErrorCode = 105, ErrorText = 'This task is another user''s.';
    ELSEIF TaskStatus = 3 THEN
        SET ErrorCode = 106, ErrorText = 'The task is closed.';
    ELSEIF COALESCE(TRIM(Comment), '') = '' AND ExtractValue(COALESCE(SampleLinks, ''), 'count(/ArrayOfString/string)') = 0 THEN
        SET ErrorCode = 102, ErrorText = 'Write a comment or add a link.';
    ELSE
        INSERT INTO LessonTaskReplies (TaskId, UserId, Comment, IPAddress) VALUES (TaskId, UserId, Comment, IPAddress);
        CALL Learn_StoreTaskLinks(TaskId, LAST_INSERT_ID(), SampleLinks);
        UPDATE LessonTasks t SET t.Status = 2, t.ModifiedDate = NOW(), t.ModifiedBy = UserId WHERE t.TaskId = TaskId;
        CALL Learn_Notify(TeacherId, UserId, TaskId, 78, CONCAT(FN_LearnUserName(UserId), ' submitted the task: ', TaskTitle, '.'), NotificationId);
        SET Result = 1;
    END IF;
END //

-- The teacher closes his task, with a last comment when he gives one.
CREATE PROCEDURE USP_CloseTask(IN UserId BIGINT, IN TaskId BIGINT, IN Comment LONGTEXT, INOUT Result INT, INOUT NotificationId BIGINT,
    INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE StudentId BIGINT;
    DECLARE TeacherId BIGINT;
    DECLARE TaskStatus INT;
    DECLARE TaskTitle VARCHAR(500);
    SELECT t.AssignedToId, t.UserId, t.Status, t.Title INTO StudentId, TeacherId, TaskStatus, TaskTitle FROM LessonTasks t WHERE t.TaskId = TaskId;
    SET Result = 0, NotificationId = NULL, ErrorCode = 0, ErrorText = NULL;
    IF TeacherId IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'Task not found.';
    ELSEIF TeacherId <> UserId THEN
        SET ErrorCode = 105, ErrorText = 'This task belongs to another user.';
    ELSEIF TaskStatus = 3 THEN
        SET ErrorCode = 106, ErrorText = 'The task is closed already.';
    ELSE
        IF COALESCE(TRIM(Comment), '') <> '' THEN
            INSERT INTO LessonTaskReplies (TaskId, UserId, Comment) VALUES (TaskId, UserId, Comment);
        END IF;
        UPDATE LessonTasks t SET t.Status = 3, t.ModifiedDate = NOW(), t.ModifiedBy = UserId WHERE t.TaskId = TaskId;
        CALL Learn_Notify(StudentId, UserId, TaskId, 79, CONCAT(FN_LearnUserName(UserId), ' closed the task: ', TaskTitle, '.'), NotificationId);
        SET Result = 1;
    END IF;
END //

CREATE PROCEDURE USP_DeleteTask(IN UserId BIGINT, IN TaskId BIGINT, INOUT Result INT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE TeacherId BIGINT;
    SELECT t.UserId INTO TeacherId FROM LessonTasks t WHERE t.TaskId = TaskId;
    SET Result = 0, ErrorCode = 0, ErrorText = NULL;
    IF TeacherId IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'Task not found.';
    ELSEIF TeacherId <> UserId THEN
        SET ErrorCode = 105, ErrorText = 'This task belongs to another user.';
    ELSE
        DELETE FROM LessonTaskLinks WHERE LessonTaskLinks.TaskId = TaskId;
        DELETE FROM LessonTaskReplies WHERE LessonTaskReplies.TaskId = TaskId;
        DELETE FROM LessonTasks WHERE LessonTasks.TaskId = TaskId;
        SET Result = 1;
    END IF;
END //

-- The tasks the teacher gave (IsTeacher) or the ones given to UserId, in Status (0 for any),
-- newest first.
CREATE PROCEDURE USP_GetListedTaskList(IN IsTeacher BOOLEAN, IN UserId BIGINT, IN Status INT, IN PageIndex INT,
    INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE Skip INT;
    SET PageSize = 10, Skip = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * 10;
    SELECT COUNT(*) INTO TotalRecords FROM LessonTasks t
    WHERE IF(IsTeacher, t.UserId, t.AssignedToId) = UserId AND (COALESCE(Status, 0) = 0 OR t.Status = Status);
    SELECT t.TaskId AS Id, t.LessonId, t.SeriesId, t.AssignedToId, FN_LearnUserName(t.AssignedToId) AS AssignedToName, u.ProfilePicURL,
        u.ProfilePicURL_T AS ProfileImageURL_T, t.Title, t.StartDate, t.DueDate,
        CONCAT('<ArrayOfString>', COALESCE(FN_LearnTaskLinksXml(t.TaskId, NULL), ''), '</ArrayOfString>') AS SampleLinks, t.Status,
        FN_LearnTaskRepliesXml(t.TaskId) AS TaskReplyList, FN_LearnTaskRatingXml(t.TaskId) AS UserRating
    FROM LessonTasks t JOIN Users u ON u.UserId = t.AssignedToId
    WHERE IF(IsTeacher, t.UserId, t.AssignedToId) = UserId AND (COALESCE(Status, 0) = 0 OR t.Status = Status)
    ORDER BY t.TaskId DESC LIMIT 10 OFFSET Skip;
END //

-- The tasks given to the student, in Status (0 for any), newest first.
CREATE PROCEDURE USP_GetMyTaskList(IN UserId BIGINT, IN Status INT, IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    CALL USP_GetListedTaskList(0, UserId, Status, PageIndex, PageSize, TotalRecords);
END //

-- A task, for its teacher and its student.
CREATE PROCEDURE USP_GetTaskDetail(IN UserId BIGINT, IN TaskId BIGINT)
BEGIN
    SELECT t.TaskId AS Id, t.LessonId, t.SeriesId, t.AssignedToId, FN_LearnUserName(t.AssignedToId) AS AssignedToName, u.ProfilePicURL,
        u.ProfilePicURL_T AS ProfileImageURL_T, t.Title, t.StartDate, t.DueDate,
        CONCAT('<ArrayOfString>', COALESCE(FN_LearnTaskLinksXml(t.TaskId, NULL), ''), '</ArrayOfString>') AS SampleLinks, t.Status,
        FN_UnixTime(t.CreatedDate) AS CreatedDate, t.UserId AS CreatedBy, FN_UnixTime(t.ModifiedDate) AS ModifiedDate,
        COALESCE(t.ModifiedBy, t.UserId) AS ModifiedBy, FN_LearnTaskRepliesXml(t.TaskId) AS TaskReplyList, FN_LearnTaskRatingXml(t.TaskId) AS UserRating
    FROM LessonTasks t JOIN Users u ON u.UserId = t.AssignedToId
    WHERE t.TaskId = TaskId AND UserId IN (t.UserId, t.AssignedToId);
END //

DELIMITER ;
