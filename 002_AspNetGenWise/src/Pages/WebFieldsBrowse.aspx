<%@ Page Language="C#" MasterPageFile="~/Pages/SiteMaster.master" AutoEventWireup="true" Inherits="AspNet_GenWise.Pages.WebFieldsBrowse" Title="Web fields" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="scriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2>Web fields</h2>
            <gw:ValidationSummary ID="ValidationSummary1" runat="server" />
            <div class="search">
                <asp:Label ID="SearchLabel1" runat="server" Text="Search in the sorted column:" AssociatedControlID="SearchText1" />
                <asp:TextBox ID="SearchText1" runat="server" />
                <asp:Button ID="SearchBtn1" runat="server" Text="Search" CausesValidation="false" OnClick="SearchBtn1_Click" />
                <asp:Button ID="BtnInsert1" runat="server" Text="Insert" CausesValidation="false" CommandName="Insert" OnCommand="BtnInsert1_Command" />
            </div>
            <asp:GridView ID="Browse1" runat="server" DataSourceID="ObjectDataSource1" DataKeyNames="RecordId"
                AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="10"
                OnRowUpdating="Browse1_RowUpdating" OnRowDeleting="Browse1_RowDeleting" OnRowCommand="Browse1_RowCommand"
                OnRowDataBound="Browse1_RowDataBound" OnSorting="Browse1_Sorting" OnPreRender="Browse1_PreRender"
                OnSelectedIndexChanged="Browse1_SelectedIndexChanged">
                <Columns>
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:Button ID="BtnChange" runat="server" Text="Change" CausesValidation="false" CommandName="Change"
                                CommandArgument='<%# Browse1_GetFormURL_Change((DrameMex.WebFields)Container.DataItem) %>' />
                            <asp:Button ID="BtnView" runat="server" Text="View" CausesValidation="false" CommandName="View"
                                CommandArgument='<%# Browse1_GetFormURL_View((DrameMex.WebFields)Container.DataItem) %>' />
                            <asp:Button ID="BtnEdit" runat="server" Text="Edit" CausesValidation="false" CommandName="Edit" />
                            <asp:Button ID="BtnDelete" runat="server" Text="Delete" CausesValidation="false" CommandName="Delete"
                                OnClientClick="return confirm('Delete this web field?');" />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:Button ID="BtnUpdate" runat="server" Text="Update" CommandName="Update" />
                            <asp:Button ID="BtnCancel" runat="server" Text="Cancel" CausesValidation="false" CommandName="Cancel" />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="RecordId" HeaderText="Record Id" SortExpression="RecordId" ReadOnly="true" />
                    <asp:TemplateField HeaderText="Form Id" SortExpression="FormId">
                        <ItemTemplate><%# Eval("FormId") %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="FormId" runat="server" Text='<%# Bind("FormId") %>' />
                            <asp:CompareValidator ID="FormId_DTypeVal1" runat="server" ControlToValidate="FormId" Operator="DataTypeCheck" Type="Integer" Text="*" ErrorMessage="Form Id must be a whole number." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="File Pre Fix" SortExpression="FilePreFix">
                        <ItemTemplate><%# Eval("FilePreFix") %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="FilePreFix" runat="server" MaxLength="5" Text='<%# Bind("FilePreFix") %>' />
                            <asp:RequiredFieldValidator ID="FilePreFix_ReqVal1" runat="server" ControlToValidate="FilePreFix" Text="*" ErrorMessage="File Pre Fix is required." />
                            <asp:CompareValidator ID="FilePreFix_DTypeVal1" runat="server" ControlToValidate="FilePreFix" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="File Pre Fix must be text." />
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
                            <asp:CompareValidator ID="FieldLabel_DTypeVal1" runat="server" ControlToValidate="FieldLabel" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Field Label must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Required" SortExpression="Required">
                        <ItemTemplate><%# Eval("Required") %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Required" runat="server" Text='<%# Bind("Required") %>' />
                            <asp:CompareValidator ID="Required_DTypeVal1" runat="server" ControlToValidate="Required" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Required must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Field Tip" SortExpression="FieldTip">
                        <ItemTemplate><%# Eval("FieldTip") %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="FieldTip" runat="server" Text='<%# Bind("FieldTip") %>' />
                            <asp:CompareValidator ID="FieldTip_DTypeVal1" runat="server" ControlToValidate="FieldTip" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Field Tip must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Web Forms Form Name" SortExpression="WebForms.FormName">
                        <ItemTemplate><%# Browse1_GetWebFields_WebForms_FormName((DrameMex.WebFields)Container.DataItem) %></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Web Forms Case Plan Code" SortExpression="WebForms.CasePlanCode">
                        <ItemTemplate><%# Browse1_GetWebFields_WebForms_CasePlanCode((DrameMex.WebFields)Container.DataItem) %></ItemTemplate>
                    </asp:TemplateField>
                </Columns>
                <EmptyDataTemplate>No rows.</EmptyDataTemplate>
            </asp:GridView>
            <gw:FactoryDataSource ID="ObjectDataSource1" runat="server" TypeName="DrameMex.WebFieldsFactory"
                SelectMethod="GetAll" SelectCountMethod="Count" EnablePaging="true" SortParameterName="pSortExpression"
                StartRowIndexParameterName="pFirstResult" MaximumRowsParameterName="pMaxResult"
                UpdateMethod="Save" DeleteMethod="Delete">
                <SelectParameters>
                    <asp:Parameter Name="pCriteria" Type="Object" />
                </SelectParameters>
                <UpdateParameters>
                    <asp:Parameter Name="pWebFields" Type="Object" />
                </UpdateParameters>
                <DeleteParameters>
                    <asp:Parameter Name="pWebFields" Type="Object" />
                </DeleteParameters>
            </gw:FactoryDataSource>
            <asp:ObjectDataSource ID="ObjectDataSource2" runat="server" TypeName="DrameMex.WebFormsFactory" SelectMethod="GetAll" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
