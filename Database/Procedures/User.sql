-- User profile procedures: the profile and its device, contacts (e-mail ContactType 1, phone 2, the
-- same numbers as VerificationType) with their verification codes, places and locations, and the
-- user search (pages of 10, PageIndex 1 being the first). Deleted contacts and locations are kept
-- with IsDeleted = 1, since other modules' items may point at them. Contact codes last 1 day.
-- Lists of contacts and locations go out as XML that XmlSerializer reads.
DELIMITER //

CREATE FUNCTION FN_UserBoolXml(Name VARCHAR(64), Value BOOLEAN) RETURNS LONGTEXT DETERMINISTIC
RETURN FN_XmlElement(Name, IF(Value, 'true', 'false')) //

-- A user's live e-mail addresses (ContactType 1) or phone numbers (2); VerifiedOnly for other users' eyes.
CREATE FUNCTION FN_UserEmailXml(ForUserId BIGINT, VerifiedOnly BOOLEAN) RETURNS LONGTEXT READS SQL DATA
RETURN (SELECT CONCAT('<ArrayOfUserEmailIdViewModel>', COALESCE(GROUP_CONCAT(CONCAT('<UserEmailIdViewModel>',
        FN_XmlElement('EmailAddressID', c.ContactId), FN_XmlElement('EmailAddress', c.ContactDetail), FN_UserBoolXml('IsPrimary', c.IsPrimary),
        '</UserEmailIdViewModel>') ORDER BY c.IsPrimary DESC, c.ContactId SEPARATOR ''), ''), '</ArrayOfUserEmailIdViewModel>')
    FROM UserContacts c WHERE c.UserId = ForUserId AND c.ContactType = 1 AND c.IsDeleted = 0 AND (c.IsVerified = 1 OR NOT VerifiedOnly)) //

CREATE FUNCTION FN_UserPhoneXml(ForUserId BIGINT, VerifiedOnly BOOLEAN) RETURNS LONGTEXT READS SQL DATA
RETURN (SELECT CONCAT('<ArrayOfUserPhoneViewModel>', COALESCE(GROUP_CONCAT(CONCAT('<UserPhoneViewModel>',
        FN_XmlElement('PhoneID', c.ContactId), FN_XmlElement('PhoneNumber', c.ContactDetail), FN_XmlElement('CountryCode', c.CountryCode),
        FN_UserBoolXml('IsPrimary', c.IsPrimary), '</UserPhoneViewModel>') ORDER BY c.IsPrimary DESC, c.ContactId SEPARATOR ''), ''), '</ArrayOfUserPhoneViewModel>')
    FROM UserContacts c WHERE c.UserId = ForUserId AND c.ContactType = 2 AND c.IsDeleted = 0 AND (c.IsVerified = 1 OR NOT VerifiedOnly)) //

CREATE FUNCTION FN_UserAddressXml(ForUserId BIGINT) RETURNS LONGTEXT READS SQL DATA
RETURN (SELECT CONCAT('<ArrayOfUserLocationViewModel>', COALESCE(GROUP_CONCAT(CONCAT('<UserLocationViewModel>',
        FN_XmlElement('AddressID', l.LocationId), FN_XmlElement('CountryID', l.CountryId), FN_XmlElement('CountryName', co.CountryName),
        FN_XmlElement('StateID', l.StateId), FN_XmlElement('StateName', st.StateName), FN_XmlElement('CityID', l.CityId), FN_XmlElement('City', ci.CityName),
        FN_XmlElement('Street', l.Street), FN_XmlElement('Zip', l.Zip), FN_UserBoolXml('PrimaryAddress', l.IsPrimary),
        FN_XmlElement('Latitude', l.Latitude), FN_XmlElement('Logitude', l.Longitude), '</UserLocationViewModel>')
        ORDER BY l.IsPrimary DESC, l.LocationId SEPARATOR ''), ''), '</ArrayOfUserLocationViewModel>')
    FROM UserLocations l LEFT JOIN Countries co ON co.CountryId = l.CountryId LEFT JOIN States st ON st.StateId = l.StateId
    LEFT JOIN Cities ci ON ci.CityId = l.CityId
    WHERE l.UserId = ForUserId AND l.IsDeleted = 0) //

