-- Patronage procedures (ModuleType 12): a member makes artist (band) profiles, sets their media,
-- features and donation plans, publishes and deletes them; members find published artists,
-- follow them, donate to their plans, ask to be listed as band members and open message windows
-- with them; the artist sees his patrons. Lists page by 10, PageIndex 1 being the first.
-- A profile is seen by everyone while published and always by its owner; a deleted one by no one.
-- Reading a profile (Source 0) from another member records a visit for his recent list.
-- A message window is a Topics row of Type 7: UserId the patron, ToUserId the artist's owner,
-- ModuleId the profile, unpublished (it shows in no discussion list).
-- Band-member request Status: 1 pending, 2 accepted, 3 declined (0: no request).
-- Errors: 102 invalid input, 103 no such profile, plan or request, 105 another member's profile.
-- Procedures whose DAL reads the returned row count do no DML and no SELECT ... INTO unless they
-- succeed.
DELIMITER //

-- A comma separated list with its items trimmed and empty ones dropped; NULL when none is left.
CREATE FUNCTION FN_PatronageSkillList(Value LONGTEXT) RETURNS LONGTEXT DETERMINISTIC
BEGIN
    DECLARE Rest LONGTEXT DEFAULT COALESCE(Value, '');
    DECLARE Item LONGTEXT;
    DECLARE Done LONGTEXT DEFAULT '';
    WHILE Rest <> '' DO
        SET Item = TRIM(SUBSTRING_INDEX(Rest, ',', 1));
        SET Rest = IF(LOCATE(',', Rest) > 0, SUBSTRING(Rest, LOCATE(',', Rest) + 1), '');
        IF Item <> '' THEN
            SET Done = CONCAT(Done, IF(Done = '', '', ','), Item);
        END IF;
    END WHILE;
    RETURN NULLIF(Done, '');
END //

-- Whether the skills Have name any of the comma separated Wanted ones (always, when none is wanted).
CREATE FUNCTION FN_PatronageHasSkill(Have LONGTEXT, Wanted LONGTEXT) RETURNS BOOLEAN DETERMINISTIC
BEGIN
    DECLARE Rest LONGTEXT DEFAULT COALESCE(FN_PatronageSkillList(Wanted), '');
    IF Rest = '' THEN
        RETURN TRUE;
    END IF;
    WHILE Rest <> '' DO
        IF FIND_IN_SET(SUBSTRING_INDEX(Rest, ',', 1), COALESCE(Have, '')) > 0 THEN
            RETURN TRUE;
        END IF;
        SET Rest = IF(LOCATE(',', Rest) > 0, SUBSTRING(Rest, LOCATE(',', Rest) + 1), '');
    END WHILE;
    RETURN FALSE;
END //

-- Whether a donation still runs.
CREATE FUNCTION FN_PatronageActive(EndDate DATETIME) RETURNS BOOLEAN
RETURN EndDate IS NULL OR EndDate >= NOW() //

-- The message window between artist profile ForArtistId and member PatronId; NULL when none.
CREATE FUNCTION FN_PatronageWindow(ForArtistId BIGINT, PatronId BIGINT) RETURNS BIGINT READS SQL DATA
RETURN (SELECT MIN(t.TopicId) FROM Topics t WHERE t.Type = 7 AND t.ModuleId = ForArtistId AND t.UserId = PatronId AND t.IsDeleted = 0) //

-- The live donation plans of a profile as a List<DonationPlanViewModel>; NULL when it has none.
CREATE FUNCTION FN_PatronagePlansXml(ForArtistId BIGINT) RETURNS LONGTEXT READS SQL DATA
RETURN (SELECT CONCAT('<ArrayOfDonationPlanViewModel>', GROUP_CONCAT(CONCAT('<DonationPlanViewModel>',
        FN_XmlElement('DonationPlanId', p.DonationPlanId), FN_XmlElement('ArtistProfileId', p.ArtistId),
        FN_XmlElement('Title', p.Title), FN_XmlElement('Description', p.Description),
        FN_XmlElement('LutePerMonth', p.LutePerMonth), FN_XmlElement('MinMonthSupport', p.MinMonthSupport),
        FN_XmlElement('AmountPerMonth', p.AmountPerMonth), '</DonationPlanViewModel>') ORDER BY p.DonationPlanId SEPARATOR ''),
        '</ArrayOfDonationPlanViewModel>')
    FROM DonationPlans p WHERE p.ArtistId = ForArtistId AND p.IsDeleted = 0) //

-- The skills an artist picks from, as a List<ArtistSkillViewModel>.
CREATE FUNCTION FN_PatronageSkillsXml() RETURNS LONGTEXT READS SQL DATA
RETURN (SELECT CONCAT('<ArrayOfArtistSkillViewModel>', GROUP_CONCAT(CONCAT('<ArtistSkillViewModel>',
        FN_XmlElement('SkillId', s.SkillId), FN_XmlElement('SkillName', s.SkillName), '</ArtistSkillViewModel>')
        ORDER BY s.SkillId SEPARATOR ''), '</ArrayOfArtistSkillViewModel>')
    FROM ArtistSkills s) //

-- The band members of a profile as a List<ArtistBandMemberViewModel>: the accepted ones, and for
-- its owner ForUserId the pending requests too; NULL when there is none.
CREATE FUNCTION FN_PatronageMembersXml(ForArtistId BIGINT, ForUserId BIGINT) RETURNS LONGTEXT READS SQL DATA
RETURN (SELECT CONCAT('<ArrayOfArtistBandMemberViewModel>', GROUP_CONCAT(CONCAT('<ArtistBandMemberViewModel>',
        FN_XmlElement('Id', m.Id), FN_XmlElement('ArtistId', m.ArtistId), FN_XmlElement('UserId', m.UserId),
        FN_XmlElement('UserName', TRIM(CONCAT_WS(' ', u.FirstName, u.LastName))), FN_XmlElement('ProfilePicURL', u.ProfilePicURL),
        FN_XmlElement('Skills', m.Skills), FN_XmlElement('Description', m.Description),
        FN_XmlElement('BandMemberSince', m.BandMemberSince), FN_XmlElement('Status', m.Status), '</ArtistBandMemberViewModel>')
        ORDER BY m.Id SEPARATOR ''), '</ArrayOfArtistBandMemberViewModel>')
    FROM ArtistBandMembers m JOIN Users u ON u.UserId = m.UserId JOIN ArtistProfiles a ON a.ArtistId = m.ArtistId
    WHERE m.ArtistId = ForArtistId AND (m.Status = 2 OR (m.Status = 1 AND a.UserId = ForUserId))) //

