-- Patronage (ModuleType 12): a member's artist (or band) profiles, the members who follow them,
-- the donation plans an artist offers and the patrons' donations to them, members who ask to be
-- listed in a band profile, and the profiles a member saw lately. Message windows between a patron
-- and an artist are Topics rows of Type 7 (Tables/Discuss.sql).

-- Media URLs are kept whole (MediaBaseUrl() and the stored path); a NULL profile picture shows the
-- owner's own picture. Media types are the MediaType enum (1 image, 2 video).
CREATE TABLE ArtistProfiles (
    ArtistId BIGINT AUTO_INCREMENT PRIMARY KEY,
    UserId BIGINT NOT NULL,
    Title VARCHAR(500) NOT NULL,
    MyStatus VARCHAR(1000),
    ProfileHeader VARCHAR(1000),
    ProfileDetail TEXT,
    ProfileMediaType INT,
    ProfilePicURL VARCHAR(1000),
    BannerMediaType INT,
    BannerURL VARCHAR(1000),
    IntroductionMediaType INT,
    IntroductionURL VARCHAR(1000),
    IntroductionThumbURL VARCHAR(1000),
    EnableMessages BOOLEAN NOT NULL DEFAULT 0,
    EnableDonation BOOLEAN NOT NULL DEFAULT 0,
    Skills VARCHAR(1000),
    IsPublished BOOLEAN NOT NULL DEFAULT 0,
    IsDeleted BOOLEAN NOT NULL DEFAULT 0,
    IPAddress VARCHAR(64),
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ModifiedDate DATETIME,
    KEY IX_ArtistProfiles_UserId (UserId)
);

-- The skills an artist picks from (Seed/Patronage.sql).
CREATE TABLE ArtistSkills (
    SkillId INT PRIMARY KEY,
    SkillName VARCHAR(255) NOT NULL
);

CREATE TABLE ArtistFollowers (
    FollowId BIGINT AUTO_INCREMENT PRIMARY KEY,
    ArtistId BIGINT NOT NULL,
    UserId BIGINT NOT NULL,
    Source INT,
    IPAddress VARCHAR(64),
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    UNIQUE KEY UX_ArtistFollowers (ArtistId, UserId),
    KEY IX_ArtistFollowers_UserId (UserId)
);

-- A plan stays (IsDeleted) once deleted, for the donations made to it.
CREATE TABLE DonationPlans (
    DonationPlanId BIGINT AUTO_INCREMENT PRIMARY KEY,
    ArtistId BIGINT NOT NULL,
    Title VARCHAR(500) NOT NULL,
    Description TEXT,
    LutePerMonth INT NOT NULL,
    MinMonthSupport INT NOT NULL DEFAULT 1,
    AmountPerMonth DECIMAL(18,2) NOT NULL DEFAULT 0,
    IsDeleted BOOLEAN NOT NULL DEFAULT 0,
    CreatedBy BIGINT NOT NULL,
    ModifiedBy BIGINT NOT NULL,
    IPAddress VARCHAR(64),
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ModifiedDate DATETIME,
    KEY IX_DonationPlans_ArtistId (ArtistId)
);

-- A patron's donation to a plan: LutePerMonth lutes a month from StartDate to EndDate (NULL: no
-- end entered), TotalLutes for the Months it covers.
CREATE TABLE PatronDonations (
    DonationId BIGINT AUTO_INCREMENT PRIMARY KEY,
    DonationPlanId BIGINT NOT NULL,
    ArtistId BIGINT NOT NULL,
    UserId BIGINT NOT NULL,
    LutePerMonth INT NOT NULL,
    Months INT NOT NULL,
    TotalLutes INT NOT NULL,
    StartDate DATETIME NOT NULL,
    EndDate DATETIME,
    BookingNote TEXT,
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    KEY IX_PatronDonations_ArtistId (ArtistId),
    KEY IX_PatronDonations_UserId (UserId)
);

-- A member's request to be listed in a band profile: Status 1 pending, 2 accepted, 3 declined.
CREATE TABLE ArtistBandMembers (
    Id BIGINT AUTO_INCREMENT PRIMARY KEY,
    ArtistId BIGINT NOT NULL,
    UserId BIGINT NOT NULL,
    Skills VARCHAR(1000),
    Description TEXT,
    BandMemberSince INT,
    Status INT NOT NULL DEFAULT 1,
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ModifiedDate DATETIME,
    UNIQUE KEY UX_ArtistBandMembers (ArtistId, UserId)
);

-- The artist profiles a member saw, for his recent list.
CREATE TABLE ArtistVisits (
    UserId BIGINT NOT NULL,
    ArtistId BIGINT NOT NULL,
    VisitedDate DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6),
    PRIMARY KEY (UserId, ArtistId)
);
