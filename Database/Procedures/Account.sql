-- Account procedures: sign-up, verification, sign-in tokens, sign-out, password reset and change,
-- account deletion. A session token stays valid for 30 days; codes for 1 day.
DELIMITER //

CREATE PROCEDURE USP_SignUpUser(IN UserId BIGINT, IN UserName LONGTEXT, IN FirstName LONGTEXT, IN LastName LONGTEXT,
    IN Password LONGTEXT, IN Birthday DATETIME, IN Gender INT, IN IPAddress LONGTEXT, IN AccountType INT,
    IN ServiceToken LONGTEXT, IN AccessToken LONGTEXT, IN VerificationToken LONGTEXT, IN FacebookId LONGTEXT,
    INOUT Result BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE NewUserId BIGINT;
    IF EXISTS (SELECT 1 FROM Users u WHERE u.UserName = UserName AND u.IsDeleted = 0) THEN
        SET Result = 0, ErrorCode = 106, ErrorText = 'User name already exists.';
    ELSE
        INSERT INTO Users (UserName, FirstName, LastName, Password, PasswordLastChanged, Birthday, Gender, FacebookId, IPAddress, IsAccountVerified)
        VALUES (UserName, FirstName, LastName, Password, NOW(), Birthday, Gender, FacebookId, IPAddress, AccountType <> 1);
        SET NewUserId = LAST_INSERT_ID();
        UPDATE Users u SET u.UserCode = 100000 + NewUserId WHERE u.UserId = NewUserId;
        INSERT INTO UserAccounts (UserId, ServiceTypeId, ServiceToken, AccessToken, AccessTokenExpiry)
        VALUES (NewUserId, AccountType, ServiceToken, AccessToken, NOW() + INTERVAL 30 DAY);
        INSERT INTO VerificationTokens (UserId, AccountTypeId, VerificationType, Token, ExpiryDate)
        VALUES (NewUserId, AccountType, 1, VerificationToken, NOW() + INTERVAL 1 DAY);
        -- The sign-up beats of the earn-beats master (Database/Seed/Beats.sql).
        INSERT INTO BeatsPassbook (UserId, BeatType, Beats, ModuleType, ModuleId, EarnBeatsMasterId, Description)
        SELECT NewUserId, 2, e.Beats, 1, NewUserId, e.Id, e.ModuleDescription FROM EarnBeatsMaster e WHERE e.Id = 1;
        SET Result = NewUserId, ErrorCode = 0, ErrorText = NULL;
    END IF;
END //

CREATE PROCEDURE USP_VerifyUserVerifcationCode(IN UserId BIGINT, IN VerificationToken LONGTEXT,
    INOUT AccessToken LONGTEXT, INOUT Result BIGINT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE TokenId BIGINT;
    SELECT v.VerificationTokenId INTO TokenId FROM VerificationTokens v
    WHERE v.UserId = UserId AND v.VerificationType = 1 AND v.Token = VerificationToken AND v.IsUsed = 0 AND v.ExpiryDate > NOW()
    ORDER BY v.VerificationTokenId DESC LIMIT 1;
    IF TokenId IS NULL THEN
        SET AccessToken = NULL, Result = 107, ErrorText = 'Invalid verification code.';
    ELSE
        UPDATE VerificationTokens v SET v.IsUsed = 1, v.IsVerified = 1 WHERE v.VerificationTokenId = TokenId;
        UPDATE Users u SET u.IsAccountVerified = 1 WHERE u.UserId = UserId;
        SELECT a.AccessToken INTO AccessToken FROM UserAccounts a WHERE a.UserId = UserId ORDER BY a.UserAccountId LIMIT 1;
        SET Result = 1, ErrorText = NULL;
    END IF;
END //

CREATE PROCEDURE USP_ResendVerificationToken(IN UserName LONGTEXT, IN AccountType INT, IN VerificationType INT, IN Token LONGTEXT,
    INOUT Result BIGINT, INOUT ErrorCode INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE FoundUserId BIGINT;
    DECLARE Verified BOOLEAN;
    SELECT u.UserId, u.IsAccountVerified INTO FoundUserId, Verified FROM Users u
    JOIN UserAccounts a ON a.UserId = u.UserId AND a.ServiceTypeId = AccountType
    WHERE u.UserName = UserName AND u.IsDeleted = 0 ORDER BY u.UserId DESC LIMIT 1;
    IF FoundUserId IS NULL THEN
        SET Result = 0, ErrorCode = 104, ErrorText = 'User does not exist.';
    ELSEIF Verified THEN
        SET Result = 0, ErrorCode = 110, ErrorText = 'User account is already verified.';
    ELSE
        UPDATE VerificationTokens v SET v.IsUsed = 1 WHERE v.UserId = FoundUserId AND v.VerificationType = VerificationType;
        INSERT INTO VerificationTokens (UserId, AccountTypeId, VerificationType, Token, ExpiryDate)
        VALUES (FoundUserId, AccountType, VerificationType, Token, NOW() + INTERVAL 1 DAY);
        SET Result = FoundUserId, ErrorCode = 0, ErrorText = NULL;
    END IF;
END //

CREATE PROCEDURE USP_VerifyUserExistence(IN UserName LONGTEXT, IN AccountType INT, IN FacebookId LONGTEXT,
    INOUT UserId BIGINT, INOUT UserAccountId BIGINT, INOUT AccessToken LONGTEXT, INOUT IsAccessTokenExpire BOOLEAN)
BEGIN
    SET UserId = 0, UserAccountId = 0, AccessToken = NULL, IsAccessTokenExpire = 0;
    SELECT u.UserId INTO UserId FROM Users u WHERE u.UserName = UserName AND (AccountType <> 2 OR u.FacebookId = FacebookId)
    ORDER BY u.UserId DESC LIMIT 1;
    SELECT a.UserAccountId, a.AccessToken, COALESCE(a.AccessTokenExpiry < NOW(), 1) INTO UserAccountId, AccessToken, IsAccessTokenExpire
    FROM UserAccounts a WHERE a.UserId = UserId AND a.ServiceTypeId = AccountType LIMIT 1;
END //

CREATE PROCEDURE USP_GetUserBasicDetails(IN UserName LONGTEXT, IN AccountType INT)
BEGIN
    SELECT u.UserId, u.UserName, u.Password, u.PasswordLastChanged, u.IsDeleted, NULL AS CreatedDate, NULL AS ModifiedDate,
        a.ServiceTypeId, u.IsAccountVerified
    FROM Users u JOIN UserAccounts a ON a.UserId = u.UserId AND a.ServiceTypeId = AccountType
    WHERE u.UserName = UserName ORDER BY u.UserId DESC LIMIT 1;
END //

-- Keeps the account's session token while it is valid, else starts the new one.
CREATE PROCEDURE USP_GetAuthenticationToken(IN UserId BIGINT, IN AccountType INT, IN NewAccessToken LONGTEXT, INOUT AuthenticationToken LONGTEXT)
BEGIN
    UPDATE UserAccounts a SET a.AccessToken = NewAccessToken, a.AccessTokenExpiry = NOW() + INTERVAL 30 DAY, a.IsLoggedOut = 0
    WHERE a.UserId = UserId AND a.ServiceTypeId = AccountType
      AND (a.IsLoggedOut = 1 OR a.AccessToken IS NULL OR a.AccessTokenExpiry < NOW());
    SET AuthenticationToken = (SELECT a.AccessToken FROM UserAccounts a WHERE a.UserId = UserId AND a.ServiceTypeId = AccountType LIMIT 1);
END //

CREATE PROCEDURE USP_ValidateAuthenticationToken(IN Token LONGTEXT)
BEGIN
    SELECT a.AccessToken, u.UserId, u.UserName, a.AccessTokenExpiry < NOW() AS IsAccessTokenExpire, u.IsDeleted, u.IsAccountVerified
    FROM UserAccounts a JOIN Users u ON u.UserId = a.UserId
    WHERE a.AccessToken = Token AND a.IsLoggedOut = 0;
END //

CREATE PROCEDURE USP_SignOutUser(IN AccessToken LONGTEXT, INOUT Result INT)
BEGIN
    UPDATE UserAccounts a SET a.IsLoggedOut = 1 WHERE a.AccessToken = AccessToken AND a.IsLoggedOut = 0;
    SET Result = ROW_COUNT();
END //

CREATE PROCEDURE USP_DeleteAccount(IN AuthenticationToken LONGTEXT, INOUT Result INT)
BEGIN
    DECLARE FoundUserId BIGINT;
    SELECT a.UserId INTO FoundUserId FROM UserAccounts a WHERE a.AccessToken = AuthenticationToken AND a.IsLoggedOut = 0 LIMIT 1;
    IF FoundUserId IS NULL THEN
        SET Result = 0;
    ELSE
        UPDATE Users u SET u.IsDeleted = 1, u.ModifiedDate = NOW() WHERE u.UserId = FoundUserId;
        UPDATE UserAccounts a SET a.IsLoggedOut = 1 WHERE a.UserId = FoundUserId;
        SET Result = 1;
    END IF;
END //

CREATE PROCEDURE USP_VerifyUserName(IN UserName LONGTEXT, IN AccountType INT)
BEGIN
    SELECT u.UserId, u.UserName, u.IsDeleted, a.ServiceTypeId AS ServiceType, u.IsAccountVerified
    FROM Users u JOIN UserAccounts a ON a.UserId = u.UserId AND a.ServiceTypeId = AccountType
    WHERE u.UserName = UserName AND u.IsDeleted = 0 ORDER BY u.UserId DESC LIMIT 1;
END //

-- Earlier codes of the same type end; the insert is the last statement, so the call reports 1.
CREATE PROCEDURE USP_InsertVerificationToken(IN UserId BIGINT, IN AccountTypeId INT, IN VerificationType INT, IN Token LONGTEXT, IN ExpiryDate DATETIME)
BEGIN
    UPDATE VerificationTokens v SET v.IsUsed = 1 WHERE v.UserId = UserId AND v.VerificationType = VerificationType;
    INSERT INTO VerificationTokens (UserId, AccountTypeId, VerificationType, Token, ExpiryDate)
    VALUES (UserId, AccountTypeId, VerificationType, Token, COALESCE(ExpiryDate, NOW() + INTERVAL 1 DAY));
END //

CREATE PROCEDURE USP_VerifyResetPasswordToken(IN UserName LONGTEXT, IN Token LONGTEXT, INOUT UserId BIGINT, INOUT Result INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE TokenId BIGINT;
    SELECT v.VerificationTokenId, v.UserId INTO TokenId, UserId FROM VerificationTokens v JOIN Users u ON u.UserId = v.UserId
    WHERE u.UserName = UserName AND u.IsDeleted = 0 AND v.VerificationType = 2 AND v.Token = Token AND v.IsUsed = 0 AND v.ExpiryDate > NOW()
    ORDER BY v.VerificationTokenId DESC LIMIT 1;
    IF TokenId IS NULL THEN
        SET Result = 108, ErrorText = 'Invalid or expired reset code.';
    ELSE
        UPDATE VerificationTokens v SET v.IsVerified = 1 WHERE v.VerificationTokenId = TokenId;
        SET Result = 1, ErrorText = NULL;
    END IF;
END //

-- Takes effect only after the reset code was verified, and uses that code up.
CREATE PROCEDURE USP_ResetUserPassword(IN UserName LONGTEXT, IN Password LONGTEXT, INOUT Result INT, INOUT ErrorText LONGTEXT)
BEGIN
    DECLARE TokenId BIGINT;
    DECLARE FoundUserId BIGINT;
    SELECT v.VerificationTokenId, v.UserId INTO TokenId, FoundUserId FROM VerificationTokens v JOIN Users u ON u.UserId = v.UserId
    WHERE u.UserName = UserName AND u.IsDeleted = 0 AND v.VerificationType = 2 AND v.IsVerified = 1 AND v.IsUsed = 0 AND v.ExpiryDate > NOW()
    ORDER BY v.VerificationTokenId DESC LIMIT 1;
    IF TokenId IS NULL THEN
        SET Result = 109, ErrorText = 'The reset code has not been verified.';
    ELSE
        UPDATE Users u SET u.Password = Password, u.PasswordLastChanged = NOW() WHERE u.UserId = FoundUserId;
        UPDATE VerificationTokens v SET v.IsUsed = 1 WHERE v.VerificationTokenId = TokenId;
        SET Result = 1, ErrorText = NULL;
    END IF;
END //

-- A new password starts a new session token; the old one stops working.
CREATE PROCEDURE USP_ChangePassword(IN UserId BIGINT, IN Password LONGTEXT, IN AccessToken LONGTEXT, INOUT Result INT, INOUT ErrorText LONGTEXT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM Users u WHERE u.UserId = UserId AND u.IsDeleted = 0) THEN
        SET Result = 104, ErrorText = 'User does not exist.';
    ELSE
        UPDATE Users u SET u.Password = Password, u.PasswordLastChanged = NOW() WHERE u.UserId = UserId;
        UPDATE UserAccounts a SET a.AccessToken = AccessToken, a.AccessTokenExpiry = NOW() + INTERVAL 30 DAY, a.IsLoggedOut = 0 WHERE a.UserId = UserId;
        SET Result = 1, ErrorText = NULL;
    END IF;
END //

DELIMITER ;
