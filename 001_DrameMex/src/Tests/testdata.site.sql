-- The site tests' own rows: a client whose account the lock-out test locks (password secret1).
INSERT INTO Contacts (Code, Name, Address, Fe, LastMatter, RemoteAccess, Password)
VALUES ('lock01', 'Lock-out Client', '2 Main Street', 'FE1', 0, 'Y', 'secret1') ON CONFLICT DO NOTHING;
