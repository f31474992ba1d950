<%@ Page Language="C#" MasterPageFile="~/Pages/SiteMaster.master" AutoEventWireup="true" Inherits="AspNet_GenWise.Pages.WebFormsBrowse" Title="Web forms" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="scriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2>Web forms</h2>
            <gw:ValidationSummary ID="ValidationSummary1" runat="server" />
            <div class="search">
                <asp:Label ID="SearchLabel1" runat="server" Text="Search in the sorted column:" AssociatedControlID="SearchText1" />
                <asp:TextBox ID="SearchText1" runat="server" />
                <asp:Button ID="SearchBtn1" runat="server" Text="Search" CausesValidation="false" OnClick="SearchBtn1_Click" />
                <asp:Button ID="BtnInsert1" runat="server" Text="Insert" CausesValidation="false" CommandName="Insert" OnCommand="BtnInsert1_Command" />
            </div>
            <asp:GridView ID="Browse1" runat="server" DataSourceID="ObjectDataSource1" DataKeyNames="FormId"
                AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="10"
                OnRowUpdating="Browse1_RowUpdating" OnRowDeleting="Browse1_RowDeleting" OnRowCommand="Browse1_RowCommand"
                OnRowDataBound="Browse1_RowDataBound" OnSorting="Browse1_Sorting" OnPreRender="Browse1_PreRender"
                OnSelectedIndexChanged="Browse1_SelectedIndexChanged">
                <Columns>
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:Button ID="BtnChange" runat="server" Text="Change" CausesValidation="false" CommandName="Change"
                                CommandArgument='<%# Browse1_GetFormURL_Change((DrameMex.WebForms)Container.DataItem) %>' />
                            <asp:Button ID="BtnView" runat="server" Text="View" CausesValidation="false" CommandName="View"
                                CommandArgument='<%# Browse1_GetFormURL_View((DrameMex.WebForms)Container.DataItem) %>' />
                            <asp:Button ID="BtnEdit" runat="server" Text="Edit" CausesValidation="false" CommandName="Edit" />
                            <asp:Button ID="BtnDelete" runat="server" Text="Delete" CausesValidation="false" CommandName="Delete"
                                OnClientClick="return confirm('Delete this web form?');" />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:Button ID="BtnUpdate" runat="server" Text="Update" CommandName="Update" />
                            <asp:Button ID="BtnCancel" runat="server" Text="Cancel" CausesValidation="false" CommandName="Cancel" />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="FormId" HeaderText="Form Id" SortExpression="FormId" ReadOnly="true" />
                    <asp:TemplateField HeaderText="Form Name" SortExpression="FormName">
                        <ItemTemplate><%# Eval("FormName") %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="FormName" runat="server" Text='<%# Bind("FormName") %>' />
                            <asp:RequiredFieldValidator ID="FormName_ReqVal1" runat="server" ControlToValidate="FormName" Text="*" ErrorMessage="Form Name is required." />
                            <asp:CompareValidator ID="FormName_DTypeVal1" runat="server" ControlToValidate="FormName" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Form Name must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Case Plan Code" SortExpression="CasePlanCode">
                        <ItemTemplate><%# Eval("CasePlanCode") %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="CasePlanCode" runat="server" Text='<%# Bind("CasePlanCode") %>' />
                            <asp:RequiredFieldValidator ID="CasePlanCode_ReqVal1" runat="server" ControlToValidate="CasePlanCode" Text="*" ErrorMessage="Case Plan Code is required." />
                            <asp:CompareValidator ID="CasePlanCode_DTypeVal1" runat="server" ControlToValidate="CasePlanCode" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Case Plan Code must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Handler" SortExpression="Handler">
                        <ItemTemplate><%# Eval("Handler") %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Handler" runat="server" MaxLength="3" Text='<%# Bind("Handler") %>' />
                            <asp:CompareValidator ID="Handler_DTypeVal1" runat="server" ControlToValidate="Handler" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Handler must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Team" SortExpression="Team">
                        <ItemTemplate><%# Eval("Team") %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Team" runat="server" Text='<%# Bind("Team") %>' />
                            <asp:RequiredFieldValidator ID="Team_ReqVal1" runat="server" ControlToValidate="Team" Text="*" ErrorMessage="Team is required." />
                            <asp:CompareValidator ID="Team_DTypeVal1" runat="server" ControlToValidate="Team" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Team must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Initial Action Code" SortExpression="InitialActionCode">
                        <ItemTemplate><%# Eval("InitialActionCode") %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="InitialActionCode" runat="server" Text='<%# Bind("InitialActionCode") %>' />
                            <asp:RequiredFieldValidator ID="InitialActionCode_ReqVal1" runat="server" ControlToValidate="InitialActionCode" Text="*" ErrorMessage="Initial Action Code is required." />
                            <asp:CompareValidator ID="InitialActionCode_DTypeVal1" runat="server" ControlToValidate="InitialActionCode" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Initial Action Code must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Request Action" SortExpression="RequestAction">
                        <ItemTemplate><%# Eval("RequestAction") %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="RequestAction" runat="server" Text='<%# Bind("RequestAction") %>' />
                            <asp:CompareValidator ID="RequestAction_DTypeVal1" runat="server" ControlToValidate="RequestAction" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Request Action must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Department" SortExpression="Department">
                        <ItemTemplate><%# Eval("Department") %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Department" runat="server" Text='<%# Bind("Department") %>' />
                            <asp:CompareValidator ID="Department_DTypeVal1" runat="server" ControlToValidate="Department" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Department must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Work Type" SortExpression="WorkType">
                        <ItemTemplate><%# Eval("WorkType") %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="WorkType" runat="server" MaxLength="4" Text='<%# Bind("WorkType") %>' />
                            <asp:CompareValidator ID="WorkType_DTypeVal1" runat="server" ControlToValidate="WorkType" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Work Type must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Fe Code" SortExpression="FeCode">
                        <ItemTemplate><%# Eval("FeCode") %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="FeCode" runat="server" Text='<%# Bind("FeCode") %>' />
                            <asp:CompareValidator ID="FeCode_DTypeVal1" runat="server" ControlToValidate="FeCode" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Fe Code must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                </Columns>
                <EmptyDataTemplate>No rows.</EmptyDataTemplate>
            </asp:GridView>
            <gw:FactoryDataSource ID="ObjectDataSource1" runat="server" TypeName="DrameMex.WebFormsFactory"
                SelectMethod="GetAll" SelectCountMethod="Count" EnablePaging="true" SortParameterName="pSortExpression"
                StartRowIndexParameterName="pFirstResult" MaximumRowsParameterName="pMaxResult"
                UpdateMethod="Save" DeleteMethod="Delete">
                <SelectParameters>
                    <asp:Parameter Name="pCriteria" Type="Object" />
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
