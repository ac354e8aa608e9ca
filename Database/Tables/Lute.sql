-- Lutes: a member's lute wallets (one per module he keeps lutes for, LuteWalletModules), the
-- purchases that credit them, the passbook of every lute credited (EntryType 2) to or debited
-- (EntryType 1) from a wallet, and his enquiries to sell a wallet's lutes. A wallet's balance is
-- its credited less its debited lutes.

-- The modules a wallet may be kept for (Seed/Lute.sql); ModuleType as in CMModules.
CREATE TABLE LuteWalletModules (
    ModuleType INT PRIMARY KEY,
    ModuleName VARCHAR(100) NOT NULL
);

CREATE TABLE LuteWallets (
    WalletId BIGINT AUTO_INCREMENT PRIMARY KEY,
    UserId BIGINT NOT NULL,
    ModuleType INT NOT NULL,
    Title VARCHAR(200) NOT NULL,
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    UNIQUE KEY UX_LuteWallets (UserId, ModuleType)
);

-- A purchase of LuteCount lutes for TransactionAmount, with the payment details as the client
-- handed them in (TransactionToken: the payment's reference, used once; TransactionType: its
-- kind); ModuleType/ModuleId/SubModuleId: the item the lutes were bought for, if any.
CREATE TABLE LuteTransactions (
    TransactionId BIGINT AUTO_INCREMENT PRIMARY KEY,
    WalletId BIGINT NOT NULL,
    UserId BIGINT NOT NULL,
    TransactionToken VARCHAR(500) NOT NULL,
    LuteCount DECIMAL(18,2) NOT NULL,
    TransactionAmount DECIMAL(18,2) NOT NULL,
    TransactionType INT NOT NULL,
    ModuleType INT NOT NULL,
    ModuleId BIGINT,
    SubModuleId BIGINT,
    Notes TEXT,
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    UNIQUE KEY UX_LuteTransactions_Token (TransactionToken),
    KEY IX_LuteTransactions_Wallet (WalletId)
);

-- TransactionId: the purchase an entry comes from.
CREATE TABLE LutePassbook (
    EntryId BIGINT AUTO_INCREMENT PRIMARY KEY,
    WalletId BIGINT NOT NULL,
    EntryType SMALLINT NOT NULL,
    Lutes DECIMAL(18,2) NOT NULL,
    ModuleType INT NOT NULL,
    ModuleName VARCHAR(100) NOT NULL,
    TransactionId BIGINT,
    Description VARCHAR(1000),
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    KEY IX_LutePassbook_Wallet (WalletId)
);

-- Lutes: the wallet's balance when asked. Status 1 open (until the team has dealt with it).
CREATE TABLE LuteSellEnquiries (
    EnquiryId BIGINT AUTO_INCREMENT PRIMARY KEY,
    WalletId BIGINT NOT NULL,
    UserId BIGINT NOT NULL,
    Lutes DECIMAL(18,2) NOT NULL,
    Description TEXT,
    Status INT NOT NULL DEFAULT 1,
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    KEY IX_LuteSellEnquiries_Wallet (WalletId, Status)
);
