-- The report tests' own rows (Tests/Web/ReportsTest.cs): a matter of the seeded client web01,
-- whose case reports run from it, with its case and template.
INSERT INTO Templates (Wkcode, Wkdesc, Wksrndrc) VALUES ('RTP', 'Reports test template', 'Y') ON CONFLICT DO NOTHING;
INSERT INTO Matters (Code, ClientCode, Matter, Description, FECode, Publish, Started)
VALUES ('web01/0921', 'web01', '0921', 'Reports test matter', 'FE1', 'P', '2024-01-15') ON CONFLICT DO NOTHING;
INSERT INTO CaseMaster (Cscode, Csclientcde, Csdesc, Cswktcode)
VALUES ('web01/0921', 'web01', 'Reports test matter', 'RTP') ON CONFLICT DO NOTHING;
