-- The kinds of service a producer offers, as the producer forms list them.
INSERT INTO ServiceMaster (Id, ServiceName, Active, DisplaySequence) VALUES
(1, 'Recording', 1, 1),
(2, 'Mixing', 1, 2),
(3, 'Mastering', 1, 3),
(4, 'Beat Production', 1, 4),
(5, 'Songwriting', 1, 5),
(6, 'Vocal Tuning', 1, 6);
