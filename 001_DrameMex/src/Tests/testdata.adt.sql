-- Rows for the administration page tests (Tests/Web/AdminPagesTest.cs): the system file, users and
-- role that the forms' drop-downs offer, and a status code and a user-defined field that the
-- validation test tries to change.
INSERT INTO SystemFiles (Name, Prefix, Actual_prefix) VALUES ('ADT Lookup File', 'ADTF', 'ADTACT') ON CONFLICT DO NOTHING;
INSERT INTO Sec_Users (Uid, Pwd) VALUES ('adtUser', 'adtPassword'), ('adtAdmin', 'zadtPassword') ON CONFLICT DO NOTHING;
INSERT INTO Sec_Roles (RoleID, Description) VALUES ('adtRole', 'ADT Lookup Role') ON CONFLICT DO NOTHING;
INSERT INTO StatusCodes (Code, Description) VALUES ('K7V', 'ADT validation code') ON CONFLICT DO NOTHING;
INSERT INTO SystemUserDefinedFields (Fileprefix, Fieldname, Prompt, Length)
VALUES ('ADTF', 'ADTVALID', 'ADT validation field', 8) ON CONFLICT DO NOTHING;
