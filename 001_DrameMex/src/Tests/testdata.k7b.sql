-- Look-up rows for the administration page tests (Tests/Web/AdminWebPagesTest.cs): the web form,
-- web associate, control type and template actions that the forms' drop-downs offer.
INSERT INTO WebForms (FormId, FormName, CasePlanCode, Team, InitialActionCode)
VALUES (7701, 'K7B Lookup Form', 'K7BPLAN', 'K7B', 'K7BACT1') ON CONFLICT DO NOTHING;
INSERT INTO WebAssociates (WebAssociateID, FormId, CaseAssociateType, AssociateLabel, AssociateOrder, PopupSelection, AllowMultiples, DefaultMultiples)
VALUES (7701, 7701, 'K7BDEBTOR', 'K7B Debtor', 1, 'N', 'N', 1) ON CONFLICT DO NOTHING;
INSERT INTO WebControlType (ControlTypeID, Description) VALUES (7701, 'Text') ON CONFLICT DO NOTHING;
INSERT INTO TemplateActions (Actioncode, "Desc", Wktcode)
VALUES ('K7BACT1', 'K7B first action', 'K7B'), ('K7BACT2', 'K7B second action', 'K7B') ON CONFLICT DO NOTHING;
