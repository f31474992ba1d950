-- Rows for the administration page tests (Tests/Web/AdminPagesTest.cs): the system file, user and
-- role that the forms' drop-downs offer, and a status code and a user-defined field that the
-- validation test tries to change.
INSERT INTO SystemFiles (Name, Prefix, Actual_prefix) VALUES ('K7A Lookup File', 'K7AF', 'K7AACT') ON CONFLICT DO NOTHING;
INSERT INTO Sec_Users (Uid, Pwd) VALUES ('k7aUser', 'k7aPassword') ON CONFLICT DO NOTHING;
INSERT INTO Sec_Roles (RoleID, Description) VALUES ('k7aRole', 'K7A Lookup Role') ON CONFLICT DO NOTHING;
INSERT INTO StatusCodes (Code, Description) VALUES ('K7V', 'K7A validation code') ON CONFLICT DO NOTHING;
INSERT INTO SystemUserDefinedFields (Fileprefix, Fieldname, Prompt, Length)
VALUES ('K7AF', 'K7AVALID', 'K7A validation field', 8) ON CONFLICT DO NOTHING;
