-- Report procedure: a member reports an item of any module (ModuleType = CMModules, ModuleId =
-- the item, ModuleOwnerId = whose it is) as offensive, once, and not his own. Owners come from
-- FN_ItemOwner (Media.sql) where the module tells.
-- Errors: 102 invalid input, 103 no such item, 105 own item, 106 reported already.
DELIMITER //

CREATE PROCEDURE USP_InsertReportData(IN UserId BIGINT, IN ModuleType INT, IN ModuleId BIGINT, IN ModuleOwnerId BIGINT,
    IN IPAddress LONGTEXT, INOUT ReportId BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE Owner BIGINT DEFAULT FN_ItemOwner(ModuleType, ModuleId);
    SET ReportId = 0, ErrorCode = 0, ErrorText = NULL;
    IF Owner = 0 THEN
        SET Owner = COALESCE(ModuleOwnerId, 0);
    END IF;
    IF COALESCE(ModuleType, 0) <= 0 OR COALESCE(ModuleId, 0) <= 0 THEN
        SET ErrorCode = 102, ErrorText = 'Report an item of a module.';
    ELSEIF Owner IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'The item does not exist.';
    ELSEIF Owner = UserId THEN
        SET ErrorCode = 105, ErrorText = 'You cannot report your own item.';
    ELSEIF EXISTS (SELECT 1 FROM ReportedItems i WHERE i.UserId = UserId AND i.ModuleType = ModuleType AND i.ModuleId = ModuleId) THEN
        SET ErrorCode = 106, ErrorText = 'You have reported this item already.';
    ELSE
        INSERT INTO ReportedItems (UserId, ModuleType, ModuleId, ModuleOwnerId, IPAddress)
        VALUES (UserId, ModuleType, ModuleId, NULLIF(Owner, 0), IPAddress);
        SET ReportId = LAST_INSERT_ID();
    END IF;
END //

DELIMITER ;
