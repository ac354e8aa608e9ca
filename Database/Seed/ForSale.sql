-- What equipment can be listed under: categories with their sub-categories.
INSERT INTO ForSaleCategories (CategoryId, CategoryName, IconURL, DisplaySequence) VALUES
(1, 'Guitars & Basses', NULL, 1),
(2, 'Keyboards', NULL, 2),
(3, 'Drums & Percussion', NULL, 3),
(4, 'Studio & Recording', NULL, 4),
(5, 'Amplifiers', NULL, 5);

INSERT INTO ForSaleSubCategories (SubCategoryId, CategoryId, SubCategoryName, DisplaySequence) VALUES
(1, 1, 'Acoustic Guitars', 1),
(2, 1, 'Electric Guitars', 2),
(3, 1, 'Bass Guitars', 3),
(4, 2, 'Digital Pianos', 1),
(5, 2, 'Synthesizers', 2),
(6, 3, 'Drum Kits', 1),
(7, 3, 'Cymbals', 2),
(8, 4, 'Microphones', 1),
(9, 4, 'Audio Interfaces', 2),
(10, 4, 'Studio Monitors', 3),
(11, 5, 'Guitar Amps', 1),
(12, 5, 'Bass Amps', 2);
