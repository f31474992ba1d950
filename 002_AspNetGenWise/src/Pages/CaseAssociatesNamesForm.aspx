<%@ Page Language="C#" MasterPageFile="~/Pages/SiteMaster.master" AutoEventWireup="true" Inherits="AspNet_GenWise.Pages.CaseAssociatesNamesForm" Title="Associate" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="scriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2><asp:Label ID="Label1" runat="server" Text="Associate" /></h2>
            <gw:ValidationSummary ID="ValidationSummary1" runat="server" />
            <asp:DetailsView ID="FormCaseAssociatesNames" runat="server" DataSourceID="ObjectDataSource1" DataKeyNames="Code"
                AutoGenerateRows="false" FieldHeaderStyle-CssClass="tdFormLabels"
                OnItemUpdating="FormCaseAssociatesNames_ItemUpdating" OnItemCommand="FormCaseAssociatesNames_ItemCommand"
                OnModeChanging="FormCaseAssociatesNames_ModeChanging" OnPreRender="FormCaseAssociatesNames_PreRender">
                <Fields>
                    <asp:TemplateField HeaderText="Code">
                        <ItemTemplate><%# Eval("Code") %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="tbCode" runat="server" Text='<%# Bind("CODE") %>' MaxLength="6" Columns="8" />
                            <asp:RequiredFieldValidator ID="Code_ReqVal1" runat="server" ControlToValidate="tbCode"
                                Display="Dynamic" ErrorMessage="The code is required." Text="*" />
                            <asp:CompareValidator ID="CODE_DTypeVal1" runat="server" ControlToValidate="tbCode" Operator="DataTypeCheck"
                                Type="String" Display="Dynamic" ErrorMessage="The code must be text." Text="*" />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField HeaderText="Type" DataField="Type" />
                    <asp:TemplateField HeaderText="Name">
                        <ItemTemplate><%# Eval("Name") %></ItemTemplate>
                        <EditItemTemplate><asp:TextBox ID="tbName" runat="server" Text='<%# Bind("Name") %>' Columns="50" /></EditItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField HeaderText="Title" DataField="Title" />
                    <asp:BoundField HeaderText="Forename" DataField="Forename" />
                    <asp:BoundField HeaderText="Surname" DataField="Surname" />
                    <asp:BoundField HeaderText="Company" DataField="Company" />
                    <asp:TemplateField HeaderText="Address">
                        <ItemTemplate><%# Eval("Address") %></ItemTemplate>
                        <EditItemTemplate><asp:TextBox ID="tbAddress" runat="server" Text='<%# Bind("Address") %>' Columns="50" /></EditItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField HeaderText="Area" DataField="Area" />
                    <asp:BoundField HeaderText="Town" DataField="Town" />
                    <asp:BoundField HeaderText="Phone" DataField="Phoneno" />
                    <asp:BoundField HeaderText="Email" DataField="Email" />
                    <asp:TemplateField ShowHeader="false">
                        <ItemTemplate>
                            <asp:Button ID="BtnChange" runat="server" Text="Change" CommandName="Change" CausesValidation="false" />
                            <asp:Button ID="BtnBack" runat="server" Text="Back" CommandName="Cancel" CausesValidation="false" />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:Button ID="BtnSave" runat="server" Text="Save" CommandName="Update" />
                            <asp:Button ID="BtnCancel" runat="server" Text="Cancel" CommandName="Cancel" CausesValidation="false" />
                        </EditItemTemplate>
                    </asp:TemplateField>
                </Fields>
            </asp:DetailsView>
            <gw:FactoryDataSource ID="ObjectDataSource1" runat="server" TypeName="DrameMex.CaseAssociatesNamesFactory"
                SelectMethod="Fetch" UpdateMethod="Save">
                <SelectParameters>
                    <asp:QueryStringParameter Name="pCode" QueryStringField="Form1_CODE" Type="String" />
                </SelectParameters>
                <UpdateParameters>
                    <asp:Parameter Name="pCaseAssociatesNames" Type="Object" />
                </UpdateParameters>
            </gw:FactoryDataSource>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
