-- The matter pages' rows (Tests/Web/MattersTest.cs): client web01's matters web01/0901 and 0902
-- (published) and 0903 (not published), another client's matter oth01/0001, and what the tabs
-- of the matter form list: diary, payments ledger, case contacts, user-defined answers.
INSERT INTO Contacts (Code, Name, Address, Fe, LastMatter, RemoteAccess, Password)
VALUES ('oth01', 'Other Client', '3 Main Street', 'FE1', 1, 'Y', 'secret1') ON CONFLICT DO NOTHING;

INSERT INTO WorkTypes (Code, "Desc") VALUES ('MTT1', 'Debt Recovery MTT') ON CONFLICT DO NOTHING;
INSERT INTO Departments (Code, "Desc") VALUES ('MTT', 'Collections MTT') ON CONFLICT DO NOTHING;
INSERT INTO StatusCodes (Code, Description) VALUES ('MTT', 'Open MTT') ON CONFLICT DO NOTHING;

-- Payments are shown for cases whose template has Wksrndrc 'Y' (BOUtils.UsePayments).
INSERT INTO Templates (Wkcode, Wkdesc, Wksrndrc) VALUES ('MTTP', 'Template with payments', 'Y') ON CONFLICT DO NOTHING;
INSERT INTO Templates (Wkcode, Wkdesc, Wksrndrc) VALUES ('MTTN', 'Template without payments', 'N') ON CONFLICT DO NOTHING;

INSERT INTO Matters (Code, ClientCode, Matter, Description, Dept, WType, FECode, Publish, Started, Status, OldRef, OriginalDebt, DebtCollected, RecoverableCosts)
VALUES ('web01/0901', 'web01', '0901', 'Recovery from Acme Widgets', 'MTT', 'MTT1', 'FE1', 'P', '2024-01-15', 'MTT', 'ACME-1', 1000.00, 250.00, 50.00),
       ('web01/0902', 'web01', '0902', 'Unpaid invoice Bolt Traders', 'MTT', 'MTT1', 'FE1', 'P', '2024-02-20', 'MTT', 'BOLT-7', 400.00, 0, 0),
       ('web01/0903', 'web01', '0903', 'Draft matter not yet published', 'MTT', 'MTT1', 'FE1', 'N', '2024-03-01', 'MTT', 'DRAFT-3', 0, 0, 0),
       ('oth01/0001', 'oth01', '0001', 'Other client confidential matter', 'MTT', 'MTT1', 'FE1', 'P', '2024-01-10', 'MTT', 'OTH-1', 999.00, 0, 0)
ON CONFLICT DO NOTHING;

INSERT INTO CaseMaster (Cscode, Csclientcde, Csdesc, Cswktcode)
VALUES ('web01/0901', 'web01', 'Recovery from Acme Widgets', 'MTTP'),
       ('web01/0902', 'web01', 'Unpaid invoice Bolt Traders', 'MTTN'),
       ('web01/0903', 'web01', 'Draft matter not yet published', 'MTTN'),
       ('oth01/0001', 'oth01', 'Other client confidential matter', 'MTTP')
ON CONFLICT DO NOTHING;

INSERT INTO Diary (Actionid, Actioncode, Casecode, Date, Duedate, Status, Actiontype, Fncode, Teamcode, Publish, Text1)
VALUES (95101, 'MTTLETTER', 'web01/0901', '2024-01-20', '2024-01-20', 1, 'A', 'FE1', 'WEB', 'P', 'Letter before action sent'),
       (95102, 'MTTCALL', 'web01/0901', '2024-02-05', '2024-02-05', 0, 'A', 'FE1', 'WEB', 'P', 'Telephone debtor about offer'),
       (95103, 'MTTNOTE', 'web01/0901', '2024-02-06', '2024-02-06', 0, 'A', 'FE1', 'WEB', 'N', 'Internal note not for the client'),
       (95104, 'MTTLETTER', 'web01/0902', '2024-02-21', '2024-02-21', 1, 'A', 'FE1', 'WEB', 'P', 'Invoice copy requested')
ON CONFLICT DO NOTHING;

INSERT INTO DebtCostingLedger (Postingref, Mattercode, Date, Type, Value, Interest, Costs, Premiumpaid, Interestpaid, Costspaid, Paymentmethod)
VALUES (95101, 'web01/0901', '2024-02-10', 'Receipt', 150.00, 0, 0, 0, 0, 0, 'Cheque'),
       (95102, 'web01/0901', '2024-03-10', 'Receipt', 100.00, 0, 0, 0, 0, 0, 'Transfer'),
       (95103, 'web01/0901', '2024-03-12', 'Costs', 0, 0, 50.00, 0, 0, 0, 'Costs')
ON CONFLICT DO NOTHING;

INSERT INTO CaseAssociatesNames (Code, Type, Name, Company, Address)
VALUES ('mtt001', 'DEBTOR', 'Alan Acme', 'Acme Widgets Ltd', '10 Factory Lane'),
       ('mtt002', 'SOLICITOR', 'Beth Brief', 'Brief and Co', '5 Court Street')
ON CONFLICT DO NOTHING;
INSERT INTO CaseContacts (Casecode, Contype, Connum, Namecode, Publish)
VALUES ('web01/0901', 'DEBTOR', 1, 'mtt001', 'P'),
       ('web01/0901', 'SOLICITOR', 1, 'mtt002', 'P'),
       ('web01/0901', 'WITNESS', 1, 'N/A', 'P')
ON CONFLICT DO NOTHING;

INSERT INTO SystemUserDefinedFields (Fileprefix, Fieldname, Type, Prompt)
VALUES ('MTT', 'DEBTORREF', 'text', 'Debtor account number'),
       ('MTT', 'COURTDATE', 'date', 'Court hearing date')
ON CONFLICT DO NOTHING;
INSERT INTO CaseUDFAnswers (Casecode, Udffile, Udfname, Seqno, DateValue, Text1)
VALUES ('web01/0901', 'MTT', 'DEBTORREF', 1, NULL, 'ACC-55123'),
       ('web01/0901', 'MTT', 'COURTDATE', 2, '2024-06-03', '')
ON CONFLICT DO NOTHING;

-- The tab control demo's drop-down (TestTabControl.aspx).
INSERT INTO ActionWorkTypes (Worktype, Actioncode, Seq, ForCopy)
VALUES ('MTT1', 'MTTLETTER', 1, 'MTT1 letter before action'),
       ('MTT1', 'MTTCALL', 2, 'MTT1 telephone the debtor')
ON CONFLICT DO NOTHING;
