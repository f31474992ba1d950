<%@ Page Language="C#" MasterPageFile="~/Pages/SiteMaster.master" AutoEventWireup="true" Inherits="AspNet_GenWise.Pages.PostCosts" Title="Post costs" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="scriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2><asp:Label ID="lbTitle" runat="server" Text="Post costs" /></h2>
            <gw:ValidationSummary ID="ValidationSummary1" runat="server" />
            <asp:DetailsView ID="FormDebtCostingLedger" runat="server" DataSourceID="ObjectDataSource1" DataKeyNames="Postingref"
                AutoGenerateRows="false" FieldHeaderStyle-CssClass="tdFormLabels"
                OnItemUpdating="FormDebtCostingLedger_ItemUpdating" OnItemCommand="FormDebtCostingLedger_ItemCommand"
                OnModeChanging="FormDebtCostingLedger_ModeChanging" OnPreRender="FormDebtCostingLedger_PreRender">
                <Fields>
                    <asp:BoundField HeaderText="Matter" DataField="Mattercode" ReadOnly="true" />
                    <asp:TemplateField HeaderText="Date">
                        <ItemTemplate><%# Eval("Date_Date") %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="tbDate" runat="server" Text='<%# Bind("Date_Date") %>' Columns="12" />
                            <asp:CompareValidator ID="DATE_DTypeVal1" runat="server" ControlToValidate="tbDate" Operator="DataTypeCheck"
                                Type="Date" Display="Dynamic" ErrorMessage="The date must be a valid date." Text="*" />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField HeaderText="Reference" DataField="Reference" />
                    <asp:BoundField HeaderText="Description" DataField="Description" />
                    <asp:TemplateField HeaderText="Costs">
                        <ItemTemplate><%# Eval("Costs") %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="tbCosts" runat="server" Text='<%# Bind("Costs") %>' Columns="12" />
                            <asp:RequiredFieldValidator ID="Costs_ReqVal1" runat="server" ControlToValidate="tbCosts"
                                Display="Dynamic" ErrorMessage="The costs are required." Text="*" />
                            <asp:CompareValidator ID="COSTS_DTypeVal1" runat="server" ControlToValidate="tbCosts" Operator="DataTypeCheck"
                                Type="Currency" Display="Dynamic" ErrorMessage="The costs must be an amount." Text="*" />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField ShowHeader="false">
                        <EditItemTemplate>
                            <asp:Button ID="BtnSave" runat="server" Text="Save" CommandName="Update" />
                            <asp:Button ID="BtnCancel" runat="server" Text="Cancel" CommandName="Cancel" CausesValidation="false" />
                        </EditItemTemplate>
                    </asp:TemplateField>
                </Fields>
            </asp:DetailsView>
            <gw:FactoryDataSource ID="ObjectDataSource1" runat="server" TypeName="DrameMex.DebtCostingLedgerFactory"
                SelectMethod="Fetch" UpdateMethod="Save">
                <SelectParameters>
                    <asp:QueryStringParameter Name="pPostingref" QueryStringField="Form1_POSTINGREF" Type="Int32" />
                </SelectParameters>
                <UpdateParameters>
                    <asp:Parameter Name="pDebtCostingLedger" Type="Object" />
                </UpdateParameters>
            </gw:FactoryDataSource>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