-- Users.ProfilePicURL follows the user's latest live profile picture in Media (ModuleType 1,
-- MediaType 1, ModuleId = the user), which the media procedures keep.
CREATE PROCEDURE SP_SyncUserProfilePic(IN ForUserId BIGINT)
BEGIN
    UPDATE Users u SET
        u.ProfilePicURL = (SELECT m.MediaURL FROM Media m WHERE m.ModuleType = 1 AND m.MediaType = 1 AND m.ModuleId = ForUserId AND m.IsDeleted = 0 ORDER BY m.MediaId DESC LIMIT 1),
        u.ProfilePicURL_T = (SELECT m.MediaURL_T FROM Media m WHERE m.ModuleType = 1 AND m.MediaType = 1 AND m.ModuleId = ForUserId AND m.IsDeleted = 0 ORDER BY m.MediaId DESC LIMIT 1),
        u.ProfilePicLastChanged = NOW()
    WHERE u.UserId = ForUserId;
END //

CREATE TRIGGER TR_Media_UserPic_Insert AFTER INSERT ON Media FOR EACH ROW
BEGIN
    IF NEW.ModuleType = 1 AND NEW.MediaType = 1 THEN
        CALL SP_SyncUserProfilePic(NEW.ModuleId);
    END IF;
END //

CREATE TRIGGER TR_Media_UserPic_Update AFTER UPDATE ON Media FOR EACH ROW
BEGIN
    IF NEW.ModuleType = 1 AND NEW.MediaType = 1 THEN
        CALL SP_SyncUserProfilePic(NEW.ModuleId);
    END IF;
END //

