-- Look-up rows for the administration page tests (Tests/Web/AdminWebPagesTest.cs): the web form,
-- web associate, control type and template actions that the forms' drop-downs offer.
INSERT INTO WebForms (FormId, FormName, CasePlanCode, Team, InitialActionCode)
VALUES (7701, 'AWT Lookup Form', 'AWTPLAN', 'AWT', 'AWTACT1') ON CONFLICT DO NOTHING;
INSERT INTO WebAssociates (WebAssociateID, FormId, CaseAssociateType, AssociateLabel, AssociateOrder, PopupSelection, AllowMultiples, DefaultMultiples)
VALUES (7701, 7701, 'AWTDEBTOR', 'AWT Debtor', 1, 'N', 'N', 1) ON CONFLICT DO NOTHING;
INSERT INTO WebControlType (ControlTypeID, Description) VALUES (7701, 'Text') ON CONFLICT DO NOTHING;
INSERT INTO TemplateActions (Actioncode, "Desc", Wktcode)
VALUES ('AWTACT1', 'AWT first action', 'AWT'), ('AWTACT2', 'AWT second action', 'AWT') ON CONFLICT DO NOTHING;
