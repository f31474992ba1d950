<%@ Page Language="C#" MasterPageFile="~/Pages/SiteMaster.master" AutoEventWireup="true" Inherits="AspNet_GenWise.Pages.WebAssociatesForm" Title="Web associate" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="scriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2>Web associate</h2>
            <gw:ValidationSummary ID="ValidationSummary1" runat="server" />
            <asp:DetailsView ID="FormWebAssociates" runat="server" DataSourceID="ObjectDataSource1" DataKeyNames="WebAssociateID"
                AutoGenerateRows="false" OnItemUpdating="FormWebAssociates_ItemUpdating" OnItemCommand="FormWebAssociates_ItemCommand"
                OnModeChanging="FormWebAssociates_ModeChanging" OnPreRender="FormWebAssociates_PreRender">
                <FieldHeaderStyle CssClass="tdFormLabels" />
                <Fields>
                    <asp:BoundField DataField="WebAssociateID" HeaderText="Web Associate ID" ReadOnly="true" />
                    <asp:TemplateField HeaderText="Web Forms">
                        <ItemTemplate><%# Form1_GetWebAssociates_WebForms_FormName((DrameMex.WebAssociates)Container.DataItem) %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:DropDownList ID="DropDown1" runat="server" DataSourceID="ObjectDataSource2" AppendDataBoundItems="true"
                                DataTextField="FormName" DataValueField="FormId" OnSelectedIndexChanged="DropDown1_SelectedIndexChanged"
                                SelectedValue='<%# Eval("WebForms") == null ? "" : Eval("FormId").ToString() %>'>
                                <asp:ListItem Text="--- N/A ---" Value="" />
                            </asp:DropDownList>
                            <asp:RequiredFieldValidator ID="WebForms_ReqVal1" runat="server" ControlToValidate="DropDown1" Text="*" ErrorMessage="Web form is required." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Web Forms Form Name">
                        <ItemTemplate><%# Form1_GetWebAssociates_WebForms_FormName((DrameMex.WebAssociates)Container.DataItem) %></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Web Forms Case Plan Code">
                        <ItemTemplate><%# Form1_GetWebAssociates_WebForms_CasePlanCode((DrameMex.WebAssociates)Container.DataItem) %></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Case Associate Type">
                        <ItemTemplate><asp:Label ID="CaseAssociateTypeLabel" runat="server" Text='<%# Eval("CaseAssociateType") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="CaseAssociateType" runat="server" MaxLength="12" Text='<%# Bind("CaseAssociateType") %>' />
                            <asp:RequiredFieldValidator ID="CaseAssociateType_ReqVal1" runat="server" ControlToValidate="CaseAssociateType" Text="*" ErrorMessage="Case Associate Type is required." />
                            <asp:CompareValidator ID="CaseAssociateType_DTypeVal1" runat="server" ControlToValidate="CaseAssociateType" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Case Associate Type must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Associate Label">
                        <ItemTemplate><asp:Label ID="AssociateLabelLabel" runat="server" Text='<%# Eval("AssociateLabel") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="AssociateLabel" runat="server" Text='<%# Bind("AssociateLabel") %>' />
                            <asp:RequiredFieldValidator ID="AssociateLabel_ReqVal1" runat="server" ControlToValidate="AssociateLabel" Text="*" ErrorMessage="Associate Label is required." />
                            <asp:CompareValidator ID="AssociateLabel_DTypeVal1" runat="server" ControlToValidate="AssociateLabel" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Associate Label must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Associate Order">
                        <ItemTemplate><asp:Label ID="AssociateOrderLabel" runat="server" Text='<%# Eval("AssociateOrder") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="AssociateOrder" runat="server" Text='<%# Bind("AssociateOrder") %>' />
                            <asp:CompareValidator ID="AssociateOrder_DTypeVal1" runat="server" ControlToValidate="AssociateOrder" Operator="DataTypeCheck" Type="Integer" Text="*" ErrorMessage="Associate Order must be a whole number." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Popup Selection">
                        <ItemTemplate><asp:Label ID="PopupSelectionLabel" runat="server" Text='<%# Eval("PopupSelection_Value") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:DropDownList ID="PopupSelection" runat="server" SelectedValue='<%# Bind("PopupSelection") %>'>
                                <asp:ListItem Text="" Value="" />
                                <asp:ListItem Text="Yes" Value="Y" />
                                <asp:ListItem Text="No" Value="N" />
                            </asp:DropDownList>
                            <asp:RequiredFieldValidator ID="PopupSelection_ReqVal1" runat="server" ControlToValidate="PopupSelection" Text="*" ErrorMessage="Popup Selection is required." />
                            <asp:RegularExpressionValidator ID="PopupSelection_ListValidation1" runat="server" ControlToValidate="PopupSelection" ValidationExpression="[YN]" Text="*" ErrorMessage="Popup Selection must be Y or N." />
                            <asp:CompareValidator ID="PopupSelection_DTypeVal1" runat="server" ControlToValidate="PopupSelection" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Popup Selection must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Allow Multiples">
                        <ItemTemplate><asp:Label ID="AllowMultiplesLabel" runat="server" Text='<%# Eval("AllowMultiples_Value") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:DropDownList ID="AllowMultiples" runat="server" SelectedValue='<%# Bind("AllowMultiples") %>'>
                                <asp:ListItem Text="" Value="" />
                                <asp:ListItem Text="Yes" Value="Y" />
                                <asp:ListItem Text="No" Value="N" />
                            </asp:DropDownList>
                            <asp:RequiredFieldValidator ID="AllowMultiples_ReqVal1" runat="server" ControlToValidate="AllowMultiples" Text="*" ErrorMessage="Allow Multiples is required." />
                            <asp:RegularExpressionValidator ID="AllowMultiples_ListValidation1" runat="server" ControlToValidate="AllowMultiples" ValidationExpression="[YN]" Text="*" ErrorMessage="Allow Multiples must be Y or N." />
                            <asp:CompareValidator ID="AllowMultiples_DTypeVal1" runat="server" ControlToValidate="AllowMultiples" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Allow Multiples must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Default Multiples">
                        <ItemTemplate><asp:Label ID="DefaultMultiplesLabel" runat="server" Text='<%# Eval("DefaultMultiples") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="DefaultMultiples" runat="server" Text='<%# Bind("DefaultMultiples") %>' />
                            <asp:CompareValidator ID="DefaultMultiples_DTypeVal1" runat="server" ControlToValidate="DefaultMultiples" Operator="DataTypeCheck" Type="Integer" Text="*" ErrorMessage="Default Multiples must be a whole number." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField ShowHeader="false">
                        <ItemTemplate>
                            <asp:Button ID="BtnChange" runat="server" Text="Change" CausesValidation="false" CommandName="Change" />
                            <asp:Button ID="BtnDelete" runat="server" Text="Delete" CausesValidation="false" CommandName="Delete"
                                OnClientClick="return confirm('Delete this web associate?');" />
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
            <gw:FactoryDataSource ID="ObjectDataSource1" runat="server" TypeName="DrameMex.WebAssociatesFactory"
                SelectMethod="Fetch" UpdateMethod="Save" DeleteMethod="Delete">
                <SelectParameters>
                    <asp:QueryStringParameter Name="pWebAssociateID" QueryStringField="Form1_WebAssociateID" Type="Int32" />
                </SelectParameters>
                <UpdateParameters>
                    <asp:Parameter Name="pWebAssociates" Type="Object" />
                </UpdateParameters>
                <DeleteParameters>
                    <asp:Parameter Name="pWebAssociates" Type="Object" />
                </DeleteParameters>
            </gw:FactoryDataSource>
            <asp:ObjectDataSource ID="ObjectDataSource2" runat="server" TypeName="DrameMex.WebFormsFactory" SelectMethod="GetAll">
                <SelectParameters>
                    <asp:Parameter Name="pCriteria" Type="Object" />
                    <asp:Parameter Name="pSortExpression" Type="String" />
                </SelectParameters>
            </asp:ObjectDataSource>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
