-- A few regions, countries, states and cities for the place lists and user locations.
INSERT INTO Regions (RegionId, RegionName) VALUES
    (1, 'North America'), (2, 'Europe'), (3, 'Asia');

INSERT INTO Countries (CountryId, RegionId, CountryName, CountryCode) VALUES
    (1, 1, 'United States', 'US'), (2, 1, 'Canada', 'CA'),
    (3, 2, 'United Kingdom', 'GB'), (4, 2, 'Germany', 'DE'),
    (5, 3, 'India', 'IN'), (6, 3, 'Japan', 'JP');

INSERT INTO States (StateId, CountryId, StateName) VALUES
    (1, 1, 'California'), (2, 1, 'New York'), (3, 1, 'Texas'),
    (4, 2, 'Ontario'), (5, 2, 'Quebec'),
    (6, 3, 'England'), (7, 3, 'Scotland'),
    (8, 4, 'Bavaria'), (9, 4, 'Berlin'),
    (10, 5, 'Maharashtra'), (11, 5, 'Karnataka'),
    (12, 6, 'Tokyo');

INSERT INTO Cities (CityId, StateId, CityName) VALUES
    (1, 1, 'Los Angeles'), (2, 1, 'San Francisco'), (3, 2, 'New York City'), (4, 2, 'Buffalo'),
    (5, 3, 'Austin'), (6, 3, 'Houston'), (7, 4, 'Toronto'), (8, 4, 'Ottawa'), (9, 5, 'Montreal'),
    (10, 6, 'London'), (11, 6, 'Manchester'), (12, 7, 'Edinburgh'), (13, 7, 'Glasgow'),
    (14, 8, 'Munich'), (15, 9, 'Berlin'), (16, 10, 'Mumbai'), (17, 10, 'Pune'), (18, 11, 'Bengaluru'),
    (19, 12, 'Shinjuku');
