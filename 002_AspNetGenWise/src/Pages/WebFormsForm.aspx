<%@ Page Language="C#" MasterPageFile="~/Pages/SiteMaster.master" AutoEventWireup="true" Inherits="AspNet_GenWise.Pages.WebFormsForm" Title="Web form" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="scriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2>Web form</h2>
            <gw:ValidationSummary ID="ValidationSummary1" runat="server" />
            <asp:DetailsView ID="FormWebForms" runat="server" DataSourceID="ObjectDataSource1" DataKeyNames="FormId"
                AutoGenerateRows="false" OnItemUpdating="FormWebForms_ItemUpdating" OnItemCommand="FormWebForms_ItemCommand"
                OnModeChanging="FormWebForms_ModeChanging" OnPreRender="FormWebForms_PreRender">
                <FieldHeaderStyle CssClass="tdFormLabels" />
                <Fields>
                    <asp:BoundField DataField="FormId" HeaderText="Form Id" ReadOnly="true" />
                    <asp:TemplateField HeaderText="Form Name">
                        <ItemTemplate><asp:Label ID="FormNameLabel" runat="server" Text='<%# Eval("FormName") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="FormName" runat="server" Text='<%# Bind("FormName") %>' />
                            <asp:RequiredFieldValidator ID="FormName_ReqVal1" runat="server" ControlToValidate="FormName" Text="*" ErrorMessage="Form Name is required." />
                            <asp:CompareValidator ID="FormName_DTypeVal1" runat="server" ControlToValidate="FormName" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Form Name must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Case Plan Code">
                        <ItemTemplate><asp:Label ID="CasePlanCodeLabel" runat="server" Text='<%# Eval("CasePlanCode") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="CasePlanCode" runat="server" Text='<%# Bind("CasePlanCode") %>' />
                            <asp:RequiredFieldValidator ID="CasePlanCode_ReqVal1" runat="server" ControlToValidate="CasePlanCode" Text="*" ErrorMessage="Case Plan Code is required." />
                            <asp:CompareValidator ID="CasePlanCode_DTypeVal1" runat="server" ControlToValidate="CasePlanCode" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Case Plan Code must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Handler">
                        <ItemTemplate><asp:Label ID="HandlerLabel" runat="server" Text='<%# Eval("Handler") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Handler" runat="server" MaxLength="3" Text='<%# Bind("Handler") %>' />
                            <asp:CompareValidator ID="Handler_DTypeVal1" runat="server" ControlToValidate="Handler" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Handler must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Team">
                        <ItemTemplate><asp:Label ID="TeamLabel" runat="server" Text='<%# Eval("Team") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Team" runat="server" Text='<%# Bind("Team") %>' />
                            <asp:RequiredFieldValidator ID="Team_ReqVal1" runat="server" ControlToValidate="Team" Text="*" ErrorMessage="Team is required." />
                            <asp:CompareValidator ID="Team_DTypeVal1" runat="server" ControlToValidate="Team" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Team must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Template Code">
                        <ItemTemplate><asp:Label ID="TemplateCodeLabel" runat="server" Text='<%# Eval("TemplateCode") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="TemplateCode" runat="server" MaxLength="4" Text='<%# Bind("TemplateCode") %>' />
                            <asp:CompareValidator ID="TemplateCode_DTypeVal1" runat="server" ControlToValidate="TemplateCode" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Template Code must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Initial Action Code">
                        <ItemTemplate><asp:Label ID="InitialActionCodeLabel" runat="server" Text='<%# Eval("InitialActionCode") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="InitialActionCode" runat="server" Text='<%# Bind("InitialActionCode") %>' />
                            <asp:RequiredFieldValidator ID="InitialActionCode_ReqVal1" runat="server" ControlToValidate="InitialActionCode" Text="*" ErrorMessage="Initial Action Code is required." />
                            <asp:CompareValidator ID="InitialActionCode_DTypeVal1" runat="server" ControlToValidate="InitialActionCode" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Initial Action Code must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Request Action">
                        <ItemTemplate><asp:Label ID="RequestActionLabel" runat="server" Text='<%# Eval("RequestAction") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="RequestAction" runat="server" Text='<%# Bind("RequestAction") %>' />
                            <asp:CompareValidator ID="RequestAction_DTypeVal1" runat="server" ControlToValidate="RequestAction" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Request Action must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Department">
                        <ItemTemplate><asp:Label ID="DepartmentLabel" runat="server" Text='<%# Eval("Department") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Department" runat="server" Text='<%# Bind("Department") %>' />
                            <asp:CompareValidator ID="Department_DTypeVal1" runat="server" ControlToValidate="Department" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Department must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Work Type">
                        <ItemTemplate><asp:Label ID="WorkTypeLabel" runat="server" Text='<%# Eval("WorkType") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="WorkType" runat="server" MaxLength="4" Text='<%# Bind("WorkType") %>' />
                            <asp:CompareValidator ID="WorkType_DTypeVal1" runat="server" ControlToValidate="WorkType" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Work Type must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Fe Code">
                        <ItemTemplate><asp:Label ID="FeCodeLabel" runat="server" Text='<%# Eval("FeCode") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="FeCode" runat="server" Text='<%# Bind("FeCode") %>' />
                            <asp:CompareValidator ID="FeCode_DTypeVal1" runat="server" ControlToValidate="FeCode" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Fe Code must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField ShowHeader="false">
                        <ItemTemplate>
                            <asp:Button ID="BtnChange" runat="server" Text="Change" CausesValidation="false" CommandName="Change" />
                            <asp:Button ID="BtnDelete" runat="server" Text="Delete" CausesValidation="false" CommandName="Delete"
                                OnClientClick="return confirm('Delete this web form?');" />
                            <asp:Button ID="BtnInsert" runat="server" Text="New" CausesValidation="false" CommandName="Insert" />
                            <asp:Button ID="BtnClose" runat="server" Text="Close" CausesValidation="false" CommandName="Cancel" />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:Button ID="BtnSave" runat="server" Text="Save" CommandName="Update" />
                            <asp:Button ID="BtnCancel" runat="server" Text="Cancel" CausesValidation="false" CommandName="Cancel" />
                        </EditItemTemplate>
                    </asp:TemplateField>
                </Fields>
            </asp:DetailsView>
            <gw:FactoryDataSource ID="ObjectDataSource1" runat="server" TypeName="DrameMex.WebFormsFactory"
                SelectMethod="Fetch" UpdateMethod="Save" DeleteMethod="Delete">
                <SelectParameters>
                    <asp:QueryStringParameter Name="pFormId" QueryStringField="Form1_FormId" Type="Int32" />
                </SelectParameters>
                <UpdateParameters>
                    <asp:Parameter Name="pWebForms" Type="Object" />
                </UpdateParameters>
                <DeleteParameters>
                    <asp:Parameter Name="pWebForms" Type="Object" />
                </DeleteParameters>
            </gw:FactoryDataSource>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
