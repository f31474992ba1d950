<%@ Page Language="C#" MasterPageFile="~/Pages/SiteMaster.master" AutoEventWireup="true" Inherits="AspNet_GenWise.Pages.WebAssociatesFieldsForm" Title="Web associate field" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="scriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2>Web associate field</h2>
            <gw:ValidationSummary ID="ValidationSummary1" runat="server" />
            <asp:DetailsView ID="FormWebAssociatesFields" runat="server" DataSourceID="ObjectDataSource1" DataKeyNames="WebAssociateFieldID"
                AutoGenerateRows="false" OnItemUpdating="FormWebAssociatesFields_ItemUpdating" OnItemCommand="FormWebAssociatesFields_ItemCommand"
                OnModeChanging="FormWebAssociatesFields_ModeChanging" OnPreRender="FormWebAssociatesFields_PreRender">
                <FieldHeaderStyle CssClass="tdFormLabels" />
                <Fields>
                    <asp:BoundField DataField="WebAssociateFieldID" HeaderText="Web Associate Field ID" ReadOnly="true" />
                    <asp:TemplateField HeaderText="Web Associates">
                        <ItemTemplate><%# Form1_GetWebAssociatesFields_WebAssociates_CaseAssociateType((DrameMex.WebAssociatesFields)Container.DataItem) %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:DropDownList ID="DropDown1" runat="server" DataSourceID="ObjectDataSource2" AppendDataBoundItems="true"
                                DataTextField="CaseAssociateType" DataValueField="WebAssociateID" OnSelectedIndexChanged="DropDown1_SelectedIndexChanged"
                                SelectedValue='<%# Eval("WebAssociates") == null ? "" : Eval("WebAssociateId").ToString() %>'>
                                <asp:ListItem Text="--- N/A ---" Value="" />
                            </asp:DropDownList>
                            <asp:RequiredFieldValidator ID="WebAssociates_ReqVal1" runat="server" ControlToValidate="DropDown1" Text="*" ErrorMessage="Web associate is required." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Web Associates Case Associate Type">
                        <ItemTemplate><%# Form1_GetWebAssociatesFields_WebAssociates_CaseAssociateType((DrameMex.WebAssociatesFields)Container.DataItem) %></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Web Associates Associate Label">
                        <ItemTemplate><%# Form1_GetWebAssociatesFields_WebAssociates_AssociateLabel((DrameMex.WebAssociatesFields)Container.DataItem) %></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Field Prefix">
                        <ItemTemplate><asp:Label ID="FieldPrefixLabel" runat="server" Text='<%# Eval("FieldPrefix") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="FieldPrefix" runat="server" MaxLength="5" Text='<%# Bind("FieldPrefix") %>' />
                            <asp:RequiredFieldValidator ID="FieldPrefix_ReqVal1" runat="server" ControlToValidate="FieldPrefix" Text="*" ErrorMessage="Field Prefix is required." />
                            <asp:CompareValidator ID="FieldPrefix_DTypeVal1" runat="server" ControlToValidate="FieldPrefix" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Field Prefix must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Field Name">
                        <ItemTemplate><asp:Label ID="FieldNameLabel" runat="server" Text='<%# Eval("FieldName") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="FieldName" runat="server" MaxLength="30" Text='<%# Bind("FieldName") %>' />
                            <asp:RequiredFieldValidator ID="FieldName_ReqVal1" runat="server" ControlToValidate="FieldName" Text="*" ErrorMessage="Field Name is required." />
                            <asp:CompareValidator ID="FieldName_DTypeVal1" runat="server" ControlToValidate="FieldName" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Field Name must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Field Order">
                        <ItemTemplate><asp:Label ID="FieldOrderLabel" runat="server" Text='<%# Eval("FieldOrder") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="FieldOrder" runat="server" Text='<%# Bind("FieldOrder") %>' />
                            <asp:RequiredFieldValidator ID="FieldOrder_ReqVal1" runat="server" ControlToValidate="FieldOrder" Text="*" ErrorMessage="Field Order is required." />
                            <asp:CompareValidator ID="FieldOrder_DTypeVal1" runat="server" ControlToValidate="FieldOrder" Operator="DataTypeCheck" Type="Integer" Text="*" ErrorMessage="Field Order must be a whole number." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Field Label">
                        <ItemTemplate><asp:Label ID="FieldLabelLabel" runat="server" Text='<%# Eval("FieldLabel") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="FieldLabel" runat="server" Text='<%# Bind("FieldLabel") %>' />
                            <asp:RequiredFieldValidator ID="FieldLabel_ReqVal1" runat="server" ControlToValidate="FieldLabel" Text="*" ErrorMessage="Field Label is required." />
                            <asp:CompareValidator ID="FieldLabel_DTypeVal1" runat="server" ControlToValidate="FieldLabel" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Field Label must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Field Tip">
                        <ItemTemplate><asp:Label ID="FieldTipLabel" runat="server" Text='<%# Eval("FieldTip") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="FieldTip" runat="server" Text='<%# Bind("FieldTip") %>' />
                            <asp:CompareValidator ID="FieldTip_DTypeVal1" runat="server" ControlToValidate="FieldTip" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Field Tip must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Required">
                        <ItemTemplate><asp:Label ID="RequiredLabel" runat="server" Text='<%# Eval("Required_Value") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:DropDownList ID="Required" runat="server" SelectedValue='<%# Bind("Required") %>'>
                                <asp:ListItem Text="" Value="" />
                                <asp:ListItem Text="Yes" Value="Y" />
                                <asp:ListItem Text="No" Value="N" />
                            </asp:DropDownList>
                            <asp:RequiredFieldValidator ID="Required_ReqVal1" runat="server" ControlToValidate="Required" Text="*" ErrorMessage="Required is required." />
                            <asp:RegularExpressionValidator ID="Required_ListValidation1" runat="server" ControlToValidate="Required" ValidationExpression="[YN]" Text="*" ErrorMessage="Required must be Y or N." />
                            <asp:CompareValidator ID="Required_DTypeVal1" runat="server" ControlToValidate="Required" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Required must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Control Type ID">
                        <ItemTemplate><asp:Label ID="ControlTypeIDLabel" runat="server" Text='<%# Eval("ControlTypeID") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="ControlTypeID" runat="server" Text='<%# Bind("ControlTypeID") %>' />
                            <asp:CompareValidator ID="ControlTypeID_DTypeVal1" runat="server" ControlToValidate="ControlTypeID" Operator="DataTypeCheck" Type="Integer" Text="*" ErrorMessage="Control Type ID must be a whole number." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Lines">
                        <ItemTemplate><asp:Label ID="LinesLabel" runat="server" Text='<%# Eval("Lines") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Lines" runat="server" MaxLength="3" Text='<%# Bind("Lines") %>' />
                            <asp:CompareValidator ID="Lines_DTypeVal1" runat="server" ControlToValidate="Lines" Operator="DataTypeCheck" Type="Integer" Text="*" ErrorMessage="Lines must be a whole number." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Width Chars">
                        <ItemTemplate><asp:Label ID="WidthCharsLabel" runat="server" Text='<%# Eval("WidthChars") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="WidthChars" runat="server" MaxLength="3" Text='<%# Bind("WidthChars") %>' />
                            <asp:CompareValidator ID="WidthChars_DTypeVal1" runat="server" ControlToValidate="WidthChars" Operator="DataTypeCheck" Type="Integer" Text="*" ErrorMessage="Width Chars must be a whole number." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField ShowHeader="false">
                        <ItemTemplate>
                            <asp:Button ID="BtnChange" runat="server" Text="Change" CausesValidation="false" CommandName="Change" />
                            <asp:Button ID="BtnDelete" runat="server" Text="Delete" CausesValidation="false" CommandName="Delete"
                                OnClientClick="return confirm('Delete this web associate field?');" />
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
            <gw:FactoryDataSource ID="ObjectDataSource1" runat="server" TypeName="DrameMex.WebAssociatesFieldsFactory"
                SelectMethod="Fetch" UpdateMethod="Save" DeleteMethod="Delete">
                <SelectParameters>
                    <asp:QueryStringParameter Name="pWebAssociateFieldID" QueryStringField="Form1_WebAssociateFieldID" Type="Int32" />
                </SelectParameters>
                <UpdateParameters>
                    <asp:Parameter Name="pWebAssociatesFields" Type="Object" />
                </UpdateParameters>
                <DeleteParameters>
                    <asp:Parameter Name="pWebAssociatesFields" Type="Object" />
                </DeleteParameters>
            </gw:FactoryDataSource>
            <asp:ObjectDataSource ID="ObjectDataSource2" runat="server" TypeName="DrameMex.WebAssociatesFactory" SelectMethod="GetAll">
                <SelectParameters>
                    <asp:Parameter Name="pCriteria" Type="Object" />
                    <asp:Parameter Name="pSortExpression" Type="String" />
                </SelectParameters>
            </asp:ObjectDataSource>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
