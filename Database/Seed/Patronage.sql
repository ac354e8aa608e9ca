-- The skills an artist profile names (its Skills are these names, comma separated).
INSERT INTO ArtistSkills (SkillId, SkillName) VALUES
(1, 'Vocals'),
(2, 'Guitar'),
(3, 'Bass'),
(4, 'Drums'),
(5, 'Keyboards'),
(6, 'Violin'),
(7, 'Songwriting'),
(8, 'Production'),
(9, 'DJ'),
(10, 'Rap');
