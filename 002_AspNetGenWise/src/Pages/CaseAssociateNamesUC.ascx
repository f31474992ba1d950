<%@ Control Language="C#" AutoEventWireup="true" Inherits="AspNet_GenWise.Pages.CaseAssociateNamesUC" %>
<asp:Button ID="BtnOpenSelect" runat="server" OnClick="BtnOpenSelect_Click" />
<asp:Button ID="BtnUnSelect" runat="server" Text="Unselect" CausesValidation="false" OnClick="BtnUnSelect_Click" />
<asp:Panel ID="Panel1" runat="server">
    <gw:ValidationSummary ID="ValidationSummary1" runat="server" />
    <asp:Label ID="SearchLabel1" runat="server" Text="Search" />
    <asp:TextBox ID="SearchText1" runat="server" />
    <asp:Button ID="SearchBtn1" runat="server" Text="Find" CausesValidation="false" OnClick="SearchBtn1_Click" />
    <asp:GridView ID="Browse1" runat="server" DataSourceID="ObjectDataSource1" DataKeyNames="Code"
        AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="10"
        OnRowCommand="Browse1_RowCommand" OnRowDataBound="Browse1_RowDataBound" OnSorting="Browse1_Sorting"
        OnPreRender="Browse1_PreRender" OnSelectedIndexChanged="Browse1_SelectedIndexChanged">
        <Columns>
            <asp:ButtonField CommandName="Select" Text="Select" CausesValidation="false" />
            <asp:BoundField DataField="Company" HeaderText="Company" SortExpression="Company" />
            <asp:BoundField DataField="Name" HeaderText="Name" SortExpression="Name" />
            <asp:BoundField DataField="Address" HeaderText="Address" SortExpression="Address" />
        </Columns>
    </asp:GridView>
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="DrameMex.CaseAssociatesNamesFactory"
        SelectMethod="GetAll" SelectCountMethod="Count" EnablePaging="true" SortParameterName="pSortExpression"
        StartRowIndexParameterName="pFirstResult" MaximumRowsParameterName="pMaxResult">
        <SelectParameters>
            <asp:Parameter Name="pCriteria" Type="Object" />
        </SelectParameters>
    </asp:ObjectDataSource>
</asp:Panel>
