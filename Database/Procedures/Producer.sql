-- Producer procedures (ModuleType 9): a member keeps one producer profile, lists its services
-- (kinds from ServiceMaster) and publishes them; members find producers offering published
-- services, keep favourites (UserFavorites), come back to the one they saw last (UserLastVisits)
-- and write testimonials, which the producer attaches to or detaches from his profile.
-- Lists are "load more" pages of 10: the id of the last row shown (0 for the first page) selects
-- the rows after it; TotalRecords counts the whole list.
-- Notification type made here: 90 a testimonial was written (ModuleId = the testimonial).
-- Errors: 102 invalid input, 103 not found, 105 another member's item, 106 profile exists.

-- One row a producer with what every producer list shows; ProducerName is the member's name,
-- the picture is his own profile picture when UseProfilePic is set, dates are Unix seconds.
CREATE VIEW ProducerCards AS
SELECT p.ProducerId, p.UserId, p.CompanyName, p.CompanyDetail, TRIM(CONCAT_WS(' ', u.FirstName, u.LastName)) AS ProducerName,
    CASE WHEN p.UseProfilePic THEN u.ProfilePicURL ELSE p.ProfileImageURL END AS ProfileImageURL,
    CASE WHEN p.UseProfilePic THEN u.ProfilePicURL_T ELSE p.ProfileImageURL_T END AS ProfileImageURL_T,
    CASE WHEN p.UseProfilePic THEN NULL ELSE UNIX_TIMESTAMP(p.ProfileImageUpdatedDate) END AS ProfileImageLastUpdated,
    e.ContactId AS ContactEmailId, e.ContactDetail AS EmailAddress, ph.ContactId AS ContactPhoneId, ph.ContactDetail AS PhoneNo,
    p.LinkedInProfileId, p.FacebookProfileId, p.WebsiteLink, p.OtherLink, p.IPAddress, p.Active,
    UNIX_TIMESTAMP(p.CreatedDate) AS CreatedDate, UNIX_TIMESTAMP(COALESCE(p.ModifiedDate, p.CreatedDate)) AS ModifiedDate,
    (SELECT CAST(AVG(r.Rating) AS FLOAT) FROM Ratings r WHERE r.ModuleType = 9 AND r.ModuleId = p.ProducerId) AS AvgRating,
    COALESCE(l.LocationId, 0) AS LocationId, l.CountryId, co.CountryName, l.StateId, st.StateName, l.CityId, ci.CityName AS City,
    l.Street, l.Zip, l.IsPrimary,
    CASE WHEN l.LocationId IS NULL THEN NULL ELSE COALESCE(l.Latitude, 0) END AS Latitude,
    CASE WHEN l.LocationId IS NULL THEN NULL ELSE COALESCE(l.Longitude, 0) END AS Logitude,
    l.Latitude AS GeoLatitude, l.Longitude AS GeoLongitude
FROM Producers p JOIN Users u ON u.UserId = p.UserId
LEFT JOIN UserContacts e ON e.ContactId = p.ContactEmailId AND e.IsDeleted = 0
LEFT JOIN UserContacts ph ON ph.ContactId = p.ContactPhoneId AND ph.IsDeleted = 0
LEFT JOIN UserLocations l ON l.LocationId = p.LocationId AND l.IsDeleted = 0
LEFT JOIN Countries co ON co.CountryId = l.CountryId
LEFT JOIN States st ON st.StateId = l.StateId
LEFT JOIN Cities ci ON ci.CityId = l.CityId
WHERE u.IsDeleted = 0;

DELIMITER //

