<%@ Page Language="C#" MasterPageFile="~/Pages/SiteMaster.master" AutoEventWireup="true" Inherits="AspNet_GenWise.Pages.SystemFilesBrowse" Title="System files" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="scriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2>System files</h2>
            <gw:ValidationSummary ID="ValidationSummary1" runat="server" />
            <asp:Panel ID="SearchPanel1" runat="server" DefaultButton="SearchBtn1">
                <asp:Label ID="SearchLabel1" runat="server" AssociatedControlID="SearchText1" Text="Search in the sorted column:" />
                <asp:TextBox ID="SearchText1" runat="server" />
                <asp:Button ID="SearchBtn1" runat="server" Text="Search" CausesValidation="false" OnClick="SearchBtn1_Click" />
            </asp:Panel>
            <asp:GridView ID="Browse1" runat="server" DataSourceID="ObjectDataSource1" DataKeyNames="Name"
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
                                CommandArgument='<%# Browse1_GetFormURL_Change((DrameMex.SystemFiles)Container.DataItem) %>' />
                            <asp:Button ID="BtnView" runat="server" CommandName="View" Text="View" CausesValidation="false"
                                CommandArgument='<%# Browse1_GetFormURL_View((DrameMex.SystemFiles)Container.DataItem) %>' />
                            <asp:Button ID="BtnEdit" runat="server" CommandName="Edit" Text="Edit" CausesValidation="false" />
                            <asp:Button ID="BtnDelete" runat="server" CommandName="Delete" Text="Delete" CausesValidation="false"
                                OnClientClick="return confirm('Delete this system file?');" />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:Button ID="BtnUpdate" runat="server" CommandName="Update" Text="Update" CausesValidation="true" />
                            <asp:Button ID="BtnCancel" runat="server" CommandName="Cancel" Text="Cancel" CausesValidation="false" />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="NAME" SortExpression="Name">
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
                    <asp:TemplateField HeaderText="Prefix" SortExpression="Prefix">
                        <ItemTemplate>
                            <asp:Label ID="PrefixLabel" runat="server" Text='<%# Eval("Prefix") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Prefix" runat="server" MaxLength="5" Text='<%# Bind("Prefix") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Actual prefix" SortExpression="Actual_prefix">
                        <ItemTemplate>
                            <asp:Label ID="Actual_prefixLabel" runat="server" Text='<%# Eval("Actual_prefix") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Actual_prefix" runat="server" MaxLength="255" Text='<%# Bind("Actual_prefix") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                </Columns>
                <EmptyDataTemplate>
                    No system files.
                    <asp:Button ID="BtnInsert" runat="server" CommandName="Insert" Text="Insert" CausesValidation="false" />
                </EmptyDataTemplate>
            </asp:GridView>
            <gw:FactoryDataSource ID="ObjectDataSource1" runat="server" TypeName="DrameMex.SystemFilesFactory"
                SelectMethod="GetAll" SelectCountMethod="Count" EnablePaging="true" SortParameterName="pSortExpression"
                StartRowIndexParameterName="pFirstResult" MaximumRowsParameterName="pMaxResult"
                UpdateMethod="Save" DeleteMethod="Delete">
                <SelectParameters>
                    <asp:Parameter Name="pCriteria" Type="Object" />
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
