<%@ Page Language="C#" MasterPageFile="~/Pages/SiteMaster.master" AutoEventWireup="true" Inherits="AspNet_GenWise.Pages.GenericForm" Title="New instruction" %>
<%@ Register TagPrefix="uc" TagName="DebtorUC" Src="~/AspNet_EldaLio/Pages/DebtorUC.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="scriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:Label ID="lbTitle" runat="server" CssClass="Title2" />
            <gw:ValidationSummary ID="ValidationSummary1" runat="server" />
            <table>
                <asp:Panel ID="Panel1" runat="server" />
            </table>
            <asp:Repeater ID="DebtorRepeater" runat="server">
                <ItemTemplate><uc:DebtorUC ID="DebtorUC" runat="server" /></ItemTemplate>
            </asp:Repeater>
            <asp:Button ID="BtnSaveInstruction" runat="server" Text="Save instruction" OnClick="BtnSaveInstruction_Click" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
