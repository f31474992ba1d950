<%@ Page Language="C#" MasterPageFile="~/Pages/SiteMaster.master" AutoEventWireup="true" Inherits="AspNet_GenWise.Pages.StatusCodesForm" CodeBehind="FormStatusCodes.aspx.cs" Title="Status code" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="scriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2>Status code</h2>
            <gw:ValidationSummary ID="ValidationSummary1" runat="server" />
            <asp:DetailsView ID="FormStatusCodes" runat="server" DataSourceID="ObjectDataSource1" DataKeyNames="Code"
                AutoGenerateRows="false" OnItemUpdating="FormStatusCodes_ItemUpdating" OnItemCommand="FormStatusCodes_ItemCommand"
                OnModeChanging="FormStatusCodes_ModeChanging" OnPreRender="FormStatusCodes_PreRender">
                <FieldHeaderStyle CssClass="tdFormLabels" />
                <Fields>
                    <asp:TemplateField HeaderText="CODE">
                        <ItemTemplate>
                            <asp:Label ID="CODELabel" runat="server" Text='<%# Eval("Code") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="CODE" runat="server" MaxLength="3" Text='<%# Bind("CODE") %>' />
                            <asp:RequiredFieldValidator ID="Code_ReqVal1" runat="server" ControlToValidate="CODE" Text="*"
                                ErrorMessage="CODE is required." />
                            <asp:CompareValidator ID="CODE_DTypeVal1" runat="server" ControlToValidate="CODE" Text="*"
                                Operator="DataTypeCheck" Type="String" ErrorMessage="CODE must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Description">
                        <ItemTemplate>
                            <asp:Label ID="DescriptionLabel" runat="server" Text='<%# Eval("Description") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Description" runat="server" MaxLength="50" Columns="50" Text='<%# Bind("Description") %>' />
                            <asp:RequiredFieldValidator ID="Description_ReqVal1" runat="server" ControlToValidate="Description" Text="*"
                                ErrorMessage="Description is required." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField ShowHeader="false">
                        <ItemTemplate>
                            <asp:Button ID="BtnChange" runat="server" CommandName="Change" Text="Change" CausesValidation="false" />
                            <asp:Button ID="BtnDelete" runat="server" CommandName="Delete" Text="Delete" CausesValidation="false"
                                OnClientClick="return confirm('Delete this status code?');" />
                            <asp:Button ID="BtnInsert" runat="server" CommandName="Insert" Text="New" CausesValidation="false" />
                            <asp:Button ID="BtnCancel" runat="server" CommandName="Cancel" Text="Back" CausesValidation="false" />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:Button ID="BtnSave" runat="server" CommandName="Update" Text="Save" CausesValidation="true" />
                            <asp:Button ID="BtnCancel" runat="server" CommandName="Cancel" Text="Cancel" CausesValidation="false" />
                        </EditItemTemplate>
                    </asp:TemplateField>
                </Fields>
            </asp:DetailsView>
            <gw:FactoryDataSource ID="ObjectDataSource1" runat="server" TypeName="DrameMex.StatusCodesFactory"
                SelectMethod="Fetch" UpdateMethod="Save" DeleteMethod="Delete">
                <SelectParameters>
                    <asp:QueryStringParameter Name="pCode" QueryStringField="CODE" Type="String" />
                </SelectParameters>
                <UpdateParameters>
                    <asp:Parameter Name="pStatusCodes" Type="Object" />
                </UpdateParameters>
                <DeleteParameters>
                    <asp:Parameter Name="pStatusCodes" Type="Object" />
                </DeleteParameters>
            </gw:FactoryDataSource>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
