-- Beats: what a member earns beats for (EarnBeatsMaster), what he can spend them on
-- (RedeemBeatsMaster: promoting one of his items of ModuleType), and the passbook of every beat
-- earned (BeatType 2) or spent (BeatType 1). A member's balance is his earned less his spent beats.

CREATE TABLE EarnBeatsMaster (
    Id INT PRIMARY KEY,
    EarnBeadModuleType VARCHAR(100) NOT NULL,
    Beats INT,
    ModuleDescription VARCHAR(500)
);

CREATE TABLE RedeemBeatsMaster (
    Id INT PRIMARY KEY,
    RedeemBeatModuleType VARCHAR(100) NOT NULL,
    ModuleType INT NOT NULL,
    Beats DECIMAL(18,2) NOT NULL,
    ModuleDetail VARCHAR(500)
);

-- ModuleType/ModuleId: the item concerned (for a payment, ModuleType 1 and the other member's id).
CREATE TABLE BeatsPassbook (
    BeatId BIGINT AUTO_INCREMENT PRIMARY KEY,
    UserId BIGINT NOT NULL,
    BeatType SMALLINT NOT NULL,
    Beats DECIMAL(18,2) NOT NULL,
    ModuleType INT NOT NULL,
    ModuleId BIGINT,
    EarnBeatsMasterId INT,
    RedeemBeatsMasterId INT,
    Description VARCHAR(1000),
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    KEY IX_BeatsPassbook_User (UserId, BeatType)
);
