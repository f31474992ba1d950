<%@ Page Language="C#" MasterPageFile="~/Pages/SiteMaster.master" AutoEventWireup="true" Inherits="AspNet_GenWise.Pages.NewDiary" Title="New diary note" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="scriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2>New diary note</h2>
            <table>
                <tr>
                    <td class="tdFormLabels"><asp:Label ID="Label1" runat="server" Text="Date" AssociatedControlID="tbDate" /></td>
                    <td>
                        <asp:TextBox ID="tbDate" runat="server" Columns="12" />
                        <asp:Image ID="btnDate" runat="server" ImageUrl="~/App_Themes/EvlaVel/view.gif" AlternateText="Pick a date" ToolTip="Pick a date" />
                        <act:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="tbDate" PopupButtonID="btnDate" Format="MM/dd/yyyy" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="tbDate"
                            Display="Dynamic" ErrorMessage="The date is required." Text="The date is required." />
                        <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="tbDate" Operator="DataTypeCheck" Type="Date"
                            Display="Dynamic" ErrorMessage="The date must be a valid date (MM/dd/yyyy)." Text="The date must be a valid date (MM/dd/yyyy)." />
                    </td>
                </tr>
                <tr>
                    <td class="tdFormLabels"><asp:Label ID="lblText" runat="server" Text="Note" AssociatedControlID="txtText" /></td>
                    <td><asp:TextBox ID="txtText" runat="server" TextMode="MultiLine" Rows="6" Columns="60" /></td>
                </tr>
                <tr>
                    <td></td>
                    <td><asp:Button ID="BtnSave" runat="server" Text="Save" OnClick="BtnSave_Click" /></td>
                </tr>
            </table>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
