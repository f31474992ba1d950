<%@ Page Language="C#" MasterPageFile="~/Pages/SiteMaster.master" AutoEventWireup="true" Inherits="AspNet_GenWise.Pages.GenericFormCaller" Title="New instruction" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="scriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <gw:ValidationSummary ID="ValidationSummary1" runat="server" />
            <asp:DropDownList ID="DropDown1" runat="server" DataSourceID="ObjectDataSource1" DataTextField="FormName"
                DataValueField="FormId" OnSelectedIndexChanged="DropDown1_SelectedIndexChanged" />
            <asp:Button ID="Button1" runat="server" Text="Open" OnClick="Button1_Click" />
            <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="DrameMex.WebFormsFactory" SelectMethod="GetAll">
                <SelectParameters>
                    <asp:Parameter Name="pCriteria" Type="Object" />
                    <asp:Parameter Name="pSortExpression" Type="String" />
                </SelectParameters>
            </asp:ObjectDataSource>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
