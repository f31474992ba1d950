-- The site's minimal data, loaded by scripts/start.sh once the site has built the schema.
-- Re-runnable: rows that exist are left as they are.

-- The firm's name, shown in the title (the Control table holds one row).
INSERT INTO Control (Name) VALUES ('Demo Law Office') ON CONFLICT DO NOTHING;

-- A client that can log in: web01 / secret1.
INSERT INTO FeeEarnerCodes (Code, Name) VALUES ('FE1', 'Fee Earner One') ON CONFLICT DO NOTHING;
INSERT INTO Contacts (Code, Name, Address, Fe, LastMatter, RemoteAccess, Password)
VALUES ('web01', 'Web Client One', '1 Main Street', 'FE1', 0, 'Y', 'secret1') ON CONFLICT DO NOTHING;

-- New instruction: web form 601 (GenericForm.aspx?FormID=601), its fields, its debtor block and the
-- rows they point at; one debtor on file for the debtor block's pop-up.
INSERT INTO Departments (Code, "Desc") VALUES ('LIT', 'Litigation') ON CONFLICT DO NOTHING;
INSERT INTO WorkTypes (Code, "Desc") VALUES ('DEBT', 'Debt recovery') ON CONFLICT DO NOTHING;
INSERT INTO Templates (Wkcode, Wktype, Wkdesc, Wksrndrc, Dept) VALUES ('DEBT', 'DRC', 'Debt recovery', 'Y', 'LIT') ON CONFLICT DO NOTHING;
INSERT INTO Handlers (Code, Logon, Team) VALUES ('H01', 'handler1', 'WEB') ON CONFLICT DO NOTHING;
INSERT INTO TemplateActions (Actioncode, "Desc", Acttype, Wktcode) VALUES ('INSTRUCT', 'Initial instructions', 'A', 'DEBT') ON CONFLICT DO NOTHING;
INSERT INTO AssociateTypes (Code, Description) VALUES ('DEBTOR', 'Debtor') ON CONFLICT DO NOTHING;
INSERT INTO SystemFiles (Name, Prefix, Actual_prefix) VALUES
  ('MATTERS', 'MAT:', 'MAT'), ('CASEASSOCIATESNAMES', 'CAN:', 'CAN'), ('UDF', 'UDF:', 'UDF') ON CONFLICT DO NOTHING;
INSERT INTO SystemUserDefinedFields (Fileprefix, Fieldname, Type, Prompt) VALUES
  ('MAT:', 'Description', 'text', 'Description'), ('UDF:', 'CLAIMAMOUNT', 'number', 'Amount claimed'),
  ('UDF:', 'DEFAULTDATE', 'date', 'Date of default'), ('UDF:', 'CLAIMTYPE', 'text', 'Type of claim'),
  ('CAN:', 'Name', 'text', 'Name'), ('CAN:', 'Company', 'text', 'Company'), ('CAN:', 'Address', 'text', 'Address')
  ON CONFLICT DO NOTHING;
INSERT INTO UDFLookups (FieldName, Code, Description) VALUES
  ('CLAIMTYPE', 'INV', 'Unpaid invoices'), ('CLAIMTYPE', 'LOA', 'Unpaid loan') ON CONFLICT DO NOTHING;
INSERT INTO WebControlType (ControlTypeID, Description) VALUES
  (601, 'TextBox'), (602, 'Currency'), (603, 'DatePicker'), (604, 'DropDown') ON CONFLICT DO NOTHING;
INSERT INTO WebForms (FormId, FormName, CasePlanCode, Department, WorkType, Handler, Team, TemplateCode, InitialActionCode, FeCode)
VALUES (601, 'Debt recovery', 'DEBT', 'LIT', 'DEBT', 'H01', 'WEB', 'DEBT', 'INSTRUCT', 'FE1') ON CONFLICT DO NOTHING;
INSERT INTO WebFields (RecordId, FormId, FilePreFix, FieldName, FieldOrder, FieldLabel, Required, FieldTip, ControlTypeID, Lines, WidthChars) VALUES
  (601, 601, 'MAT:', 'Description', 1, 'Description', 'Y', 'what is owed and why', 601, 1, 40),
  (602, 601, 'UDF:', 'CLAIMAMOUNT', 2, 'Amount claimed', 'Y', NULL, 602, 1, 12),
  (603, 601, 'UDF:', 'DEFAULTDATE', 3, 'Date of default', 'Y', NULL, 603, 1, 10),
  (604, 601, 'UDF:', 'CLAIMTYPE', 4, 'Type of claim', 'N', NULL, 604, 1, 20) ON CONFLICT DO NOTHING;
INSERT INTO WebAssociates (WebAssociateID, FormId, CaseAssociateType, AssociateLabel, AssociateOrder, PopupSelection, AllowMultiples, DefaultMultiples)
VALUES (601, 601, 'DEBTOR', 'Debtor', 1, 'Y', 'Y', 1) ON CONFLICT DO NOTHING;
INSERT INTO WebAssociatesFields (WebAssociateFieldID, WebAssociateId, FieldPrefix, FieldName, FieldOrder, FieldLabel, Required, ControlTypeID, Lines, WidthChars) VALUES
  (601, 601, 'CAN:', 'Name', 1, 'Name', 'Y', 601, 1, 40),
  (602, 601, 'CAN:', 'Company', 2, 'Company', 'N', 601, 1, 40),
  (603, 601, 'CAN:', 'Address', 3, 'Address', 'N', 601, 1, 60) ON CONFLICT DO NOTHING;
INSERT INTO CaseAssociatesNames (Code, Type, Name, Company, Address)
VALUES ('DB0601', 'DEBTOR', 'Ann Debtor', 'Debtor Trading Ltd', '9 High Street') ON CONFLICT DO NOTHING;

-- What NewDiary writes (web.config NewDiary_ACTIONCODE / _TEAMCODE / _ACTIONSTATUS): the note's action,
-- its status, and the fee earner FE1 as a handler of team WEB.
INSERT INTO TemplateActions (Actioncode, "Desc", Acttype) VALUES ('NOTE', 'Note', 'A') ON CONFLICT DO NOTHING;
INSERT INTO StatusCodes (Code, Description) VALUES ('C', 'Completed') ON CONFLICT DO NOTHING;
INSERT INTO Handlers (Code, Team) VALUES ('FE1', 'WEB') ON CONFLICT DO NOTHING;
