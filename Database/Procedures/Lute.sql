-- Lute procedures: a member's wallets and their balances, the passbook and the purchases of his
-- wallets, buying lutes, and enquiring to sell a wallet's lutes. Only the caller's own wallets are
-- read or written. A member's wallet for a module is made by his first purchase for it (WalletId 0).
-- Errors: 102 invalid input, 103 no such wallet, 112 not a positive amount, 114 payment already
-- recorded.
DELIMITER //

-- A wallet's balance: credited (EntryType 2) less debited lutes.
CREATE FUNCTION FN_LuteBalance(WalletId BIGINT) RETURNS DOUBLE READS SQL DATA
RETURN (SELECT CAST(COALESCE(SUM(CASE WHEN p.EntryType = 2 THEN p.Lutes ELSE -p.Lutes END), 0) AS DOUBLE)
    FROM LutePassbook p WHERE p.WalletId = WalletId) //

-- Every wallet of the member: its module's name and number, and its balance.
CREATE PROCEDURE USP_GetWalletTotalBalance(IN UserId BIGINT)
BEGIN
    SELECT w.WalletId, m.ModuleName AS WalletModule, w.UserId, CAST(w.ModuleType AS SIGNED) AS ModuleId,
        FN_LuteBalance(w.WalletId) AS TotalLute
    FROM LuteWallets w JOIN LuteWalletModules m ON m.ModuleType = w.ModuleType
    WHERE w.UserId = UserId
    ORDER BY w.WalletId;
END //

