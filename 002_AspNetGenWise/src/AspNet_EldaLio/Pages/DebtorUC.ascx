<%@ Control Language="C#" AutoEventWireup="true" Inherits="AspNet_EldaLio.Pages.DebtorUC" %>
<div>
    <asp:Label ID="lbTitle" runat="server" />
    <asp:LinkButton ID="LinkButton1" runat="server" Text="Clear" CausesValidation="false" OnClick="BtnClear_Click" />
</div>
<asp:Panel ID="LookupPanel" runat="server" />
<div>
    <asp:Label ID="lbDropDown" runat="server" />
    <asp:DropDownList ID="ddAmountOfDebtors" runat="server" AutoPostBack="true" CausesValidation="false"
        OnSelectedIndexChanged="ddAmountOfDebtors_SelectedIndexChanged" />
</div>
<asp:Repeater ID="CaseAssociateRepeater" runat="server">
    <ItemTemplate>
        <table>
            <asp:Panel ID="Panel1" runat="server" />
        </table>
    </ItemTemplate>
</asp:Repeater>
