<%@ Page Language="C#" MasterPageFile="~/Pages/SiteMaster.master" AutoEventWireup="true" Inherits="AspNet_GenWise.Pages.Sec_UsersRolesForm" Title="User role" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="scriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2>User role</h2>
            <gw:ValidationSummary ID="ValidationSummary1" runat="server" />
            <asp:DetailsView ID="FormSec_UsersRoles" runat="server" DataSourceID="ObjectDataSource1" DataKeyNames="UserID,RoleID"
                AutoGenerateRows="false" OnItemUpdating="FormSec_UsersRoles_ItemUpdating" OnItemCommand="FormSec_UsersRoles_ItemCommand"
                OnModeChanging="FormSec_UsersRoles_ModeChanging" OnPreRender="FormSec_UsersRoles_PreRender">
                <FieldHeaderStyle CssClass="tdFormLabels" />
                <Fields>
                    <asp:TemplateField HeaderText="UserID">
                        <ItemTemplate>
                            <asp:Label ID="UserIDLabel" runat="server" Text='<%# Eval("UserID") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <%-- Bound as USERID: the DetailsView leaves a field named like its DataKeyNames out of
                                 the values it saves, and WebUtils.SetValue matches property names ignoring case. --%>
                            <asp:TextBox ID="UserID" runat="server" MaxLength="255" Text='<%# Bind("USERID") %>' />
                            <asp:RequiredFieldValidator ID="UserID_ReqVal1" runat="server" ControlToValidate="UserID" Text="*"
                                ErrorMessage="UserID is required." />
                            <asp:CompareValidator ID="UserID_DTypeVal1" runat="server" ControlToValidate="UserID" Text="*"
                                Operator="DataTypeCheck" Type="String" ErrorMessage="UserID must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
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
                    <asp:TemplateField HeaderText="Sec Users">
                        <ItemTemplate>
                            <asp:Label ID="SecUsersLabel" runat="server" Text='<%# Eval("UserID") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:DropDownList ID="DropDown1" runat="server" DataSourceID="ObjectDataSource2" DataTextField="Uid" DataValueField="Uid"
                                AppendDataBoundItems="true" SelectedValue='<%# Eval("UserID") %>' OnSelectedIndexChanged="DropDown1_SelectedIndexChanged">
                                <asp:ListItem Text="--- N/A ---" Value="--- N/A ---" />
                            </asp:DropDownList>
                            <asp:RequiredFieldValidator ID="Sec_Users_ReqVal1" runat="server" ControlToValidate="DropDown1" InitialValue="--- N/A ---"
                                Text="*" ErrorMessage="The user is required." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Sec Roles">
                        <ItemTemplate>
                            <asp:Label ID="SecRolesLabel" runat="server" Text='<%# Eval("RoleID") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:DropDownList ID="DropDown2" runat="server" DataSourceID="ObjectDataSource3" DataTextField="Description" DataValueField="RoleID"
                                AppendDataBoundItems="true" SelectedValue='<%# Eval("RoleID") %>' OnSelectedIndexChanged="DropDown2_SelectedIndexChanged">
                                <asp:ListItem Text="--- N/A ---" Value="--- N/A ---" />
                            </asp:DropDownList>
                            <asp:RequiredFieldValidator ID="Sec_Roles_ReqVal1" runat="server" ControlToValidate="DropDown2" InitialValue="--- N/A ---"
                                Text="*" ErrorMessage="The role is required." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Role description">
                        <ItemTemplate>
                            <asp:Label ID="RoleDescriptionLabel" runat="server" Text='<%# Form1_GetSec_UsersRoles_Sec_Roles_Description((DrameMex.Sec_UsersRoles)Container.DataItem) %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField ShowHeader="false">
                        <ItemTemplate>
                            <asp:Button ID="BtnChange" runat="server" CommandName="Change" Text="Change" CausesValidation="false" />
                            <asp:Button ID="BtnDelete" runat="server" CommandName="Delete" Text="Delete" CausesValidation="false"
                                OnClientClick="return confirm('Delete this user role?');" />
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
            <gw:FactoryDataSource ID="ObjectDataSource1" runat="server" TypeName="DrameMex.Sec_UsersRolesFactory"
                SelectMethod="Fetch" UpdateMethod="Save" DeleteMethod="Delete">
                <SelectParameters>
                    <asp:QueryStringParameter Name="pUserID" QueryStringField="UserID" Type="String" />
                    <asp:QueryStringParameter Name="pRoleID" QueryStringField="RoleID" Type="String" />
                </SelectParameters>
                <UpdateParameters>
                    <asp:Parameter Name="pSec_UsersRoles" Type="Object" />
                </UpdateParameters>
                <DeleteParameters>
                    <asp:Parameter Name="pSec_UsersRoles" Type="Object" />
                </DeleteParameters>
            </gw:FactoryDataSource>
            <asp:ObjectDataSource ID="ObjectDataSource2" runat="server" TypeName="DrameMex.Sec_UsersFactory" SelectMethod="GetAll">
                <SelectParameters>
                    <asp:Parameter Name="pCriteria" Type="Object" />
                    <asp:Parameter Name="pSortExpression" Type="String" />
                </SelectParameters>
            </asp:ObjectDataSource>
            <asp:ObjectDataSource ID="ObjectDataSource3" runat="server" TypeName="DrameMex.Sec_RolesFactory" SelectMethod="GetAll">
                <SelectParameters>
                    <asp:Parameter Name="pCriteria" Type="Object" />
                    <asp:Parameter Name="pSortExpression" Type="String" />
                </SelectParameters>
            </asp:ObjectDataSource>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
