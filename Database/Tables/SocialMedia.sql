-- SoundCloud tracks and YouTube videos listed on an item of any module (ModuleType = CMModules,
-- ModuleId = the item), the ratings members give such items, and the items they report as offensive.

-- ModuleType is SMALLINT because the result classes read it as Int16.
CREATE TABLE ModuleSoundCloudTracks (
    ModuleSoundCloudTrackId BIGINT AUTO_INCREMENT PRIMARY KEY,
    UserId BIGINT NOT NULL,
    ModuleType SMALLINT NOT NULL,
    ModuleId BIGINT NOT NULL,
    SoundCloudTrackId VARCHAR(255),
    Title VARCHAR(500),
    Artist VARCHAR(500),
    URL VARCHAR(1000),
    IPAddress VARCHAR(64),
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ModifiedDate DATETIME,
    KEY IX_ModuleSoundCloudTracks_Module (ModuleType, ModuleId),
    KEY IX_ModuleSoundCloudTracks_UserId (UserId)
);

CREATE TABLE ModuleYouTubeVideos (
    ModuleYouTubeVideoId BIGINT AUTO_INCREMENT PRIMARY KEY,
    UserId BIGINT NOT NULL,
    ModuleType SMALLINT NOT NULL,
    ModuleId BIGINT NOT NULL,
    YouTubeVideoId VARCHAR(255),
    Title VARCHAR(500),
    Artist VARCHAR(500),
    URL VARCHAR(1000),
    IPAddress VARCHAR(64),
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ModifiedDate DATETIME,
    KEY IX_ModuleYouTubeVideos_Module (ModuleType, ModuleId),
    KEY IX_ModuleYouTubeVideos_UserId (UserId)
);

-- One rating (1 to 5) a member and item; OwnerId is the member whose item it is.
CREATE TABLE Ratings (
    RatingId BIGINT AUTO_INCREMENT PRIMARY KEY,
    ModuleType INT NOT NULL,
    ModuleId BIGINT NOT NULL,
    OwnerId BIGINT NOT NULL,
    UserId BIGINT NOT NULL,
    Rating INT NOT NULL,
    RatingTitle VARCHAR(500),
    RatingDescription TEXT,
    IPAddress VARCHAR(64),
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ModifiedDate DATETIME,
    UNIQUE KEY UX_Ratings (ModuleType, ModuleId, UserId)
);

-- One report a member and item.
CREATE TABLE ReportedItems (
    ReportId BIGINT AUTO_INCREMENT PRIMARY KEY,
    UserId BIGINT NOT NULL,
    ModuleType INT NOT NULL,
    ModuleId BIGINT NOT NULL,
    ModuleOwnerId BIGINT,
    IPAddress VARCHAR(64),
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    UNIQUE KEY UX_ReportedItems (UserId, ModuleType, ModuleId)
);