-- The producer's services as XmlSerializer writes a List<ProducerServicesViewModel>; NULL when
-- there are none. PublishedOnly leaves out the unpublished ones (what other members see).
CREATE FUNCTION FN_ProducerServiceXml(ProducerId BIGINT, PublishedOnly BOOLEAN) RETURNS LONGTEXT READS SQL DATA
BEGIN
    DECLARE Items LONGTEXT;
    SELECT GROUP_CONCAT(CONCAT('<ProducerServicesViewModel><ProducerServiceId>', s.ProducerServiceId, '</ProducerServiceId><ProducerId>',
            s.ProducerId, '</ProducerId><ServiceId>', s.ServiceId, '</ServiceId><ServiceTitle>', FN_XmlText(s.ServiceTitle),
            '</ServiceTitle>', COALESCE(CONCAT('<Description>', FN_XmlText(s.Description), '</Description>'), ''),
            '</ProducerServicesViewModel>') ORDER BY s.ProducerServiceId SEPARATOR '')
    INTO Items
    FROM ProducerServices s WHERE s.ProducerId = ProducerId AND (s.IsPublished = 1 OR NOT PublishedOnly);
    RETURN CONCAT('<ArrayOfProducerServicesViewModel>', Items, '</ArrayOfProducerServicesViewModel>');
END //

-- NULL when the e-mail, phone and location chosen for the profile are the member's own (or not
-- chosen), else what is wrong.
CREATE FUNCTION FN_ProducerContactError(UserId BIGINT, EmailId BIGINT, PhoneNumberId BIGINT, LocationId BIGINT) RETURNS LONGTEXT READS SQL DATA
BEGIN
    IF COALESCE(EmailId, 0) > 0 AND NOT EXISTS (SELECT 1 FROM UserContacts c
        WHERE c.ContactId = EmailId AND c.UserId = UserId AND c.ContactType = 1 AND c.IsDeleted = 0) THEN
        RETURN 'The contact e-mail is not one of yours.';
    END IF;
    IF COALESCE(PhoneNumberId, 0) > 0 AND NOT EXISTS (SELECT 1 FROM UserContacts c
        WHERE c.ContactId = PhoneNumberId AND c.UserId = UserId AND c.ContactType = 2 AND c.IsDeleted = 0) THEN
        RETURN 'The contact phone is not one of yours.';
    END IF;
    IF COALESCE(LocationId, 0) > 0 AND NOT EXISTS (SELECT 1 FROM UserLocations l
        WHERE l.LocationId = LocationId AND l.UserId = UserId AND l.IsDeleted = 0) THEN
        RETURN 'The location is not one of yours.';
    END IF;
    RETURN NULL;
END //

CREATE PROCEDURE USP_GetServiceMasterList(IN UserId BIGINT)
BEGIN
    SELECT m.Id, m.ServiceName, m.Active, m.DisplaySequence, m.CreatedBy, UNIX_TIMESTAMP(m.CreatedDate) AS CreatedDate
    FROM ServiceMaster m WHERE m.Active = 1 ORDER BY m.DisplaySequence, m.Id;
END //

-- The member's own producer profile with all its services; no row when he has none.
CREATE PROCEDURE USP_GetListServiceDetail(IN UserId BIGINT)
BEGIN
    SELECT c.*, FN_SocialMediaTracksXml(9, 'Producers', c.ProducerId) AS SoundCloudTrackList,
        FN_SocialMediaVideosXml(9, 'Producers', c.ProducerId) AS YouTubeVideoList, FN_ProducerServiceXml(c.ProducerId, FALSE) AS ServiceList
    FROM ProducerCards c WHERE c.UserId = UserId;
END //

