<%@ Page Language="C#" MasterPageFile="~/Pages/SiteMaster.master" AutoEventWireup="true" Inherits="AspNet_GenWise.Pages.MattersBrowse" Title="Matters" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="scriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <gw:ValidationSummary ID="ValidationSummary1" runat="server" />
            <div class="searchPanel">
                View:
                <asp:DropDownList ID="ViewDropDown" runat="server" AutoPostBack="true" CausesValidation="false"
                    OnSelectedIndexChanged="ViewDropDown_SelectedIndexChanged" />
                <asp:Label ID="SearchLabel1" runat="server" Text="Search (sorted column):" AssociatedControlID="SearchText1" />
                <asp:TextBox ID="SearchText1" runat="server" />
                <asp:Button ID="SearchBtn1" runat="server" Text="Search" CausesValidation="false" OnClick="SearchBtn1_Click" />
            </div>
            <asp:GridView ID="Browse1" runat="server" DataSourceID="ObjectDataSource1" DataKeyNames="Code"
                AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="20"
                EmptyDataText="No matters found."
                OnRowCommand="Browse1_RowCommand" OnRowDataBound="Browse1_RowDataBound" OnSorting="Browse1_Sorting"
                OnPreRender="Browse1_PreRender" OnSelectedIndexChanged="Browse1_SelectedIndexChanged">
            </asp:GridView>
            <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="DrameMex.MattersFactory"
                SelectMethod="GetAll" SelectCountMethod="Count" EnablePaging="true"
                SortParameterName="pSortExpression" StartRowIndexParameterName="pFirstResult" MaximumRowsParameterName="pMaxResult">
                <SelectParameters>
                    <asp:Parameter Name="pCriteria" Type="Object" />
                </SelectParameters>
            </asp:ObjectDataSource>
        </ContentTemplate>
    </asp:UpdatePanel>
    <act:UpdatePanelAnimationExtender ID="updateAnimations" runat="server" TargetControlID="UpdatePanel1" />
</asp:Content>
