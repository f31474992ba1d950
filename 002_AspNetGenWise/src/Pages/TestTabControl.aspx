<%@ Page Language="C#" MasterPageFile="~/Pages/SiteMaster.master" AutoEventWireup="true" Inherits="AspNet_GenWise.Pages.TestTabControl" Title="Tab control test" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="scriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <gw:ValidationSummary ID="ValidationSummary1" runat="server" />
            <ww:wwWebTabControl ID="wwWebTabControl1" runat="server" SelectedTab="Tab1">
                <ww:TabPage ID="Tab1" runat="server" TabPageClientId="Tab1" Caption="Action work types">
                    <asp:DropDownList ID="DropDown1" runat="server" DataSourceID="ObjectDataSource1"
                        DataTextField="ForCopy" DataValueField="VirtualPk" AutoPostBack="true"
                        OnSelectedIndexChanged="DropDown1_SelectedIndexChanged" />
                    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="DrameMex.ActionWorkTypesFactory" SelectMethod="GetAll">
                        <SelectParameters>
                            <asp:Parameter Name="pCriteria" Type="Object" />
                            <asp:Parameter Name="pSortExpression" Type="String" />
                        </SelectParameters>
                    </asp:ObjectDataSource>
                </ww:TabPage>
                <ww:TabPage ID="Tab2" runat="server" TabPageClientId="Tab2" Caption="Second tab">
                    <asp:Button ID="Button1" runat="server" Text="Button" />
                </ww:TabPage>
            </ww:wwWebTabControl>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
