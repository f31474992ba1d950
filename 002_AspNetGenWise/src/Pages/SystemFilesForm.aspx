<%@ Page Language="C#" MasterPageFile="~/Pages/SiteMaster.master" AutoEventWireup="true" Inherits="AspNet_GenWise.Pages.SystemFilesForm" Title="System file" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="scriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2>System file</h2>
            <gw:ValidationSummary ID="ValidationSummary1" runat="server" />
            <asp:DetailsView ID="FormSystemFiles" runat="server" DataSourceID="ObjectDataSource1" DataKeyNames="Name"
                AutoGenerateRows="false" OnItemUpdating="FormSystemFiles_ItemUpdating" OnItemCommand="FormSystemFiles_ItemCommand"
                OnModeChanging="FormSystemFiles_ModeChanging" OnPreRender="FormSystemFiles_PreRender">
                <FieldHeaderStyle CssClass="tdFormLabels" />
                <Fields>
                    <asp:TemplateField HeaderText="NAME">
                        <ItemTemplate>
                            <asp:Label ID="NAMELabel" runat="server" Text='<%# Eval("Name") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="NAME" runat="server" MaxLength="30" Text='<%# Bind("NAME") %>' />
                            <asp:RequiredFieldValidator ID="Name_ReqVal1" runat="server" ControlToValidate="NAME" Text="*"
                                ErrorMessage="NAME is required." />
                            <asp:CompareValidator ID="NAME_DTypeVal1" runat="server" ControlToValidate="NAME" Text="*"
                                Operator="DataTypeCheck" Type="String" ErrorMessage="NAME must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Prefix">
                        <ItemTemplate>
                            <asp:Label ID="PrefixLabel" runat="server" Text='<%# Eval("Prefix") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Prefix" runat="server" MaxLength="5" Text='<%# Bind("Prefix") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Actual prefix">
                        <ItemTemplate>
                            <asp:Label ID="Actual_prefixLabel" runat="server" Text='<%# Eval("Actual_prefix") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Actual_prefix" runat="server" MaxLength="255" Text='<%# Bind("Actual_prefix") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField ShowHeader="false">
                        <ItemTemplate>
                            <asp:Button ID="BtnChange" runat="server" CommandName="Change" Text="Change" CausesValidation="false" />
                            <asp:Button ID="BtnDelete" runat="server" CommandName="Delete" Text="Delete" CausesValidation="false"
                                OnClientClick="return confirm('Delete this system file?');" />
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
            <gw:FactoryDataSource ID="ObjectDataSource1" runat="server" TypeName="DrameMex.SystemFilesFactory"
                SelectMethod="Fetch" UpdateMethod="Save" DeleteMethod="Delete">
                <SelectParameters>
                    <asp:QueryStringParameter Name="pName" QueryStringField="NAME" Type="String" />
                </SelectParameters>
                <UpdateParameters>
                    <asp:Parameter Name="pSystemFiles" Type="Object" />
                </UpdateParameters>
                <DeleteParameters>
                    <asp:Parameter Name="pSystemFiles" Type="Object" />
                </DeleteParameters>
            </gw:FactoryDataSource>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
