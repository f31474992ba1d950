<%@ Page Language="C#" MasterPageFile="~/Pages/SiteMaster.master" AutoEventWireup="true" Inherits="AspNet_GenWise.Pages.Sec_UsersForm" Title="User" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="scriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2>User</h2>
            <gw:ValidationSummary ID="ValidationSummary1" runat="server" />
            <asp:DetailsView ID="FormSec_Users" runat="server" DataSourceID="ObjectDataSource1" DataKeyNames="Uid"
                AutoGenerateRows="false" OnItemUpdating="FormSec_Users_ItemUpdating" OnItemCommand="FormSec_Users_ItemCommand"
                OnModeChanging="FormSec_Users_ModeChanging" OnPreRender="FormSec_Users_PreRender">
                <FieldHeaderStyle CssClass="tdFormLabels" />
                <Fields>
                    <asp:TemplateField HeaderText="UID">
                        <ItemTemplate><asp:Label ID="UidLabel" runat="server" Text='<%# Eval("Uid") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Uid" runat="server" Text='<%# Bind("UID") %>' />
                            <asp:RequiredFieldValidator ID="Uid_ReqVal1" runat="server" ControlToValidate="Uid" Text="*" ErrorMessage="User id is required." />
                            <asp:CompareValidator ID="UID_DTypeVal1" runat="server" ControlToValidate="Uid" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="User id must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Password">
                        <ItemTemplate><asp:Label ID="PwdLabel" runat="server" Text='<%# Eval("Pwd") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Pwd" runat="server" Text='<%# Bind("Pwd") %>' />
                            <asp:CompareValidator ID="Pwd_DTypeVal1" runat="server" ControlToValidate="Pwd" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Password must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField ShowHeader="false">
                        <ItemTemplate>
                            <asp:Button ID="BtnChange" runat="server" Text="Change" CausesValidation="false" CommandName="Change" />
                            <asp:Button ID="BtnDelete" runat="server" Text="Delete" CausesValidation="false" CommandName="Delete"
                                OnClientClick="return confirm('Delete this user?');" />
                            <asp:Button ID="BtnInsert" runat="server" Text="New" CausesValidation="false" CommandName="Insert" />
                            <asp:Button ID="BtnClose" runat="server" Text="Close" CausesValidation="false" CommandName="Cancel" />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:Button ID="BtnSave" runat="server" Text="Save" CommandName="Update" />
                            <asp:Button ID="BtnCancel" runat="server" Text="Cancel" CausesValidation="false" CommandName="Cancel" />
                        </EditItemTemplate>
                    </asp:TemplateField>
                </Fields>
            </asp:DetailsView>
            <gw:FactoryDataSource ID="ObjectDataSource1" runat="server" TypeName="DrameMex.Sec_UsersFactory"
                SelectMethod="Fetch" UpdateMethod="Save" DeleteMethod="Delete">
                <SelectParameters>
                    <asp:QueryStringParameter Name="pUid" QueryStringField="UID" Type="String" />
                </SelectParameters>
                <UpdateParameters>
                    <asp:Parameter Name="pSec_Users" Type="Object" />
                </UpdateParameters>
                <DeleteParameters>
                    <asp:Parameter Name="pSec_Users" Type="Object" />
                </DeleteParameters>
            </gw:FactoryDataSource>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
