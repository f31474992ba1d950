<%@ Page Language="C#" MasterPageFile="~/Pages/SiteMaster.master" AutoEventWireup="true" Inherits="AspNet_GenWise.Pages.DiaryForm" Title="Diary entry" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="scriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <gw:ValidationSummary ID="ValidationSummary1" runat="server" />
            <h2><asp:Label ID="Label1" runat="server" Text="Diary entry" /></h2>
            <asp:DetailsView ID="FormDiary" runat="server" DataSourceID="ObjectDataSource1" DataKeyNames="Actionid"
                AutoGenerateRows="false" FieldHeaderStyle-CssClass="tdFormLabels"
                OnItemCommand="FormDiary_ItemCommand" OnPreRender="FormDiary_PreRender">
                <Fields>
                    <asp:BoundField HeaderText="Entry" DataField="Actionid" DataFormatString="{0:0}" ReadOnly="true" />
                    <asp:BoundField HeaderText="Matter" DataField="Casecode" ReadOnly="true" />
                    <asp:TemplateField HeaderText="Description">
                        <ItemTemplate><%# Form1_GetDiary_Matters_Description((DrameMex.Diary)Container.DataItem) %></ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField HeaderText="Date" DataField="Date" DataFormatString="{0:d}" ReadOnly="true" />
                    <asp:BoundField HeaderText="Due date" DataField="Duedate" DataFormatString="{0:d}" ReadOnly="true" />
                    <asp:BoundField HeaderText="Action Code" DataField="Actioncode" ReadOnly="true" />
                    <asp:BoundField HeaderText="Action Status" DataField="Actionstatus" ReadOnly="true" />
                    <asp:BoundField HeaderText="Handler" DataField="Fncode" ReadOnly="true" />
                    <asp:BoundField HeaderText="Team" DataField="Teamcode" ReadOnly="true" />
                    <asp:BoundField HeaderText="Text" DataField="Text1" ReadOnly="true" />
                    <asp:TemplateField ShowHeader="false">
                        <ItemTemplate>
                            <asp:Button ID="BtnBack" runat="server" Text="Back" CommandName="Cancel" CausesValidation="false" />
                        </ItemTemplate>
                    </asp:TemplateField>
                </Fields>
            </asp:DetailsView>
            <h3><asp:Label ID="Label2" runat="server" Text="Attachments" /></h3>
            <asp:GridView ID="Browse1" runat="server" DataSourceID="ObjectDataSource2" DataKeyNames="Trackreference"
                AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="20"
                EmptyDataText="No attachments."
                OnRowDataBound="Browse1_RowDataBound" OnSorting="Browse1_Sorting" OnPreRender="Browse1_PreRender">
                <Columns>
                    <asp:BoundField HeaderText="Reference" DataField="Trackreference" SortExpression="Trackreference" DataFormatString="{0:0}" ReadOnly="true" />
                    <asp:BoundField HeaderText="Document" DataField="Name" SortExpression="Name" ReadOnly="true" />
                    <asp:BoundField HeaderText="Class" DataField="Docclass" SortExpression="Docclass" ReadOnly="true" />
                    <asp:BoundField HeaderText="Type" DataField="Type" SortExpression="Type" ReadOnly="true" />
                    <asp:BoundField HeaderText="Entered" DataField="Dateentered" SortExpression="Dateentered" DataFormatString="{0:d}" ReadOnly="true" />
                </Columns>
            </asp:GridView>
            <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="DrameMex.DiaryFactory" SelectMethod="Fetch">
                <SelectParameters>
                    <asp:QueryStringParameter Name="pActionid" QueryStringField="Form1_ACTIONID" Type="Decimal" />
                </SelectParameters>
            </asp:ObjectDataSource>
            <asp:ObjectDataSource ID="ObjectDataSource2" runat="server" TypeName="DrameMex.DiaryAttachmentsFactory"
                SelectMethod="GetAll" SelectCountMethod="Count" EnablePaging="true" SortParameterName="pSortExpression"
                StartRowIndexParameterName="pFirstResult" MaximumRowsParameterName="pMaxResult">
                <SelectParameters>
                    <asp:Parameter Name="pCriteria" Type="Object" />
                </SelectParameters>
            </asp:ObjectDataSource>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
