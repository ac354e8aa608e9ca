-- Discussion topics (Type = TopicType: 1-4 discussion topics, 5 artist feeds, 6 band feeds), their
-- comments and likes. A topic's picture or video is stored by the media layer; its URLs are kept here.

CREATE TABLE Topics (
    TopicId BIGINT AUTO_INCREMENT PRIMARY KEY,
    UserId BIGINT NOT NULL,
    Title VARCHAR(500),
    Detail TEXT,
    Type INT NOT NULL,
    ModuleId BIGINT,
    ToUserId BIGINT,
    MediaType INT NOT NULL DEFAULT 0,
    ImageURL VARCHAR(1000),
    ImageURL_T VARCHAR(1000),
    ImageURL_S VARCHAR(1000),
    IsPublished BOOLEAN NOT NULL DEFAULT 1,
    ViewCount INT NOT NULL DEFAULT 0,
    LikeCount INT NOT NULL DEFAULT 0,
    IPAddress VARCHAR(64),
    IsDeleted BOOLEAN NOT NULL DEFAULT 0,
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ModifiedDate DATETIME,
    KEY IX_Topics_UserId (UserId)
);

-- CommentType = CommentType (1 text, 2 image, 3 audio, 4 video, 5 share); CommentText is stored
-- HTML-encoded as the service hands it in.
CREATE TABLE TopicComments (
    CommentId BIGINT AUTO_INCREMENT PRIMARY KEY,
    TopicId BIGINT NOT NULL,
    UserId BIGINT NOT NULL,
    CommentText TEXT,
    CommentType INT NOT NULL DEFAULT 1,
    MediaURL VARCHAR(1000),
    MediaURL_T VARCHAR(1000),
    MediaURL_S VARCHAR(1000),
    UserTimeStamp INT,
    IPAddress VARCHAR(64),
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    KEY IX_TopicComments_TopicId (TopicId)
);

CREATE TABLE TopicLikes (
    TopicId BIGINT NOT NULL,
    UserId BIGINT NOT NULL,
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (TopicId, UserId)
);
