<%@ Page Language="C#" MasterPageFile="~/Pages/SiteMaster.master" AutoEventWireup="true" Inherits="AspNet_GenWise.Pages.MatterForm" Title="Matter" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2><asp:Label ID="lblTitle" runat="server" Text="Matter" /></h2>
    <gw:ValidationSummary ID="ValidationSummary1" runat="server" />
    <asp:FormView ID="FormMatters" runat="server" DataSourceID="ObjectDataSource1" DataKeyNames="Code"
        OnItemCommand="FormMatters_ItemCommand" OnPreRender="FormMatters_PreRender">
        <ItemTemplate>
            <table>
                <tr>
                    <td class="tdFormLabels">Our Ref.</td>
                    <td><asp:Label ID="Code" runat="server" Text='<%# Eval("Code") %>' /></td>
                    <td class="tdFormLabels">Your Ref.</td>
                    <td><asp:Label ID="OldRef" runat="server" Text='<%# Eval("OldRef") %>' /></td>
                </tr>
                <tr>
                    <td class="tdFormLabels">Description</td>
                    <td colspan="3"><asp:Label ID="Description" runat="server" Text='<%# Eval("Description") %>' /></td>
                </tr>
                <tr>
                    <td class="tdFormLabels">Started</td>
                    <td><asp:Label ID="Started" runat="server" Text='<%# Eval("Started_Date") %>' /></td>
                    <td class="tdFormLabels">Status</td>
                    <td><asp:Label ID="Status" runat="server" Text='<%# Form1_GetMatters_StatusCodes_Description((DrameMex.Matters)Container.DataItem) %>' /></td>
                </tr>
                <tr>
                    <td class="tdFormLabels">Solicitor</td>
                    <td><asp:Label ID="FeeEarner" runat="server" Text='<%# Form1_GetMatters_FeeEarnerCodes_Name((DrameMex.Matters)Container.DataItem) %>' /></td>
                    <td class="tdFormLabels">Department</td>
                    <td><asp:Label ID="Department" runat="server" Text='<%# Form1_GetMatters_Departments_Desc((DrameMex.Matters)Container.DataItem) %>' /></td>
                </tr>
                <tr>
                    <td class="tdFormLabels">Work Type</td>
                    <td><asp:Label ID="WorkType" runat="server" Text='<%# Form1_GetMatters_WorkTypes_Desc((DrameMex.Matters)Container.DataItem) %>' /></td>
                    <td class="tdFormLabels">Original Debt</td>
                    <td><asp:Label ID="OriginalDebt" runat="server" Text='<%# Eval("OriginalDebt", "{0:#,##0.00}") %>' /></td>
                </tr>
                <tr>
                    <td class="tdFormLabels">Last Action</td>
                    <td><asp:Label ID="LastAction" runat="server" Text='<%# HttpUtility.HtmlEncode(GetActionInfo(((DrameMex.Matters)Container.DataItem).LastDiaryAction)) %>' /></td>
                    <td class="tdFormLabels">Balance of Debt</td>
                    <td><asp:Label ID="OutstandingAmount" runat="server" Text='<%# Eval("OutstandingAmount", "{0:#,##0.00}") %>' /></td>
                </tr>
                <tr>
                    <td class="tdFormLabels">Next Action</td>
                    <td colspan="3"><asp:Label ID="NextAction" runat="server" Text='<%# HttpUtility.HtmlEncode(GetActionInfo(((DrameMex.Matters)Container.DataItem).NextDiaryAction)) %>' /></td>
                </tr>
            </table>
        </ItemTemplate>
        <EmptyDataTemplate>The matter was not found.</EmptyDataTemplate>
    </asp:FormView>
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="DrameMex.MattersFactory" SelectMethod="Fetch">
        <SelectParameters>
            <asp:QueryStringParameter Name="pCode" QueryStringField="Form1_Code" Type="String" />
        </SelectParameters>
    </asp:ObjectDataSource>

    <ww:wwWebTabControl ID="Tabs" runat="server" SelectedTab="TabDiary">
        <ww:TabPage ID="tab1" runat="server" TabPageClientId="TabDiary" Caption="Diary">
            <p><asp:Button ID="BtnInsert1" runat="server" Text="Add a note" CommandName="Insert" CausesValidation="false" OnCommand="BtnInsert1_Command" /></p>
            <asp:GridView ID="DiaryBrowse" runat="server" DataSourceID="ObjectDataSource2" DataKeyNames="Actionid"
                AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="10"
                EmptyDataText="No diary entries."
                OnRowUpdating="DiaryBrowse_RowUpdating" OnRowDeleting="DiaryBrowse_RowDeleting" OnRowCommand="DiaryBrowse_RowCommand"
                OnRowDataBound="DiaryBrowse_RowDataBound" OnSorting="DiaryBrowse_Sorting" OnPreRender="DiaryBrowse_PreRender">
                <Columns>
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:LinkButton ID="BtnView" runat="server" Text="View"
                                CommandName="View" CausesValidation="false"
                                CommandArgument='<%# DiaryBrowse_GetFormURL_View((DrameMex.Diary)Container.DataItem) %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Status" SortExpression="Status">
                        <ItemTemplate>
                            <asp:Image ID="StatusImage" runat="server"
                                ImageUrl='<%# GetImageUrlForStatus(((DrameMex.Diary)Container.DataItem).Status.GetValueOrDefault()) %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField HeaderText="Date" DataField="Date_Date" SortExpression="Date" />
                    <asp:BoundField HeaderText="Handler" DataField="Fncode" SortExpression="Fncode" />
                    <asp:BoundField HeaderText="Action Code" DataField="Actioncode" SortExpression="Actioncode" />
                    <asp:BoundField HeaderText="Action Description" DataField="Text1" SortExpression="Text1" />
                </Columns>
            </asp:GridView>
            <asp:ObjectDataSource ID="ObjectDataSource2" runat="server" TypeName="DrameMex.DiaryFactory"
                SelectMethod="GetAll" SelectCountMethod="Count" UpdateMethod="Save" DataObjectTypeName="DrameMex.Diary" EnablePaging="true"
                SortParameterName="pSortExpression" StartRowIndexParameterName="pFirstResult" MaximumRowsParameterName="pMaxResult">
                <SelectParameters>
                    <asp:Parameter Name="pCriteria" Type="Object" />
                </SelectParameters>
            </asp:ObjectDataSource>
        </ww:TabPage>
        <ww:TabPage ID="tab2" runat="server" TabPageClientId="TabPayments" Caption="Payments">
            <asp:Panel ID="TabPaymentsPanel" runat="server" />
        </ww:TabPage>
        <ww:TabPage ID="tab3" runat="server" TabPageClientId="TabContacts" Caption="Contacts">
            <asp:Panel ID="TabContactsPanel" runat="server" />
        </ww:TabPage>
        <ww:TabPage ID="tab4" runat="server" TabPageClientId="TabUDF" Caption="UDF">
            <asp:Panel ID="TabUDFPanel" runat="server" />
        </ww:TabPage>
        <ww:TabPage ID="tab5" runat="server" TabPageClientId="TabReports" Caption="Reports">
            <asp:Label ID="lbReports" runat="server" Text="Case report:" AssociatedControlID="ddReports" />
            <asp:DropDownList ID="ddReports" runat="server" />
            <asp:Button ID="BtnRun" runat="server" Text="Run" CausesValidation="false" OnClick="BtnRun_Click" />
        </ww:TabPage>
    </ww:wwWebTabControl>
</asp:Content>
