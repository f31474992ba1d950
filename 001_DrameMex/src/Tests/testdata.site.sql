-- The site tests' own rows: a client whose account the lock-out test locks (password secret1), and
-- one with no password.
INSERT INTO Contacts (Code, Name, Address, Fe, LastMatter, RemoteAccess, Password)
VALUES ('lock01', 'Lock-out Client', '2 Main Street', 'FE1', 0, 'Y', 'secret1') ON CONFLICT DO NOTHING;
INSERT INTO Contacts (Code, Name, Address, Fe, LastMatter, RemoteAccess)
VALUES ('nopw01', 'Client Without Password', '3 Main Street', 'FE1', 0, 'Y') ON CONFLICT DO NOTHING;
