-- Beats every member earns on signing up (USP_SignUpUser), and the redeem offers: promoting one
-- of the member's items of ModuleType (CMModules) for Beats.
INSERT INTO EarnBeatsMaster (Id, EarnBeadModuleType, Beats, ModuleDescription) VALUES
(1, 'Sign Up', 100, 'Welcome beats for signing up.');

INSERT INTO RedeemBeatsMaster (Id, RedeemBeatModuleType, ModuleType, Beats, ModuleDetail) VALUES
(1, 'Band', 3, 50, 'Promoted a band.'),
(2, 'Article', 4, 30, 'Promoted an article.'),
(3, 'Space', 5, 50, 'Promoted a space.'),
(4, 'Lesson', 7, 40, 'Promoted a lesson.'),
(5, 'Topic', 8, 20, 'Promoted a topic.'),
(6, 'Equipment', 11, 30, 'Promoted equipment for sale.'),
(7, 'Song', 16, 20, 'Promoted a song.'),
(8, 'Video', 16, 20, 'Promoted a video.');
