<%@ Page Language="C#" MasterPageFile="~/Pages/SiteMaster.master" AutoEventWireup="true" Inherits="AspNet_GenWise.Pages.SystemUserDefinedFieldsForm" Title="User-defined field" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="scriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2>User-defined field</h2>
            <gw:ValidationSummary ID="ValidationSummary1" runat="server" />
            <asp:DetailsView ID="FormSystemUserDefinedFields" runat="server" DataSourceID="ObjectDataSource1" DataKeyNames="Fileprefix,Fieldname"
                AutoGenerateRows="false" OnItemUpdating="FormSystemUserDefinedFields_ItemUpdating" OnItemCommand="FormSystemUserDefinedFields_ItemCommand"
                OnModeChanging="FormSystemUserDefinedFields_ModeChanging" OnPreRender="FormSystemUserDefinedFields_PreRender">
                <FieldHeaderStyle CssClass="tdFormLabels" />
                <Fields>
                    <asp:TemplateField HeaderText="SystemFiles">
                        <ItemTemplate>
                            <asp:Label ID="SystemFilesLabel" runat="server" Text='<%# Form1_GetSystemUserDefinedFields_SystemFiles_Prefix((DrameMex.SystemUserDefinedFields)Container.DataItem) %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:DropDownList ID="DropDown1" runat="server" DataSourceID="ObjectDataSource2" DataTextField="Name" DataValueField="Prefix"
                                AppendDataBoundItems="true" SelectedValue='<%# Eval("Fileprefix") %>' OnSelectedIndexChanged="DropDown1_SelectedIndexChanged">
                                <asp:ListItem Text="--- N/A ---" Value="--- N/A ---" />
                            </asp:DropDownList>
                            <asp:RequiredFieldValidator ID="SystemFiles_ReqVal1" runat="server" ControlToValidate="DropDown1" InitialValue="--- N/A ---"
                                Text="*" ErrorMessage="The system file is required." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="File actual prefix">
                        <ItemTemplate>
                            <asp:Label ID="SystemFilesActualPrefixLabel" runat="server" Text='<%# Form1_GetSystemUserDefinedFields_SystemFiles_Actual_prefix((DrameMex.SystemUserDefinedFields)Container.DataItem) %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="FILEPREFIX">
                        <ItemTemplate>
                            <asp:Label ID="FILEPREFIXLabel" runat="server" Text='<%# Eval("Fileprefix") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="FILEPREFIX" runat="server" MaxLength="5" Text='<%# Bind("FILEPREFIX") %>' />
                            <asp:RequiredFieldValidator ID="Fileprefix_ReqVal1" runat="server" ControlToValidate="FILEPREFIX" Text="*"
                                ErrorMessage="FILEPREFIX is required." />
                            <asp:CompareValidator ID="FILEPREFIX_DTypeVal1" runat="server" ControlToValidate="FILEPREFIX" Text="*"
                                Operator="DataTypeCheck" Type="String" ErrorMessage="FILEPREFIX must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="FIELDNAME">
                        <ItemTemplate>
                            <asp:Label ID="FIELDNAMELabel" runat="server" Text='<%# Eval("Fieldname") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="FIELDNAME" runat="server" MaxLength="30" Text='<%# Bind("FIELDNAME") %>' />
                            <asp:RequiredFieldValidator ID="Fieldname_ReqVal1" runat="server" ControlToValidate="FIELDNAME" Text="*"
                                ErrorMessage="FIELDNAME is required." />
                            <asp:CompareValidator ID="FIELDNAME_DTypeVal1" runat="server" ControlToValidate="FIELDNAME" Text="*"
                                Operator="DataTypeCheck" Type="String" ErrorMessage="FIELDNAME must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Type">
                        <ItemTemplate>
                            <asp:Label ID="TypeLabel" runat="server" Text='<%# Eval("Type") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Type" runat="server" MaxLength="255" Text='<%# Bind("Type") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Prompt">
                        <ItemTemplate>
                            <asp:Label ID="PromptLabel" runat="server" Text='<%# Eval("Prompt") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Prompt" runat="server" MaxLength="255" Text='<%# Bind("Prompt") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Length">
                        <ItemTemplate>
                            <asp:Label ID="LengthLabel" runat="server" Text='<%# Eval("Length") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Length" runat="server" Text='<%# Bind("Length") %>' />
                            <asp:CompareValidator ID="LENGTH_DTypeVal1" runat="server" ControlToValidate="Length" Text="*"
                                Operator="DataTypeCheck" Type="Double" ErrorMessage="Length must be a number." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Decimals">
                        <ItemTemplate>
                            <asp:Label ID="DecmialLabel" runat="server" Text='<%# Eval("Decmial") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Decmial" runat="server" Text='<%# Bind("Decmial") %>' />
                            <asp:CompareValidator ID="DECMIAL_DTypeVal1" runat="server" ControlToValidate="Decmial" Text="*"
                                Operator="DataTypeCheck" Type="Double" ErrorMessage="Decimals must be a number." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Format">
                        <ItemTemplate>
                            <asp:Label ID="FormatLabel" runat="server" Text='<%# Eval("Format") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Format" runat="server" MaxLength="255" Text='<%# Bind("Format") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Initial value">
                        <ItemTemplate>
                            <asp:Label ID="InitialvalueLabel" runat="server" Text='<%# Eval("Initialvalue") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Initialvalue" runat="server" MaxLength="255" Text='<%# Bind("Initialvalue") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Calculated initial value">
                        <ItemTemplate>
                            <asp:Label ID="CalcinitialvalueLabel" runat="server" Text='<%# Eval("Calcinitialvalue") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Calcinitialvalue" runat="server" MaxLength="255" Text='<%# Bind("Calcinitialvalue") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Override initial value">
                        <ItemTemplate>
                            <asp:Label ID="OverrideinitialvalueLabel" runat="server" Text='<%# Eval("Overrideinitialvalue") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Overrideinitialvalue" runat="server" MaxLength="255" Text='<%# Bind("Overrideinitialvalue") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Required">
                        <ItemTemplate>
                            <asp:Label ID="RequiredLabel" runat="server" Text='<%# Eval("Required") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Required" runat="server" MaxLength="255" Text='<%# Bind("Required") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Validation">
                        <ItemTemplate>
                            <asp:Label ID="ValidationLabel" runat="server" Text='<%# Eval("Validation") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Validation" runat="server" MaxLength="255" Text='<%# Bind("Validation") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Low">
                        <ItemTemplate>
                            <asp:Label ID="LowLabel" runat="server" Text='<%# Eval("Low") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Low" runat="server" Text='<%# Bind("Low") %>' />
                            <asp:CompareValidator ID="LOW_DTypeVal1" runat="server" ControlToValidate="Low" Text="*"
                                Operator="DataTypeCheck" Type="Double" ErrorMessage="Low must be a number." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="High">
                        <ItemTemplate>
                            <asp:Label ID="HighLabel" runat="server" Text='<%# Eval("High") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="High" runat="server" Text='<%# Bind("High") %>' />
                            <asp:CompareValidator ID="HIGH_DTypeVal1" runat="server" ControlToValidate="High" Text="*"
                                Operator="DataTypeCheck" Type="Double" ErrorMessage="High must be a number." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="System field">
                        <ItemTemplate>
                            <asp:Label ID="SystemfieldLabel" runat="server" Text='<%# Eval("Systemfield") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Systemfield" runat="server" MaxLength="255" Text='<%# Bind("Systemfield") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Top">
                        <ItemTemplate>
                            <asp:Label ID="TopLabel" runat="server" Text='<%# Eval("Top") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Top" runat="server" Text='<%# Bind("Top") %>' />
                            <asp:CompareValidator ID="TOP_DTypeVal1" runat="server" ControlToValidate="Top" Text="*"
                                Operator="DataTypeCheck" Type="Double" ErrorMessage="Top must be a number." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Left">
                        <ItemTemplate>
                            <asp:Label ID="LeftLabel" runat="server" Text='<%# Eval("Left") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Left" runat="server" Text='<%# Bind("Left") %>' />
                            <asp:CompareValidator ID="LEFT_DTypeVal1" runat="server" ControlToValidate="Left" Text="*"
                                Operator="DataTypeCheck" Type="Double" ErrorMessage="Left must be a number." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Height">
                        <ItemTemplate>
                            <asp:Label ID="HeightLabel" runat="server" Text='<%# Eval("Height") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Height" runat="server" Text='<%# Bind("Height") %>' />
                            <asp:CompareValidator ID="HEIGHT_DTypeVal1" runat="server" ControlToValidate="Height" Text="*"
                                Operator="DataTypeCheck" Type="Double" ErrorMessage="Height must be a number." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Width">
                        <ItemTemplate>
                            <asp:Label ID="WidthLabel" runat="server" Text='<%# Eval("Width") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Width" runat="server" Text='<%# Bind("Width") %>' />
                            <asp:CompareValidator ID="WIDTH_DTypeVal1" runat="server" ControlToValidate="Width" Text="*"
                                Operator="DataTypeCheck" Type="Double" ErrorMessage="Width must be a number." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Font">
                        <ItemTemplate>
                            <asp:Label ID="FontLabel" runat="server" Text='<%# Eval("Font") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Font" runat="server" MaxLength="255" Text='<%# Bind("Font") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Visible">
                        <ItemTemplate>
                            <asp:Label ID="VisibleLabel" runat="server" Text='<%# Eval("Visible") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Visible" runat="server" MaxLength="255" Text='<%# Bind("Visible") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Enabled">
                        <ItemTemplate>
                            <asp:Label ID="EnabledLabel" runat="server" Text='<%# Eval("Enabled") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Enabled" runat="server" MaxLength="255" Text='<%# Bind("Enabled") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Read only">
                        <ItemTemplate>
                            <asp:Label ID="ReadonlyLabel" runat="server" Text='<%# Eval("Readonly") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Readonly" runat="server" MaxLength="255" Text='<%# Bind("Readonly") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Multiline">
                        <ItemTemplate>
                            <asp:Label ID="MultilineLabel" runat="server" Text='<%# Eval("Multiline") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Multiline" runat="server" MaxLength="255" Text='<%# Bind("Multiline") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Actual name">
                        <ItemTemplate>
                            <asp:Label ID="ActualnameLabel" runat="server" Text='<%# Eval("Actualname") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Actualname" runat="server" MaxLength="200" Text='<%# Bind("Actualname") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Common">
                        <ItemTemplate>
                            <asp:Label ID="CommonLabel" runat="server" Text='<%# Eval("Common") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Common" runat="server" Text='<%# Bind("Common") %>' />
                            <asp:CompareValidator ID="COMMON_DTypeVal1" runat="server" ControlToValidate="Common" Text="*"
                                Operator="DataTypeCheck" Type="Integer" ErrorMessage="Common must be a whole number." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField ShowHeader="false">
                        <ItemTemplate>
                            <asp:Button ID="BtnChange" runat="server" CommandName="Change" Text="Change" CausesValidation="false" />
                            <asp:Button ID="BtnDelete" runat="server" CommandName="Delete" Text="Delete" CausesValidation="false"
                                OnClientClick="return confirm('Delete this user-defined field?');" />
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
            <gw:FactoryDataSource ID="ObjectDataSource1" runat="server" TypeName="DrameMex.SystemUserDefinedFieldsFactory"
                SelectMethod="Fetch" UpdateMethod="Save" DeleteMethod="Delete">
                <SelectParameters>
                    <asp:QueryStringParameter Name="pFileprefix" QueryStringField="FILEPREFIX" Type="String" />
                    <asp:QueryStringParameter Name="pFieldname" QueryStringField="FIELDNAME" Type="String" />
                </SelectParameters>
                <UpdateParameters>
                    <asp:Parameter Name="pSystemUserDefinedFields" Type="Object" />
                </UpdateParameters>
                <DeleteParameters>
                    <asp:Parameter Name="pSystemUserDefinedFields" Type="Object" />
                </DeleteParameters>
            </gw:FactoryDataSource>
            <asp:ObjectDataSource ID="ObjectDataSource2" runat="server" TypeName="DrameMex.SystemFilesFactory" SelectMethod="GetAll">
                <SelectParameters>
                    <asp:Parameter Name="pCriteria" Type="Object" />
                    <asp:Parameter Name="pSortExpression" Type="String" />
                </SelectParameters>
            </asp:ObjectDataSource>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
