-- Test data for the data layer's tests: a few rows per table the tests read, with keys that
-- agree across tables, so every row has each parent the tests check (a listing without a sort
-- may put any row first, the site's seed rows included). Contact codes are
-- tst01/tst02 and matter codes tst01/0001...; the other codes start with T. Fixed-width keys are
-- char(n), so unpadded values are stored padded. Re-runnable: a row already there is left as it is.
-- DatabaseSetUp.cs runs this file once per test run, after the schema is built from the mappings.

-- Code tables
INSERT INTO FeeEarnerCodes (Code, Name) VALUES
  ('TF1', 'Test fee earner one'), ('TF2', 'Test fee earner two')
  ON CONFLICT DO NOTHING;
INSERT INTO Departments (Code, "Desc", Retired) VALUES
  ('TD1', 'Test department one', 'N'), ('TD2', 'Test department two', 'N')
  ON CONFLICT DO NOTHING;
-- Descriptions run against the codes, so a sort on WorkTypes.Desc differs from one on WType.
INSERT INTO WorkTypes (Code, "Desc", Retired) VALUES
  ('TW1', 'Test work C', 'N'), ('TW2', 'Test work B', 'N'), ('TW3', 'Test work A', 'N')
  ON CONFLICT DO NOTHING;
INSERT INTO StatusCodes (Code, Description) VALUES
  ('TS1', 'Test open'), ('TS2', 'Test closed')
  ON CONFLICT DO NOTHING;
INSERT INTO Handlers (Code, ExchangeAlias, Logon, Team) VALUES
  ('TH1', 'test.handler1', 'thandler1', 'TT1'), ('TH2', 'test.handler2', 'thandler2', 'TT1')
  ON CONFLICT DO NOTHING;
INSERT INTO DocumentClasses (Classcode, Classdescription) VALUES
  ('TC1', 'Test letters'), ('TC2', 'Test forms')
  ON CONFLICT DO NOTHING;
INSERT INTO AssociateCategory (Category) VALUES ('Test category one'), ('Test category two')
  ON CONFLICT DO NOTHING;
INSERT INTO AssociateTypes (Code, Description, AssociateType, Category) VALUES
  ('TSTDEBTOR', 'Test debtor', 'D', 'Test category one'),
  ('TSTSOLICIT', 'Test solicitor', 'S', 'Test category two')
  ON CONFLICT DO NOTHING;
INSERT INTO TemplateActionTypes (Code, Description) VALUES
  ('TA1', 'Test letter action'), ('TA2', 'Test court action')
  ON CONFLICT DO NOTHING;
INSERT INTO UDFDefinition (Uvtype, Uvcode, Uvshortcode) VALUES
  ('TU1', 'TSTDEBTAMOUNT', 'TSTDEBT'), ('TU1', 'TSTCOURTDATE', 'TSTCOURT')
  ON CONFLICT DO NOTHING;
-- Control holds one row, the site's (002_AspNetGenWise/src/App_Data/seed.sql): the same row, only
-- while the table is empty.
INSERT INTO Control (Name) SELECT 'Demo Law Office' WHERE NOT EXISTS (SELECT 1 FROM Control);
INSERT INTO DesktopControl (Recordid) VALUES (9001), (9002)
  ON CONFLICT DO NOTHING;

-- Contacts and clients
INSERT INTO Contacts (Code, Name, Address, Fe, LastMatter, OpenMatters, StartDate) VALUES
  ('tst01', 'Test Client One', '1 Test Street', 'TF1', 3, 3, '2020-01-15 09:30:00'),
  ('tst02', 'Test Client Two', '2 Test Street', 'TF2', 1, 1, '2020-02-20 14:45:00')
  ON CONFLICT DO NOTHING;
INSERT INTO Client (Clcode, Clname, Claddr, Clnextcseno, Clcsecount) VALUES
  ('tst01', 'Test Client One', '1 Test Street', 4, 3),
  ('tst02', 'Test Client Two', '2 Test Street', 2, 1)
  ON CONFLICT DO NOTHING;
INSERT INTO ClientContacts (Clcode, Clnumcontact) VALUES ('tst01', 1), ('tst01', 2), ('tst02', 1)
  ON CONFLICT DO NOTHING;
INSERT INTO ContactCategories (Contact, Categorytype, Category, Date, Fieldvalue1) VALUES
  ('tst01', 'TCT1', 'TCAT1', '2020-01-15 09:30:00', 'Test value'),
  ('tst02', 'TCT1', 'TCAT2', '2020-02-20 14:45:00', 'Test value')
  ON CONFLICT DO NOTHING;

-- Templates: work type templates, actions and documents
INSERT INTO Templates (Wkcode, Wktype, Wkdesc, Wkaction, Wksrndrc, Dept) VALUES
  ('TW1', 'TA1', 'Test template C', 'TSTOPEN', 'Y', 'TD1'),
  ('TW2', 'TA1', 'Test template B', 'TSTOPEN', 'N', 'TD1'),
  ('TW3', 'TA2', 'Test template A', 'TSTOPEN', 'N', 'TD2')
  ON CONFLICT DO NOTHING;
INSERT INTO TemplateActions (Actioncode, "Desc", Milestonetype, Status, Acttype, Wktcode) VALUES
  ('TSTOPEN', 'Test open file', 'TSTDEBTOR', 'TS1', 'A', 'TW1'),
  ('TSTCLOSE', 'Test close file', 'TSTDEBTOR', 'TS2', 'A', 'TW1')
  ON CONFLICT DO NOTHING;
INSERT INTO TemplateActionCommands (Actioncode, "Order") VALUES ('TSTOPEN', 1), ('TSTOPEN', 2), ('TSTCLOSE', 1)
  ON CONFLICT DO NOTHING;
INSERT INTO TemplateNextActions (Action, Nextaction) VALUES ('TSTOPEN', 'TSTCLOSE'), ('TSTCLOSE', 'TSTOPEN')
  ON CONFLICT DO NOTHING;
INSERT INTO ActionWorkTypes (Worktype, Actioncode, Seq, ForCopy) VALUES
  ('TW1', 'TSTOPEN', 1, 'Y'), ('TW1', 'TSTCLOSE', 2, 'N')
  ON CONFLICT DO NOTHING;
INSERT INTO TemplateDocuments (Code, Docclass) VALUES ('TSTDOC1', 'TC1'), ('TSTDOC2', 'TC2')
  ON CONFLICT DO NOTHING;
INSERT INTO TemplateActionDcouments (Action, Document, Optional) VALUES
  ('TSTOPEN', 'TSTDOC1', 'N'), ('TSTCLOSE', 'TSTDOC2', 'Y')
  ON CONFLICT DO NOTHING;
INSERT INTO TemplateDocumentUDFs (Udfcode, Document) VALUES ('TSTFIELD1', 'TSTDOC1'), ('TSTFIELD2', 'TSTDOC1')
  ON CONFLICT DO NOTHING;
INSERT INTO TemplateCopyAssociates (PlanCode, AssociateType, AskUser) VALUES
  ('TP1', 'TSTDEBTOR', 'Y'), ('TP1', 'TSTSOLICIT', 'N')
  ON CONFLICT DO NOTHING;

-- User-defined fields: a file (SystemFiles.Prefix) and its fields
INSERT INTO SystemFiles (Name, Prefix, Actual_Prefix) VALUES ('TSTMATTERS', 'TSTM', 'TSTM'), ('TSTCLIENTS', 'TSTC', 'TSTC')
  ON CONFLICT DO NOTHING;
INSERT INTO SystemUserDefinedFields (Fileprefix, Fieldname, Type, Prompt, Length, Required, Common) VALUES
  ('TSTM', 'TSTFIELD1', 'S', 'Test field one', 20, 'N', 0),
  ('TSTM', 'TSTFIELD2', 'N', 'Test field two', 10, 'N', 0)
  ON CONFLICT DO NOTHING;
INSERT INTO TemplateActionUDF (Actioncode, Fileprefix, Fieldname) VALUES
  ('TSTOPEN', 'TSTM', 'TSTFIELD1'), ('TSTCLOSE', 'TSTM', 'TSTFIELD2')
  ON CONFLICT DO NOTHING;
INSERT INTO UDFTemplatesWorkTypes (Udfile, Uduvcode, Udwkcode, Udseq, IncludeInMatterCopy) VALUES
  ('TSTM', 'TSTFIELD1', 'TW1', 1, 'Y'), ('TSTM', 'TSTFIELD2', 'TW1', 2, 'N')
  ON CONFLICT DO NOTHING;

-- Matters (the web site's view of a case) and case masters, with the same codes
INSERT INTO Matters (Code, ClientCode, Matter, Description, Dept, WType, FECode, Publish, Started, Status, Branch, FileNum) VALUES
  ('tst01/0001', 'tst01', '0001', 'Test matter one', 'TD1', 'TW1', 'TF1', 'P', '2020-03-01 10:15:00', 'TS1', 'A', 1),
  ('tst01/0002', 'tst01', '0002', 'Test matter two', 'TD1', 'TW2', 'TF1', 'P', '2020-03-02 11:20:00', 'TS1', 'A', 2),
  ('tst01/0003', 'tst01', '0003', 'Test matter three', 'TD2', 'TW3', 'TF2', 'P', '2020-03-03 12:25:00', 'TS2', 'A', 3),
  ('tst02/0001', 'tst02', '0001', 'Test matter four', 'TD2', 'TW1', 'TF2', 'P', '2020-04-01 08:05:00', 'TS1', 'A', 4)
  ON CONFLICT DO NOTHING;
INSERT INTO CaseMaster (Cscode, Csclientcde, Csdesc, Cswktcode, Csdateentered_date, Csorgdebt, Csbaldebt) VALUES
  ('tst01/0001', 'tst01', 'Test matter one', 'TW1', '2020-03-01 10:15:00', 1000, 800),
  ('tst01/0002', 'tst01', 'Test matter two', 'TW2', '2020-03-02 11:20:00', 500, 500),
  ('tst01/0003', 'tst01', 'Test matter three', 'TW3', '2020-03-03 12:25:00', 250, 0),
  ('tst02/0001', 'tst02', 'Test matter four', 'TW1', '2020-04-01 08:05:00', 75, 75)
  ON CONFLICT DO NOTHING;
INSERT INTO CaseUDFAnswers (Casecode, Udffile, Udfname, Seqno, Text1) VALUES
  ('tst01/0001', 'TSTM', 'TSTFIELD1', 1, 'Test answer'),
  ('tst01/0001', 'TSTM', 'TSTFIELD2', 2, NULL)
  ON CONFLICT DO NOTHING;
INSERT INTO DebtCostingLedger (Postingref, Mattercode, Date, Reference, Description, Type, Value, EntryDate, EnteredBy) VALUES
  (9001, 'tst01/0001', '2020-03-10 09:00:00', 'TSTREF1', 'Test payment', 'P', 200, '2020-03-10 09:05:00', 'TH1'),
  (9002, 'tst01/0001', '2020-03-20 16:30:00', 'TSTREF2', 'Test costs', 'C', 50, '2020-03-20 16:35:00', 'TH1')
  ON CONFLICT DO NOTHING;

-- Case associates: names (codes with letters, which the next-code rule skips), their types,
-- contacts and the matters they are linked to
INSERT INTO CaseAssociatesNames (Code, Type, Name, Company, Address, Search) VALUES
  ('T00001', 'TSTDEBTOR', 'Test Debtor One', 'Test Debtor Ltd', '3 Test Street', 'TSTDEBTOR1'),
  ('T00002', 'TSTSOLICIT', 'Test Solicitor One', 'Test Law', '4 Test Street', 'TSTSOLIC1')
  ON CONFLICT DO NOTHING;
INSERT INTO CaseAssoicatesTypes (Namecode, Typecode, Searchcode) VALUES
  ('T00001', 'TSTDEBTOR', 'TSTDEBTOR1'), ('T00002', 'TSTSOLICIT', 'TSTSOLIC1')
  ON CONFLICT DO NOTHING;
INSERT INTO CaseAssociatesContacts (Keyid, Namecode, Name, Phone, Email) VALUES
  (9001, 'T00001', 'Test Contact One', '555 0101', 'one@test.invalid'),
  (9002, 'T00002', 'Test Contact Two', '555 0102', 'two@test.invalid')
  ON CONFLICT DO NOTHING;
INSERT INTO CaseContacts (Casecode, Contype, Connum, Namecode, Publish) VALUES
  ('tst01/0001', 'TSTDEBTOR', 1, 'T00001', 'P'),
  ('tst01/0001', 'TSTSOLICIT', 1, 'T00002', 'P')
  ON CONFLICT DO NOTHING;

-- Diary: entries on the matters, their delegations and attachments
INSERT INTO Diary (Actionid, Actioncode, Casecode, Date, Duedate, Status, Actionstatus, Actiontype, Fncode, Teamcode, Publish, Text1, Processstatus, Highlighted) VALUES
  (9001, 'TSTOPEN', 'tst01/0001', '2020-03-01 10:15:00', '2020-03-08 10:15:00', 0, 'TS1', 'A', 'TH1', 'TT1', 'P', 'Test file opened', 0, 'N'),
  (9002, 'TSTCLOSE', 'tst01/0001', '2020-03-09 17:00:00', '2020-03-16 17:00:00', 0, 'TS2', 'A', 'TH2', 'TT1', 'P', 'Test file closed', 0, 'N')
  ON CONFLICT DO NOTHING;
INSERT INTO DiaryDelegations (AssignNo, Actionid, Handler, Team, Date, Duedate, Status, Owner, DelType) VALUES
  (9001, 9001, 'TH1', 'TT1', '2020-03-01 10:15:00', '2020-03-08 10:15:00', 0, 'Y', 'Created'),
  (9002, 9002, 'TH2', 'TT1', '2020-03-09 17:00:00', '2020-03-16 17:00:00', 0, 'Y', 'Created')
  ON CONFLICT DO NOTHING;
INSERT INTO DiaryAttachments (Trackreference, Casecode, Diaryid, Name, Docclass, Type, Dateentered) VALUES
  (9001, 'tst01/0001', 9001, 'TSTDOC1', 'TC1', 'DOC', '2020-03-01 10:20:00'),
  (9002, 'tst01/0001', 9002, 'TSTDOC2', 'TC2', 'DOC', '2020-03-09 17:05:00')
  ON CONFLICT DO NOTHING;

-- Security roles and users of the data layer
INSERT INTO Sec_Roles (RoleID, Description) VALUES ('tstadmin', 'Test administrators'), ('tstclerk', 'Test clerks')
  ON CONFLICT DO NOTHING;
INSERT INTO Sec_Users (Uid, Pwd) VALUES ('tstuser1', 'test'), ('tstuser2', 'test')
  ON CONFLICT DO NOTHING;
INSERT INTO Sec_UsersRoles (UserID, RoleID) VALUES ('tstuser1', 'tstadmin'), ('tstuser2', 'tstclerk')
  ON CONFLICT DO NOTHING;

-- Web forms: a form on work type TW1, its actions, fields and associates
INSERT INTO WebControlType (ControlTypeID, Description) VALUES (9001, 'Test text box'), (9002, 'Test drop down')
  ON CONFLICT DO NOTHING;
INSERT INTO WebForms (FormId, FormName, WorkType, Handler, TemplateCode, InitialActionCode) VALUES
  (9001, 'Test debt form', 'TW1', 'TH1', 'TW1', 'TSTOPEN'),
  (9002, 'Test other form', 'TW2', 'TH2', 'TW2', 'TSTOPEN')
  ON CONFLICT DO NOTHING;
INSERT INTO WebAction (ActionID, Description) VALUES (9001, 'Test create'), (9002, 'Test view')
  ON CONFLICT DO NOTHING;
INSERT INTO WebForms_Action (FormID, ActionID) VALUES (9001, 9001), (9001, 9002)
  ON CONFLICT DO NOTHING;
INSERT INTO WebFields (RecordId, FormId, FilePreFix, FieldName, FieldOrder, FieldLabel, Required, ControlTypeID, Lines, WidthChars) VALUES
  (9001, 9001, 'TSTM', 'TSTFIELD1', 1, 'Test field one', 'N', 9001, 1, 20),
  (9002, 9001, 'TSTM', 'TSTFIELD2', 2, 'Test field two', 'N', 9001, 1, 10)
  ON CONFLICT DO NOTHING;
INSERT INTO WebAssociates (WebAssociateID, FormId, CaseAssociateType, AssociateLabel, AssociateOrder, AllowMultiples, DefaultMultiples) VALUES
  (9001, 9001, 'TSTDEBTOR', 'Test debtor', 1, 'N', 1),
  (9002, 9001, 'TSTSOLICIT', 'Test solicitor', 2, 'N', 1)
  ON CONFLICT DO NOTHING;
INSERT INTO WebAssociatesFields (WebAssociateFieldID, WebAssociateId, FieldPrefix, FieldName, FieldOrder, FieldLabel, Required, ControlTypeID, Lines, WidthChars) VALUES
  (9001, 9001, 'TSTM', 'TSTFIELD1', 1, 'Test field one', 'N', 9001, 1, 20),
  (9002, 9002, 'TSTM', 'TSTFIELD2', 1, 'Test field two', 'N', 9001, 1, 10)
  ON CONFLICT DO NOTHING;

-- The rows above give their generated keys explicitly: move each sequence past them.
SELECT setval(pg_get_serial_sequence('caseassociatescontacts', 'keyid'), (SELECT max(Keyid) FROM CaseAssociatesContacts));
SELECT setval(pg_get_serial_sequence('diarydelegations', 'assignno'), (SELECT max(AssignNo) FROM DiaryDelegations));
SELECT setval(pg_get_serial_sequence('webcontroltype', 'controltypeid'), (SELECT max(ControlTypeID) FROM WebControlType));
SELECT setval(pg_get_serial_sequence('webforms', 'formid'), (SELECT max(FormId) FROM WebForms));
SELECT setval(pg_get_serial_sequence('webaction', 'actionid'), (SELECT max(ActionID) FROM WebAction));
SELECT setval(pg_get_serial_sequence('webfields', 'recordid'), (SELECT max(RecordId) FROM WebFields));
SELECT setval(pg_get_serial_sequence('webassociates', 'webassociateid'), (SELECT max(WebAssociateID) FROM WebAssociates));
SELECT setval(pg_get_serial_sequence('webassociatesfields', 'webassociatefieldid'), (SELECT max(WebAssociateFieldID) FROM WebAssociatesFields));
