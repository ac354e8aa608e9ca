-- Song-card albums (ModuleType 19): albums reached by the code of their QR code or by a hash key,
-- their tracks (Media rows of ModuleType 19, MediaType 3, Title the track's name) and favourites
-- (UserFavorites). Type 1 is a public album (the library list shows it), Type 2 a private one,
-- reached only by its code, hash key or song card. Status 1 is active; others are hidden.
CREATE TABLE QRCodeAlbums (
    AlbumId INT AUTO_INCREMENT PRIMARY KEY,
    AlbumCode VARCHAR(64) NOT NULL,
    HashKey VARCHAR(64) NOT NULL,
    Title VARCHAR(255) NOT NULL,
    Description TEXT,
    AlbumPic VARCHAR(1000),
    Type INT NOT NULL DEFAULT 1,
    Status INT NOT NULL DEFAULT 1,
    NFCURL VARCHAR(1000),
    CreatedBy BIGINT NOT NULL DEFAULT 0,
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ModifiedBy INT,
    ModifiedDate DATETIME,
    UNIQUE KEY UX_QRCodeAlbums_AlbumCode (AlbumCode),
    UNIQUE KEY UX_QRCodeAlbums_HashKey (HashKey)
);

-- NFC song cards: a card's UID is saved once, then the card is linked to one album under a hash
-- key of its own that opens the album.
CREATE TABLE SongCards (
    SongCardId INT AUTO_INCREMENT PRIMARY KEY,
    NFCUID VARCHAR(64) NOT NULL,
    AlbumId INT,
    LinkHashKey VARCHAR(64),
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    LinkedDate DATETIME,
    UNIQUE KEY UX_SongCards_NFCUID (NFCUID),
    UNIQUE KEY UX_SongCards_LinkHashKey (LinkHashKey)
);
