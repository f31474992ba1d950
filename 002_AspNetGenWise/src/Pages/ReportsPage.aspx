<%@ Page Language="C#" MasterPageFile="~/Pages/SiteMaster.master" AutoEventWireup="true" Inherits="AspNet_GenWise.Pages.ReportsPage" Title="Reports" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="scriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:Label ID="lbTitle" runat="server" CssClass="Title2" Text="General Reports" />
            <br />
            <asp:DropDownList ID="ddGeneralReports" runat="server" />
            <asp:Button ID="btnRun_GeneralReports" runat="server" Text="Run" OnClick="btnRun_GeneralReports_Click" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
