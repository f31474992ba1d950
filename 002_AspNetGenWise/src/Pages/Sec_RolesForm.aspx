<%@ Page Language="C#" MasterPageFile="~/Pages/SiteMaster.master" AutoEventWireup="true" Inherits="AspNet_GenWise.Pages.Sec_RolesForm" CodeBehind="Form.aspx.cs" Title="Role" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="scriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2>Role</h2>
            <gw:ValidationSummary ID="ValidationSummary1" runat="server" />
            <asp:DetailsView ID="FormSec_Roles" runat="server" DataSourceID="ObjectDataSource1" DataKeyNames="RoleID"
                AutoGenerateRows="false" OnItemUpdating="FormSec_Roles_ItemUpdating" OnItemCommand="FormSec_Roles_ItemCommand"
                OnModeChanging="FormSec_Roles_ModeChanging" OnPreRender="FormSec_Roles_PreRender">
                <FieldHeaderStyle CssClass="tdFormLabels" />
                <Fields>
                    <asp:TemplateField HeaderText="RoleID">
                        <ItemTemplate>
                            <asp:Label ID="RoleIDLabel" runat="server" Text='<%# Eval("RoleID") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <%-- Bound as ROLEID: the DetailsView leaves a field named like its DataKeyNames out of
                                 the values it saves, and WebUtils.SetValue matches property names ignoring case. --%>
                            <asp:TextBox ID="RoleID" runat="server" MaxLength="255" Text='<%# Bind("ROLEID") %>' />
                            <asp:RequiredFieldValidator ID="RoleID_ReqVal1" runat="server" ControlToValidate="RoleID" Text="*"
                                ErrorMessage="RoleID is required." />
                            <asp:CompareValidator ID="RoleID_DTypeVal1" runat="server" ControlToValidate="RoleID" Text="*"
                                Operator="DataTypeCheck" Type="String" ErrorMessage="RoleID must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Description">
                        <ItemTemplate>
                            <asp:Label ID="DescriptionLabel" runat="server" Text='<%# Eval("Description") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Description" runat="server" MaxLength="255" Columns="50" Text='<%# Bind("Description") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField ShowHeader="false">
                        <ItemTemplate>
                            <asp:Button ID="BtnChange" runat="server" CommandName="Change" Text="Change" CausesValidation="false" />
                            <asp:Button ID="BtnDelete" runat="server" CommandName="Delete" Text="Delete" CausesValidation="false"
                                OnClientClick="return confirm('Delete this role?');" />
                            <asp:Button ID="BtnInsert" runat="server" CommandName="Insert" Text="New" CausesValidation="false" />
                            <asp:Button ID="BtnCancel" runat="server" CommandName="Cancel" Text="Back" CausesValidation="false" />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:Button ID="BtnSave" runat="server" CommandName="Update" Text="Save" CausesValidation="true" />
                            <asp:Button ID="BtnCancel" runat="server" CommandName="Cancel" Text="Cancel" CausesValidation="false" />
                        </EditItemTemplate>
                    </asp:TemplateField>
                </Fields>
            </asp:DetailsView>
            <gw:FactoryDataSource ID="ObjectDataSource1" runat="server" TypeName="DrameMex.Sec_RolesFactory"
                SelectMethod="Fetch" UpdateMethod="Save" DeleteMethod="Delete">
                <SelectParameters>
                    <asp:QueryStringParameter Name="pRoleID" QueryStringField="RoleID" Type="String" />
                </SelectParameters>
                <UpdateParameters>
                    <asp:Parameter Name="pSec_Roles" Type="Object" />
                </UpdateParameters>
                <DeleteParameters>
                    <asp:Parameter Name="pSec_Roles" Type="Object" />
                </DeleteParameters>
            </gw:FactoryDataSource>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
