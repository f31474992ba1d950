<%@ Page Language="C#" MasterPageFile="~/Pages/SiteMaster.master" AutoEventWireup="true" Inherits="AspNet_GenWise.Pages.StatusCodesBrowse" Title="Status codes" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="scriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2>Status codes</h2>
            <gw:ValidationSummary ID="ValidationSummary1" runat="server" />
            <asp:Panel ID="SearchPanel1" runat="server" DefaultButton="SearchBtn1">
                <asp:Label ID="SearchLabel1" runat="server" AssociatedControlID="SearchText1" Text="Search in the sorted column:" />
                <asp:TextBox ID="SearchText1" runat="server" />
                <asp:Button ID="SearchBtn1" runat="server" Text="Search" CausesValidation="false" OnClick="SearchBtn1_Click" />
            </asp:Panel>
            <asp:GridView ID="Browse1" runat="server" DataSourceID="ObjectDataSource1" DataKeyNames="Code"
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
                                CommandArgument='<%# Browse1_GetFormURL_Change((DrameMex.StatusCodes)Container.DataItem) %>' />
                            <asp:Button ID="BtnView" runat="server" CommandName="View" Text="View" CausesValidation="false"
                                CommandArgument='<%# Browse1_GetFormURL_View((DrameMex.StatusCodes)Container.DataItem) %>' />
                            <asp:Button ID="BtnEdit" runat="server" CommandName="Edit" Text="Edit" CausesValidation="false" />
                            <asp:Button ID="BtnDelete" runat="server" CommandName="Delete" Text="Delete" CausesValidation="false"
                                OnClientClick="return confirm('Delete this status code?');" />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:Button ID="BtnUpdate" runat="server" CommandName="Update" Text="Update" CausesValidation="true" />
                            <asp:Button ID="BtnCancel" runat="server" CommandName="Cancel" Text="Cancel" CausesValidation="false" />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="CODE" SortExpression="Code">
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
                    <asp:TemplateField HeaderText="Description" SortExpression="Description">
                        <ItemTemplate>
                            <asp:Label ID="DescriptionLabel" runat="server" Text='<%# Eval("Description") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Description" runat="server" MaxLength="50" Text='<%# Bind("Description") %>' />
                            <asp:RequiredFieldValidator ID="Description_ReqVal1" runat="server" ControlToValidate="Description" Text="*"
                                ErrorMessage="Description is required." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                </Columns>
                <EmptyDataTemplate>
                    No status codes.
                    <asp:Button ID="BtnInsert" runat="server" CommandName="Insert" Text="Insert" CausesValidation="false" />
                </EmptyDataTemplate>
            </asp:GridView>
            <gw:FactoryDataSource ID="ObjectDataSource1" runat="server" TypeName="DrameMex.StatusCodesFactory"
                SelectMethod="GetAll" SelectCountMethod="Count" EnablePaging="true" SortParameterName="pSortExpression"
                StartRowIndexParameterName="pFirstResult" MaximumRowsParameterName="pMaxResult"
                UpdateMethod="Save" DeleteMethod="Delete">
                <SelectParameters>
                    <asp:Parameter Name="pCriteria" Type="Object" />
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
