<%@ Page Language="C#" MasterPageFile="~/Pages/SiteMaster.master" AutoEventWireup="true" Inherits="AspNet_GenWise.Pages.Sec_UsersRolesBrowse" Title="User roles" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="scriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2>User roles</h2>
            <gw:ValidationSummary ID="ValidationSummary1" runat="server" />
            <asp:Panel ID="SearchPanel1" runat="server" DefaultButton="SearchBtn1">
                <asp:Label ID="SearchLabel1" runat="server" AssociatedControlID="SearchText1" Text="Search in the sorted column:" />
                <asp:TextBox ID="SearchText1" runat="server" />
                <asp:Button ID="SearchBtn1" runat="server" Text="Search" CausesValidation="false" OnClick="SearchBtn1_Click" />
            </asp:Panel>
            <asp:GridView ID="Browse1" runat="server" DataSourceID="ObjectDataSource1" DataKeyNames="UserID,RoleID"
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
                                CommandArgument='<%# Browse1_GetFormURL_Change((DrameMex.Sec_UsersRoles)Container.DataItem) %>' />
                            <asp:Button ID="BtnView" runat="server" CommandName="View" Text="View" CausesValidation="false"
                                CommandArgument='<%# Browse1_GetFormURL_View((DrameMex.Sec_UsersRoles)Container.DataItem) %>' />
                            <asp:Button ID="BtnDelete" runat="server" CommandName="Delete" Text="Delete" CausesValidation="false"
                                OnClientClick="return confirm('Delete this user role?');" />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="UserID" SortExpression="UserID">
                        <ItemTemplate>
                            <asp:Label ID="UserIDLabel" runat="server" Text='<%# Eval("UserID") %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="RoleID" SortExpression="RoleID">
                        <ItemTemplate>
                            <asp:Label ID="RoleIDLabel" runat="server" Text='<%# Eval("RoleID") %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Role description" SortExpression="Sec_Roles.Description">
                        <ItemTemplate>
                            <asp:Label ID="RoleDescriptionLabel" runat="server" Text='<%# Browse1_GetSec_UsersRoles_Sec_Roles_Description((DrameMex.Sec_UsersRoles)Container.DataItem) %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
                <EmptyDataTemplate>
                    No user roles.
                    <asp:Button ID="BtnInsert" runat="server" CommandName="Insert" Text="Insert" CausesValidation="false" />
                </EmptyDataTemplate>
            </asp:GridView>
            <%-- Declared by the page; nothing binds to them. --%>
            <asp:ObjectDataSource ID="ObjectDataSource2" runat="server" TypeName="DrameMex.Sec_UsersFactory" SelectMethod="GetAll" />
            <asp:ObjectDataSource ID="ObjectDataSource3" runat="server" TypeName="DrameMex.Sec_RolesFactory" SelectMethod="GetAll" />
            <gw:FactoryDataSource ID="ObjectDataSource1" runat="server" TypeName="DrameMex.Sec_UsersRolesFactory"
                SelectMethod="GetAll" SelectCountMethod="Count" EnablePaging="true" SortParameterName="pSortExpression"
                StartRowIndexParameterName="pFirstResult" MaximumRowsParameterName="pMaxResult"
                UpdateMethod="Save" DeleteMethod="Delete">
                <SelectParameters>
                    <asp:Parameter Name="pCriteria" Type="Object" />
                </SelectParameters>
                <UpdateParameters>
                    <asp:Parameter Name="pSec_UsersRoles" Type="Object" />
                </UpdateParameters>
                <DeleteParameters>
                    <asp:Parameter Name="pSec_UsersRoles" Type="Object" />
                </DeleteParameters>
            </gw:FactoryDataSource>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
