-- Learn module (ModuleType 7): teacher profiles, lessons and their series, students' requests to
-- join a series, private lesson requests, tasks, and the calendar events of a series' classes.
-- Dates that the service carries as int are Unix seconds; stored dates are DATETIME.

CREATE TABLE LearnCategories (
    Id INT PRIMARY KEY,
    CategoryName VARCHAR(255) NOT NULL,
    IconURL VARCHAR(1000),
    DisplaySequence INT NOT NULL DEFAULT 0
);

CREATE TABLE LearnSubCategories (
    SubCategoryId INT PRIMARY KEY,
    CategoryId INT NOT NULL,
    SubCategoryName VARCHAR(255) NOT NULL,
    DisplaySequence INT NOT NULL DEFAULT 0
);

CREATE TABLE LessonLevels (
    Id INT PRIMARY KEY,
    LevelName VARCHAR(255) NOT NULL
);

CREATE TABLE LessonAgeGroups (
    Id INT PRIMARY KEY,
    GroupName VARCHAR(255) NOT NULL
);

-- One profile a user. ContactEmailId/ContactPhoneId are the user's rows in UserContacts.
CREATE TABLE TeacherProfiles (
    TeacherProfileId BIGINT AUTO_INCREMENT PRIMARY KEY,
    UserId BIGINT NOT NULL,
    TeacherName VARCHAR(255) NOT NULL,
    Description TEXT,
    TeachingSince INT,
    ExpertiseTypeId INT,
    ContactEmailId BIGINT,
    ContactPhoneId BIGINT,
    OpenForPrivateLesson BOOLEAN NOT NULL DEFAULT 0,
    UseProfilePic BOOLEAN NOT NULL DEFAULT 0,
    ProfilePicURL VARCHAR(1000),
    ProfilePicURL_T VARCHAR(1000),
    IPAddress VARCHAR(64),
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ModifiedDate DATETIME,
    UNIQUE KEY UX_TeacherProfiles_UserId (UserId)
);

CREATE TABLE TeacherSkills (
    TeacherProfileId BIGINT NOT NULL,
    CategoryId INT NOT NULL,
    SubCategoryId INT NOT NULL DEFAULT 0,
    PRIMARY KEY (TeacherProfileId, CategoryId, SubCategoryId)
);

-- A lesson is a draft until its teacher publishes it; deleted lessons stay for their students.
CREATE TABLE Lessons (
    LessonId BIGINT AUTO_INCREMENT PRIMARY KEY,
    UserId BIGINT NOT NULL,
    LessonName VARCHAR(500) NOT NULL,
    Description TEXT,
    CategoryId INT NOT NULL,
    SubCategoryId INT,
    LessonLevelId INT,
    AgeGroupId INT,
    IsPrivateLesson BOOLEAN NOT NULL DEFAULT 0,
    LessonPicUrl VARCHAR(1000),
    LessonPicUrl_T VARCHAR(1000),
    IsPublished BOOLEAN NOT NULL DEFAULT 0,
    IsDeleted BOOLEAN NOT NULL DEFAULT 0,
    IPAddress VARCHAR(64),
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ModifiedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ModifiedBy BIGINT,
    KEY IX_Lessons_UserId (UserId)
);

-- A series of classes of a lesson: from StartDate to EndDate on the flagged week days, from
-- TimingFrom to TimingEnd. A new series is published; it shows while its lesson is published.
CREATE TABLE LessonSeries (
    SeriesId BIGINT AUTO_INCREMENT PRIMARY KEY,
    LessonId BIGINT NOT NULL,
    UserId BIGINT NOT NULL,
    SeriesName VARCHAR(500),
    LocationId BIGINT,
    StartDate INT NOT NULL,
    EndDate INT NOT NULL,
    TimingFrom INT NOT NULL DEFAULT 0,
    TimingEnd INT NOT NULL DEFAULT 0,
    RepeatTypeId INT NOT NULL DEFAULT 0,
    Sun_Class BOOLEAN NOT NULL DEFAULT 0,
    Mon_Class BOOLEAN NOT NULL DEFAULT 0,
    Tue_Class BOOLEAN NOT NULL DEFAULT 0,
    Wed_Class BOOLEAN NOT NULL DEFAULT 0,
    Thu_Class BOOLEAN NOT NULL DEFAULT 0,
    Fri_Class BOOLEAN NOT NULL DEFAULT 0,
    Sat_Class BOOLEAN NOT NULL DEFAULT 0,
    DaysPreference VARCHAR(64),
    CostPerClass DOUBLE NOT NULL DEFAULT 0,
    SeriesCost DOUBLE NOT NULL DEFAULT 0,
    CurrencyId INT NOT NULL DEFAULT 0,
    Discount DOUBLE NOT NULL DEFAULT 0,
    TotalClasses INT NOT NULL DEFAULT 0,
    BeatsAccepted BOOLEAN NOT NULL DEFAULT 0,
    BeatsForClasses INT NOT NULL DEFAULT 0,
    BeatsPerClass DOUBLE NOT NULL DEFAULT 0,
    IsPublished BOOLEAN NOT NULL DEFAULT 1,
    IsDeleted BOOLEAN NOT NULL DEFAULT 0,
    TopicId BIGINT,
    IPAddress VARCHAR(64),
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    CreatedBy BIGINT,
    ModifiedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ModifiedBy BIGINT,
    KEY IX_LessonSeries_LessonId (LessonId)
);

