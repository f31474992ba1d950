<%@ Page Language="C#" MasterPageFile="~/Pages/SiteMaster.master" AutoEventWireup="true" Inherits="AspNet_GenWise.Pages.TemplateActionCommandsForm" Title="Action command" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="scriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2>Action command</h2>
            <gw:ValidationSummary ID="ValidationSummary1" runat="server" />
            <asp:DetailsView ID="FormTemplateActionCommands" runat="server" DataSourceID="ObjectDataSource1" DataKeyNames="Actioncode,Order"
                AutoGenerateRows="false" OnItemUpdating="FormTemplateActionCommands_ItemUpdating" OnItemCommand="FormTemplateActionCommands_ItemCommand"
                OnModeChanging="FormTemplateActionCommands_ModeChanging" OnPreRender="FormTemplateActionCommands_PreRender">
                <FieldHeaderStyle CssClass="tdFormLabels" />
                <Fields>
                    <asp:TemplateField HeaderText="ACTIONCODE">
                        <ItemTemplate><asp:Label ID="ActioncodeLabel" runat="server" Text='<%# Eval("Actioncode") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Actioncode" runat="server" MaxLength="15" Text='<%# Bind("ACTIONCODE") %>' />
                            <asp:RequiredFieldValidator ID="Actioncode_ReqVal1" runat="server" ControlToValidate="Actioncode" Text="*" ErrorMessage="Action code is required." />
                            <asp:CompareValidator ID="ACTIONCODE_DTypeVal1" runat="server" ControlToValidate="Actioncode" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Action code must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="ORDER">
                        <ItemTemplate><asp:Label ID="OrderLabel" runat="server" Text='<%# Eval("Order") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Order" runat="server" Text='<%# Bind("ORDER") %>' />
                            <asp:RequiredFieldValidator ID="Order_ReqVal1" runat="server" ControlToValidate="Order" Text="*" ErrorMessage="Order is required." />
                            <asp:CompareValidator ID="ORDER_DTypeVal1" runat="server" ControlToValidate="Order" Operator="DataTypeCheck" Type="Double" Text="*" ErrorMessage="Order must be a number." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Template Actions">
                        <ItemTemplate><%# Form1_GetTemplateActionCommands_TemplateActions_Desc((DrameMex.TemplateActionCommands)Container.DataItem) %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:DropDownList ID="DropDown1" runat="server" DataSourceID="ObjectDataSource2" AppendDataBoundItems="true"
                                DataTextField="Desc" DataValueField="Actioncode" OnSelectedIndexChanged="DropDown1_SelectedIndexChanged"
                                SelectedValue='<%# Eval("TemplateActions") == null ? "" : Eval("Actioncode").ToString() %>'>
                                <asp:ListItem Text="--- N/A ---" Value="" />
                            </asp:DropDownList>
                            <asp:RequiredFieldValidator ID="TemplateActions_ReqVal1" runat="server" ControlToValidate="DropDown1" Text="*" ErrorMessage="Template action is required." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Template Actions Desc">
                        <ItemTemplate><%# Form1_GetTemplateActionCommands_TemplateActions_Desc((DrameMex.TemplateActionCommands)Container.DataItem) %></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Template Actions Wktcode">
                        <ItemTemplate><%# Form1_GetTemplateActionCommands_TemplateActions_Wktcode((DrameMex.TemplateActionCommands)Container.DataItem) %></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField ShowHeader="false">
                        <ItemTemplate>
                            <asp:Button ID="BtnChange" runat="server" Text="Change" CausesValidation="false" CommandName="Change" />
                            <asp:Button ID="BtnDelete" runat="server" Text="Delete" CausesValidation="false" CommandName="Delete"
                                OnClientClick="return confirm('Delete this action command?');" />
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
            <gw:FactoryDataSource ID="ObjectDataSource1" runat="server" TypeName="DrameMex.TemplateActionCommandsFactory"
                SelectMethod="Fetch" UpdateMethod="Save" DeleteMethod="Delete">
                <SelectParameters>
                    <asp:QueryStringParameter Name="pActioncode" QueryStringField="ACTIONCODE" Type="String" />
                    <asp:QueryStringParameter Name="pOrder" QueryStringField="ORDER" Type="Decimal" />
                </SelectParameters>
                <UpdateParameters>
                    <asp:Parameter Name="pTemplateActionCommands" Type="Object" />
                </UpdateParameters>
                <DeleteParameters>
                    <asp:Parameter Name="pTemplateActionCommands" Type="Object" />
                </DeleteParameters>
            </gw:FactoryDataSource>
            <asp:ObjectDataSource ID="ObjectDataSource2" runat="server" TypeName="DrameMex.TemplateActionsFactory" SelectMethod="GetAll">
                <SelectParameters>
                    <asp:Parameter Name="pCriteria" Type="Object" />
                    <asp:Parameter Name="pSortExpression" Type="String" />
                </SelectParameters>
            </asp:ObjectDataSource>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
