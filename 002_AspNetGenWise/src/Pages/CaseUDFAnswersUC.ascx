<%@ Control Language="C#" AutoEventWireup="true" Inherits="AspNet_GenWise.Pages.CaseUDFAnswersUC" %>
<gw:ValidationSummary ID="ValidationSummary1" runat="server" />
<asp:GridView ID="Browse1" runat="server" DataSourceID="ObjectDataSource1" DataKeyNames="Casecode,Udffile,Udfname"
    AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="20"
    EmptyDataText="No user-defined answers."
    OnRowDataBound="Browse1_RowDataBound" OnSorting="Browse1_Sorting" OnPreRender="Browse1_PreRender">
    <Columns>
        <asp:TemplateField HeaderText="Prompt" SortExpression="SystemUserDefinedFields.Prompt">
            <ItemTemplate><%# HttpUtility.HtmlEncode(Browse1_GetCaseUDFAnswers_SystemUserDefinedFields_Prompt((DrameMex.CaseUDFAnswers)Container.DataItem)) %></ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Answer">
            <ItemTemplate><%# GetDisplayValue((DrameMex.CaseUDFAnswers)Container.DataItem) %></ItemTemplate>
        </asp:TemplateField>
    </Columns>
</asp:GridView>
<asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="DrameMex.CaseUDFAnswersFactory"
    SelectMethod="GetAll" SelectCountMethod="Count" EnablePaging="true"
    SortParameterName="pSortExpression" StartRowIndexParameterName="pFirstResult" MaximumRowsParameterName="pMaxResult">
    <SelectParameters>
        <asp:Parameter Name="pCriteria" Type="Object" />
    </SelectParameters>
</asp:ObjectDataSource>
