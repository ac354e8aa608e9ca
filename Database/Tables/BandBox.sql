-- Band box buildings and their rooms (seeded, no operation creates them), what a building offers
-- (room types, amenities, guides, facts, support team, images), and what members do there: book a
-- room for a period, join a room's waiting list, and the invoices their bookings raise.
-- Times are unix seconds in INT columns; a room's opening hours are minutes after midnight.

CREATE TABLE BandBoxBuildings (
    BuildingId INT AUTO_INCREMENT PRIMARY KEY,
    Title VARCHAR(500) NOT NULL,
    Street VARCHAR(500),
    CityId INT,
    StateId INT,
    CountryId INT,
    Zip VARCHAR(32),
    Latitude DECIMAL(10,6),
    Longitude DECIMAL(10,6),
    LaunchDate DATETIME,
    LaunchDateReason VARCHAR(1000),
    Summary TEXT,
    FloorPlanURL VARCHAR(1000),
    Currency VARCHAR(8) NOT NULL DEFAULT 'USD',
    TaxPercent DECIMAL(5,2) NOT NULL DEFAULT 0,
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ModifiedDate DATETIME
);

CREATE TABLE BandBoxRoomTypes (
    RoomTypeId INT PRIMARY KEY,
    Title VARCHAR(255) NOT NULL,
    Description VARCHAR(1000)
);

CREATE TABLE BandBoxAmenities (
    AmenityId INT PRIMARY KEY,
    Title VARCHAR(255) NOT NULL,
    Description VARCHAR(1000)
);

CREATE TABLE BandBoxRooms (
    RoomId INT AUTO_INCREMENT PRIMARY KEY,
    BuildingId INT NOT NULL,
    Title VARCHAR(500) NOT NULL,
    RoomTypeId INT NOT NULL,
    SeatsRangeStart INT,
    SeatsRangeEnd INT,
    Dimension VARCHAR(255),
    TimingStart INT,
    TimingEnd INT,
    MonthlyRent DECIMAL(18,2) NOT NULL DEFAULT 0,
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ModifiedDate DATETIME,
    KEY IX_BandBoxRooms_BuildingId (BuildingId)
);

-- Amenities of a building (RoomId NULL) or of one of its rooms.
CREATE TABLE BandBoxAmenityLinks (
    LinkId INT AUTO_INCREMENT PRIMARY KEY,
    BuildingId INT NOT NULL,
    RoomId INT,
    AmenityId INT NOT NULL,
    KEY IX_BandBoxAmenityLinks (BuildingId, RoomId)
);

-- Images (MediaType 1) and videos (2) of a building (RoomId NULL) or of one of its rooms.
CREATE TABLE BandBoxMedia (
    MediaId BIGINT AUTO_INCREMENT PRIMARY KEY,
    BuildingId INT NOT NULL,
    RoomId INT,
    MediaType INT NOT NULL DEFAULT 1,
    MediaURL VARCHAR(1000),
    MediaURL_T VARCHAR(1000),
    MediaURL_S VARCHAR(1000),
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    KEY IX_BandBoxMedia (BuildingId, RoomId)
);

CREATE TABLE BandBoxGuides (
    GuideId INT AUTO_INCREMENT PRIMARY KEY,
    BuildingId INT NOT NULL,
    Title VARCHAR(500) NOT NULL,
    Description TEXT,
    GuideURL VARCHAR(1000),
    SortOrder INT NOT NULL DEFAULT 0,
    KEY IX_BandBoxGuides_BuildingId (BuildingId)
);

CREATE TABLE BandBoxInfo (
    InfoId INT AUTO_INCREMENT PRIMARY KEY,
    BuildingId INT NOT NULL,
    Title VARCHAR(500) NOT NULL,
    Description TEXT,
    SortOrder INT NOT NULL DEFAULT 0,
    KEY IX_BandBoxInfo_BuildingId (BuildingId)
);

CREATE TABLE BandBoxSupportTeam (
    SupportTeamId INT AUTO_INCREMENT PRIMARY KEY,
    BuildingId INT NOT NULL,
    Name VARCHAR(255) NOT NULL,
    Designation VARCHAR(255),
    EmailAddress VARCHAR(255),
    PhoneNo VARCHAR(64),
    ProfilePicURL VARCHAR(1000),
    SortOrder INT NOT NULL DEFAULT 0,
    KEY IX_BandBoxSupportTeam_BuildingId (BuildingId)
);

-- A room booked by UserId from StartDate to EndDate (unix times, end exclusive).
-- Status 1 booked (awaiting confirmation), 2 confirmed.
CREATE TABLE BandBoxBookings (
    BookingId INT AUTO_INCREMENT PRIMARY KEY,
    UserId BIGINT NOT NULL,
    BuildingId INT NOT NULL,
    RoomId INT NOT NULL,
    StartDate INT NOT NULL,
    EndDate INT NOT NULL,
    IsConfirmed BOOLEAN NOT NULL DEFAULT 0,
    Status INT NOT NULL DEFAULT 1,
    BookingNote TEXT,
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    KEY IX_BandBoxBookings_Room (RoomId, StartDate),
    KEY IX_BandBoxBookings_User (UserId)
);

CREATE TABLE BandBoxWaitingList (
    WaitingListId INT AUTO_INCREMENT PRIMARY KEY,
    UserId BIGINT NOT NULL,
    RoomId INT NOT NULL,
    Description TEXT,
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    UNIQUE KEY UX_BandBoxWaitingList (RoomId, UserId)
);

-- The invoice a booking raises: the room's monthly rent for every started month of the booked
-- period, plus the building's tax. Status 1 due, 2 paid.
CREATE TABLE BandBoxInvoices (
    InvoiceId BIGINT AUTO_INCREMENT PRIMARY KEY,
    UserId BIGINT NOT NULL,
    BookingId INT NOT NULL,
    BuildingId INT NOT NULL,
    RoomId INT NOT NULL,
    Currency VARCHAR(8) NOT NULL,
    Notes TEXT,
    GrossAmount DECIMAL(18,2) NOT NULL,
    Tax DECIMAL(18,2) NOT NULL DEFAULT 0,
    NetAmount DECIMAL(18,2) NOT NULL,
    InvoiceDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    DueDate INT NOT NULL,
    PeriodStart INT NOT NULL,
    PeriodEnd INT NOT NULL,
    Status INT NOT NULL DEFAULT 1,
    CollectedAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
    CollectedDate DATETIME,
    KEY IX_BandBoxInvoices_User (UserId, InvoiceId)
);

CREATE TABLE BandBoxInvoiceItems (
    InvoiceItemId BIGINT AUTO_INCREMENT PRIMARY KEY,
    InvoiceId BIGINT NOT NULL,
    Description VARCHAR(1000) NOT NULL,
    Quantity INT NOT NULL,
    UnitPrice DECIMAL(18,2) NOT NULL,
    Amount DECIMAL(18,2) NOT NULL,
    KEY IX_BandBoxInvoiceItems_InvoiceId (InvoiceId)
);
