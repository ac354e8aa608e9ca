-- What the learn lists and forms offer: categories with their sub-categories, lesson levels
-- (also a teacher's expertise) and age groups.
INSERT INTO LearnCategories (Id, CategoryName, IconURL, DisplaySequence) VALUES
(1, 'Guitar', NULL, 1),
(2, 'Piano', NULL, 2),
(3, 'Vocals', NULL, 3),
(4, 'Drums', NULL, 4),
(5, 'Music Production', NULL, 5);

INSERT INTO LearnSubCategories (SubCategoryId, CategoryId, SubCategoryName, DisplaySequence) VALUES
(1, 1, 'Acoustic Guitar', 1),
(2, 1, 'Electric Guitar', 2),
(3, 1, 'Bass Guitar', 3),
(4, 2, 'Classical Piano', 1),
(5, 2, 'Jazz Piano', 2),
(6, 3, 'Singing', 1),
(7, 3, 'Rap', 2),
(8, 4, 'Drum Kit', 1),
(9, 4, 'Percussion', 2),
(10, 5, 'Mixing', 1),
(11, 5, 'Beat Making', 2);

INSERT INTO LessonLevels (Id, LevelName) VALUES
(1, 'Beginner'),
(2, 'Intermediate'),
(3, 'Advanced');

INSERT INTO LessonAgeGroups (Id, GroupName) VALUES
(1, 'Children'),
(2, 'Teens'),
(3, 'Adults'),
(4, 'All Ages');
