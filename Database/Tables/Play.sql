-- Performances (module 6) and the members' interest in them. A performance may be given by the
-- member himself or by one of his artist/band profiles (ModuleType/ModuleId, CMModules numbers).
-- Dates are unix times: DateRangeStart/DateRangeEnd the first and last day, StartTime the time.
CREATE TABLE Plays (
    PlayId BIGINT AUTO_INCREMENT PRIMARY KEY,
    UserId BIGINT NOT NULL,
    ModuleType INT NOT NULL DEFAULT 0,
    ModuleId BIGINT,
    Title VARCHAR(500) NOT NULL,
    PlayDescription LONGTEXT,
    DateRangeStart INT,
    DateRangeEnd INT,
    StartTime INT,
    IsFreeEvent BOOLEAN NOT NULL DEFAULT 0,
    AdultRateLowest DOUBLE,
    AdultRateHighest DOUBLE,
    ChildRateLowest DOUBLE,
    ChildRateHighest DOUBLE,
    EmailContactDetailId BIGINT,
    PhoneContactDetailId BIGINT,
    LocationId BIGINT,
    BookingLink VARCHAR(1000),
    AdditionalInfo LONGTEXT,
    Publish BOOLEAN NOT NULL DEFAULT 0,
    IPAddress VARCHAR(64),
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ModifiedDate DATETIME,
    ModifiedBy BIGINT,
    KEY IX_Plays_UserId (UserId)
);

-- One answer a member and performance: InterestType 1 going, 2 maybe, 3 not going.
CREATE TABLE PlayInterests (
    InterestId BIGINT AUTO_INCREMENT PRIMARY KEY,
    PlayId BIGINT NOT NULL,
    UserId BIGINT NOT NULL,
    InterestType INT NOT NULL,
    IPAddress VARCHAR(64),
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    UNIQUE KEY UX_PlayInterests (PlayId, UserId)
);
