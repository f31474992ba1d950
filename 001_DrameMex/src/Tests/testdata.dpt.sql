-- Diary, payments and costs pages (DiaryAndPaymentsTest): matter web01/0911 of the site's client web01,
-- with its case record, a diary entry 9101 with two attachments, and one contact (associate DPT001, of a
-- type of its own so that it stays out of the DEBTOR look-ups).
INSERT INTO Templates (Wkcode, Wkdesc, Wksrndrc) VALUES ('DPTT', 'Debt collection (dpt)', 'Y') ON CONFLICT DO NOTHING;
INSERT INTO Matters (Code, ClientCode, Matter, Description, FECode, Publish, Started, OriginalDebt, DebtCollected, RecoverableCosts)
VALUES ('web01/0911', 'web01', '0911', 'Diary and payments matter', 'FE1', 'P', '2024-03-01', 1000, 0, 0) ON CONFLICT DO NOTHING;
INSERT INTO CaseMaster (Cscode, Csclientcde, Csdesc, Cswktcode) VALUES ('web01/0911', 'web01', 'Diary and payments matter', 'DPTT') ON CONFLICT DO NOTHING;
INSERT INTO Diary (Actionid, Actioncode, Casecode, Date, Duedate, Status, Actionstatus, Actiontype, Fncode, Teamcode, Publish, Text1, Processtype)
VALUES (9101, 'NOTE', 'web01/0911', '2024-03-04', '2024-03-04', 0, 'C', 'A', 'FE1', 'WEB', 'P', 'Letter of claim sent to the debtor', 'I') ON CONFLICT DO NOTHING;
INSERT INTO DiaryAttachments (Trackreference, Casecode, Diaryid, Name, Docclass, Type, Dateentered) VALUES
  (9101, 'web01/0911', 9101, 'DPTCLAIM', 'LET', 'DOC', '2024-03-04'),
  (9102, 'web01/0911', 9101, 'DPTINVOICE', 'INV', 'PDF', '2024-03-05') ON CONFLICT DO NOTHING;
INSERT INTO CaseAssociatesNames (Code, Type, Name, Company, Address, Town) VALUES ('DPT001', 'DPTDEBTOR', 'Dora Debtor', 'Debtor Trading', '9 Old Road', 'Oldtown') ON CONFLICT DO NOTHING;
INSERT INTO CaseContacts (Casecode, Contype, Connum, Namecode, Publish) VALUES ('web01/0911', 'DPTDEBTOR', 1, 'DPT001', 'P') ON CONFLICT DO NOTHING;
