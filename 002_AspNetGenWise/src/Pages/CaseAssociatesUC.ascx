<%@ Control Language="C#" AutoEventWireup="true" Inherits="AspNet_GenWise.Pages.CaseAssociatesUC" %>
<gw:ValidationSummary ID="ValidationSummary1" runat="server" />
<div class="searchPanel">
    <asp:Label ID="SearchLabel1" runat="server" Text="Search (sorted column):" AssociatedControlID="SearchText1" />
    <asp:TextBox ID="SearchText1" runat="server" />
    <asp:Button ID="SearchBtn1" runat="server" Text="Search" CausesValidation="false" OnClick="SearchBtn1_Click" />
</div>
<asp:GridView ID="Browse1" runat="server" DataSourceID="ObjectDataSource1" DataKeyNames="Casecode,Contype,Connum"
    AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="10"
    EmptyDataText="No contacts."
    OnRowUpdating="Browse1_RowUpdating" OnRowDeleting="Browse1_RowDeleting" OnRowCommand="Browse1_RowCommand"
    OnRowDataBound="Browse1_RowDataBound" OnSorting="Browse1_Sorting" OnPreRender="Browse1_PreRender">
    <Columns>
        <asp:TemplateField>
            <ItemTemplate>
                <asp:LinkButton ID="BtnView" runat="server" Text="View"
                    CommandName="View" CausesValidation="false"
                    CommandArgument='<%# Browse1_GetFormURL_View((DrameMex.CaseContacts)Container.DataItem) %>' />
                <asp:LinkButton ID="BtnChange" runat="server" Text="Change" CommandName="Change" CausesValidation="false"
                    CommandArgument='<%# Browse1_GetFormURL_Change((DrameMex.CaseContacts)Container.DataItem) %>' />
                <asp:LinkButton ID="BtnEdit" runat="server" Text="Edit" CommandName="Edit" CausesValidation="false" />
            </ItemTemplate>
            <EditItemTemplate>
                <asp:LinkButton ID="BtnUpdate" runat="server" Text="Update" CommandName="Update" />
                <asp:LinkButton ID="BtnCancel" runat="server" Text="Cancel" CommandName="Cancel" CausesValidation="false" />
            </EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Code" SortExpression="Namecode">
            <ItemTemplate><%# Eval("Namecode") %></ItemTemplate>
            <EditItemTemplate>
                <asp:TextBox ID="Namecode" runat="server" Text='<%# Bind("Namecode") %>' MaxLength="6" />
                <asp:CompareValidator ID="NAMECODE_DTypeVal1" runat="server" ControlToValidate="Namecode"
                    Operator="DataTypeCheck" Type="String" ErrorMessage="Code must be text." Text="*" />
            </EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Type" SortExpression="Contype">
            <ItemTemplate><%# Eval("Contype") %></ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Name" SortExpression="CaseAssociatesNames.Name">
            <ItemTemplate><%# HttpUtility.HtmlEncode(Browse1_GetCaseContacts_CaseAssociatesNames_Name((DrameMex.CaseContacts)Container.DataItem)) %></ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Address" SortExpression="CaseAssociatesNames.Address">
            <ItemTemplate><%# HttpUtility.HtmlEncode(Browse1_GetCaseContacts_CaseAssociatesNames_Address((DrameMex.CaseContacts)Container.DataItem)) %></ItemTemplate>
        </asp:TemplateField>
    </Columns>
</asp:GridView>
<asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="DrameMex.CaseContactsFactory"
    SelectMethod="GetAll" SelectCountMethod="Count" UpdateMethod="Save" DataObjectTypeName="DrameMex.CaseContacts" EnablePaging="true"
    SortParameterName="pSortExpression" StartRowIndexParameterName="pFirstResult" MaximumRowsParameterName="pMaxResult">
    <SelectParameters>
        <asp:Parameter Name="pCriteria" Type="Object" />
    </SelectParameters>
</asp:ObjectDataSource>