-- A patron's donations to a profile as a List<PatronDonationViewModel>, dates in Unix seconds
-- (EndDate left out when no end was entered); NULL when there is none.
CREATE FUNCTION FN_PatronageDonationsXml(ForArtistId BIGINT, PatronId BIGINT) RETURNS LONGTEXT READS SQL DATA
RETURN (SELECT CONCAT('<ArrayOfPatronDonationViewModel>', GROUP_CONCAT(CONCAT('<PatronDonationViewModel>',
        FN_XmlElement('DonationId', d.DonationId), FN_XmlElement('DonationPlanId', d.DonationPlanId),
        FN_XmlElement('Title', p.Title), FN_XmlElement('LutePerMonth', d.LutePerMonth),
        FN_XmlElement('StartDate', FN_UnixTime(d.StartDate)), FN_XmlElement('EndDate', FN_UnixTime(d.EndDate)),
        '</PatronDonationViewModel>') ORDER BY d.DonationId DESC SEPARATOR ''), '</ArrayOfPatronDonationViewModel>')
    FROM PatronDonations d JOIN DonationPlans p ON p.DonationPlanId = d.DonationPlanId
    WHERE d.ArtistId = ForArtistId AND d.UserId = PatronId) //

DELIMITER ;

-- One row a live profile with what every list shows: the owner's name as UserName, the owner's own
-- picture where the profile has none, the banner's media type as BannerMediaUrl (the name the
-- result classes read), its running donations (patrons and lutes a month) and its owner's
-- published artist feeds (Topics of Type 5 for no profile or this one).
CREATE VIEW ArtistCards AS
SELECT a.ArtistId, a.UserId, TRIM(CONCAT_WS(' ', u.FirstName, u.LastName)) AS UserName, a.Title, a.MyStatus,
    a.ProfileHeader, a.ProfileDetail, a.BannerMediaType AS BannerMediaUrl, a.BannerURL AS BannerUrl,
    IF(a.ProfilePicURL IS NULL, IF(u.ProfilePicURL IS NULL, NULL, 1), a.ProfileMediaType) AS ProfileMediaType,
    COALESCE(a.ProfilePicURL, u.ProfilePicURL) AS ProfilePicURL, a.IntroductionMediaType, a.IntroductionURL AS IntroductionUrl,
    a.IntroductionThumbURL AS IntroductionMediaThumb_Url, a.EnableMessages, a.EnableDonation, a.Skills, a.IsPublished AS Publish,
    FN_PatronagePlansXml(a.ArtistId) AS DonationPlans,
    CAST((SELECT COUNT(DISTINCT d.UserId) FROM PatronDonations d WHERE d.ArtistId = a.ArtistId AND FN_PatronageActive(d.EndDate)) AS INTEGER) AS PatronCount,
    CAST((SELECT COALESCE(SUM(d.LutePerMonth), 0) FROM PatronDonations d WHERE d.ArtistId = a.ArtistId AND FN_PatronageActive(d.EndDate)) AS DOUBLE) AS LutesPerMonth,
    CAST((SELECT COUNT(*) FROM Topics t WHERE t.Type = 5 AND t.UserId = a.UserId AND t.IsPublished = 1 AND t.IsDeleted = 0
        AND COALESCE(t.ModuleId, 0) IN (0, a.ArtistId)) AS INTEGER) AS FeedCount,
    COALESCE((SELECT MAX(t.TopicId) FROM Topics t WHERE t.Type = 5 AND t.UserId = a.UserId AND t.IsPublished = 1 AND t.IsDeleted = 0
        AND COALESCE(t.ModuleId, 0) IN (0, a.ArtistId)), 0) AS RecentFeedId,
    a.CreatedDate AS CreatedAt,
    CONCAT_WS(' ', a.Title, a.MyStatus, a.ProfileHeader, a.ProfileDetail, a.Skills, u.FirstName, u.LastName) AS SearchBody
FROM ArtistProfiles a JOIN Users u ON u.UserId = a.UserId
WHERE a.IsDeleted = 0;

DELIMITER //

