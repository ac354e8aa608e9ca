-- Devices a user's app registered for notices (DeviceType = DeviceType); a device belongs to the
-- user who registered it last.
CREATE TABLE UserDevices (
    UserDeviceId BIGINT AUTO_INCREMENT PRIMARY KEY,
    UserId BIGINT NOT NULL,
    DeviceId VARCHAR(255) NOT NULL,
    RegisteredAppId VARCHAR(1000),
    DeviceType INT NOT NULL,
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ModifiedDate DATETIME,
    UNIQUE KEY UX_UserDevices_DeviceId (DeviceId),
    KEY IX_UserDevices_UserId (UserId)
);
