<%@ Page Language="C#" MasterPageFile="~/Pages/SiteMaster.master" AutoEventWireup="true" Inherits="AspNet_GenWise.Pages.SystemUserDefinedFieldsBrowse" Title="User-defined fields" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="scriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2>User-defined fields</h2>
            <gw:ValidationSummary ID="ValidationSummary1" runat="server" />
            <asp:Panel ID="SearchPanel1" runat="server" DefaultButton="SearchBtn1">
                <asp:Label ID="SearchLabel1" runat="server" AssociatedControlID="SearchText1" Text="Search in the sorted column:" />
                <asp:TextBox ID="SearchText1" runat="server" />
                <asp:Button ID="SearchBtn1" runat="server" Text="Search" CausesValidation="false" OnClick="SearchBtn1_Click" />
            </asp:Panel>
            <asp:GridView ID="Browse1" runat="server" DataSourceID="ObjectDataSource1" DataKeyNames="Fileprefix,Fieldname"
                AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="10"
                OnRowUpdating="Browse1_RowUpdating" OnRowDeleting="Browse1_RowDeleting" OnRowCommand="Browse1_RowCommand"
                OnRowDataBound="Browse1_RowDataBound" OnSorting="Browse1_Sorting" OnPreRender="Browse1_PreRender"
                OnSelectedIndexChanged="Browse1_SelectedIndexChanged">
                <Columns>
                    <asp:TemplateField>
                        <HeaderTemplate>
                            <asp:Button ID="BtnInsert" runat="server" CommandName="Insert" Text="Insert" CausesValidation="false" />
                        </HeaderTemplate>
                        <ItemTemplate>
                            <asp:Button ID="BtnChange" runat="server" CommandName="Change" Text="Change" CausesValidation="false"
                                CommandArgument='<%# Browse1_GetFormURL_Change((DrameMex.SystemUserDefinedFields)Container.DataItem) %>' />
                            <asp:Button ID="BtnView" runat="server" CommandName="View" Text="View" CausesValidation="false"
                                CommandArgument='<%# Browse1_GetFormURL_View((DrameMex.SystemUserDefinedFields)Container.DataItem) %>' />
                            <asp:Button ID="BtnEdit" runat="server" CommandName="Edit" Text="Edit" CausesValidation="false" />
                            <asp:Button ID="BtnDelete" runat="server" CommandName="Delete" Text="Delete" CausesValidation="false"
                                OnClientClick="return confirm('Delete this user-defined field?');" />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:Button ID="BtnUpdate" runat="server" CommandName="Update" Text="Update" CausesValidation="true" />
                            <asp:Button ID="BtnCancel" runat="server" CommandName="Cancel" Text="Cancel" CausesValidation="false" />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="FILEPREFIX" SortExpression="Fileprefix">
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
                    <asp:TemplateField HeaderText="FIELDNAME" SortExpression="Fieldname">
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
                    <asp:TemplateField HeaderText="Type" SortExpression="Type">
                        <ItemTemplate>
                            <asp:Label ID="TypeLabel" runat="server" Text='<%# Eval("Type") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Type" runat="server" MaxLength="255" Text='<%# Bind("Type") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Prompt" SortExpression="Prompt">
                        <ItemTemplate>
                            <asp:Label ID="PromptLabel" runat="server" Text='<%# Eval("Prompt") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Prompt" runat="server" MaxLength="255" Text='<%# Bind("Prompt") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Length" SortExpression="Length">
                        <ItemTemplate>
                            <asp:Label ID="LengthLabel" runat="server" Text='<%# Eval("Length") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Length" runat="server" Text='<%# Bind("Length") %>' />
                            <asp:CompareValidator ID="LENGTH_DTypeVal1" runat="server" ControlToValidate="Length" Text="*"
                                Operator="DataTypeCheck" Type="Double" ErrorMessage="Length must be a number." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Decimals" SortExpression="Decmial">
                        <ItemTemplate>
                            <asp:Label ID="DecmialLabel" runat="server" Text='<%# Eval("Decmial") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Decmial" runat="server" Text='<%# Bind("Decmial") %>' />
                            <asp:CompareValidator ID="DECMIAL_DTypeVal1" runat="server" ControlToValidate="Decmial" Text="*"
                                Operator="DataTypeCheck" Type="Double" ErrorMessage="Decimals must be a number." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Format" SortExpression="Format">
                        <ItemTemplate>
                            <asp:Label ID="FormatLabel" runat="server" Text='<%# Eval("Format") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Format" runat="server" MaxLength="255" Text='<%# Bind("Format") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Initial value" SortExpression="Initialvalue">
                        <ItemTemplate>
                            <asp:Label ID="InitialvalueLabel" runat="server" Text='<%# Eval("Initialvalue") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Initialvalue" runat="server" MaxLength="255" Text='<%# Bind("Initialvalue") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Calculated initial value" SortExpression="Calcinitialvalue">
                        <ItemTemplate>
                            <asp:Label ID="CalcinitialvalueLabel" runat="server" Text='<%# Eval("Calcinitialvalue") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Calcinitialvalue" runat="server" MaxLength="255" Text='<%# Bind("Calcinitialvalue") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Override initial value" SortExpression="Overrideinitialvalue">
                        <ItemTemplate>
                            <asp:Label ID="OverrideinitialvalueLabel" runat="server" Text='<%# Eval("Overrideinitialvalue") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Overrideinitialvalue" runat="server" MaxLength="255" Text='<%# Bind("Overrideinitialvalue") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Required" SortExpression="Required">
                        <ItemTemplate>
                            <asp:Label ID="RequiredLabel" runat="server" Text='<%# Eval("Required") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Required" runat="server" MaxLength="255" Text='<%# Bind("Required") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Validation" SortExpression="Validation">
                        <ItemTemplate>
                            <asp:Label ID="ValidationLabel" runat="server" Text='<%# Eval("Validation") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Validation" runat="server" MaxLength="255" Text='<%# Bind("Validation") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Low" SortExpression="Low">
                        <ItemTemplate>
                            <asp:Label ID="LowLabel" runat="server" Text='<%# Eval("Low") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Low" runat="server" Text='<%# Bind("Low") %>' />
                            <asp:CompareValidator ID="LOW_DTypeVal1" runat="server" ControlToValidate="Low" Text="*"
                                Operator="DataTypeCheck" Type="Double" ErrorMessage="Low must be a number." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="High" SortExpression="High">
                        <ItemTemplate>
                            <asp:Label ID="HighLabel" runat="server" Text='<%# Eval("High") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="High" runat="server" Text='<%# Bind("High") %>' />
                            <asp:CompareValidator ID="HIGH_DTypeVal1" runat="server" ControlToValidate="High" Text="*"
                                Operator="DataTypeCheck" Type="Double" ErrorMessage="High must be a number." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="System field" SortExpression="Systemfield">
                        <ItemTemplate>
                            <asp:Label ID="SystemfieldLabel" runat="server" Text='<%# Eval("Systemfield") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Systemfield" runat="server" MaxLength="255" Text='<%# Bind("Systemfield") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Top" SortExpression="Top">
                        <ItemTemplate>
                            <asp:Label ID="TopLabel" runat="server" Text='<%# Eval("Top") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Top" runat="server" Text='<%# Bind("Top") %>' />
                            <asp:CompareValidator ID="TOP_DTypeVal1" runat="server" ControlToValidate="Top" Text="*"
                                Operator="DataTypeCheck" Type="Double" ErrorMessage="Top must be a number." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Left" SortExpression="Left">
                        <ItemTemplate>
                            <asp:Label ID="LeftLabel" runat="server" Text='<%# Eval("Left") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Left" runat="server" Text='<%# Bind("Left") %>' />
                            <asp:CompareValidator ID="LEFT_DTypeVal1" runat="server" ControlToValidate="Left" Text="*"
                                Operator="DataTypeCheck" Type="Double" ErrorMessage="Left must be a number." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Height" SortExpression="Height">
                        <ItemTemplate>
                            <asp:Label ID="HeightLabel" runat="server" Text='<%# Eval("Height") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Height" runat="server" Text='<%# Bind("Height") %>' />
                            <asp:CompareValidator ID="HEIGHT_DTypeVal1" runat="server" ControlToValidate="Height" Text="*"
                                Operator="DataTypeCheck" Type="Double" ErrorMessage="Height must be a number." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Width" SortExpression="Width">
                        <ItemTemplate>
                            <asp:Label ID="WidthLabel" runat="server" Text='<%# Eval("Width") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Width" runat="server" Text='<%# Bind("Width") %>' />
                            <asp:CompareValidator ID="WIDTH_DTypeVal1" runat="server" ControlToValidate="Width" Text="*"
                                Operator="DataTypeCheck" Type="Double" ErrorMessage="Width must be a number." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Font" SortExpression="Font">
                        <ItemTemplate>
                            <asp:Label ID="FontLabel" runat="server" Text='<%# Eval("Font") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Font" runat="server" MaxLength="255" Text='<%# Bind("Font") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Visible" SortExpression="Visible">
                        <ItemTemplate>
                            <asp:Label ID="VisibleLabel" runat="server" Text='<%# Eval("Visible") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Visible" runat="server" MaxLength="255" Text='<%# Bind("Visible") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Enabled" SortExpression="Enabled">
                        <ItemTemplate>
                            <asp:Label ID="EnabledLabel" runat="server" Text='<%# Eval("Enabled") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Enabled" runat="server" MaxLength="255" Text='<%# Bind("Enabled") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Read only" SortExpression="Readonly">
                        <ItemTemplate>
                            <asp:Label ID="ReadonlyLabel" runat="server" Text='<%# Eval("Readonly") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Readonly" runat="server" MaxLength="255" Text='<%# Bind("Readonly") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Multiline" SortExpression="Multiline">
                        <ItemTemplate>
                            <asp:Label ID="MultilineLabel" runat="server" Text='<%# Eval("Multiline") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Multiline" runat="server" MaxLength="255" Text='<%# Bind("Multiline") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Actual name" SortExpression="Actualname">
                        <ItemTemplate>
                            <asp:Label ID="ActualnameLabel" runat="server" Text='<%# Eval("Actualname") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Actualname" runat="server" MaxLength="200" Text='<%# Bind("Actualname") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Common" SortExpression="Common">
                        <ItemTemplate>
                            <asp:Label ID="CommonLabel" runat="server" Text='<%# Eval("Common") %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Common" runat="server" Text='<%# Bind("Common") %>' />
                            <asp:CompareValidator ID="COMMON_DTypeVal1" runat="server" ControlToValidate="Common" Text="*"
                                Operator="DataTypeCheck" Type="Integer" ErrorMessage="Common must be a whole number." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="File prefix" SortExpression="SystemFiles.Prefix">
                        <ItemTemplate>
                            <asp:Label ID="SystemFilesPrefixLabel" runat="server" Text='<%# Browse1_GetSystemUserDefinedFields_SystemFiles_Prefix((DrameMex.SystemUserDefinedFields)Container.DataItem) %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="File actual prefix" SortExpression="SystemFiles.Actual_prefix">
                        <ItemTemplate>
                            <asp:Label ID="SystemFilesActualPrefixLabel" runat="server" Text='<%# Browse1_GetSystemUserDefinedFields_SystemFiles_Actual_prefix((DrameMex.SystemUserDefinedFields)Container.DataItem) %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
                <EmptyDataTemplate>
                    No user-defined fields.
                    <asp:Button ID="BtnInsert" runat="server" CommandName="Insert" Text="Insert" CausesValidation="false" />
                </EmptyDataTemplate>
            </asp:GridView>
            <%-- Declared by the page; nothing binds to it. --%>
            <asp:ObjectDataSource ID="ObjectDataSource2" runat="server" TypeName="DrameMex.SystemFilesFactory" SelectMethod="GetAll" />
            <gw:FactoryDataSource ID="ObjectDataSource1" runat="server" TypeName="DrameMex.SystemUserDefinedFieldsFactory"
                SelectMethod="GetAll" SelectCountMethod="Count" EnablePaging="true" SortParameterName="pSortExpression"
                StartRowIndexParameterName="pFirstResult" MaximumRowsParameterName="pMaxResult"
                UpdateMethod="Save" DeleteMethod="Delete">
                <SelectParameters>
                    <asp:Parameter Name="pCriteria" Type="Object" />
                </SelectParameters>
                <UpdateParameters>
                    <asp:Parameter Name="pSystemUserDefinedFields" Type="Object" />
                </UpdateParameters>
                <DeleteParameters>
                    <asp:Parameter Name="pSystemUserDefinedFields" Type="Object" />
                </DeleteParameters>
            </gw:FactoryDataSource>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
