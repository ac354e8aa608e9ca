-- Band box buildings with their rooms and what they offer; no operation creates these.
-- Room opening hours are minutes after midnight (540 = 09:00, 1440 = midnight).
INSERT INTO BandBoxRoomTypes (RoomTypeId, Title, Description) VALUES
    (1, 'Rehearsal room', 'A soundproofed room for a band to rehearse in.'),
    (2, 'Recording studio', 'A treated live room with a control room.'),
    (3, 'Writing room', 'A small quiet room for songwriters.');

INSERT INTO BandBoxAmenities (AmenityId, Title, Description) VALUES
    (1, 'Wi-Fi', 'Fast wireless internet in every room.'),
    (2, 'Air conditioning', NULL),
    (3, 'PA system', 'Mixer, two mains and two monitors.'),
    (4, 'Drum kit', 'A five-piece kit with cymbals.'),
    (5, '24/7 access', 'Key card entry at any hour.'),
    (6, 'Parking', 'Free parking for members.'),
    (7, 'Lounge & kitchen', 'Coffee, tea and a fridge.');

INSERT INTO BandBoxBuildings (BuildingId, Title, Street, CityId, StateId, CountryId, Zip, Latitude, Longitude, LaunchDate, LaunchDateReason,
    Summary, FloorPlanURL, Currency, TaxPercent) VALUES
    (1, 'Warehouse Rooms', '120 Factory Lane', 1, 1, 1, '90021', 34.031200, -118.238100, '2024-03-01', NULL,
     'Soundproofed rooms in a converted warehouse.', 'http://bandbox.example/plans/warehouse.pdf', 'USD', 8.00),
    (2, 'Canal Studios', '5 Wharf Road', 10, 6, 3, 'N1 9AA', 51.533100, -0.094300, '2031-09-01', 'Opening after the renovation of the second floor.',
     'Studios and writing rooms by the canal.', NULL, 'GBP', 20.00),
    (3, 'Riverside Boxes', '77 Mill Street', 15, 9, 4, '10115', 52.520000, 13.405000, NULL, NULL,
     'Small rooms for practice, no frills.', NULL, 'EUR', 0);

INSERT INTO BandBoxRooms (RoomId, BuildingId, Title, RoomTypeId, SeatsRangeStart, SeatsRangeEnd, Dimension, TimingStart, TimingEnd, MonthlyRent) VALUES
    (1, 1, 'Room A', 1, 2, 5, '4 x 5 m', 0, 1440, 450.00),
    (2, 1, 'Room B', 1, 3, 6, '5 x 6 m', 0, 1440, 520.00),
    (3, 1, 'Studio One', 2, 1, 8, '8 x 6 m', 540, 1320, 1200.00),
    (4, 1, 'Writer''s Nook', 3, 1, 2, '3 x 3 m', 480, 1320, 180.00),
    (5, 2, 'Live Room', 2, 2, 10, '9 x 7 m', 600, 1380, 1500.00),
    (6, 2, 'Box 1', 1, 2, 4, '4 x 4 m', 600, 1380, 400.00),
    (7, 3, 'Box 1', 1, 2, 4, '3 x 4 m', 480, 1440, 250.00),
    (8, 3, 'Box 2', 1, 2, 4, '3 x 4 m', 480, 1440, 250.00);

INSERT INTO BandBoxAmenityLinks (BuildingId, RoomId, AmenityId) VALUES
    (1, NULL, 1), (1, NULL, 5), (1, NULL, 6), (1, NULL, 7),
    (1, 1, 3), (1, 1, 4), (1, 2, 2), (1, 2, 3), (1, 2, 4), (1, 3, 2), (1, 4, 1),
    (2, NULL, 1), (2, NULL, 7), (2, 5, 2), (2, 6, 4),
    (3, NULL, 6), (3, 7, 4), (3, 8, 4);

INSERT INTO BandBoxMedia (BuildingId, RoomId, MediaType, MediaURL, MediaURL_T, MediaURL_S) VALUES
    (1, NULL, 1, 'http://bandbox.example/media/warehouse-front.jpg', 'http://bandbox.example/media/warehouse-front_t.jpg', 'http://bandbox.example/media/warehouse-front_s.jpg'),
    (1, NULL, 2, 'http://bandbox.example/media/warehouse-tour.mp4', NULL, NULL),
    (1, 1, 1, 'http://bandbox.example/media/room-a.jpg', 'http://bandbox.example/media/room-a_t.jpg', NULL),
    (1, 3, 1, 'http://bandbox.example/media/studio-one.jpg', NULL, NULL),
    (2, NULL, 1, 'http://bandbox.example/media/canal.jpg', NULL, NULL),
    (2, 5, 1, 'http://bandbox.example/media/live-room.jpg', NULL, NULL);

INSERT INTO BandBoxGuides (BuildingId, Title, Description, GuideURL, SortOrder) VALUES
    (1, 'Getting in', 'Use your key card at the side door on Factory Lane.', NULL, 1),
    (1, 'House rules', 'Keep doors shut while playing & take your rubbish out.', 'http://bandbox.example/guides/rules.pdf', 2),
    (2, 'Getting in', 'Ring the studio bell; the manager lets you in.', NULL, 1);

INSERT INTO BandBoxInfo (BuildingId, Title, Description, SortOrder) VALUES
    (1, 'Loading bay', 'Vans can load at the rear bay from 08:00 to 22:00.', 1),
    (1, 'Storage', 'Lockers are available in the basement.', 2),
    (2, 'Quiet hours', 'No drums after 23:00.', 1);

INSERT INTO BandBoxSupportTeam (BuildingId, Name, Designation, EmailAddress, PhoneNo, ProfilePicURL, SortOrder) VALUES
    (1, 'Maria Lopez', 'Building manager', 'maria@bandbox.example', '+1 213 555 0101', NULL, 1),
    (1, 'Sam Reed', 'Sound engineer', 'sam@bandbox.example', NULL, 'http://bandbox.example/team/sam.jpg', 2),
    (2, 'Priya Shah', 'Studio manager', 'priya@bandbox.example', '+44 20 5550 0102', NULL, 1);
