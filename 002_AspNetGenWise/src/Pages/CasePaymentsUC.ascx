<%@ Control Language="C#" AutoEventWireup="true" Inherits="AspNet_GenWise.Pages.CasePaymentsUC" %>
<gw:ValidationSummary ID="ValidationSummary1" runat="server" />
<table>
    <tr>
        <td class="tdFormLabels">Original Debt</td>
        <td><asp:Label ID="lbOriginalDebt" runat="server" /></td>
        <td class="tdFormLabels">Outstanding</td>
        <td><asp:Label ID="lbOutstanding" runat="server" /></td>
    </tr>
</table>
<p>
    <asp:Button ID="BtnPostPayment" runat="server" Text="Post a payment" CausesValidation="false" OnClick="BtnPostPayment_Click" />
    <asp:Button ID="BtnPostCosts" runat="server" Text="Post costs" CausesValidation="false" OnClick="BtnPostCosts_Click" />
</p>
<div class="searchPanel">
    <asp:Label ID="SearchLabel1" runat="server" Text="Search (sorted column):" AssociatedControlID="SearchText1" />
    <asp:TextBox ID="SearchText1" runat="server" />
    <asp:Button ID="SearchBtn1" runat="server" Text="Search" CausesValidation="false" OnClick="SearchBtn1_Click" />
</div>
<asp:GridView ID="Browse1" runat="server" DataSourceID="ObjectDataSource1" DataKeyNames="Postingref"
    AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="10"
    EmptyDataText="No ledger entries."
    OnRowDataBound="Browse1_RowDataBound" OnSorting="Browse1_Sorting" OnPreRender="Browse1_PreRender">
    <Columns>
        <asp:BoundField HeaderText="Date" DataField="Date_Date" SortExpression="Date" />
        <asp:BoundField HeaderText="Payment Method" DataField="Paymentmethod" SortExpression="Paymentmethod" />
        <asp:BoundField HeaderText="Type" DataField="Type" SortExpression="Type" />
        <asp:TemplateField HeaderText="Value" SortExpression="Value" ItemStyle-HorizontalAlign="Right">
            <ItemTemplate><%# FormatNullable(((DrameMex.DebtCostingLedger)Container.DataItem).Value) %></ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Premium Paid" SortExpression="Premiumpaid" ItemStyle-HorizontalAlign="Right">
            <ItemTemplate><%# FormatNullable(((DrameMex.DebtCostingLedger)Container.DataItem).Premiumpaid) %></ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Interest Paid" SortExpression="Interestpaid" ItemStyle-HorizontalAlign="Right">
            <ItemTemplate><%# FormatNullable(((DrameMex.DebtCostingLedger)Container.DataItem).Interestpaid) %></ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Costs Paid" SortExpression="Costspaid" ItemStyle-HorizontalAlign="Right">
            <ItemTemplate><%# FormatNullable(((DrameMex.DebtCostingLedger)Container.DataItem).Costspaid) %></ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Interest" SortExpression="Interest" ItemStyle-HorizontalAlign="Right">
            <ItemTemplate><%# FormatNullable(((DrameMex.DebtCostingLedger)Container.DataItem).Interest) %></ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Costs" SortExpression="Costs" ItemStyle-HorizontalAlign="Right">
            <ItemTemplate><%# FormatNullable(((DrameMex.DebtCostingLedger)Container.DataItem).Costs) %></ItemTemplate>
        </asp:TemplateField>
    </Columns>
</asp:GridView>
<asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="DrameMex.DebtCostingLedgerFactory"
    SelectMethod="GetAll" SelectCountMethod="Count" EnablePaging="true"
    SortParameterName="pSortExpression" StartRowIndexParameterName="pFirstResult" MaximumRowsParameterName="pMaxResult">
    <SelectParameters>
        <asp:Parameter Name="pCriteria" Type="Object" />
    </SelectParameters>
</asp:ObjectDataSource>
