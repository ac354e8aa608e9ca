-- Spaces that users offer for rent, their rents, and the meetings others schedule to see them.
-- Images are Media rows (ModuleType 5), favourites UserFavorites rows, the address a UserLocations row.

CREATE TABLE Spaces (
    SpaceId BIGINT AUTO_INCREMENT PRIMARY KEY,
    UserId BIGINT NOT NULL,
    Title VARCHAR(500),
    Description TEXT,
    SpaceArea VARCHAR(255),
    Capacity VARCHAR(255),
    Wifi BOOLEAN,
    Parking BOOLEAN,
    TimingFrom VARCHAR(32),
    TimingTo VARCHAR(32),
    EmailContactId BIGINT,
    PhoneContactId BIGINT,
    LocationId BIGINT,
    AvailableFrom DATETIME,
    Publish BOOLEAN NOT NULL DEFAULT 1,
    IPAddress VARCHAR(64),
    IsDeleted BOOLEAN NOT NULL DEFAULT 0,
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ModifiedDate DATETIME,
    KEY IX_Spaces_UserId (UserId)
);

-- Rent of a space in one currency (CurrencyId 1 = USD).
CREATE TABLE SpaceRents (
    SpaceRentId BIGINT AUTO_INCREMENT PRIMARY KEY,
    SpaceId BIGINT NOT NULL,
    CurrencyId INT NOT NULL,
    Rent DECIMAL(18,2) NOT NULL,
    KEY IX_SpaceRents_SpaceId (SpaceId)
);

-- A visit to a space that UserId booked; ScheduleTime is the slot's unix time, ScheduleDate its day's.
CREATE TABLE SpaceMeetings (
    MeetingId BIGINT AUTO_INCREMENT PRIMARY KEY,
    SpaceId BIGINT NOT NULL,
    UserId BIGINT NOT NULL,
    ScheduleDate INT NOT NULL,
    ScheduleTime INT NOT NULL,
    EmailContactId BIGINT,
    PhoneContactId BIGINT,
    CompanyName VARCHAR(500),
    Notes TEXT,
    NotificationId BIGINT,
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    UNIQUE KEY UX_SpaceMeetings_Slot (SpaceId, ScheduleTime)
);