-- The passbook of wallet LuteId (of all the member's wallets for 0): pages of 10, PageIndex from
-- 1, newest first; LatestCount counts all its entries, LuteBlance is its balance. A wallet that is
-- not the member's shows nothing.
CREATE PROCEDURE USP_GetPatronageLutePassbook(IN UserId BIGINT, IN PageIndex INT, IN LuteId BIGINT, INOUT LatestCount INT, INOUT LuteBlance DOUBLE)
BEGIN
    DECLARE SkipRows INT DEFAULT (GREATEST(COALESCE(PageIndex, 1), 1) - 1) * 10;
    SELECT COUNT(*) INTO LatestCount FROM LutePassbook p JOIN LuteWallets w ON w.WalletId = p.WalletId
    WHERE w.UserId = UserId AND (COALESCE(LuteId, 0) = 0 OR w.WalletId = LuteId);
    SELECT COALESCE(SUM(FN_LuteBalance(w.WalletId)), 0) INTO LuteBlance FROM LuteWallets w
    WHERE w.UserId = UserId AND (COALESCE(LuteId, 0) = 0 OR w.WalletId = LuteId);
    SELECT p.EntryId AS BeatId, CAST(p.Lutes AS DOUBLE) AS Beats, CAST(p.EntryType AS SIGNED) AS BeatType, p.Description,
        p.ModuleType, p.ModuleName AS Module, FN_UnixTime(p.CreatedDate) AS CreatedDate
    FROM LutePassbook p JOIN LuteWallets w ON w.WalletId = p.WalletId
    WHERE w.UserId = UserId AND (COALESCE(LuteId, 0) = 0 OR w.WalletId = LuteId)
    ORDER BY p.CreatedDate DESC, p.EntryId DESC
    LIMIT 10 OFFSET SkipRows;
END //

-- The purchases of wallet WalletId (of all the member's wallets for 0), only purchase
-- TransactionId when given, newest first; LatestCount counts them.
CREATE PROCEDURE USP_GetLuteWalletTransactions(IN UserId BIGINT, IN WalletId BIGINT, IN TransactionId BIGINT, INOUT LatestCount INT)
BEGIN
    SELECT COUNT(*) INTO LatestCount FROM LuteTransactions t
    WHERE t.UserId = UserId AND (COALESCE(WalletId, 0) = 0 OR t.WalletId = WalletId)
      AND (COALESCE(TransactionId, 0) = 0 OR t.TransactionId = TransactionId);
    SELECT t.TransactionId, t.WalletId, CAST(t.LuteCount AS DOUBLE) AS LuteCount, CAST(t.TransactionAmount AS DOUBLE) AS TransactionAmount,
        t.TransactionType, t.ModuleType, t.ModuleId, t.SubModuleId, t.Notes
    FROM LuteTransactions t
    WHERE t.UserId = UserId AND (COALESCE(WalletId, 0) = 0 OR t.WalletId = WalletId)
      AND (COALESCE(TransactionId, 0) = 0 OR t.TransactionId = TransactionId)
    ORDER BY t.CreatedDate DESC, t.TransactionId DESC;
END //

-- Records a paid purchase of LuteCount lutes (rounded to cents) for TransactionAmount into wallet
-- WalletId of the member, or, for WalletId 0, into his wallet for module ModuleType (Personal for
-- 0), made now if he has none; and credits the wallet in its passbook. The payment itself happened
-- at the client: TransactionToken is its reference and may be recorded once only. Result is the
-- purchase's id.
CREATE PROCEDURE USP_ProcessingBuyLuteTransaction(IN UserId BIGINT, IN TransactionToken LONGTEXT, IN WalletId BIGINT,
    IN LuteCount DOUBLE, IN TransactionAmount DOUBLE, IN TransactionType INT, IN ModuleType INT, IN ModuleId BIGINT,
    IN SubModuleId BIGINT, IN Notes LONGTEXT, INOUT Result BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE Token VARCHAR(500) DEFAULT TRIM(COALESCE(TransactionToken, ''));
    DECLARE Lutes DECIMAL(18,2) DEFAULT ROUND(COALESCE(LuteCount, 0), 2);
    DECLARE Amount DECIMAL(18,2) DEFAULT ROUND(COALESCE(TransactionAmount, 0), 2);
    DECLARE WalletModule INT DEFAULT IF(COALESCE(ModuleType, 0) = 0, 1, ModuleType);
    DECLARE WalletName VARCHAR(100);
    DECLARE Wallet BIGINT;
    DECLARE Used INT;
    SET Result = 0, ErrorCode = 0, ErrorText = NULL;
    IF COALESCE(WalletId, 0) > 0 THEN
        SELECT w.ModuleType, m.ModuleName INTO WalletModule, WalletName
        FROM LuteWallets w JOIN LuteWalletModules m ON m.ModuleType = w.ModuleType
        WHERE w.WalletId = WalletId AND w.UserId = UserId;
    ELSE
        SELECT m.ModuleName INTO WalletName FROM LuteWalletModules m WHERE m.ModuleType = WalletModule;
    END IF;
    SELECT COUNT(*) INTO Used FROM LuteTransactions t WHERE t.TransactionToken = Token;
    IF Token = '' THEN
        SET ErrorCode = 102, ErrorText = 'The payment reference (TransactionToken) is missing.';
    ELSEIF Lutes <= 0 OR Amount <= 0 THEN
        SET ErrorCode = 112, ErrorText = 'The lutes and the amount paid must be more than zero.';
    ELSEIF COALESCE(WalletId, 0) > 0 AND WalletName IS NULL THEN
        SET ErrorCode = 103, ErrorText = 'Wallet not found.';
    ELSEIF WalletName IS NULL THEN
        SET ErrorCode = 102, ErrorText = 'No lute wallet is kept for this module.';
    ELSEIF Used > 0 THEN
        SET ErrorCode = 114, ErrorText = 'This payment has already been recorded.';
    ELSE
        IF COALESCE(WalletId, 0) > 0 THEN
            SET Wallet = WalletId;
        ELSE
            INSERT IGNORE INTO LuteWallets (UserId, ModuleType, Title) VALUES (UserId, WalletModule, CONCAT(WalletName, ' wallet'));
            SELECT w.WalletId INTO Wallet FROM LuteWallets w WHERE w.UserId = UserId AND w.ModuleType = WalletModule;
        END IF;
        INSERT INTO LuteTransactions (WalletId, UserId, TransactionToken, LuteCount, TransactionAmount, TransactionType,
            ModuleType, ModuleId, SubModuleId, Notes)
        VALUES (Wallet, UserId, Token, Lutes, Amount, COALESCE(TransactionType, 0), COALESCE(ModuleType, 0),
            NULLIF(ModuleId, 0), NULLIF(SubModuleId, 0), Notes);
        SET Result = LAST_INSERT_ID();
        INSERT INTO LutePassbook (WalletId, EntryType, Lutes, ModuleType, ModuleName, TransactionId, Description)
        VALUES (Wallet, 2, Lutes, WalletModule, 'Lute Purchase',  Result,
            CONCAT('Bought ', TRIM(TRAILING '.' FROM TRIM(TRAILING '0' FROM Lutes)), ' lutes.'));
    END IF;
END //

-- Records the member's enquiry to sell the lutes of his wallet WalletId (its balance now), if it
-- holds any and has no open enquiry; hands back his e-mail (his user name), name and the wallet's
-- title for the confirmation mail. Result is the enquiry's id, 0 when refused.
CREATE PROCEDURE USP_CreateSellLuteEnquiryRecord(IN UserId BIGINT, IN WalletId BIGINT, IN Description LONGTEXT, INOUT Result BIGINT,
    INOUT UserEmail LONGTEXT, INOUT UserFullName LONGTEXT, INOUT WalletTitle LONGTEXT)
BEGIN
    DECLARE Title VARCHAR(200);
    DECLARE Email VARCHAR(255);
    DECLARE FullName VARCHAR(600);
    DECLARE Balance DOUBLE DEFAULT FN_LuteBalance(WalletId);
    DECLARE OpenCount INT;
    SET Result = 0, UserEmail = NULL, UserFullName = NULL, WalletTitle = NULL;
    SELECT w.Title, u.UserName, TRIM(CONCAT_WS(' ', u.FirstName, u.LastName)) INTO Title, Email, FullName
    FROM LuteWallets w JOIN Users u ON u.UserId = w.UserId
    WHERE w.WalletId = WalletId AND w.UserId = UserId AND u.IsDeleted = 0;
    SELECT COUNT(*) INTO OpenCount FROM LuteSellEnquiries e WHERE e.WalletId = WalletId AND e.Status = 1;
    IF Title IS NOT NULL AND Balance > 0 AND OpenCount = 0 THEN
        INSERT INTO LuteSellEnquiries (WalletId, UserId, Lutes, Description) VALUES (WalletId, UserId, Balance, Description);
        SET Result = LAST_INSERT_ID(), UserEmail = Email, UserFullName = FullName, WalletTitle = Title;
    END IF;
END //

DELIMITER ;