-- A student's request to join a series. Status = SeriesRequest: 1 requested, 2 approved,
-- 3 rejected, 4 dropped (DroppedType 1 by the teacher, 2 by the student), 5 removed.
CREATE TABLE UserJoinedSeries (
    UserJoinedSeriesId BIGINT AUTO_INCREMENT PRIMARY KEY,
    SeriesId BIGINT NOT NULL,
    LessonId BIGINT NOT NULL,
    UserId BIGINT NOT NULL,
    Status SMALLINT NOT NULL,
    RequestDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    RejectedDate DATETIME,
    ApprovedDate DATETIME,
    DroppedDate DATETIME,
    DroppedBy BIGINT,
    DroppedType INT,
    DroppedReason TEXT,
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ModifiedDate DATETIME,
    ModifiedBy BIGINT,
    UNIQUE KEY UX_UserJoinedSeries (SeriesId, UserId)
);

CREATE TABLE PrivateLessonRequests (
    RequestId BIGINT AUTO_INCREMENT PRIMARY KEY,
    UserId BIGINT NOT NULL,
    TeacherUserId BIGINT NOT NULL,
    CategoryIds VARCHAR(1000),
    ExpertiseId INT,
    DayPreference VARCHAR(255),
    TimeStart INT,
    TimeEnd INT,
    Message TEXT,
    UserTimeStamp INT,
    IPAddress VARCHAR(64),
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    KEY IX_PrivateLessonRequests_TeacherUserId (TeacherUserId)
);

-- A task a teacher gives one approved student of a series. Status 1 listed, 2 submitted, 3 closed.
CREATE TABLE LessonTasks (
    TaskId BIGINT AUTO_INCREMENT PRIMARY KEY,
    UserId BIGINT NOT NULL,
    LessonId BIGINT NOT NULL,
    SeriesId BIGINT NOT NULL,
    AssignedToId BIGINT NOT NULL,
    Title VARCHAR(500) NOT NULL,
    StartDate INT,
    DueDate INT,
    Status INT NOT NULL DEFAULT 1,
    IPAddress VARCHAR(64),
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ModifiedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ModifiedBy BIGINT,
    KEY IX_LessonTasks_UserId (UserId),
    KEY IX_LessonTasks_AssignedToId (AssignedToId)
);

-- The student's submissions and the teacher's closing comment.
CREATE TABLE LessonTaskReplies (
    ReplyId BIGINT AUTO_INCREMENT PRIMARY KEY,
    TaskId BIGINT NOT NULL,
    UserId BIGINT NOT NULL,
    Comment TEXT,
    IPAddress VARCHAR(64),
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    KEY IX_LessonTaskReplies_TaskId (TaskId)
);

-- Sample links of a task (ReplyId NULL) or of a reply.
CREATE TABLE LessonTaskLinks (
    LinkId BIGINT AUTO_INCREMENT PRIMARY KEY,
    TaskId BIGINT NOT NULL,
    ReplyId BIGINT,
    Link VARCHAR(2000) NOT NULL,
    KEY IX_LessonTaskLinks_TaskId (TaskId)
);

-- Calendar: one event a class (ModuleType 7, ModuleId the series), owned by the teacher; EventDate
-- is the Unix time of the class day's start. EventUsers are the teacher and the approved students.
CREATE TABLE Events (
    EventId BIGINT AUTO_INCREMENT PRIMARY KEY,
    OwnerId BIGINT NOT NULL,
    ModuleType INT NOT NULL,
    ModuleId BIGINT NOT NULL,
    Title VARCHAR(1000),
    EventDate INT NOT NULL,
    StartTime INT,
    EndTime INT,
    IsCancelled BOOLEAN NOT NULL DEFAULT 0,
    CancelledMessage TEXT,
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    KEY IX_Events_Module (ModuleType, ModuleId)
);

CREATE TABLE EventUsers (
    EventUserId BIGINT AUTO_INCREMENT PRIMARY KEY,
    EventId BIGINT NOT NULL,
    UserId BIGINT NOT NULL,
    Accepted BOOLEAN NOT NULL DEFAULT 1,
    Declined BOOLEAN NOT NULL DEFAULT 0,
    DeclinedMessage TEXT,
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    UNIQUE KEY UX_EventUsers (EventId, UserId),
    KEY IX_EventUsers_UserId (UserId)
);
