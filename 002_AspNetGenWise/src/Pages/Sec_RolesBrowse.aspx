<%@ Page Language="C#" MasterPageFile="~/Pages/SiteMaster.master" AutoEventWireup="true" Inherits="AspNet_GenWise.Pages.Sec_RolesBrowse" Title="Roles" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="scriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2>Roles</h2>
            <gw:ValidationSummary ID="ValidationSummary1" runat="server" />
            <asp:Panel ID="SearchPanel1" runat="server" DefaultButton="SearchBtn1">
                <asp:Label ID="SearchLabel1" runat="server" AssociatedControlID="SearchText1" Text="Search in the sorted column:" />
                <asp:TextBox ID="SearchText1" runat="server" />
                <asp:Button ID="SearchBtn1" runat="server" Text="Search" CausesValidation="false" OnClick="SearchBtn1_Click" />
            </asp:Panel>
            <asp:GridView ID="Browse1" runat="server" DataSourceID="ObjectDataSource1" DataKeyNames="RoleID"
                AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="10"
                OnRowUpdating="Browse1_RowUpdating" OnRowDeleting="Browse1_RowDeleting" OnRowCommand="Browse1_RowCommand"
                OnRowDataBound="Browse1_RowDataBound" OnSorting="Browse1_Sorting" OnPreRender="Browse1_PreRender"
                OnSelectedIndexChanged="Browse1_SelectedIndexChanged">
                <Columns>
                    <asp:TemplateField>
                        <HeaderTemplate>
                            <asp:Button ID="BtnInsert" runat="server" CommandName="Insert" Text="Insert" CausesValidation="false" />
                        </HeaderTemplate>
                        <ItemTemplate>
                            <asp:Button ID="BtnChange" runat="server" CommandName="Change" Text="Change" CausesValidation="false"
                                CommandArgument='<%# Browse1_GetFormURL_Change((DrameMex.Sec_Roles)Container.DataItem) %>' />
                            <asp:Button ID="BtnView" runat="server" CommandName="View" Text="View" CausesValidation="false"
                                CommandArgument='<%# Browse1_GetFormURL_View((DrameMex.Sec_Roles)Container.DataItem) %>' />
                            <asp:Button ID="BtnEdit" runat="server" CommandName="Edit" Text="Edit" CausesValidation="false" />
                            <asp:Button ID="BtnDelete" runat="server" CommandName="Delete" Text="Delete" CausesValidation="false"
                                OnClientClick="return confirm('Delete this role?');" />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:Button ID="BtnUpdate" runat="server" CommandName="Update" Text="Update" CausesValidation="true" />
                            <asp:Button ID="BtnCancel" runat="server" CommandName="Cancel" Text="Cancel" CausesValidation="false" />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="RoleID" SortExpression="RoleID">
                        <ItemTemplate>
                            <asp:Label ID="RoleIDLabel" runat="server" Text='<%# Eval("RoleID") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="RoleID" runat="server" MaxLength="255" Text='<%# Bind("RoleID") %>' />
                            <asp:RequiredFieldValidator ID="RoleID_ReqVal1" runat="server" ControlToValidate="RoleID" Text="*"
                                ErrorMessage="RoleID is required." />
                            <asp:CompareValidator ID="RoleID_DTypeVal1" runat="server" ControlToValidate="RoleID" Text="*"
                                Operator="DataTypeCheck" Type="String" ErrorMessage="RoleID must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Description" SortExpression="Description">
                        <ItemTemplate>
                            <asp:Label ID="DescriptionLabel" runat="server" Text='<%# Eval("Description") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Description" runat="server" MaxLength="255" Text='<%# Bind("Description") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                </Columns>
                <EmptyDataTemplate>
                    No roles.
                    <asp:Button ID="BtnInsert" runat="server" CommandName="Insert" Text="Insert" CausesValidation="false" />
                </EmptyDataTemplate>
            </asp:GridView>
            <gw:FactoryDataSource ID="ObjectDataSource1" runat="server" TypeName="DrameMex.Sec_RolesFactory"
                SelectMethod="GetAll" SelectCountMethod="Count" EnablePaging="true" SortParameterName="pSortExpression"
                StartRowIndexParameterName="pFirstResult" MaximumRowsParameterName="pMaxResult"
                UpdateMethod="Save" DeleteMethod="Delete">
                <SelectParameters>
                    <asp:Parameter Name="pCriteria" Type="Object" />
                </SelectParameters>
                <UpdateParameters>
                    <asp:Parameter Name="pSec_Roles" Type="Object" />
                </UpdateParameters>
                <DeleteParameters>
                    <asp:Parameter Name="pSec_Roles" Type="Object" />
                </DeleteParameters>
            </gw:FactoryDataSource>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
