-- Producers (module Producers, ModuleType 9): one producer profile a member, the services it
-- offers (kinds from ServiceMaster) and the testimonials other members write about it.
-- Favourites and last visits are kept in UserFavorites and UserLastVisits.
CREATE TABLE Producers (
    ProducerId BIGINT AUTO_INCREMENT PRIMARY KEY,
    UserId BIGINT NOT NULL,
    CompanyName VARCHAR(500) NOT NULL,
    CompanyDetail TEXT,
    UseProfilePic BOOLEAN NOT NULL DEFAULT 0,
    ProfileImageURL VARCHAR(1000),
    ProfileImageURL_T VARCHAR(1000),
    ProfileImageUpdatedDate DATETIME,
    ContactEmailId BIGINT,
    ContactPhoneId BIGINT,
    LocationId BIGINT,
    LinkedInProfileId VARCHAR(1000),
    FacebookProfileId VARCHAR(1000),
    WebsiteLink VARCHAR(1000),
    OtherLink VARCHAR(1000),
    IPAddress VARCHAR(64),
    Active BOOLEAN NOT NULL DEFAULT 1,
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ModifiedDate DATETIME,
    UNIQUE KEY UX_Producers_UserId (UserId)
);

-- The kinds of service a producer can offer (Database/Seed/Producer.sql).
CREATE TABLE ServiceMaster (
    Id INT PRIMARY KEY,
    ServiceName VARCHAR(255) NOT NULL,
    Active BOOLEAN NOT NULL DEFAULT 1,
    DisplaySequence INT,
    CreatedBy BIGINT NOT NULL DEFAULT 0,
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

-- A service of a producer; only published ones show to other members.
CREATE TABLE ProducerServices (
    ProducerServiceId BIGINT AUTO_INCREMENT PRIMARY KEY,
    ProducerId BIGINT NOT NULL,
    ServiceId INT NOT NULL,
    ServiceTitle VARCHAR(500) NOT NULL,
    Description TEXT,
    IsPublished BOOLEAN NOT NULL DEFAULT 0,
    IPAddress VARCHAR(64),
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ModifiedDate DATETIME,
    KEY IX_ProducerServices_ProducerId (ProducerId)
);

-- What member UserId wrote about producer ProducerId; the producer shows it on his profile
-- while LinkedToProfile is set.
CREATE TABLE ProducerTestimonials (
    TestimonialId BIGINT AUTO_INCREMENT PRIMARY KEY,
    ProducerId BIGINT NOT NULL,
    UserId BIGINT NOT NULL,
    Description TEXT NOT NULL,
    LinkedToProfile BOOLEAN NOT NULL DEFAULT 0,
    IPAddress VARCHAR(64),
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    KEY IX_ProducerTestimonials_ProducerId (ProducerId)
);
