-- A few song-card albums so the album and NFC jobs have input: two public albums and a private
-- one, each with its QR code, hash key, the URL a card gets and its tracks (Media, ModuleType 19).
INSERT INTO QRCodeAlbums (AlbumId, AlbumCode, HashKey, Title, Description, AlbumPic, Type, Status, NFCURL, CreatedDate) VALUES
(1, 'ALB-1001', 'h7Qk2mZx9Lp4', 'Morning Sessions', 'Acoustic takes recorded at dawn.', CONCAT(MediaBaseUrl(), 'albums/1/cover.jpg'), 1, 1, 'https://example.com/album/h7Qk2mZx9Lp4', '2024-01-15 10:00:00'),
(2, 'ALB-1002', 'r3Vt8nWc5Bq1', 'Night Drive', 'Synth tracks for the road.', CONCAT(MediaBaseUrl(), 'albums/2/cover.jpg'), 1, 1, 'https://example.com/album/r3Vt8nWc5Bq1', '2024-02-20 10:00:00'),
(3, 'ALB-1003', 'p9Xs4dFg6Hj2', 'Backstage Demos', 'Demos given away on song cards.', CONCAT(MediaBaseUrl(), 'albums/3/cover.jpg'), 2, 1, 'https://example.com/album/p9Xs4dFg6Hj2', '2024-03-25 10:00:00');

INSERT INTO Media (UserId, ModuleType, ModuleId, MediaType, Title, MediaURL, MediaURL_T) VALUES
(0, 19, 1, 3, 'First Light', CONCAT(MediaBaseUrl(), 'albums/1/01.mp3'), CONCAT(MediaBaseUrl(), 'albums/1/cover_t.jpg')),
(0, 19, 1, 3, 'Coffee & Strings', CONCAT(MediaBaseUrl(), 'albums/1/02.mp3'), CONCAT(MediaBaseUrl(), 'albums/1/cover_t.jpg')),
(0, 19, 2, 3, 'Highway Lights', CONCAT(MediaBaseUrl(), 'albums/2/01.mp3'), CONCAT(MediaBaseUrl(), 'albums/2/cover_t.jpg')),
(0, 19, 2, 3, 'Exit <13>', CONCAT(MediaBaseUrl(), 'albums/2/02.mp3'), CONCAT(MediaBaseUrl(), 'albums/2/cover_t.jpg')),
(0, 19, 3, 3, 'Demo One', CONCAT(MediaBaseUrl(), 'albums/3/01.mp3'), CONCAT(MediaBaseUrl(), 'albums/3/cover_t.jpg'));
