-- Band categories and their sub categories.
INSERT INTO BandCategories (CategoryId, CategoryName, IconURL) VALUES
(1, 'Rock', NULL),
(2, 'Jazz', NULL),
(3, 'Pop', NULL);

INSERT INTO BandSubCategories (SubCategoryId, CategoryId, SubCategoryName) VALUES
(1, 1, 'Classic Rock'),
(2, 1, 'Punk'),
(3, 1, 'Metal'),
(4, 2, 'Swing'),
(5, 2, 'Bebop'),
(6, 3, 'Indie Pop'),
(7, 3, 'Electropop');