CREATE PROCEDURE USP_CreateUserProducerProfile(IN UserId BIGINT, IN CompanyName LONGTEXT, IN CompanyDetail LONGTEXT, IN UseProfilePic BOOLEAN,
    IN ProfilePicURL LONGTEXT, IN ProfileImageURL_T LONGTEXT, IN EmailId BIGINT, IN PhoneNumberId BIGINT, IN LocationId BIGINT,
    IN LinkedInProfileId LONGTEXT, IN FacebookProfileId LONGTEXT, IN WebsiteLink LONGTEXT, IN OtherLink LONGTEXT, IN IPAddress LONGTEXT,
    INOUT ProducerProfileId BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE ContactError LONGTEXT;
    SET ContactError = FN_ProducerContactError(UserId, EmailId, PhoneNumberId, LocationId);
    SET ProducerProfileId = 0;
    IF EXISTS (SELECT 1 FROM Producers p WHERE p.UserId = UserId) THEN
        SET ErrorCode = 106, ErrorText = 'You already have a producer profile.';
    ELSEIF COALESCE(TRIM(CompanyName), '') = '' THEN
        SET ErrorCode = 102, ErrorText = 'The producer profile needs a company name.';
    ELSEIF ContactError IS NOT NULL THEN
        SET ErrorCode = 103, ErrorText = ContactError;
    ELSE
        INSERT INTO Producers (UserId, CompanyName, CompanyDetail, UseProfilePic, ProfileImageURL, ProfileImageURL_T, ProfileImageUpdatedDate,
            ContactEmailId, ContactPhoneId, LocationId, LinkedInProfileId, FacebookProfileId, WebsiteLink, OtherLink, IPAddress)
        VALUES (UserId, TRIM(CompanyName), CompanyDetail, COALESCE(UseProfilePic, 0), FN_MediaUrl(ProfilePicURL), FN_MediaUrl(ProfileImageURL_T),
            CASE WHEN ProfilePicURL IS NULL THEN NULL ELSE NOW() END, NULLIF(EmailId, 0), NULLIF(PhoneNumberId, 0), NULLIF(LocationId, 0),
            LinkedInProfileId, FacebookProfileId, WebsiteLink, OtherLink, IPAddress);
        SET ProducerProfileId = LAST_INSERT_ID(), ErrorCode = 0, ErrorText = NULL;
    END IF;
END //

-- Every field is replaced by what the form sent; the picture only when IsProfilePicChanged
-- (no picture then removes it), after which the profile no longer uses the member's own picture.
CREATE PROCEDURE USP_UpdateProducerProfile(IN ProducerProfileId BIGINT, IN UserId BIGINT, IN CompanyName LONGTEXT, IN CompanyDetail LONGTEXT,
    IN ProfilePicURL LONGTEXT, IN ProfileImageURL_T LONGTEXT, IN EmailId BIGINT, IN PhoneNumberId BIGINT, IN LocationId BIGINT,
    IN LinkedInProfileId LONGTEXT, IN FacebookProfileId LONGTEXT, IN WebsiteLink LONGTEXT, IN OtherLink LONGTEXT, IN IPAddress LONGTEXT,
    IN IsProfilePicChanged BOOLEAN, INOUT Result INT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE OwnerId BIGINT;
    DECLARE ContactError LONGTEXT;
    SET OwnerId = (SELECT p.UserId FROM Producers p WHERE p.ProducerId = ProducerProfileId);
    SET ContactError = FN_ProducerContactError(UserId, EmailId, PhoneNumberId, LocationId);
    SET Result = 0;
    IF OwnerId IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'Producer profile not found.';
    ELSEIF OwnerId <> UserId THEN
        SET ErrorCode = 105, ErrorText = 'This producer profile belongs to another member.';
    ELSEIF COALESCE(TRIM(CompanyName), '') = '' THEN
        SET ErrorCode = 102, ErrorText = 'The producer profile needs a company name.';
    ELSEIF ContactError IS NOT NULL THEN
        SET ErrorCode = 103, ErrorText = ContactError;
    ELSE
        UPDATE Producers p SET p.CompanyName = TRIM(CompanyName), p.CompanyDetail = CompanyDetail, p.ContactEmailId = NULLIF(EmailId, 0),
            p.ContactPhoneId = NULLIF(PhoneNumberId, 0), p.LocationId = NULLIF(LocationId, 0), p.LinkedInProfileId = LinkedInProfileId,
            p.FacebookProfileId = FacebookProfileId, p.WebsiteLink = WebsiteLink, p.OtherLink = OtherLink, p.IPAddress = IPAddress,
            p.ModifiedDate = NOW()
        WHERE p.ProducerId = ProducerProfileId;
        IF IsProfilePicChanged THEN
            UPDATE Producers p SET p.UseProfilePic = 0, p.ProfileImageURL = FN_MediaUrl(ProfilePicURL), p.ProfileImageURL_T = FN_MediaUrl(ProfileImageURL_T),
                p.ProfileImageUpdatedDate = NOW()
            WHERE p.ProducerId = ProducerProfileId;
        END IF;
        SET Result = 1, ErrorCode = 0, ErrorText = NULL;
    END IF;
END //

-- Producers offering at least one published service whose company or member name holds
-- SearchText, nearest to (Latitude, Longitude) first (those without a location last), newest
-- first when no position is given. ProducerId: the last producer of the previous page.
CREATE PROCEDURE USP_GetFindProducerList(IN UserId BIGINT, IN ProducerId BIGINT, IN SearchText LONGTEXT, IN Latitude DECIMAL(18,2),
    IN Longitude DECIMAL(18,2), INOUT TotalRecords INT)
BEGIN
    DECLARE Pattern LONGTEXT;
    DECLARE NoPosition BOOLEAN;
    DECLARE AfterRow BIGINT;
    SET Pattern = CONCAT('%', COALESCE(TRIM(SearchText), ''), '%');
    SET NoPosition = COALESCE(Latitude, 0) = 0 AND COALESCE(Longitude, 0) = 0;
    DROP TEMPORARY TABLE IF EXISTS ProducerFound;
    CREATE TEMPORARY TABLE ProducerFound AS
    SELECT c.ProducerId, ROW_NUMBER() OVER (ORDER BY
            CASE WHEN NoPosition THEN 0 WHEN c.GeoLatitude IS NULL OR c.GeoLongitude IS NULL THEN 1e9
            ELSE 12742 * ASIN(SQRT(POWER(SIN(RADIANS(c.GeoLatitude - Latitude) / 2), 2)
                + COS(RADIANS(Latitude)) * COS(RADIANS(c.GeoLatitude)) * POWER(SIN(RADIANS(c.GeoLongitude - Longitude) / 2), 2))) END,
            c.ProducerId DESC) AS RowNo
    FROM ProducerCards c
    WHERE (c.CompanyName LIKE Pattern OR c.ProducerName LIKE Pattern)
      AND EXISTS (SELECT 1 FROM ProducerServices s WHERE s.ProducerId = c.ProducerId AND s.IsPublished = 1);
    SET AfterRow = COALESCE((SELECT pf.RowNo FROM ProducerFound pf WHERE pf.ProducerId = ProducerId), 0);
    SET TotalRecords = (SELECT COUNT(*) FROM ProducerFound);
    SELECT c.*, COALESCE(f.FavoriteId, 0) AS FavouriteProducerId, FN_ProducerServiceXml(c.ProducerId, TRUE) AS ServiceList,
        FN_RatingXml(9, 'Producers', c.ProducerId, UserId) AS UserRating
    FROM ProducerFound pf JOIN ProducerCards c ON c.ProducerId = pf.ProducerId
    LEFT JOIN UserFavorites f ON f.UserId = UserId AND f.ModuleType = 9 AND f.ModuleId = c.ProducerId
    WHERE pf.RowNo > AfterRow
    ORDER BY pf.RowNo LIMIT 10;
END //

-- The producer ProducerId (for 0, the one the member saw last), which becomes his last visit;
-- others see its published services, its owner all of them. No row when there is none.
CREATE PROCEDURE USP_GetLastVisitProducerDetail(IN UserId BIGINT, IN ProducerId BIGINT)
BEGIN
    DECLARE FoundId BIGINT;
    IF COALESCE(ProducerId, 0) > 0 THEN
        SET FoundId = ProducerId;
    ELSE
        SET FoundId = (SELECT v.ModuleId FROM UserLastVisits v WHERE v.UserId = UserId AND v.ModuleType = 9);
    END IF;
    SET FoundId = (SELECT c.ProducerId FROM ProducerCards c WHERE c.ProducerId = FoundId);
    IF FoundId IS NOT NULL THEN
        INSERT INTO UserLastVisits (UserId, ModuleType, ModuleId, VisitedDate) VALUES (UserId, 9, FoundId, NOW())
        ON DUPLICATE KEY UPDATE ModuleId = FoundId, VisitedDate = NOW();
    END IF;
    SELECT c.*, COALESCE(f.FavoriteId, 0) AS FavouriteProducerId, FN_ProducerServiceXml(c.ProducerId, c.UserId <> UserId) AS ServiceList,
        FN_RatingXml(9, 'Producers', c.ProducerId, UserId) AS UserRating
    FROM ProducerCards c LEFT JOIN UserFavorites f ON f.UserId = UserId AND f.ModuleType = 9 AND f.ModuleId = c.ProducerId
    WHERE c.ProducerId = FoundId;
END //

-- Mode 1 adds producer ProducerId to the member's favourites and returns the favourite's id (the
-- same one when it is there already); Mode 0 removes it and returns the removed favourite's id.
CREATE PROCEDURE USP_AddOrRemoveProducerFavoriteList(IN UserId BIGINT, IN Mode INT, IN ProducerId BIGINT, IN IPAddress LONGTEXT,
    INOUT ID BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    SET ID = 0, ErrorCode = 0, ErrorText = NULL;
    IF Mode = 1 THEN
        IF NOT EXISTS (SELECT 1 FROM ProducerCards c WHERE c.ProducerId = ProducerId) THEN
            SET ErrorCode = 103, ErrorText = 'Producer not found.';
        ELSE
            INSERT IGNORE INTO UserFavorites (UserId, ModuleType, ModuleId, IPAddress) VALUES (UserId, 9, ProducerId, IPAddress);
            SET ID = (SELECT f.FavoriteId FROM UserFavorites f WHERE f.UserId = UserId AND f.ModuleType = 9 AND f.ModuleId = ProducerId);
        END IF;
    ELSE
        SET ID = COALESCE((SELECT f.FavoriteId FROM UserFavorites f WHERE f.UserId = UserId AND f.ModuleType = 9 AND f.ModuleId = ProducerId), 0);
        IF ID = 0 THEN
            SET ErrorCode = 103, ErrorText = 'This producer is not among your favourites.';
        ELSE
            DELETE FROM UserFavorites WHERE UserFavorites.FavoriteId = ID;
        END IF;
    END IF;
END //

-- The member's favourite producers, latest favourite first. FavoriteId: the last favourite of
-- the previous page.
CREATE PROCEDURE USP_GetFavoriteProducerList(IN UserId BIGINT, IN FavoriteId BIGINT, INOUT TotalRecords INT)
BEGIN
    SET TotalRecords = (SELECT COUNT(*) FROM UserFavorites f JOIN ProducerCards c ON c.ProducerId = f.ModuleId
        WHERE f.UserId = UserId AND f.ModuleType = 9);
    SELECT c.*, f.FavoriteId AS FavouriteProducerId, FN_ProducerServiceXml(c.ProducerId, c.UserId <> UserId) AS ServiceList,
        FN_RatingXml(9, 'Producers', c.ProducerId, UserId) AS UserRating
    FROM UserFavorites f JOIN ProducerCards c ON c.ProducerId = f.ModuleId
    WHERE f.UserId = UserId AND f.ModuleType = 9 AND (COALESCE(FavoriteId, 0) = 0 OR f.FavoriteId < FavoriteId)
    ORDER BY f.FavoriteId DESC LIMIT 10;
END //

-- A new service starts unpublished; an empty ServiceName takes the name of the service kind.
CREATE PROCEDURE USP_CreateProducerService(IN UserId BIGINT, IN ProducerId BIGINT, IN ServiceId INT, IN ServiceName LONGTEXT,
    IN ServiceDetail LONGTEXT, IN IPAddress LONGTEXT, INOUT Result BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE OwnerId BIGINT;
    DECLARE KindName LONGTEXT;
    SET OwnerId = (SELECT p.UserId FROM Producers p WHERE p.ProducerId = ProducerId);
    SET KindName = (SELECT m.ServiceName FROM ServiceMaster m WHERE m.Id = ServiceId AND m.Active = 1);
    SET Result = 0;
    IF OwnerId IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'Producer profile not found.';
    ELSEIF OwnerId <> UserId THEN
        SET ErrorCode = 105, ErrorText = 'This producer profile belongs to another member.';
    ELSEIF KindName IS NULL THEN
        SET ErrorCode = 102, ErrorText = 'Choose one of the listed services.';
    ELSE
        INSERT INTO ProducerServices (ProducerId, ServiceId, ServiceTitle, Description, IPAddress)
        VALUES (ProducerId, ServiceId, COALESCE(NULLIF(TRIM(ServiceName), ''), KindName), ServiceDetail, IPAddress);
        SET Result = LAST_INSERT_ID(), ErrorCode = 0, ErrorText = NULL;
    END IF;
END //

CREATE PROCEDURE USP_UpdateProducerService(IN UserId BIGINT, IN ProducerServiceId BIGINT, IN ServiceId INT, IN ServiceName LONGTEXT,
    IN ServiceDetail LONGTEXT, INOUT Result BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE OwnerId BIGINT;
    DECLARE KindName LONGTEXT;
    SET OwnerId = (SELECT p.UserId FROM ProducerServices s JOIN Producers p ON p.ProducerId = s.ProducerId
        WHERE s.ProducerServiceId = ProducerServiceId);
    SET KindName = (SELECT m.ServiceName FROM ServiceMaster m WHERE m.Id = ServiceId AND m.Active = 1);
    SET Result = 0;
    IF OwnerId IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'Service not found.';
    ELSEIF OwnerId <> UserId THEN
        SET ErrorCode = 105, ErrorText = 'This service belongs to another member.';
    ELSEIF KindName IS NULL THEN
        SET ErrorCode = 102, ErrorText = 'Choose one of the listed services.';
    ELSE
        UPDATE ProducerServices s SET s.ServiceId = ServiceId, s.ServiceTitle = COALESCE(NULLIF(TRIM(ServiceName), ''), KindName),
            s.Description = ServiceDetail, s.ModifiedDate = NOW()
        WHERE s.ProducerServiceId = ProducerServiceId;
        SET Result = 1, ErrorCode = 0, ErrorText = NULL;
    END IF;
END //

CREATE PROCEDURE USP_DeleteProducerService(IN ProducerServiceId BIGINT, IN UserId BIGINT, INOUT Result BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE OwnerId BIGINT;
    SET OwnerId = (SELECT p.UserId FROM ProducerServices s JOIN Producers p ON p.ProducerId = s.ProducerId
        WHERE s.ProducerServiceId = ProducerServiceId);
    SET Result = 0;
    IF OwnerId IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'Service not found.';
    ELSEIF OwnerId <> UserId THEN
        SET ErrorCode = 105, ErrorText = 'This service belongs to another member.';
    ELSE
        DELETE FROM ProducerServices WHERE ProducerServices.ProducerServiceId = ProducerServiceId;
        SET Result = 1, ErrorCode = 0, ErrorText = NULL;
    END IF;
END //

-- The DAL reads the count of the last statement: 1 when the member's own service was set, 0
-- when it is missing or another member's.
CREATE PROCEDURE USP_UpdateProducerServicePublishInfo(IN UserId BIGINT, IN ProducerServiceId BIGINT, IN IsPublish BOOLEAN)
BEGIN
    UPDATE ProducerServices s SET s.IsPublished = COALESCE(IsPublish, 0), s.ModifiedDate = NOW()
    WHERE s.ProducerServiceId = ProducerServiceId AND s.ProducerId IN (SELECT p.ProducerId FROM Producers p WHERE p.UserId = UserId);
END //

-- A member writes about another member's producer profile; the producer is notified.
CREATE PROCEDURE USP_CreateTestimonial(IN UserId BIGINT, IN ProducerId BIGINT, IN Testimonial LONGTEXT, IN IPAddress LONGTEXT,
    INOUT Result INT, INOUT NotificationId BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE OwnerId BIGINT;
    DECLARE Company LONGTEXT;
    DECLARE WriterName LONGTEXT;
    DECLARE NewId BIGINT;
    SELECT c.UserId, c.CompanyName INTO OwnerId, Company FROM ProducerCards c WHERE c.ProducerId = ProducerId;
    SET Result = 0, NotificationId = 0;
    IF OwnerId IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'Producer not found.';
    ELSEIF OwnerId = UserId THEN
        SET ErrorCode = 102, ErrorText = 'You cannot write a testimonial for your own producer profile.';
    ELSEIF COALESCE(TRIM(Testimonial), '') = '' THEN
        SET ErrorCode = 102, ErrorText = 'The testimonial is empty.';
    ELSE
        INSERT INTO ProducerTestimonials (ProducerId, UserId, Description, IPAddress) VALUES (ProducerId, UserId, TRIM(Testimonial), IPAddress);
        SET NewId = LAST_INSERT_ID();
        SET WriterName = (SELECT COALESCE(NULLIF(TRIM(CONCAT_WS(' ', u.FirstName, u.LastName)), ''), u.UserName) FROM Users u WHERE u.UserId = UserId);
        INSERT INTO Notifications (UserId, FromUserId, ModuleType, ModuleId, NotificationType, Message)
        VALUES (OwnerId, UserId, 9, NewId, 90, CONCAT(WriterName, ' wrote a testimonial for ', Company, '.'));
        SET NotificationId = LAST_INSERT_ID(), Result = 1, ErrorCode = 0, ErrorText = NULL;
    END IF;
END //

-- The testimonials of the member's own producer profile (ProducerId, or his profile for 0),
-- attached to it (TestimonialStatus 1) or not (0), newest first. TestimonialId: the last one of
-- the previous page.
CREATE PROCEDURE USP_GetMyTestimonialList(IN UserId BIGINT, IN ProducerId BIGINT, IN TestimonialId BIGINT, IN TestimonialStatus INT,
    INOUT TotalRecords INT)
BEGIN
    DECLARE Own BIGINT;
    DECLARE Linked BOOLEAN;
    SET Own = (SELECT p.ProducerId FROM Producers p WHERE p.UserId = UserId AND (COALESCE(ProducerId, 0) = 0 OR p.ProducerId = ProducerId));
    SET Linked = COALESCE(TestimonialStatus, 0) = 1;
    SET TotalRecords = (SELECT COUNT(*) FROM ProducerTestimonials t WHERE t.ProducerId = Own AND t.LinkedToProfile = Linked);
    SELECT t.TestimonialId AS Id, t.ProducerId, t.Description, t.UserId, TRIM(CONCAT_WS(' ', u.FirstName, u.LastName)) AS TestimonialBy
    FROM ProducerTestimonials t JOIN Users u ON u.UserId = t.UserId
    WHERE t.ProducerId = Own AND t.LinkedToProfile = Linked AND (COALESCE(TestimonialId, 0) = 0 OR t.TestimonialId < TestimonialId)
    ORDER BY t.TestimonialId DESC LIMIT 10;
END //

-- The testimonials producer ProducerId shows on his profile (the attached ones), newest first.
CREATE PROCEDURE USP_GetProducerTestimonialList(IN UserId BIGINT, IN ProducerId BIGINT, IN TestimonialId BIGINT, INOUT TotalRecords INT)
BEGIN
    SET TotalRecords = (SELECT COUNT(*) FROM ProducerTestimonials t WHERE t.ProducerId = ProducerId AND t.LinkedToProfile = 1);
    SELECT t.TestimonialId AS Id, t.ProducerId, t.Description, t.UserId, TRIM(CONCAT_WS(' ', u.FirstName, u.LastName)) AS TestimonialBy
    FROM ProducerTestimonials t JOIN Users u ON u.UserId = t.UserId
    WHERE t.ProducerId = ProducerId AND t.LinkedToProfile = 1 AND (COALESCE(TestimonialId, 0) = 0 OR t.TestimonialId < TestimonialId)
    ORDER BY t.TestimonialId DESC LIMIT 10;
END //

-- Attach (Linked 1) or detach (0) a testimonial of the member's own producer profile; the count
-- of attached testimonials follows.
CREATE PROCEDURE USP_ProducerLinkTestimonial(IN UserId BIGINT, IN ProducerId BIGINT, IN TestimonialId BIGINT, IN Linked BOOLEAN,
    INOUT Result INT, INOUT LinkedToProfileCount BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE Target BIGINT;
    DECLARE OwnerId BIGINT;
    SELECT t.ProducerId, p.UserId INTO Target, OwnerId FROM ProducerTestimonials t JOIN Producers p ON p.ProducerId = t.ProducerId
    WHERE t.TestimonialId = TestimonialId AND (COALESCE(ProducerId, 0) = 0 OR t.ProducerId = ProducerId);
    SET Result = 0;
    IF Target IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'Testimonial not found.';
    ELSEIF OwnerId <> UserId THEN
        SET ErrorCode = 105, ErrorText = 'Only the producer can attach or detach his testimonials.';
    ELSE
        UPDATE ProducerTestimonials t SET t.LinkedToProfile = Linked WHERE t.TestimonialId = TestimonialId;
        SET Result = 1, ErrorCode = 0, ErrorText = NULL;
    END IF;
    SET LinkedToProfileCount = (SELECT COUNT(*) FROM ProducerTestimonials t WHERE t.ProducerId = Target AND t.LinkedToProfile = 1);
END //

CREATE PROCEDURE USP_AttachTestimonialToProfile(IN UserId BIGINT, IN ProducerId BIGINT, IN TestimonialId BIGINT,
    INOUT Result INT, INOUT LinkedToProfileCount BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    CALL USP_ProducerLinkTestimonial(UserId, ProducerId, TestimonialId, TRUE, Result, LinkedToProfileCount, ErrorCode, ErrorText);
END //

CREATE PROCEDURE USP_DetachTestimonialFromProfile(IN UserId BIGINT, IN ProducerId BIGINT, IN TestimonialId BIGINT,
    INOUT Result INT, INOUT LinkedToProfileCount BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    CALL USP_ProducerLinkTestimonial(UserId, ProducerId, TestimonialId, FALSE, Result, LinkedToProfileCount, ErrorCode, ErrorText);
END //

-- The producer or the testimonial's writer removes it, with the notice it caused.
CREATE PROCEDURE USP_DeleteTestimonial(IN UserId BIGINT, IN ProducerId BIGINT, IN TestimonialId BIGINT,
    INOUT Result INT, INOUT LinkedToProfileCount BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE Target BIGINT;
    DECLARE OwnerId BIGINT;
    DECLARE WriterId BIGINT;
    SELECT t.ProducerId, p.UserId, t.UserId INTO Target, OwnerId, WriterId
    FROM ProducerTestimonials t JOIN Producers p ON p.ProducerId = t.ProducerId
    WHERE t.TestimonialId = TestimonialId AND (COALESCE(ProducerId, 0) = 0 OR t.ProducerId = ProducerId);
    SET Result = 0;
    IF Target IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'Testimonial not found.';
    ELSEIF OwnerId <> UserId AND WriterId <> UserId THEN
        SET ErrorCode = 105, ErrorText = 'This testimonial belongs to another member.';
    ELSE
        DELETE FROM Notifications WHERE Notifications.ModuleType = 9 AND Notifications.NotificationType = 90 AND Notifications.ModuleId = TestimonialId;
        DELETE FROM ProducerTestimonials WHERE ProducerTestimonials.TestimonialId = TestimonialId;
        SET Result = 1, ErrorCode = 0, ErrorText = NULL;
    END IF;
    SET LinkedToProfileCount = (SELECT COUNT(*) FROM ProducerTestimonials t WHERE t.ProducerId = Target AND t.LinkedToProfile = 1);
END //

-- The testimonial a notice points to, for the producer it was written about or its writer.
CREATE PROCEDURE USP_GetTestimonialDetailForNotification(IN UserId BIGINT, IN TestimonialId BIGINT)
BEGIN
    SELECT t.TestimonialId AS Id, t.ProducerId, t.Description, t.UserId, t.LinkedToProfile, UNIX_TIMESTAMP(t.CreatedDate) AS CreatedDate,
        TRIM(CONCAT_WS(' ', u.FirstName, u.LastName)) AS TestimonialBy
    FROM ProducerTestimonials t JOIN Producers p ON p.ProducerId = t.ProducerId JOIN Users u ON u.UserId = t.UserId
    WHERE t.TestimonialId = TestimonialId AND (p.UserId = UserId OR t.UserId = UserId);
END //

DELIMITER ;
