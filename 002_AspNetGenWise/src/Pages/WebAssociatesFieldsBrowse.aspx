<%@ Page Language="C#" MasterPageFile="~/Pages/SiteMaster.master" AutoEventWireup="true" Inherits="AspNet_GenWise.Pages.WebAssociatesFieldsBrowse" Title="Web associate fields" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="scriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2>Web associate fields</h2>
            <gw:ValidationSummary ID="ValidationSummary1" runat="server" />
            <div class="search">
                <asp:Label ID="SearchLabel1" runat="server" Text="Search in the sorted column:" AssociatedControlID="SearchText1" />
                <asp:TextBox ID="SearchText1" runat="server" />
                <asp:Button ID="SearchBtn1" runat="server" Text="Search" CausesValidation="false" OnClick="SearchBtn1_Click" />
                <asp:Button ID="BtnInsert1" runat="server" Text="Insert" CausesValidation="false" CommandName="Insert" OnCommand="BtnInsert1_Command" />
            </div>
            <asp:GridView ID="Browse1" runat="server" DataSourceID="ObjectDataSource1" DataKeyNames="WebAssociateFieldID"
                AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="10"
                OnRowUpdating="Browse1_RowUpdating" OnRowDeleting="Browse1_RowDeleting" OnRowCommand="Browse1_RowCommand"
                OnRowDataBound="Browse1_RowDataBound" OnSorting="Browse1_Sorting" OnPreRender="Browse1_PreRender"
                OnSelectedIndexChanged="Browse1_SelectedIndexChanged">
                <Columns>
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:Button ID="BtnChange" runat="server" Text="Change" CausesValidation="false" CommandName="Change"
                                CommandArgument='<%# Browse1_GetFormURL_Change((DrameMex.WebAssociatesFields)Container.DataItem) %>' />
                            <asp:Button ID="BtnView" runat="server" Text="View" CausesValidation="false" CommandName="View"
                                CommandArgument='<%# Browse1_GetFormURL_View((DrameMex.WebAssociatesFields)Container.DataItem) %>' />
                            <asp:Button ID="BtnEdit" runat="server" Text="Edit" CausesValidation="false" CommandName="Edit" />
                            <asp:Button ID="BtnDelete" runat="server" Text="Delete" CausesValidation="false" CommandName="Delete"
                                OnClientClick="return confirm('Delete this web associate field?');" />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:Button ID="BtnUpdate" runat="server" Text="Update" CommandName="Update" />
                            <asp:Button ID="BtnCancel" runat="server" Text="Cancel" CausesValidation="false" CommandName="Cancel" />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="WebAssociateFieldID" HeaderText="Web Associate Field ID" SortExpression="WebAssociateFieldID" ReadOnly="true" />
                    <asp:TemplateField HeaderText="Web Associate Id" SortExpression="WebAssociateId">
                        <ItemTemplate><%# Eval("WebAssociateId") %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="WebAssociateId" runat="server" Text='<%# Bind("WebAssociateId") %>' />
                            <asp:CompareValidator ID="WebAssociateId_DTypeVal1" runat="server" ControlToValidate="WebAssociateId" Operator="DataTypeCheck" Type="Integer" Text="*" ErrorMessage="Web Associate Id must be a whole number." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Field Prefix" SortExpression="FieldPrefix">
                        <ItemTemplate><%# Eval("FieldPrefix") %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="FieldPrefix" runat="server" MaxLength="5" Text='<%# Bind("FieldPrefix") %>' />
                            <asp:RequiredFieldValidator ID="FieldPrefix_ReqVal1" runat="server" ControlToValidate="FieldPrefix" Text="*" ErrorMessage="Field Prefix is required." />
                            <asp:CompareValidator ID="FieldPrefix_DTypeVal1" runat="server" ControlToValidate="FieldPrefix" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Field Prefix must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Field Name" SortExpression="FieldName">
                        <ItemTemplate><%# Eval("FieldName") %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="FieldName" runat="server" MaxLength="30" Text='<%# Bind("FieldName") %>' />
                            <asp:RequiredFieldValidator ID="FieldName_ReqVal1" runat="server" ControlToValidate="FieldName" Text="*" ErrorMessage="Field Name is required." />
                            <asp:CompareValidator ID="FieldName_DTypeVal1" runat="server" ControlToValidate="FieldName" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Field Name must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Field Order" SortExpression="FieldOrder">
                        <ItemTemplate><%# Eval("FieldOrder") %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="FieldOrder" runat="server" Text='<%# Bind("FieldOrder") %>' />
                            <asp:CompareValidator ID="FieldOrder_DTypeVal1" runat="server" ControlToValidate="FieldOrder" Operator="DataTypeCheck" Type="Integer" Text="*" ErrorMessage="Field Order must be a whole number." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Field Label" SortExpression="FieldLabel">
                        <ItemTemplate><%# Eval("FieldLabel") %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="FieldLabel" runat="server" Text='<%# Bind("FieldLabel") %>' />
                            <asp:RequiredFieldValidator ID="FieldLabel_ReqVal1" runat="server" ControlToValidate="FieldLabel" Text="*" ErrorMessage="Field Label is required." />
                            <asp:CompareValidator ID="FieldLabel_DTypeVal1" runat="server" ControlToValidate="FieldLabel" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Field Label must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Web Associates Case Associate Type" SortExpression="WebAssociates.CaseAssociateType">
                        <ItemTemplate><%# Browse1_GetWebAssociatesFields_WebAssociates_CaseAssociateType((DrameMex.WebAssociatesFields)Container.DataItem) %></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Web Associates Associate Label" SortExpression="WebAssociates.AssociateLabel">
                        <ItemTemplate><%# Browse1_GetWebAssociatesFields_WebAssociates_AssociateLabel((DrameMex.WebAssociatesFields)Container.DataItem) %></ItemTemplate>
                    </asp:TemplateField>
                </Columns>
                <EmptyDataTemplate>No rows.</EmptyDataTemplate>
            </asp:GridView>
            <gw:FactoryDataSource ID="ObjectDataSource1" runat="server" TypeName="DrameMex.WebAssociatesFieldsFactory"
                SelectMethod="GetAll" SelectCountMethod="Count" EnablePaging="true" SortParameterName="pSortExpression"
                StartRowIndexParameterName="pFirstResult" MaximumRowsParameterName="pMaxResult"
                UpdateMethod="Save" DeleteMethod="Delete">
                <SelectParameters>
                    <asp:Parameter Name="pCriteria" Type="Object" />
                </SelectParameters>
                <UpdateParameters>
                    <asp:Parameter Name="pWebAssociatesFields" Type="Object" />
                </UpdateParameters>
                <DeleteParameters>
                    <asp:Parameter Name="pWebAssociatesFields" Type="Object" />
                </DeleteParameters>
            </gw:FactoryDataSource>
            <asp:ObjectDataSource ID="ObjectDataSource2" runat="server" TypeName="DrameMex.WebAssociatesFactory" SelectMethod="GetAll" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
