-- Delete of an item a member owns, of the module (CMModules) the caller names. Modules
-- handled here: equipment for sale (11). Any other module is refused (102).
-- Errors: 102 module not handled here, 103 no such item, 105 another member's item.
DELIMITER //

-- Removes the member's item: equipment is marked deleted with its images, and the favourites and
-- last visits pointing to it go.
CREATE PROCEDURE USP_DeleteModuleDetail(IN UserId BIGINT, IN Module INT, IN ModuleId BIGINT, INOUT Result INT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE Owner BIGINT;
    SET Result = 0, ErrorCode = 0, ErrorText = NULL;
    IF Module = 11 THEN
        SET Owner = (SELECT e.UserId FROM Equipments e WHERE e.EquipmentId = ModuleId AND e.IsDeleted = 0);
    END IF;
    IF COALESCE(Module, 0) <> 11 THEN
        SET ErrorCode = 102, ErrorText = 'Items of this module cannot be deleted here.';
    ELSEIF Owner IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'Item not found.';
    ELSEIF Owner <> UserId THEN
        SET ErrorCode = 105, ErrorText = 'This item belongs to another member.';
    ELSE
        UPDATE Equipments e SET e.IsDeleted = 1, e.ModifiedDate = NOW() WHERE e.EquipmentId = ModuleId;
        UPDATE Media m SET m.IsDeleted = 1 WHERE m.ModuleType = Module AND m.ModuleId = ModuleId;
        DELETE FROM UserFavorites WHERE UserFavorites.ModuleType = Module AND UserFavorites.ModuleId = ModuleId;
        DELETE FROM UserLastVisits WHERE UserLastVisits.ModuleType = Module AND UserLastVisits.ModuleId = ModuleId;
        SET Result = 1;
    END IF;
END //

DELIMITER ;
