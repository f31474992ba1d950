<%@ Page Language="C#" MasterPageFile="~/Pages/SiteMaster.master" AutoEventWireup="true" Inherits="AspNet_GenWise.Pages.PostPayments" Title="Post a payment" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="scriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2><asp:Label ID="lblTitle" runat="server" Text="Post a payment" /></h2>
            <gw:ValidationSummary ID="ValidationSummary1" runat="server" />
            <asp:FormView ID="FormDebtCostingLedger" runat="server" DataSourceID="ObjectDataSource1" DataKeyNames="Postingref"
                OnItemUpdating="FormDebtCostingLedger_ItemUpdating" OnItemCommand="FormDebtCostingLedger_ItemCommand"
                OnModeChanging="FormDebtCostingLedger_ModeChanging" OnPreRender="FormDebtCostingLedger_PreRender">
                <ItemTemplate>
                    <table>
                        <tr><td class="tdFormLabels">Matter</td><td><%# Eval("Mattercode") %></td></tr>
                        <tr><td class="tdFormLabels">Date</td><td><%# Eval("Date_Date") %></td></tr>
                        <tr><td class="tdFormLabels">Type</td><td><%# Eval("Type") %></td></tr>
                        <tr><td class="tdFormLabels">Value</td><td><%# Eval("Value") %></td></tr>
                    </table>
                </ItemTemplate>
                <EditItemTemplate>
                    <table>
                        <tr>
                            <td class="tdFormLabels">Matter</td>
                            <td><%# Eval("Mattercode") %></td>
                        </tr>
                        <tr>
                            <td class="tdFormLabels">Date</td>
                            <td>
                                <asp:TextBox ID="tbDate" runat="server" Text='<%# Bind("Date_Date") %>' Columns="12" />
                                <asp:CompareValidator ID="DATE_DTypeVal1" runat="server" ControlToValidate="tbDate" Operator="DataTypeCheck"
                                    Type="Date" Display="Dynamic" ErrorMessage="The date must be a valid date." Text="*" />
                            </td>
                        </tr>
                        <tr>
                            <td class="tdFormLabels">Type</td>
                            <td>
                                <asp:DropDownList ID="ddType" runat="server" SelectedValue='<%# Bind("Type") %>'>
                                    <asp:ListItem Value="Receipt" />
                                    <asp:ListItem Value="Sent-on" />
                                    <asp:ListItem Value="Direct Payment" />
                                    <asp:ListItem Value="Credit" />
                                </asp:DropDownList>
                            </td>
                        </tr>
                        <tr>
                            <td class="tdFormLabels">Payment method</td>
                            <td>
                                <asp:DropDownList ID="ddPaymentmethod" runat="server" SelectedValue='<%# Bind("Paymentmethod") %>'>
                                    <asp:ListItem Value="Blank" Text="" />
                                    <asp:ListItem Value="Cheque" />
                                    <asp:ListItem Value="Cash" />
                                    <asp:ListItem Value="Standing Order" />
                                    <asp:ListItem Value="Transfer" />
                                    <asp:ListItem Value="Bank Draft" />
                                    <asp:ListItem Value="Post Order" />
                                    <asp:ListItem Value="Money Order" />
                                </asp:DropDownList>
                            </td>
                        </tr>
                        <tr>
                            <td class="tdFormLabels">Reference</td>
                            <td><asp:TextBox ID="tbReference" runat="server" Text='<%# Bind("Reference") %>' /></td>
                        </tr>
                        <tr>
                            <td class="tdFormLabels">Description</td>
                            <td><asp:TextBox ID="tbDescription" runat="server" Text='<%# Bind("Description") %>' Columns="50" /></td>
                        </tr>
                        <tr>
                            <td class="tdFormLabels">Value</td>
                            <td>
                                <asp:TextBox ID="tbValue" runat="server" Text='<%# Bind("Value") %>' Columns="12" />
                                <asp:RequiredFieldValidator ID="Value_ReqVal1" runat="server" ControlToValidate="tbValue"
                                    Display="Dynamic" ErrorMessage="The value is required." Text="*" />
                                <asp:CompareValidator ID="VALUE_DTypeVal1" runat="server" ControlToValidate="tbValue" Operator="DataTypeCheck"
                                    Type="Currency" Display="Dynamic" ErrorMessage="The value must be an amount." Text="*" />
                            </td>
                        </tr>
                        <tr>
                            <td class="tdFormLabels">Principal paid</td>
                            <td>
                                <asp:TextBox ID="tbPremiumpaid" runat="server" Text='<%# Bind("Premiumpaid") %>' Columns="12" />
                                <asp:CompareValidator ID="PREMIUMPAID_DTypeVal1" runat="server" ControlToValidate="tbPremiumpaid" Operator="DataTypeCheck"
                                    Type="Currency" Display="Dynamic" ErrorMessage="The principal paid must be an amount." Text="*" />
                            </td>
                        </tr>
                        <tr>
                            <td class="tdFormLabels">Interest paid</td>
                            <td>
                                <asp:TextBox ID="tbInterestpaid" runat="server" Text='<%# Bind("Interestpaid") %>' Columns="12" />
                                <asp:CompareValidator ID="INTERESTPAID_DTypeVal1" runat="server" ControlToValidate="tbInterestpaid" Operator="DataTypeCheck"
                                    Type="Currency" Display="Dynamic" ErrorMessage="The interest paid must be an amount." Text="*" />
                            </td>
                        </tr>
                        <tr>
                            <td class="tdFormLabels">Costs paid</td>
                            <td>
                                <asp:TextBox ID="tbCostspaid" runat="server" Text='<%# Bind("Costspaid") %>' Columns="12" />
                                <asp:CompareValidator ID="COSTSPAID_DTypeVal1" runat="server" ControlToValidate="tbCostspaid" Operator="DataTypeCheck"
                                    Type="Currency" Display="Dynamic" ErrorMessage="The costs paid must be an amount." Text="*" />
                                <asp:HiddenField ID="hfPremiumstatus" runat="server" Value='<%# Bind("Premiumstatus") %>' />
                                <asp:HiddenField ID="hfIntereststatus" runat="server" Value='<%# Bind("Intereststatus") %>' />
                                <asp:HiddenField ID="hfCoststatus" runat="server" Value='<%# Bind("Coststatus") %>' />
                            </td>
                        </tr>
                        <tr>
                            <td></td>
                            <td>
                                <asp:Button ID="BtnSave" runat="server" Text="Save" CommandName="Update" />
                                <asp:Button ID="BtnCancel" runat="server" Text="Cancel" CommandName="Cancel" CausesValidation="false" />
                            </td>
                        </tr>
                    </table>
                </EditItemTemplate>
            </asp:FormView>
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
