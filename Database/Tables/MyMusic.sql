-- A member's tracks (MediaType 1, ModuleSoundCloudTracks) and videos (MediaType 2,
-- ModuleYouTubeVideos) shared with other members, picked from one of his bands (BandId, 0 none).
CREATE TABLE SharedMedia (
    SharedId BIGINT AUTO_INCREMENT PRIMARY KEY,
    UserId BIGINT NOT NULL,
    BandId BIGINT NOT NULL DEFAULT 0,
    MediaType INT NOT NULL,
    MediaId BIGINT NOT NULL,
    SharedWithId BIGINT NOT NULL,
    IPAddress VARCHAR(64),
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    UNIQUE KEY UX_SharedMedia (MediaType, MediaId, SharedWithId),
    KEY IX_SharedMedia_SharedWithId (SharedWithId)
);
