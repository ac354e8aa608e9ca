-- The modules a member keeps a lute wallet for: his own lutes, and those for patronage.
INSERT INTO LuteWalletModules (ModuleType, ModuleName) VALUES
(1, 'Personal'),
(12, 'Patronage');