-- ArstistProfileId 0 makes a new, unpublished profile; otherwise the owner's profile is changed.
-- A picture given (or IsProfilePicChanged) replaces the profile's own one; without one, the
-- owner's picture shows. Result is the profile's id.
CREATE PROCEDURE USP_CreateEditUserArtistProfile(IN UserId BIGINT, IN ArstistProfileId BIGINT, IN Title LONGTEXT, IN MyStatus LONGTEXT,
    IN ProfileMediaType INT, IN ProfileMediaUrl LONGTEXT, IN IsProfilePicChanged BOOLEAN, IN ProfileHeader LONGTEXT,
    IN ProfileDetail LONGTEXT, IN EnableMessages BOOLEAN, IN EnableDonation BOOLEAN, IN Skills LONGTEXT, IN IPAddress LONGTEXT,
    INOUT Result BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE OwnerId BIGINT;
    DECLARE PicURL LONGTEXT DEFAULT FN_MediaUrl(ProfileMediaUrl);
    DECLARE PicType INT DEFAULT IF(FN_MediaUrl(ProfileMediaUrl) IS NULL, NULL, COALESCE(NULLIF(ProfileMediaType, 0), 1));
    SET Result = 0, ErrorCode = 0, ErrorText = NULL;
    SET OwnerId = (SELECT a.UserId FROM ArtistProfiles a WHERE a.ArtistId = ArstistProfileId AND a.IsDeleted = 0);
    IF COALESCE(TRIM(Title), '') = '' THEN
        SET ErrorCode = 102, ErrorText = 'The profile needs a title.';
    ELSEIF COALESCE(ArstistProfileId, 0) = 0 THEN
        INSERT INTO ArtistProfiles (UserId, Title, MyStatus, ProfileHeader, ProfileDetail, ProfileMediaType, ProfilePicURL,
            EnableMessages, EnableDonation, Skills, IPAddress)
        VALUES (UserId, TRIM(Title), MyStatus, ProfileHeader, ProfileDetail, PicType, PicURL,
            COALESCE(EnableMessages, 0), COALESCE(EnableDonation, 0), FN_PatronageSkillList(Skills), IPAddress);
        SET Result = LAST_INSERT_ID();
    ELSEIF OwnerId IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'Artist profile not found.';
    ELSEIF OwnerId <> UserId THEN
        SET ErrorCode = 105, ErrorText = 'This artist profile belongs to another member.';
    ELSE
        UPDATE ArtistProfiles a SET a.Title = TRIM(Title), a.MyStatus = MyStatus, a.ProfileHeader = ProfileHeader,
            a.ProfileDetail = ProfileDetail, a.EnableMessages = COALESCE(EnableMessages, 0), a.EnableDonation = COALESCE(EnableDonation, 0),
            a.Skills = FN_PatronageSkillList(Skills),
            a.ProfileMediaType = IF(PicURL IS NOT NULL OR IsProfilePicChanged, PicType, a.ProfileMediaType),
            a.ProfilePicURL = IF(PicURL IS NOT NULL OR IsProfilePicChanged, PicURL, a.ProfilePicURL),
            a.IPAddress = IPAddress, a.ModifiedDate = NOW()
        WHERE a.ArtistId = ArstistProfileId;
        SET Result = ArstistProfileId;
    END IF;
END //

-- Type 1 the banner, 2 the introduction (with its thumbnail), 3 the profile picture. The DAL
-- reads the row count: 1 when the owner's profile took the media, 0 otherwise.
CREATE PROCEDURE USP_UpdateBanner(IN UserId BIGINT, IN ArtistProfileId BIGINT, IN Type INT, IN MediaType INT, IN MediaURL LONGTEXT,
    IN MediaThumb_URL LONGTEXT, INOUT Result BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE OwnerId BIGINT;
    DECLARE Url LONGTEXT DEFAULT FN_MediaUrl(MediaURL);
    DECLARE Kind INT DEFAULT NULLIF(MediaType, 0);
    SET Result = 0, ErrorCode = 0, ErrorText = NULL;
    SET OwnerId = (SELECT a.UserId FROM ArtistProfiles a WHERE a.ArtistId = ArtistProfileId AND a.IsDeleted = 0);
    IF OwnerId IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'Artist profile not found.';
    ELSEIF OwnerId <> UserId THEN
        SET ErrorCode = 105, ErrorText = 'This artist profile belongs to another member.';
    ELSEIF COALESCE(Type, 0) NOT BETWEEN 1 AND 3 OR Url IS NULL THEN
        SET ErrorCode = 102, ErrorText = 'Type 1 (banner), 2 (introduction) or 3 (profile picture) and a file are needed.';
    ELSE
        SET Result = ArtistProfileId;
        UPDATE ArtistProfiles a SET
            a.BannerMediaType = IF(Type = 1, Kind, a.BannerMediaType), a.BannerURL = IF(Type = 1, Url, a.BannerURL),
            a.IntroductionMediaType = IF(Type = 2, Kind, a.IntroductionMediaType), a.IntroductionURL = IF(Type = 2, Url, a.IntroductionURL),
            a.IntroductionThumbURL = IF(Type = 2, COALESCE(FN_MediaUrl(MediaThumb_URL), Url), a.IntroductionThumbURL),
            a.ProfileMediaType = IF(Type = 3, COALESCE(Kind, 1), a.ProfileMediaType), a.ProfilePicURL = IF(Type = 3, Url, a.ProfilePicURL),
            a.ModifiedDate = NOW()
        WHERE a.ArtistId = ArtistProfileId;
    END IF;
END //

-- The DAL reads the row count: 1 when the owner's profile was set, 0 otherwise.
CREATE PROCEDURE USP_EnableDisableSettings(IN UserId BIGINT, IN ArtistProfileId BIGINT, IN EnableMessage BOOLEAN, IN EnableDonation BOOLEAN,
    INOUT TeacherProfileId BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE OwnerId BIGINT;
    SET TeacherProfileId = 0, ErrorCode = 0, ErrorText = NULL;
    SET OwnerId = (SELECT a.UserId FROM ArtistProfiles a WHERE a.ArtistId = ArtistProfileId AND a.IsDeleted = 0);
    IF OwnerId IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'Artist profile not found.';
    ELSEIF OwnerId <> UserId THEN
        SET ErrorCode = 105, ErrorText = 'This artist profile belongs to another member.';
    ELSE
        SET TeacherProfileId = ArtistProfileId;
        UPDATE ArtistProfiles a SET a.EnableMessages = COALESCE(EnableMessage, 0), a.EnableDonation = COALESCE(EnableDonation, 0),
            a.ModifiedDate = NOW()
        WHERE a.ArtistId = ArtistProfileId;
    END IF;
END //

-- The profile with what its page shows to member UserId: his follow id, his message window with
-- the artist, his band-member request's status, and for the owner the pending requests.
CREATE PROCEDURE USP_GetArtistProfile(IN UserId BIGINT, IN ArtistProfileId BIGINT, IN Source BIGINT)
BEGIN
    DECLARE FoundId BIGINT;
    DECLARE OwnerId BIGINT;
    SELECT a.ArtistId, a.UserId INTO FoundId, OwnerId FROM ArtistProfiles a
    WHERE a.ArtistId = ArtistProfileId AND a.IsDeleted = 0 AND (a.IsPublished = 1 OR a.UserId = UserId);
    IF FoundId IS NOT NULL AND COALESCE(Source, 0) = 0 AND OwnerId <> UserId THEN
        INSERT INTO ArtistVisits (UserId, ArtistId, VisitedDate) VALUES (UserId, FoundId, NOW(6))
        ON DUPLICATE KEY UPDATE ArtistVisits.VisitedDate = NOW(6);
    END IF;
    SELECT c.ArtistId, c.Title, c.BannerUrl, c.ProfilePicURL, c.ProfileHeader, c.ProfileDetail, c.EnableMessages, c.EnableDonation,
        c.UserId, c.Publish, c.DonationPlans, c.IntroductionUrl, c.PatronCount, c.LutesPerMonth, c.MyStatus, c.BannerMediaUrl,
        c.ProfileMediaType, c.IntroductionMediaType, FN_PatronageSkillsXml() AS SkillMaster, c.Skills, c.RecentFeedId,
        FN_PatronageWindow(c.ArtistId, UserId) AS MessageWindowId,
        (SELECT f.FollowId FROM ArtistFollowers f WHERE f.ArtistId = c.ArtistId AND f.UserId = UserId) AS FollowedId,
        c.FeedCount, c.IntroductionMediaThumb_Url, FN_PatronageMembersXml(c.ArtistId, UserId) AS ArtistBandMemberList,
        COALESCE((SELECT m.Status FROM ArtistBandMembers m WHERE m.ArtistId = c.ArtistId AND m.UserId = UserId), 0) AS BandMemberRequestStatus,
        IF(c.UserId = UserId, (SELECT COUNT(*) FROM ArtistBandMembers m WHERE m.ArtistId = c.ArtistId AND m.Status = 1), 0) AS PendingBandMemberRequestCount
    FROM ArtistCards c WHERE c.ArtistId = FoundId;
END //

-- The member's own profiles, published or not, newest first.
CREATE PROCEDURE USP_PatronageMyBandtList(IN UserId BIGINT)
BEGIN
    SELECT c.ArtistId, c.Title, c.MyStatus, c.BannerMediaUrl, c.BannerUrl, c.ProfileMediaType, c.ProfilePicURL, c.ProfileHeader,
        c.ProfileDetail, c.IntroductionMediaType, c.IntroductionUrl, c.EnableMessages, c.EnableDonation, c.UserId, c.Publish,
        c.UserName, c.DonationPlans, c.Skills, c.PatronCount, c.FeedCount, c.LutesPerMonth, NULL AS MessageWindowId
    FROM ArtistCards c WHERE c.UserId = UserId
    ORDER BY c.ArtistId DESC;
END //

-- The DAL reads the row count: 1 when the owner's profile was set, 0 when it is missing or
-- another member's.
CREATE PROCEDURE USP_UpdatePatronageBandPublishInfo(IN ModuleId BIGINT, IN PublishStatus BOOLEAN, IN UserId BIGINT)
BEGIN
    UPDATE ArtistProfiles a SET a.IsPublished = COALESCE(PublishStatus, 0), a.ModifiedDate = NOW()
    WHERE a.ArtistId = ModuleId AND a.UserId = UserId AND a.IsDeleted = 0;
END //

-- The profile goes from every list with its follows and visits; its plans and the donations made
-- to them stay.
CREATE PROCEDURE USP_DeletePatronageBand(IN ModuleId BIGINT, IN UserId BIGINT, INOUT Result INT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE OwnerId BIGINT;
    SET OwnerId = (SELECT a.UserId FROM ArtistProfiles a WHERE a.ArtistId = ModuleId AND a.IsDeleted = 0);
    IF OwnerId IS NULL THEN
        SET Result = 0, ErrorCode = 103, ErrorText = 'Artist profile not found.';
    ELSEIF OwnerId <> UserId THEN
        SET Result = 0, ErrorCode = 105, ErrorText = 'This artist profile belongs to another member.';
    ELSE
        UPDATE ArtistProfiles a SET a.IsDeleted = 1, a.IsPublished = 0, a.ModifiedDate = NOW() WHERE a.ArtistId = ModuleId;
        DELETE f FROM ArtistFollowers f WHERE f.ArtistId = ModuleId;
        DELETE v FROM ArtistVisits v WHERE v.ArtistId = ModuleId;
        SET Result = 1, ErrorCode = 0, ErrorText = NULL;
    END IF;
END //

-- Follow 1 follows a profile the member can see (not his own); anything else takes the follow
-- back. Result is the follow's id. The DAL reads the row count: 0 when nothing was done.
CREATE PROCEDURE USP_FollowUnfollowArtist(IN UserId BIGINT, IN ArtistProfileId BIGINT, IN Follow INT, IN Source INT, IN IPAddress LONGTEXT,
    INOUT Result BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE OwnerId BIGINT;
    SET Result = 0, ErrorCode = 0, ErrorText = NULL;
    SET OwnerId = (SELECT a.UserId FROM ArtistProfiles a
        WHERE a.ArtistId = ArtistProfileId AND a.IsDeleted = 0 AND (a.IsPublished = 1 OR a.UserId = UserId OR Follow <> 1));
    IF OwnerId IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'Artist profile not found.';
    ELSEIF OwnerId = UserId THEN
        SET ErrorCode = 102, ErrorText = 'You cannot follow your own profile.';
    ELSEIF Follow = 1 THEN
        INSERT INTO ArtistFollowers (ArtistId, UserId, Source, IPAddress) VALUES (ArtistProfileId, UserId, Source, IPAddress)
        ON DUPLICATE KEY UPDATE ArtistFollowers.Source = Source;
        SET Result = (SELECT f.FollowId FROM ArtistFollowers f WHERE f.ArtistId = ArtistProfileId AND f.UserId = UserId);
    ELSE
        SET Result = COALESCE((SELECT f.FollowId FROM ArtistFollowers f WHERE f.ArtistId = ArtistProfileId AND f.UserId = UserId), 0);
        IF Result = 0 THEN
            SET ErrorCode = 103, ErrorText = 'You do not follow this artist.';
        ELSE
            DELETE f FROM ArtistFollowers f WHERE f.FollowId = Result;
        END IF;
    END IF;
END //

-- Published profiles of the other members that name one of Skills (any, for none) and whose text
-- or owner's name holds SearchText, newest first. Latitude and Longitude are not used.
CREATE PROCEDURE USP_GetFindArtistList(IN UserId BIGINT, IN Skills LONGTEXT, IN SearchText LONGTEXT, IN Latitude DECIMAL(18,6),
    IN Longitude DECIMAL(18,6), IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE SkipRows INT;
    SET PageSize = 10;
    SET SkipRows = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * PageSize;
    SELECT SQL_CALC_FOUND_ROWS c.ArtistId, c.Title, c.MyStatus, c.BannerMediaUrl, c.BannerUrl, c.ProfileMediaType, c.ProfilePicURL,
        c.ProfileHeader, c.ProfileDetail, c.IntroductionMediaType, c.IntroductionUrl, c.EnableMessages, c.EnableDonation, c.UserId,
        c.DonationPlans, c.Skills, c.PatronCount, c.LutesPerMonth, c.UserName, c.FeedCount,
        FN_PatronageWindow(c.ArtistId, UserId) AS MessageWindowId
    FROM ArtistCards c
    WHERE c.Publish = 1 AND c.UserId <> UserId AND FN_PatronageHasSkill(c.Skills, Skills)
      AND (COALESCE(TRIM(SearchText), '') = '' OR c.SearchBody LIKE CONCAT('%', TRIM(SearchText), '%'))
    ORDER BY c.ArtistId DESC LIMIT 10 OFFSET SkipRows;
    SET TotalRecords = FOUND_ROWS();
END //

-- The published profiles the member follows or supports with a running donation, as the find list
-- filters them.
CREATE PROCEDURE USP_GetMyArtistList(IN UserId BIGINT, IN Skills LONGTEXT, IN SearchText LONGTEXT, IN Latitude DECIMAL(18,6),
    IN Longitude DECIMAL(18,6), IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE SkipRows INT;
    SET PageSize = 10;
    SET SkipRows = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * PageSize;
    SELECT SQL_CALC_FOUND_ROWS c.ArtistId, c.UserId, c.UserName, c.Title, c.MyStatus, c.ProfileHeader, c.ProfileDetail,
        c.BannerMediaUrl, c.BannerUrl, c.IntroductionMediaType, c.IntroductionUrl, c.ProfileMediaType, c.ProfilePicURL,
        c.EnableMessages, c.EnableDonation, c.Skills, c.DonationPlans, c.FeedCount,
        FN_PatronageWindow(c.ArtistId, UserId) AS MessageWindowId
    FROM ArtistCards c
    WHERE c.Publish = 1 AND FN_PatronageHasSkill(c.Skills, Skills)
      AND (EXISTS (SELECT 1 FROM ArtistFollowers f WHERE f.ArtistId = c.ArtistId AND f.UserId = UserId)
           OR EXISTS (SELECT 1 FROM PatronDonations d WHERE d.ArtistId = c.ArtistId AND d.UserId = UserId AND FN_PatronageActive(d.EndDate)))
      AND (COALESCE(TRIM(SearchText), '') = '' OR c.SearchBody LIKE CONCAT('%', TRIM(SearchText), '%'))
    ORDER BY c.ArtistId DESC LIMIT 10 OFFSET SkipRows;
    SET TotalRecords = FOUND_ROWS();
END //

-- The published profiles the member saw, the latest seen first.
CREATE PROCEDURE USP_GetRecentArtistList(IN UserId BIGINT, IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE SkipRows INT;
    SET PageSize = 10;
    SET SkipRows = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * PageSize;
    SELECT SQL_CALC_FOUND_ROWS c.ArtistId, c.Title, c.MyStatus, c.BannerMediaUrl, c.BannerUrl, c.ProfileMediaType, c.ProfilePicURL,
        c.ProfileHeader, c.ProfileDetail, c.IntroductionMediaType, c.IntroductionUrl, c.EnableMessages, c.EnableDonation, c.UserId,
        c.UserName, c.DonationPlans, c.Skills, c.PatronCount, c.FeedCount, c.LutesPerMonth,
        FN_PatronageWindow(c.ArtistId, UserId) AS MessageWindowId
    FROM ArtistVisits v JOIN ArtistCards c ON c.ArtistId = v.ArtistId
    WHERE v.UserId = UserId AND (c.Publish = 1 OR c.UserId = UserId)
    ORDER BY v.VisitedDate DESC, c.ArtistId DESC LIMIT 10 OFFSET SkipRows;
    SET TotalRecords = FOUND_ROWS();
END //

-- ArstistProfileId's owner adds a plan (DonationPlanId 0) or changes one of its live plans.
-- Result is the plan's id.
CREATE PROCEDURE USP_CreateEditDonationPlan(IN UserId BIGINT, IN ArstistProfileId BIGINT, IN DonationPlanId BIGINT, IN Title LONGTEXT,
    IN Description LONGTEXT, IN LutePerMonth INT, IN MinMonthSupport INT, IN AmountPerMonth DOUBLE, IN IPAddress LONGTEXT,
    INOUT Result BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE OwnerId BIGINT;
    SET Result = 0, ErrorCode = 0, ErrorText = NULL;
    SET OwnerId = (SELECT a.UserId FROM ArtistProfiles a WHERE a.ArtistId = ArstistProfileId AND a.IsDeleted = 0);
    IF OwnerId IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'Artist profile not found.';
    ELSEIF OwnerId <> UserId THEN
        SET ErrorCode = 105, ErrorText = 'This artist profile belongs to another member.';
    ELSEIF COALESCE(TRIM(Title), '') = '' OR COALESCE(LutePerMonth, 0) <= 0 OR COALESCE(MinMonthSupport, 0) < 0 OR COALESCE(AmountPerMonth, 0) < 0 THEN
        SET ErrorCode = 102, ErrorText = 'A plan needs a title and a positive number of lutes a month.';
    ELSEIF COALESCE(DonationPlanId, 0) = 0 THEN
        INSERT INTO DonationPlans (ArtistId, Title, Description, LutePerMonth, MinMonthSupport, AmountPerMonth, CreatedBy, ModifiedBy, IPAddress)
        VALUES (ArstistProfileId, TRIM(Title), Description, LutePerMonth, GREATEST(COALESCE(MinMonthSupport, 1), 1),
            COALESCE(AmountPerMonth, 0), UserId, UserId, IPAddress);
        SET Result = LAST_INSERT_ID();
    ELSEIF NOT EXISTS (SELECT 1 FROM DonationPlans p WHERE p.DonationPlanId = DonationPlanId AND p.ArtistId = ArstistProfileId AND p.IsDeleted = 0) THEN
        SET ErrorCode = 103, ErrorText = 'Donation plan not found.';
    ELSE
        UPDATE DonationPlans p SET p.Title = TRIM(Title), p.Description = Description, p.LutePerMonth = LutePerMonth,
            p.MinMonthSupport = GREATEST(COALESCE(MinMonthSupport, 1), 1), p.AmountPerMonth = COALESCE(AmountPerMonth, 0),
            p.ModifiedBy = UserId, p.IPAddress = IPAddress, p.ModifiedDate = NOW()
        WHERE p.DonationPlanId = DonationPlanId;
        SET Result = DonationPlanId;
    END IF;
END //

-- The live plans of a live profile, oldest first.
CREATE PROCEDURE USP_GetDonationList(IN ArtistId BIGINT)
BEGIN
    SELECT p.DonationPlanId, p.ArtistId, p.Title, p.Description, p.LutePerMonth, p.MinMonthSupport, p.IsDeleted,
        p.CreatedBy AS CreatedByUser, p.ModifiedBy AS ModifiedByUser, FN_UnixTime(p.CreatedDate) AS CreatedDate,
        FN_UnixTime(COALESCE(p.ModifiedDate, p.CreatedDate)) AS ModifiedDate, p.IPAddress, CAST(p.AmountPerMonth AS DOUBLE) AS AmountPerMonth
    FROM DonationPlans p JOIN ArtistProfiles a ON a.ArtistId = p.ArtistId AND a.IsDeleted = 0
    WHERE p.ArtistId = ArtistId AND p.IsDeleted = 0
    ORDER BY p.DonationPlanId;
END //

-- The profile's owner deletes one of its plans (ModuleId); donations made to it stay.
CREATE PROCEDURE USP_DeleteDonationDetail(IN ModuleId BIGINT, IN UserId BIGINT, INOUT Result INT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE OwnerId BIGINT;
    SET OwnerId = (SELECT a.UserId FROM DonationPlans p JOIN ArtistProfiles a ON a.ArtistId = p.ArtistId
        WHERE p.DonationPlanId = ModuleId AND p.IsDeleted = 0 AND a.IsDeleted = 0);
    IF OwnerId IS NULL THEN
        SET Result = 0, ErrorCode = 103, ErrorText = 'Donation plan not found.';
    ELSEIF OwnerId <> UserId THEN
        SET Result = 0, ErrorCode = 105, ErrorText = 'This donation plan belongs to another member.';
    ELSE
        UPDATE DonationPlans p SET p.IsDeleted = 1, p.ModifiedBy = UserId, p.ModifiedDate = NOW() WHERE p.DonationPlanId = ModuleId;
        SET Result = 1, ErrorCode = 0, ErrorText = NULL;
    END IF;
END //

-- A patron's donation to plan ModuleId (Module 12) of a published profile that takes donations:
-- the plan's lutes a month from StartDate (now, for 0) to EndDate when IsEndDateEntered, else
-- running on; it covers the months between them (at least the plan's minimum), or the minimum
-- without an end. Dates are Unix seconds. Result is the donation's id.
CREATE PROCEDURE USP_Book_Donation(IN UserId BIGINT, IN Module INT, IN ModuleId BIGINT, IN BookingNote LONGTEXT, IN StartDate BIGINT,
    IN EndDate BIGINT, IN IsEndDateEntered BIGINT, INOUT Result BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE PlanArtistId BIGINT;
    DECLARE OwnerId BIGINT;
    DECLARE Lutes INT;
    DECLARE MinMonths INT;
    DECLARE Enabled BOOLEAN;
    DECLARE StartAt DATETIME DEFAULT IF(COALESCE(StartDate, 0) > 0, FROM_UNIXTIME(StartDate), NOW());
    DECLARE EndAt DATETIME DEFAULT IF(COALESCE(IsEndDateEntered, 0) <> 0 AND COALESCE(EndDate, 0) > 0, FROM_UNIXTIME(EndDate), NULL);
    DECLARE MonthCount INT;
    SET Result = 0, ErrorCode = 0, ErrorText = NULL;
    SELECT p.ArtistId, a.UserId, p.LutePerMonth, p.MinMonthSupport, a.EnableDonation INTO PlanArtistId, OwnerId, Lutes, MinMonths, Enabled
    FROM DonationPlans p JOIN ArtistProfiles a ON a.ArtistId = p.ArtistId
    WHERE p.DonationPlanId = ModuleId AND p.IsDeleted = 0 AND a.IsDeleted = 0 AND a.IsPublished = 1;
    IF EndAt IS NOT NULL AND StartAt IS NOT NULL THEN
        SET MonthCount = TIMESTAMPDIFF(MONTH, StartAt, EndAt);
        SET MonthCount = MonthCount + IF(StartAt + INTERVAL MonthCount MONTH < EndAt, 1, 0);
    ELSE
        SET MonthCount = GREATEST(COALESCE(MinMonths, 1), 1);
    END IF;
    IF COALESCE(Module, 0) <> 12 THEN
        SET ErrorCode = 102, ErrorText = 'A donation goes to a patronage donation plan (Module 12).';
    ELSEIF PlanArtistId IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'Donation plan not found.';
    ELSEIF OwnerId = UserId THEN
        SET ErrorCode = 102, ErrorText = 'You cannot donate to your own profile.';
    ELSEIF NOT Enabled THEN
        SET ErrorCode = 102, ErrorText = 'This artist does not take donations.';
    ELSEIF StartAt IS NULL OR (COALESCE(IsEndDateEntered, 0) <> 0 AND (EndAt IS NULL OR EndAt <= StartAt)) THEN
        SET ErrorCode = 102, ErrorText = 'The end date must come after the start date.';
    ELSEIF MonthCount < MinMonths THEN
        SET ErrorCode = 102, ErrorText = CONCAT('This plan needs at least ', MinMonths, ' months of support.');
    ELSEIF EXISTS (SELECT 1 FROM PatronDonations d WHERE d.DonationPlanId = ModuleId AND d.UserId = UserId AND FN_PatronageActive(d.EndDate)) THEN
        SET ErrorCode = 102, ErrorText = 'You already support this plan.';
    ELSE
        INSERT INTO PatronDonations (DonationPlanId, ArtistId, UserId, LutePerMonth, Months, TotalLutes, StartDate, EndDate, BookingNote)
        VALUES (ModuleId, PlanArtistId, UserId, Lutes, MonthCount, Lutes * MonthCount, StartAt, EndAt, BookingNote);
        SET Result = LAST_INSERT_ID();
    END IF;
END //

-- The patrons of the member's profiles (of profile SubModuleId only, when given): who follows or
-- donated to them, whose name holds SearchText, the latest first.
CREATE PROCEDURE USP_GetPatronageList(IN UserId BIGINT, IN SearchText LONGTEXT, IN SubModuleId BIGINT, IN PageIndex INT,
    INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE SkipRows INT;
    SET PageSize = 10;
    SET SkipRows = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * PageSize;
    SELECT SQL_CALC_FOUND_ROWS x.ArtistId, x.PatronId AS UserId, TRIM(CONCAT_WS(' ', u.FirstName, u.LastName)) AS UserName,
        a.Title AS DonateToBandTitle, IF(u.ProfilePicURL IS NULL, NULL, 1) AS ProfileMediaType, u.ProfilePicURL,
        (SELECT pa.Skills FROM ArtistProfiles pa WHERE pa.UserId = x.PatronId AND pa.IsDeleted = 0 ORDER BY pa.ArtistId DESC LIMIT 1) AS Skills,
        FN_UnixTime(f.CreatedDate) AS FollowDate, FN_UnixTime(x.LastDonatedAt) AS LastDonateDate,
        f.FollowId IS NOT NULL AS IsFollowing,
        EXISTS (SELECT 1 FROM PatronDonations d WHERE d.ArtistId = x.ArtistId AND d.UserId = x.PatronId AND FN_PatronageActive(d.EndDate)) AS IsPatronage,
        FN_PatronageWindow(x.ArtistId, x.PatronId) AS MessageWindowId, FN_PatronageDonationsXml(x.ArtistId, x.PatronId) AS DonationDetails
    FROM (SELECT y.ArtistId, y.PatronId, MAX(y.DonatedAt) AS LastDonatedAt, MAX(y.At) AS LastAt
          FROM (SELECT f.ArtistId, f.UserId AS PatronId, NULL AS DonatedAt, f.CreatedDate AS At FROM ArtistFollowers f
                UNION ALL SELECT d.ArtistId, d.UserId, d.CreatedDate, d.CreatedDate FROM PatronDonations d) y
          GROUP BY y.ArtistId, y.PatronId) x
    JOIN ArtistProfiles a ON a.ArtistId = x.ArtistId AND a.IsDeleted = 0
    JOIN Users u ON u.UserId = x.PatronId
    LEFT JOIN ArtistFollowers f ON f.ArtistId = x.ArtistId AND f.UserId = x.PatronId
    WHERE a.UserId = UserId AND (COALESCE(SubModuleId, 0) = 0 OR x.ArtistId = SubModuleId)
      AND (COALESCE(TRIM(SearchText), '') = '' OR CONCAT_WS(' ', u.FirstName, u.LastName) LIKE CONCAT('%', TRIM(SearchText), '%'))
    ORDER BY x.LastAt DESC, x.PatronId DESC LIMIT 10 OFFSET SkipRows;
    SET TotalRecords = FOUND_ROWS();
END //

-- Asks to be listed in a published band profile (not one's own). A declined request may be made
-- again. Result is the request's id.
CREATE PROCEDURE USP_CreateBandMemberRequest(IN UserId BIGINT, IN ArtistId BIGINT, IN Skills LONGTEXT, IN Description LONGTEXT,
    IN BandMemberSince INT, INOUT Result BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE OwnerId BIGINT;
    DECLARE Earlier INT;
    SET Result = 0, ErrorCode = 0, ErrorText = NULL;
    SET OwnerId = (SELECT a.UserId FROM ArtistProfiles a WHERE a.ArtistId = ArtistId AND a.IsDeleted = 0 AND a.IsPublished = 1);
    SET Earlier = (SELECT m.Status FROM ArtistBandMembers m WHERE m.ArtistId = ArtistId AND m.UserId = UserId);
    IF OwnerId IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'Band profile not found.';
    ELSEIF OwnerId = UserId THEN
        SET ErrorCode = 102, ErrorText = 'This band profile is your own.';
    ELSEIF Earlier IN (1, 2) THEN
        SET ErrorCode = 102, ErrorText = IF(Earlier = 1, 'You have already asked to join this band.', 'You are already a member of this band.');
    ELSE
        INSERT INTO ArtistBandMembers (ArtistId, UserId, Skills, Description, BandMemberSince, Status)
        VALUES (ArtistId, UserId, FN_PatronageSkillList(Skills), Description, BandMemberSince, 1)
        ON DUPLICATE KEY UPDATE ArtistBandMembers.Skills = FN_PatronageSkillList(Skills), ArtistBandMembers.Description = Description,
            ArtistBandMembers.BandMemberSince = BandMemberSince, ArtistBandMembers.Status = 1, ArtistBandMembers.ModifiedDate = NOW();
        SET Result = (SELECT m.Id FROM ArtistBandMembers m WHERE m.ArtistId = ArtistId AND m.UserId = UserId);
    END IF;
END //

-- The owner of profile ArtistId accepts (Status 2) or declines (Status 3) its pending request Id.
CREATE PROCEDURE USP_ResponseToBandMemberRequest(IN UserId BIGINT, IN ArtistId BIGINT, IN Id BIGINT, IN Status INT,
    INOUT Result BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE OwnerId BIGINT;
    SET Result = 0, ErrorCode = 0, ErrorText = NULL;
    SET OwnerId = (SELECT a.UserId FROM ArtistProfiles a WHERE a.ArtistId = ArtistId AND a.IsDeleted = 0);
    IF OwnerId IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'Band profile not found.';
    ELSEIF OwnerId <> UserId THEN
        SET ErrorCode = 105, ErrorText = 'This band profile belongs to another member.';
    ELSEIF COALESCE(Status, 0) NOT IN (2, 3) THEN
        SET ErrorCode = 102, ErrorText = 'Status 2 accepts the request, 3 declines it.';
    ELSEIF NOT EXISTS (SELECT 1 FROM ArtistBandMembers m WHERE m.Id = Id AND m.ArtistId = ArtistId AND m.Status = 1) THEN
        SET ErrorCode = 103, ErrorText = 'No such pending request.';
    ELSE
        UPDATE ArtistBandMembers m SET m.Status = Status, m.ModifiedDate = NOW() WHERE m.Id = Id;
        SET Result = Id;
    END IF;
END //

-- Opens (or finds) the message window between a profile that takes messages and a member: the
-- caller and the artist, or, when the caller owns the profile, the member ArtistUserId names.
-- TopicId is the window. The DAL reads the row count: 0 when no window was opened.
CREATE PROCEDURE USP_CreatePatronageMessageWindow(IN ArtistProfileId BIGINT, IN UserId BIGINT, IN ArtistUserId BIGINT, IN IPAddress LONGTEXT,
    INOUT TopicId BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE OwnerId BIGINT;
    DECLARE PatronId BIGINT;
    SET TopicId = 0, ErrorCode = 0, ErrorText = NULL;
    SET OwnerId = (SELECT a.UserId FROM ArtistProfiles a
        WHERE a.ArtistId = ArtistProfileId AND a.IsDeleted = 0 AND (a.IsPublished = 1 OR a.UserId = UserId));
    SET PatronId = IF(OwnerId = UserId, ArtistUserId, UserId);
    IF OwnerId IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'Artist profile not found.';
    ELSEIF NOT (SELECT a.EnableMessages FROM ArtistProfiles a WHERE a.ArtistId = ArtistProfileId) THEN
        SET ErrorCode = 102, ErrorText = 'This artist does not take messages.';
    ELSEIF OwnerId <> UserId AND COALESCE(ArtistUserId, 0) NOT IN (0, OwnerId) THEN
        SET ErrorCode = 102, ErrorText = 'ArtistUserId is not the artist of this profile.';
    ELSEIF COALESCE(PatronId, 0) = OwnerId OR NOT EXISTS (SELECT 1 FROM Users u WHERE u.UserId = PatronId AND u.IsDeleted = 0) THEN
        SET ErrorCode = 102, ErrorText = 'There is no member to write to.';
    ELSE
        SET TopicId = FN_PatronageWindow(ArtistProfileId, PatronId);
        IF TopicId IS NULL THEN
            INSERT INTO Topics (UserId, Title, Type, ModuleId, ToUserId, IsPublished, IPAddress)
            SELECT PatronId, a.Title, 7, a.ArtistId, a.UserId, 0, IPAddress FROM ArtistProfiles a WHERE a.ArtistId = ArtistProfileId;
            SET TopicId = LAST_INSERT_ID();
        END IF;
        UPDATE Topics t SET t.ModifiedDate = NOW() WHERE t.TopicId = TopicId;
    END IF;
END //

-- The message windows the member takes part in, the latest active first: as the patron or as the
-- artist (SubModuleId 1 only as the artist, 2 only as the patron), of profile ModuleId (all for 0),
-- where the other side's name or the profile's title holds SearchText. UserId, OwnerName and
-- ProfilePicURL are the other side's (the profile's title and picture for the artist);
-- UnReadCommentCount counts the other side's comments since the member's last one.
CREATE PROCEDURE USP_GetMessageWindowList(IN UserId BIGINT, IN ModuleId BIGINT, IN SubModuleId BIGINT, IN SearchText LONGTEXT,
    IN PageIndex INT, INOUT PageSize INT, INOUT TotalRecords INT)
BEGIN
    DECLARE SkipRows INT;
    SET PageSize = 10;
    SET SkipRows = (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * PageSize;
    SELECT SQL_CALC_FOUND_ROWS t.TopicId, t.Title AS TopicTitle, t.Detail AS TopicDescription, NULLIF(t.MediaType, 0) AS MediaType,
        t.ImageURL, t.ImageURL_T, t.ImageURL_S, t.ViewCount,
        CAST((SELECT COUNT(*) FROM TopicComments k WHERE k.TopicId = t.TopicId AND k.UserId <> UserId
            AND k.CommentId > COALESCE((SELECT MAX(o.CommentId) FROM TopicComments o WHERE o.TopicId = t.TopicId AND o.UserId = UserId), 0)) AS INTEGER) AS UnReadCommentCount,
        FN_UnixTime(t.CreatedDate) AS CreatedDate, t.IsPublished AS Publish,
        IF(t.UserId = UserId, a.UserId, t.UserId) AS UserId,
        IF(t.UserId = UserId, c.ProfilePicURL, pu.ProfilePicURL) AS ProfilePicURL,
        IF(t.UserId = UserId, a.Title, TRIM(CONCAT_WS(' ', pu.FirstName, pu.LastName))) AS OwnerName,
        v.LatestComment
    FROM Topics t JOIN ArtistProfiles a ON a.ArtistId = t.ModuleId JOIN ArtistCards c ON c.ArtistId = a.ArtistId
    JOIN Users pu ON pu.UserId = t.UserId JOIN DiscussTopicRows v ON v.TopicId = t.TopicId
    WHERE t.Type = 7 AND t.IsDeleted = 0
      AND (t.UserId = UserId AND COALESCE(SubModuleId, 0) <> 1 OR a.UserId = UserId AND COALESCE(SubModuleId, 0) <> 2)
      AND (COALESCE(ModuleId, 0) = 0 OR t.ModuleId = ModuleId)
      AND (COALESCE(TRIM(SearchText), '') = '' OR a.Title LIKE CONCAT('%', TRIM(SearchText), '%')
           OR CONCAT_WS(' ', pu.FirstName, pu.LastName) LIKE CONCAT('%', TRIM(SearchText), '%'))
    ORDER BY COALESCE((SELECT MAX(k.CreatedDate) FROM TopicComments k WHERE k.TopicId = t.TopicId), t.ModifiedDate, t.CreatedDate) DESC, t.TopicId DESC
    LIMIT 10 OFFSET SkipRows;
    SET TotalRecords = FOUND_ROWS();
END //

DELIMITER ;
