-- The site's minimal data, loaded by scripts/start.sh once the site has built the schema.
-- Re-runnable: rows that exist are left as they are.

-- The firm's name, shown in the title (the Control table holds one row).
INSERT INTO Control (Name) VALUES ('Demo Law Office') ON CONFLICT DO NOTHING;

-- A client that can log in: web01 / secret1.
INSERT INTO FeeEarnerCodes (Code, Name) VALUES ('FE1', 'Fee Earner One') ON CONFLICT DO NOTHING;
INSERT INTO Contacts (Code, Name, Address, Fe, LastMatter, RemoteAccess, Password)
VALUES ('web01', 'Web Client One', '1 Main Street', 'FE1', 0, 'Y', 'secret1') ON CONFLICT DO NOTHING;