-- What a profile counts and rates of the member's items: his live equipment, bands, spaces,
-- articles, lessons he teaches, lessons he learns (approved in a series) and performances; the
-- average rating of his items of each module (OwnerId; RecordRating his producer profile's,
-- LearningLessonRating his teachers' ratings when they closed his tasks), of all of them, and his
-- producer profile.
CREATE VIEW UserProfileStats AS
SELECT u.UserId,
    FN_Int((SELECT COUNT(*) FROM Equipments e WHERE e.UserId = u.UserId AND e.IsDeleted = 0)) AS ForSaleCount,
    FN_Int((SELECT COUNT(*) FROM Bands b WHERE b.UserId = u.UserId)) AS BandCount,
    FN_Int((SELECT COUNT(*) FROM Spaces s WHERE s.UserId = u.UserId AND s.IsDeleted = 0)) AS SpaceCount,
    FN_Int((SELECT COUNT(*) FROM Articles a WHERE a.UserId = u.UserId)) AS ReadCount,
    FN_Int((SELECT COUNT(*) FROM Lessons l WHERE l.UserId = u.UserId AND l.IsDeleted = 0)) AS TeachingLessonCount,
    FN_Int((SELECT COUNT(DISTINCT j.LessonId) FROM UserJoinedSeries j WHERE j.UserId = u.UserId AND j.Status = 2)) AS LearningLessonCount,
    FN_Int((SELECT COUNT(*) FROM Plays p WHERE p.UserId = u.UserId)) AS PlayCount,
    FN_ForSaleSellerRating(u.UserId) AS ForSaleRating, FN_RatingAverage(3, u.UserId) AS BandRating, FN_RatingAverage(5, u.UserId) AS SpaceRating,
    FN_RatingAverage(4, u.UserId) AS ReadRating, FN_LearnTeacherRating(u.UserId) AS TeachingLessonRating,
    (SELECT CAST(COALESCE(AVG(r.Rating), 0) AS FLOAT) FROM Ratings r WHERE r.ModuleType = 1 AND r.ModuleId = u.UserId
     AND r.UserId IN (SELECT t.UserId FROM LessonTasks t WHERE t.AssignedToId = u.UserId)) AS LearningLessonRating,
    FN_RatingAverage(NULL, u.UserId) AS UserOverAllRating, FN_RatingAverage(6, u.UserId) AS PlayRating, FN_RatingAverage(9, u.UserId) AS RecordRating,
    (SELECT p.ProducerId FROM Producers p WHERE p.UserId = u.UserId) AS ProducerId
FROM Users u //

-- The user's own profile: all its live contacts and locations.
CREATE PROCEDURE USP_GetUserProfileDetail(IN UserId BIGINT)
BEGIN
    SELECT u.UserId, u.UserName, u.Salutation, u.FirstName, u.MiddleName, u.LastName, u.Birthday, u.Gender, u.PreferedLanguage,
        u.ProfilePicURL, u.ProfilePicURL_T AS ThumbnailProfilePicURL, u.ProfilePicLastChanged,
        u.CreatedDate, COALESCE(u.ModifiedDate, u.CreatedDate) AS ModifiedDate,
        FN_UserAddressXml(u.UserId) AS UserAddress, FN_UserEmailXml(u.UserId, 0) AS EmailIds, FN_UserPhoneXml(u.UserId, 0) AS PhoneNumbers,
        u.UserCode, u.Description,
        s.ForSaleCount, s.BandCount, s.SpaceCount, s.ReadCount, s.TeachingLessonCount, s.LearningLessonCount, s.PlayCount,
        s.ForSaleRating, s.BandRating, s.SpaceRating, s.ReadRating, s.TeachingLessonRating,
        s.LearningLessonRating, s.UserOverAllRating, s.PlayRating, s.RecordRating,
        s.ProducerId, FN_PatronageSkillsXml() AS SkillMaster,
        (SELECT CONCAT('<ArrayOfUserBandViewModel>', GROUP_CONCAT(CONCAT('<UserBandViewModel>', FN_XmlElement('BandId', c.BandId),
            FN_XmlElement('BandTitle', c.BandTitle), FN_XmlElement('ProfilePicURL', c.ProfilePicURL), '</UserBandViewModel>')
            ORDER BY c.BandId SEPARATOR ''), '</ArrayOfUserBandViewModel>') FROM BandCards c WHERE c.UserId = u.UserId) AS UserBandList
    FROM Users u JOIN UserProfileStats s ON s.UserId = u.UserId WHERE u.UserId = UserId AND u.IsDeleted = 0;
END //

-- Another member's profile, with only the contacts he has verified; no row for a missing,
-- deleted or unverified member.
CREATE PROCEDURE USP_GetOtherUserProfileDetail(IN UserId BIGINT, IN OtherUserId BIGINT)
BEGIN
    SELECT u.UserId, u.UserName, u.Salutation, u.FirstName, u.MiddleName, u.LastName, u.Birthday, u.Gender, u.PreferedLanguage,
        u.ProfilePicURL, u.ProfilePicURL_T AS ThumbnailProfilePicURL, u.ProfilePicLastChanged,
        u.CreatedDate, COALESCE(u.ModifiedDate, u.CreatedDate) AS ModifiedDate, u.UserCode, u.Description,
        FN_UserAddressXml(u.UserId) AS UserAddress, FN_UserPhoneXml(u.UserId, 1) AS PhoneNumbers, FN_UserEmailXml(u.UserId, 1) AS EmailIds,
        s.ForSaleCount, s.BandCount, s.SpaceCount, s.TeachingLessonCount, s.LearningLessonCount, s.ReadCount, s.PlayCount,
        s.ForSaleRating, s.BandRating, s.SpaceRating, s.TeachingLessonRating, s.LearningLessonRating,
        s.ReadRating, s.UserOverAllRating, s.PlayRating, s.RecordRating, s.ProducerId
    FROM Users u JOIN UserProfileStats s ON s.UserId = u.UserId WHERE u.UserId = OtherUserId AND u.IsDeleted = 0 AND u.IsAccountVerified = 1;
END //

-- Replaces the profile fields with the ones given; a first name is required.
CREATE PROCEDURE USP_UpdateUserProfileDetail(IN UserId BIGINT, IN Salutation LONGTEXT, IN FirstName LONGTEXT, IN MiddleName LONGTEXT,
    IN LastName LONGTEXT, IN Birthday DATETIME, IN Gender INT, IN PreferedLanguage LONGTEXT, IN Brief LONGTEXT,
    INOUT Result BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM Users u WHERE u.UserId = UserId AND u.IsDeleted = 0) THEN
        SET Result = 0, ErrorCode = 104, ErrorText = 'User does not exist.';
    ELSEIF TRIM(COALESCE(FirstName, '')) = '' THEN
        SET Result = 0, ErrorCode = 113, ErrorText = 'First name is required.';
    ELSEIF Gender IS NOT NULL AND Gender NOT IN (1, 2, 3) THEN
        SET Result = 0, ErrorCode = 113, ErrorText = 'Invalid gender.';
    ELSE
        UPDATE Users u SET u.Salutation = Salutation, u.FirstName = TRIM(FirstName), u.MiddleName = MiddleName, u.LastName = LastName,
            u.Birthday = Birthday, u.Gender = Gender, u.PreferedLanguage = PreferedLanguage, u.Description = Brief, u.ModifiedDate = NOW()
        WHERE u.UserId = UserId;
        SET Result = UserId, ErrorCode = 0, ErrorText = NULL;
    END IF;
END //

-- Registers a device of the user (DeviceType 1 Android, 2 iOS); a device another user registered
-- before moves to this one. Result 1 when stored, 0 for a missing device id or unknown type.
CREATE PROCEDURE USP_AddEditDeviceInfo(IN UserId BIGINT, IN DeviceId LONGTEXT, IN RegisteredAppId LONGTEXT, IN DeviceType INT, INOUT Result INT)
BEGIN
    IF TRIM(COALESCE(DeviceId, '')) = '' OR COALESCE(DeviceType, 0) NOT IN (1, 2)
       OR NOT EXISTS (SELECT 1 FROM Users u WHERE u.UserId = UserId AND u.IsDeleted = 0) THEN
        SET Result = 0;
    ELSEIF EXISTS (SELECT 1 FROM UserDevices d WHERE d.DeviceId = TRIM(DeviceId)) THEN
        UPDATE UserDevices d SET d.UserId = UserId, d.RegisteredAppId = RegisteredAppId, d.DeviceType = DeviceType, d.ModifiedDate = NOW()
        WHERE d.DeviceId = TRIM(DeviceId);
        SET Result = 1;
    ELSE
        INSERT INTO UserDevices (UserId, DeviceId, RegisteredAppId, DeviceType) VALUES (UserId, TRIM(DeviceId), RegisteredAppId, DeviceType);
        SET Result = 1;
    END IF;
END //

-- Verified members other than the caller whose name or user name holds SearchText; Location is
-- the primary (else first) location of each.
CREATE PROCEDURE USP_SearchUser(IN UserId BIGINT, IN SearchText LONGTEXT, IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE Skip INT;
    DECLARE Pattern LONGTEXT DEFAULT CONCAT('%', REPLACE(REPLACE(REPLACE(TRIM(COALESCE(SearchText, '')), '\\', '\\\\'), '%', '\\%'), '_', '\\_'), '%');
    SET PageSize = 10, Skip = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * 10;
    SELECT COUNT(*) INTO TotalRecords FROM Users u
    WHERE u.UserId <> UserId AND u.IsDeleted = 0 AND u.IsAccountVerified = 1
      AND (CONCAT_WS(' ', u.FirstName, u.MiddleName, u.LastName) LIKE Pattern OR u.UserName LIKE Pattern);
    SELECT u.UserId, u.UserName, CONCAT_WS(' ', u.FirstName, u.MiddleName, u.LastName) AS FullName,
        u.ProfilePicURL, u.ProfilePicURL_T AS ThumbnailProfilePicURL,
        (SELECT NULLIF(CONCAT_WS(', ', ci.CityName, st.StateName, co.CountryName), '') FROM UserLocations l
         LEFT JOIN Countries co ON co.CountryId = l.CountryId LEFT JOIN States st ON st.StateId = l.StateId LEFT JOIN Cities ci ON ci.CityId = l.CityId
         WHERE l.UserId = u.UserId AND l.IsDeleted = 0 ORDER BY l.IsPrimary DESC, l.LocationId LIMIT 1) AS Location
    FROM Users u
    WHERE u.UserId <> UserId AND u.IsDeleted = 0 AND u.IsAccountVerified = 1
      AND (CONCAT_WS(' ', u.FirstName, u.MiddleName, u.LastName) LIKE Pattern OR u.UserName LIKE Pattern)
    ORDER BY u.FirstName, u.LastName, u.UserId
    LIMIT 10 OFFSET Skip;
END //

-- The other member of a beats exchange, by id or by user code: a verified, live member.
CREATE PROCEDURE USP_GetUserDetailForExchangeBeat(IN UserId BIGINT)
BEGIN
    SELECT u.UserId, u.UserName, u.Salutation, u.FirstName, u.MiddleName, u.LastName, u.Birthday, u.Gender, u.PreferedLanguage,
        u.ProfilePicURL, u.ProfilePicURL_T AS ThumbnailProfilePicURL, u.ProfilePicLastChanged,
        u.CreatedDate, COALESCE(u.ModifiedDate, u.CreatedDate) AS ModifiedDate,
        FN_UserAddressXml(u.UserId) AS UserAddress, FN_UserEmailXml(u.UserId, 1) AS EmailIds, FN_UserPhoneXml(u.UserId, 1) AS PhoneNumbers, u.UserCode
    FROM Users u WHERE u.UserId = UserId AND u.IsDeleted = 0 AND u.IsAccountVerified = 1;
END //

CREATE PROCEDURE USP_GetUserDetailForExchangeBeatByUserCode(IN UserCode BIGINT)
BEGIN
    SELECT u.UserId, u.UserName, u.Salutation, u.FirstName, u.MiddleName, u.LastName, u.Birthday, u.Gender, u.PreferedLanguage,
        u.ProfilePicURL, u.ProfilePicURL_T AS ThumbnailProfilePicURL, u.ProfilePicLastChanged,
        u.CreatedDate, COALESCE(u.ModifiedDate, u.CreatedDate) AS ModifiedDate,
        FN_UserAddressXml(u.UserId) AS UserAddress, FN_UserEmailXml(u.UserId, 1) AS EmailIds, FN_UserPhoneXml(u.UserId, 1) AS PhoneNumbers, u.UserCode
    FROM Users u WHERE u.UserCode = UserCode AND u.IsDeleted = 0 AND u.IsAccountVerified = 1;
END //

-- Adds an e-mail address (VerificationType 1) or phone number (2), unverified, with its code;
-- Result is the new ContactId and UserName the user's own address (where phone codes are mailed).
CREATE PROCEDURE USP_InsertUserContactDetail(IN UserId BIGINT, IN ContactDetail LONGTEXT, IN VerificationType INT, IN CountryCode LONGTEXT,
    IN IsPrimary BOOLEAN, IN Token LONGTEXT, IN IPAddress LONGTEXT,
    INOUT Result BIGINT, INOUT UserName LONGTEXT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE Detail LONGTEXT DEFAULT TRIM(COALESCE(ContactDetail, ''));
    SET Result = 0, UserName = NULL, ErrorCode = 0, ErrorText = NULL;
    IF NOT EXISTS (SELECT 1 FROM Users u WHERE u.UserId = UserId AND u.IsDeleted = 0) THEN
        SET ErrorCode = 104, ErrorText = 'User does not exist.';
    ELSEIF VerificationType = 1 AND Detail NOT REGEXP '^[^@[:space:]]+@[^@[:space:]]+\\.[^@[:space:]]+$' THEN
        SET ErrorCode = 113, ErrorText = 'Invalid e-mail address.';
    ELSEIF VerificationType = 2 AND Detail NOT REGEXP '^[0-9][0-9 ()-]{3,19}$' THEN
        SET ErrorCode = 113, ErrorText = 'Invalid phone number.';
    ELSEIF COALESCE(VerificationType, 0) NOT IN (1, 2) THEN
        SET ErrorCode = 113, ErrorText = 'Invalid contact type.';
    ELSEIF EXISTS (SELECT 1 FROM UserContacts c WHERE c.UserId = UserId AND c.ContactType = VerificationType AND c.IsDeleted = 0
                   AND c.ContactDetail = Detail AND COALESCE(c.CountryCode, '') = COALESCE(CountryCode, '')) THEN
        SET ErrorCode = 114, ErrorText = 'Contact already exists.';
    ELSE
        IF IsPrimary THEN
            UPDATE UserContacts c SET c.IsPrimary = 0 WHERE c.UserId = UserId AND c.ContactType = VerificationType;
        END IF;
        INSERT INTO UserContacts (UserId, ContactType, ContactDetail, CountryCode, IsPrimary, VerificationToken, VerificationTokenExpiry, IPAddress)
        VALUES (UserId, VerificationType, Detail, CountryCode, COALESCE(IsPrimary, 0), Token, NOW() + INTERVAL 1 DAY, IPAddress);
        SET Result = LAST_INSERT_ID();
        SELECT u.UserName INTO UserName FROM Users u WHERE u.UserId = UserId;
    END IF;
END //

-- Verifies the user's unverified contact of that type holding the code; Result 1, else 107.
CREATE PROCEDURE USP_VerifyContactVerifcationCode(IN UserId BIGINT, IN Token LONGTEXT, IN VerificationType INT, INOUT Result INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE FoundId BIGINT;
    SELECT c.ContactId INTO FoundId FROM UserContacts c
    WHERE c.UserId = UserId AND c.ContactType = VerificationType AND c.IsDeleted = 0 AND c.IsVerified = 0
      AND c.VerificationToken = Token AND c.VerificationTokenExpiry > NOW()
    ORDER BY c.ContactId DESC LIMIT 1;
    IF FoundId IS NULL THEN
        SET Result = 107, ErrorText = 'Invalid verification code.';
    ELSE
        UPDATE UserContacts c SET c.IsVerified = 1, c.VerificationToken = NULL, c.VerificationTokenExpiry = NULL WHERE c.ContactId = FoundId;
        SET Result = 1, ErrorText = NULL;
    END IF;
END //

CREATE PROCEDURE USP_DeleteUserContactDetail(IN UserId BIGINT, IN ContactId BIGINT, INOUT Result INT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM UserContacts c WHERE c.ContactId = ContactId AND c.UserId = UserId AND c.IsDeleted = 0) THEN
        SET Result = 0, ErrorCode = 115, ErrorText = 'Contact not found.';
    ELSE
        UPDATE UserContacts c SET c.IsDeleted = 1, c.IsPrimary = 0 WHERE c.ContactId = ContactId;
        SET Result = 1, ErrorCode = 0, ErrorText = NULL;
    END IF;
END //

-- Makes the contact the user's only primary one of its type.
CREATE PROCEDURE USP_SetContactPriority(IN UserId BIGINT, IN ContactType INT, IN ContactId BIGINT, INOUT Result INT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM UserContacts c WHERE c.ContactId = ContactId AND c.UserId = UserId AND c.ContactType = ContactType AND c.IsDeleted = 0) THEN
        SET Result = 0, ErrorCode = 115, ErrorText = 'Contact not found.';
    ELSE
        UPDATE UserContacts c SET c.IsPrimary = (c.ContactId = ContactId) WHERE c.UserId = UserId AND c.ContactType = ContactType;
        SET Result = 1, ErrorCode = 0, ErrorText = NULL;
    END IF;
END //

-- Deletes the user's contacts ContactIds (comma separated) of ContactType (0: of any type); Result
-- is their number, 0 and nothing deleted when any id is missing or not the user's.
CREATE PROCEDURE USP_DeleteMultipleContacts(IN UserId BIGINT, IN ContactType INT, IN ContactIds LONGTEXT, INOUT Result INT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE Ids LONGTEXT DEFAULT REPLACE(COALESCE(ContactIds, ''), ' ', '');
    DECLARE Wanted INT DEFAULT IF(Ids = '', 0, 1 + LENGTH(Ids) - LENGTH(REPLACE(Ids, ',', '')));
    DECLARE Found INT;
    SELECT COUNT(*) INTO Found FROM UserContacts c
    WHERE FIND_IN_SET(c.ContactId, Ids) AND c.UserId = UserId AND c.IsDeleted = 0 AND (COALESCE(ContactType, 0) = 0 OR c.ContactType = ContactType);
    IF Wanted = 0 OR Found <> Wanted THEN
        SET Result = 0, ErrorCode = 115, ErrorText = 'Contact not found.';
    ELSE
        UPDATE UserContacts c SET c.IsDeleted = 1, c.IsPrimary = 0 WHERE FIND_IN_SET(c.ContactId, Ids) AND c.UserId = UserId;
        SET Result = Found, ErrorCode = 0, ErrorText = NULL;
    END IF;
END //

-- A new code for the user's unverified contact; returns where to send it.
CREATE PROCEDURE USP_ResendUserContactVerificationToken(IN UserId BIGINT, IN ContactId BIGINT, IN ContactType INT, IN Token LONGTEXT,
    INOUT Result INT, INOUT CountryCode LONGTEXT, INOUT ContactDetail LONGTEXT, INOUT UserName LONGTEXT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE Verified BOOLEAN;
    SET Result = 0, CountryCode = NULL, ContactDetail = NULL, UserName = NULL, ErrorCode = 0, ErrorText = NULL;
    SELECT c.IsVerified INTO Verified FROM UserContacts c
    WHERE c.ContactId = ContactId AND c.UserId = UserId AND c.ContactType = ContactType AND c.IsDeleted = 0;
    IF Verified IS NULL THEN
        SET ErrorCode = 115, ErrorText = 'Contact not found.';
    ELSEIF Verified THEN
        SET ErrorCode = 116, ErrorText = 'Contact is already verified.';
    ELSE
        UPDATE UserContacts c SET c.VerificationToken = Token, c.VerificationTokenExpiry = NOW() + INTERVAL 1 DAY WHERE c.ContactId = ContactId;
        SELECT c.CountryCode, c.ContactDetail, u.UserName INTO CountryCode, ContactDetail, UserName
        FROM UserContacts c JOIN Users u ON u.UserId = c.UserId WHERE c.ContactId = ContactId;
        SET Result = 1;
    END IF;
END //

-- Places. CallModule and ModuleId name the list that holds a region's countries.
CREATE PROCEDURE USP_GetRegionList()
BEGIN
    SELECT r.RegionId, r.RegionName, 'GetCountryList' AS CallModule, r.RegionId AS ModuleId FROM Regions r ORDER BY r.RegionName;
END //

-- Countries of region ModuleId, states of country ModuleId, cities of state ModuleId; 0 gives all.
CREATE PROCEDURE USP_GetCountryList(IN ModuleId INT)
BEGIN
    SELECT c.CountryId, c.RegionId, c.CountryName FROM Countries c
    WHERE COALESCE(ModuleId, 0) = 0 OR c.RegionId = ModuleId ORDER BY c.CountryName;
END //

CREATE PROCEDURE USP_GetStateList(IN ModuleId INT)
BEGIN
    SELECT s.StateId, s.CountryId, s.StateName FROM States s
    WHERE COALESCE(ModuleId, 0) = 0 OR s.CountryId = ModuleId ORDER BY s.StateName;
END //

CREATE PROCEDURE USP_GetCityList(IN ModuleId INT)
BEGIN
    SELECT c.CityId, c.StateId, c.CityName FROM Cities c
    WHERE COALESCE(ModuleId, 0) = 0 OR c.StateId = ModuleId ORDER BY c.CityName;
END //

-- Adds a location by the names of the place lists: the country must be known, a state one of its
-- states, a city one of the cities of that state (or of the country, when no state is given). The
-- user's first location, or one marked primary, becomes the primary one. LocationID is the new id.
CREATE PROCEDURE USP_AddUserLocation(IN UserId BIGINT, IN CountryName LONGTEXT, IN StateName LONGTEXT, IN City LONGTEXT, IN Street LONGTEXT,
    IN Zip LONGTEXT, IN Latitude DOUBLE, IN Logitude DOUBLE, IN PrimaryAddress BOOLEAN, IN IPAddress LONGTEXT,
    INOUT LocationID BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE FoundCountryId INT;
    DECLARE FoundStateId INT;
    DECLARE FoundCityId INT;
    DECLARE CityStateId INT;
    DECLARE MakePrimary BOOLEAN;
    SET LocationID = 0, ErrorCode = 0, ErrorText = NULL;
    SELECT c.CountryId INTO FoundCountryId FROM Countries c WHERE c.CountryName = TRIM(CountryName) LIMIT 1;
    IF TRIM(COALESCE(StateName, '')) <> '' THEN
        SELECT s.StateId INTO FoundStateId FROM States s WHERE s.CountryId = FoundCountryId AND s.StateName = TRIM(StateName) LIMIT 1;
    END IF;
    IF TRIM(COALESCE(City, '')) <> '' THEN
        SELECT ci.CityId, ci.StateId INTO FoundCityId, CityStateId FROM Cities ci JOIN States s ON s.StateId = ci.StateId
        WHERE s.CountryId = FoundCountryId AND (FoundStateId IS NULL OR ci.StateId = FoundStateId) AND ci.CityName = TRIM(City) LIMIT 1;
    END IF;
    IF NOT EXISTS (SELECT 1 FROM Users u WHERE u.UserId = UserId AND u.IsDeleted = 0) THEN
        SET ErrorCode = 104, ErrorText = 'User does not exist.';
    ELSEIF FoundCountryId IS NULL THEN
        SET ErrorCode = 117, ErrorText = 'Country not found.';
    ELSEIF TRIM(COALESCE(StateName, '')) <> '' AND FoundStateId IS NULL THEN
        SET ErrorCode = 117, ErrorText = 'State not found in this country.';
    ELSEIF TRIM(COALESCE(City, '')) <> '' AND FoundCityId IS NULL THEN
        SET ErrorCode = 117, ErrorText = 'City not found in this state.';
    ELSE
        SET MakePrimary = COALESCE(PrimaryAddress, 0) OR NOT EXISTS (SELECT 1 FROM UserLocations l WHERE l.UserId = UserId AND l.IsDeleted = 0);
        IF MakePrimary THEN
            UPDATE UserLocations l SET l.IsPrimary = 0 WHERE l.UserId = UserId;
        END IF;
        INSERT INTO UserLocations (UserId, Street, CityId, StateId, CountryId, Zip, Latitude, Longitude, IsPrimary, IPAddress)
        VALUES (UserId, Street, FoundCityId, COALESCE(FoundStateId, CityStateId), FoundCountryId, Zip, Latitude, Logitude, MakePrimary, IPAddress);
        SET LocationID = LAST_INSERT_ID();
    END IF;
END //

CREATE PROCEDURE USP_GetUserLocationList(IN UserId BIGINT)
BEGIN
    SELECT l.LocationId AS UserAddressId, l.UserId, co.RegionId, r.RegionName, COALESCE(l.CountryId, 0) AS CountryId, co.CountryName,
        l.CityId, ci.CityName AS City, l.StateId, st.StateName, l.Street, l.Zip, l.IsPrimary, l.Latitude, l.Longitude AS Logitude
    FROM UserLocations l
    LEFT JOIN Countries co ON co.CountryId = l.CountryId LEFT JOIN Regions r ON r.RegionId = co.RegionId
    LEFT JOIN States st ON st.StateId = l.StateId LEFT JOIN Cities ci ON ci.CityId = l.CityId
    WHERE l.UserId = UserId AND l.IsDeleted = 0
    ORDER BY l.IsPrimary DESC, l.LocationId;
END //

CREATE PROCEDURE USP_DeleteUserLocation(IN LocationId BIGINT, IN UserId BIGINT, INOUT Result BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM UserLocations l WHERE l.LocationId = LocationId AND l.UserId = UserId AND l.IsDeleted = 0) THEN
        SET Result = 0, ErrorCode = 117, ErrorText = 'Location not found.';
    ELSE
        UPDATE UserLocations l SET l.IsDeleted = 1, l.IsPrimary = 0 WHERE l.LocationId = LocationId;
        SET Result = 1, ErrorCode = 0, ErrorText = NULL;
    END IF;
END //

DELIMITER ;
