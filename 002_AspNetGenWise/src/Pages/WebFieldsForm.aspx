<%@ Page Language="C#" MasterPageFile="~/Pages/SiteMaster.master" AutoEventWireup="true" Inherits="AspNet_GenWise.Pages.WebFieldsForm" Title="Web field" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="scriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2>Web field</h2>
            <gw:ValidationSummary ID="ValidationSummary1" runat="server" />
            <asp:DetailsView ID="FormWebFields" runat="server" DataSourceID="ObjectDataSource1" DataKeyNames="RecordId"
                AutoGenerateRows="false" OnItemUpdating="FormWebFields_ItemUpdating" OnItemCommand="FormWebFields_ItemCommand"
                OnModeChanging="FormWebFields_ModeChanging" OnPreRender="FormWebFields_PreRender">
                <FieldHeaderStyle CssClass="tdFormLabels" />
                <Fields>
                    <asp:BoundField DataField="RecordId" HeaderText="Record Id" ReadOnly="true" />
                    <asp:TemplateField HeaderText="Web Forms">
                        <ItemTemplate><%# Form1_GetWebFields_WebForms_FormName((DrameMex.WebFields)Container.DataItem) %></ItemTemplate>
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
                        <ItemTemplate><%# Form1_GetWebFields_WebForms_FormName((DrameMex.WebFields)Container.DataItem) %></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Web Forms Case Plan Code">
                        <ItemTemplate><%# Form1_GetWebFields_WebForms_CasePlanCode((DrameMex.WebFields)Container.DataItem) %></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="File Pre Fix">
                        <ItemTemplate><asp:Label ID="FilePreFixLabel" runat="server" Text='<%# Eval("FilePreFix") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="FilePreFix" runat="server" MaxLength="5" Text='<%# Bind("FilePreFix") %>' />
                            <asp:RequiredFieldValidator ID="FilePreFix_ReqVal1" runat="server" ControlToValidate="FilePreFix" Text="*" ErrorMessage="File Pre Fix is required." />
                            <asp:CompareValidator ID="FilePreFix_DTypeVal1" runat="server" ControlToValidate="FilePreFix" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="File Pre Fix must be text." />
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
                            <asp:CompareValidator ID="FieldLabel_DTypeVal1" runat="server" ControlToValidate="FieldLabel" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Field Label must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Required">
                        <ItemTemplate><asp:Label ID="RequiredLabel" runat="server" Text='<%# Eval("Required") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Required" runat="server" Text='<%# Bind("Required") %>' />
                            <asp:CompareValidator ID="Required_DTypeVal1" runat="server" ControlToValidate="Required" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Required must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Field Tip">
                        <ItemTemplate><asp:Label ID="FieldTipLabel" runat="server" Text='<%# Eval("FieldTip") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="FieldTip" runat="server" Text='<%# Bind("FieldTip") %>' />
                            <asp:CompareValidator ID="FieldTip_DTypeVal1" runat="server" ControlToValidate="FieldTip" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="Field Tip must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Control Type ID">
                        <ItemTemplate><asp:Label ID="ControlTypeIDLabel" runat="server" Text='<%# Eval("ControlTypeID") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="ControlTypeID" runat="server" Text='<%# Bind("ControlTypeID") %>' />
                            <asp:RequiredFieldValidator ID="ControlTypeID_ReqVal1" runat="server" ControlToValidate="ControlTypeID" Text="*" ErrorMessage="Control Type ID is required." />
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
                                OnClientClick="return confirm('Delete this web field?');" />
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
            <gw:FactoryDataSource ID="ObjectDataSource1" runat="server" TypeName="DrameMex.WebFieldsFactory"
                SelectMethod="Fetch" UpdateMethod="Save" DeleteMethod="Delete">
                <SelectParameters>
                    <asp:QueryStringParameter Name="pRecordId" QueryStringField="Form1_RecordId" Type="Int32" />
                </SelectParameters>
                <UpdateParameters>
                    <asp:Parameter Name="pWebFields" Type="Object" />
                </UpdateParameters>
                <DeleteParameters>
                    <asp:Parameter Name="pWebFields" Type="Object" />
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
