<%@ Page Language="C#" MasterPageFile="~/Pages/SiteMaster.master" AutoEventWireup="true" Inherits="AspNet_GenWise.Pages.WebAssociatesBrowse" Title="Web associates" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="scriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2>Web associates</h2>
            <gw:ValidationSummary ID="ValidationSummary1" runat="server" />
            <div class="search">
                <asp:Label ID="SearchLabel1" runat="server" Text="Search in the sorted column:" AssociatedControlID="SearchText1" />
                <asp:TextBox ID="SearchText1" runat="server" />
                <asp:Button ID="SearchBtn1" runat="server" Text="Search" CausesValidation="false" OnClick="SearchBtn1_Click" />
                <asp:Button ID="BtnInsert1" runat="server" Text="Insert" CausesValidation="false" CommandName="Insert" OnCommand="BtnInsert1_Command" />
            </div>
            <asp:GridView ID="Browse1" runat="server" DataSourceID="ObjectDataSource1" DataKeyNames="WebAssociateID"
                AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="10"
                OnRowUpdating="Browse1_RowUpdating" OnRowDeleting="Browse1_RowDeleting" OnRowCommand="Browse1_RowCommand"
                OnRowDataBound="Browse1_RowDataBound" OnSorting="Browse1_Sorting" OnPreRender="Browse1_PreRender"
                OnSelectedIndexChanged="Browse1_SelectedIndexChanged">
                <Columns>
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:Button ID="BtnChange" runat="server" Text="Change" CausesValidation="false" CommandName="Change"
                                CommandArgument='<%# Browse1_GetFormURL_Change((DrameMex.WebAssociates)Container.DataItem) %>' />
                            <asp:Button ID="BtnView" runat="server" Text="View" CausesValidation="false" CommandName="View"
                                CommandArgument='<%# Browse1_GetFormURL_View((DrameMex.WebAssociates)Container.DataItem) %>' />
                            <asp:Button ID="BtnEdit" runat="server" Text="Edit" CausesValidation="false" CommandName="Edit" />
                            <asp:Button ID="BtnDelete" runat="server" Text="Delete" CausesValidation="false" CommandName="Delete"
                                OnClientClick="return confirm('Delete this web associate?');" />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:Button ID="BtnUpdate" runat="server" Text="Update" CommandName="Update" />
                            <asp:Button ID="BtnCancel" runat="server" Text="Cancel" CausesValidation="false" CommandName="Cancel" />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="WebAssociateID" HeaderText="Web Associate ID" SortExpression="WebAssociateID" ReadOnly="true" />
                    <asp:TemplateField HeaderText="Form Id" SortExpression="FormId">
                        <ItemTemplate><%# Eval("FormId") %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="FormId" runat="server" Text='<%# Bind("FormId") %>' />
                            <asp:CompareValidator ID="FormId_DTypeVal1" runat="server" ControlToValidate="FormId" Operator="DataTypeCheck" Type="Integer" Text="*" ErrorMessage="Form Id must be a whole number." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Case Associate Type" SortExpression="CaseAssociateType">
                        <ItemTemplate><%# Eval("CaseAssociateType") %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="CaseAssociateType" runat="server" MaxLength="12" Text='<%# Bind("CaseAssociateType") %>' />
                            <asp:RequiredFieldValidator ID="CaseAssociateType_ReqVal1" runat="server" ControlToValidate="CaseAssociateType" Text="*" ErrorMessage="Case Associate Type is required." />
                            <asp:CompareValidator ID="CaseAssociateType_DTypeVal1" runat="server" ControlToValidate="CaseAssociateType" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Case Associate Type must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Associate Label" SortExpression="AssociateLabel">
                        <ItemTemplate><%# Eval("AssociateLabel") %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="AssociateLabel" runat="server" Text='<%# Bind("AssociateLabel") %>' />
                            <asp:RequiredFieldValidator ID="AssociateLabel_ReqVal1" runat="server" ControlToValidate="AssociateLabel" Text="*" ErrorMessage="Associate Label is required." />
                            <asp:CompareValidator ID="AssociateLabel_DTypeVal1" runat="server" ControlToValidate="AssociateLabel" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Associate Label must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Associate Order" SortExpression="AssociateOrder">
                        <ItemTemplate><%# Eval("AssociateOrder") %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="AssociateOrder" runat="server" Text='<%# Bind("AssociateOrder") %>' />
                            <asp:CompareValidator ID="AssociateOrder_DTypeVal1" runat="server" ControlToValidate="AssociateOrder" Operator="DataTypeCheck" Type="Integer" Text="*" ErrorMessage="Associate Order must be a whole number." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Popup Selection" SortExpression="PopupSelection">
                        <ItemTemplate><%# Eval("PopupSelection_Value") %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:DropDownList ID="PopupSelection" runat="server" SelectedValue='<%# Bind("PopupSelection") %>'>
                                <asp:ListItem Text="" Value="" />
                                <asp:ListItem Text="Yes" Value="Y" />
                                <asp:ListItem Text="No" Value="N" />
                            </asp:DropDownList>
                            <asp:RequiredFieldValidator ID="PopupSelection_ReqVal1" runat="server" ControlToValidate="PopupSelection" Text="*" ErrorMessage="Popup Selection is required." />
                            <asp:RegularExpressionValidator ID="PopupSelection_ListValidation1" runat="server" ControlToValidate="PopupSelection" ValidationExpression="[YN]" Text="*" ErrorMessage="Popup Selection must be Y or N." />
                            <asp:CompareValidator ID="PopupSelection_DTypeVal1" runat="server" ControlToValidate="PopupSelection" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Popup Selection must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Allow Multiples" SortExpression="AllowMultiples">
                        <ItemTemplate><%# Eval("AllowMultiples_Value") %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:DropDownList ID="AllowMultiples" runat="server" SelectedValue='<%# Bind("AllowMultiples") %>'>
                                <asp:ListItem Text="" Value="" />
                                <asp:ListItem Text="Yes" Value="Y" />
                                <asp:ListItem Text="No" Value="N" />
                            </asp:DropDownList>
                            <asp:RequiredFieldValidator ID="AllowMultiples_ReqVal1" runat="server" ControlToValidate="AllowMultiples" Text="*" ErrorMessage="Allow Multiples is required." />
                            <asp:RegularExpressionValidator ID="AllowMultiples_ListValidation1" runat="server" ControlToValidate="AllowMultiples" ValidationExpression="[YN]" Text="*" ErrorMessage="Allow Multiples must be Y or N." />
                            <asp:CompareValidator ID="AllowMultiples_DTypeVal1" runat="server" ControlToValidate="AllowMultiples" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Allow Multiples must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Default Multiples" SortExpression="DefaultMultiples">
                        <ItemTemplate><%# Eval("DefaultMultiples") %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="DefaultMultiples" runat="server" Text='<%# Bind("DefaultMultiples") %>' />
                            <asp:CompareValidator ID="DefaultMultiples_DTypeVal1" runat="server" ControlToValidate="DefaultMultiples" Operator="DataTypeCheck" Type="Integer" Text="*" ErrorMessage="Default Multiples must be a whole number." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Web Forms Form Name" SortExpression="WebForms.FormName">
                        <ItemTemplate><%# Browse1_GetWebAssociates_WebForms_FormName((DrameMex.WebAssociates)Container.DataItem) %></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Web Forms Case Plan Code" SortExpression="WebForms.CasePlanCode">
                        <ItemTemplate><%# Browse1_GetWebAssociates_WebForms_CasePlanCode((DrameMex.WebAssociates)Container.DataItem) %></ItemTemplate>
                    </asp:TemplateField>
                </Columns>
                <EmptyDataTemplate>No rows.</EmptyDataTemplate>
            </asp:GridView>
            <gw:FactoryDataSource ID="ObjectDataSource1" runat="server" TypeName="DrameMex.WebAssociatesFactory"
                SelectMethod="GetAll" SelectCountMethod="Count" EnablePaging="true" SortParameterName="pSortExpression"
                StartRowIndexParameterName="pFirstResult" MaximumRowsParameterName="pMaxResult"
                UpdateMethod="Save" DeleteMethod="Delete">
                <SelectParameters>
                    <asp:Parameter Name="pCriteria" Type="Object" />
                </SelectParameters>
                <UpdateParameters>
                    <asp:Parameter Name="pWebAssociates" Type="Object" />
                </UpdateParameters>
                <DeleteParameters>
                    <asp:Parameter Name="pWebAssociates" Type="Object" />
                </DeleteParameters>
            </gw:FactoryDataSource>
            <asp:ObjectDataSource ID="ObjectDataSource2" runat="server" TypeName="DrameMex.WebFormsFactory" SelectMethod="GetAll" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
