<%@ Page Language="C#" MasterPageFile="~/Pages/SiteMaster.master" AutoEventWireup="true" Inherits="AspNet_GenWise.Pages.SystemConfigForm" Title="System config" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="scriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2>System config</h2>
            <gw:ValidationSummary ID="ValidationSummary1" runat="server" />
            <asp:DetailsView ID="FormSystemConfig" runat="server" DataSourceID="ObjectDataSource1" DataKeyNames="Scuserid"
                AutoGenerateRows="false" OnItemUpdating="FormSystemConfig_ItemUpdating" OnItemCommand="FormSystemConfig_ItemCommand"
                OnModeChanging="FormSystemConfig_ModeChanging" OnPreRender="FormSystemConfig_PreRender">
                <FieldHeaderStyle CssClass="tdFormLabels" />
                <Fields>
                    <asp:TemplateField HeaderText="SCUSERID">
                        <ItemTemplate><asp:Label ID="ScuseridLabel" runat="server" Text='<%# Eval("Scuserid") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Scuserid" runat="server" MaxLength="20" Text='<%# Bind("SCUSERID") %>' />
                            <asp:RequiredFieldValidator ID="Scuserid_ReqVal1" runat="server" ControlToValidate="Scuserid" Text="*" ErrorMessage="SCUSERID is required." />
                            <asp:CompareValidator ID="SCUSERID_DTypeVal1" runat="server" ControlToValidate="Scuserid" Operator="DataTypeCheck" Type="String" Text="*" ErrorMessage="SCUSERID must be text." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Scaccountlink">
                        <ItemTemplate><asp:Label ID="ScaccountlinkLabel" runat="server" Text='<%# Eval("Scaccountlink") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Scaccountlink" runat="server" Text='<%# Bind("Scaccountlink") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Sccopyfolder">
                        <ItemTemplate><asp:Label ID="SccopyfolderLabel" runat="server" Text='<%# Eval("Sccopyfolder") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Sccopyfolder" runat="server" Text='<%# Bind("Sccopyfolder") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Emailon">
                        <ItemTemplate><asp:Label ID="EmailonLabel" runat="server" Text='<%# Eval("Emailon") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Emailon" runat="server" Text='<%# Bind("Emailon") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Storagemethod">
                        <ItemTemplate><asp:Label ID="StoragemethodLabel" runat="server" Text='<%# Eval("Storagemethod") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Storagemethod" runat="server" Text='<%# Bind("Storagemethod") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Scfilenumber">
                        <ItemTemplate><asp:Label ID="ScfilenumberLabel" runat="server" Text='<%# Eval("Scfilenumber") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Scfilenumber" runat="server" Text='<%# Bind("Scfilenumber") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Scfilestartno">
                        <ItemTemplate><asp:Label ID="ScfilestartnoLabel" runat="server" Text='<%# Eval("Scfilestartno") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Scfilestartno" runat="server" Text='<%# Bind("Scfilestartno") %>' />
                            <asp:CompareValidator ID="Scfilestartno_DTypeVal1" runat="server" ControlToValidate="Scfilestartno" Operator="DataTypeCheck" Type="Integer" Text="*" ErrorMessage="Scfilestartno must be a whole number." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Scimageviewer">
                        <ItemTemplate><asp:Label ID="ScimageviewerLabel" runat="server" Text='<%# Eval("Scimageviewer") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Scimageviewer" runat="server" Text='<%# Bind("Scimageviewer") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Sclicence">
                        <ItemTemplate><asp:Label ID="SclicenceLabel" runat="server" Text='<%# Eval("Sclicence") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Sclicence" runat="server" Text='<%# Bind("Sclicence") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Scprecedentfolder">
                        <ItemTemplate><asp:Label ID="ScprecedentfolderLabel" runat="server" Text='<%# Eval("Scprecedentfolder") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Scprecedentfolder" runat="server" Text='<%# Bind("Scprecedentfolder") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Scprecedentformat">
                        <ItemTemplate><asp:Label ID="ScprecedentformatLabel" runat="server" Text='<%# Eval("Scprecedentformat") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Scprecedentformat" runat="server" Text='<%# Bind("Scprecedentformat") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Screportfolder">
                        <ItemTemplate><asp:Label ID="ScreportfolderLabel" runat="server" Text='<%# Eval("Screportfolder") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Screportfolder" runat="server" Text='<%# Bind("Screportfolder") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Screportlines">
                        <ItemTemplate><asp:Label ID="ScreportlinesLabel" runat="server" Text='<%# Eval("Screportlines") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Screportlines" runat="server" Text='<%# Bind("Screportlines") %>' />
                            <asp:CompareValidator ID="Screportlines_DTypeVal1" runat="server" ControlToValidate="Screportlines" Operator="DataTypeCheck" Type="Integer" Text="*" ErrorMessage="Screportlines must be a whole number." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Screportviewer">
                        <ItemTemplate><asp:Label ID="ScreportviewerLabel" runat="server" Text='<%# Eval("Screportviewer") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Screportviewer" runat="server" Text='<%# Bind("Screportviewer") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Scstartform">
                        <ItemTemplate><asp:Label ID="ScstartformLabel" runat="server" Text='<%# Eval("Scstartform") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Scstartform" runat="server" Text='<%# Bind("Scstartform") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Scsystemname">
                        <ItemTemplate><asp:Label ID="ScsystemnameLabel" runat="server" Text='<%# Eval("Scsystemname") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Scsystemname" runat="server" Text='<%# Bind("Scsystemname") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Scusernumbers">
                        <ItemTemplate><asp:Label ID="ScusernumbersLabel" runat="server" Text='<%# Eval("Scusernumbers") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Scusernumbers" runat="server" Text='<%# Bind("Scusernumbers") %>' />
                            <asp:CompareValidator ID="Scusernumbers_DTypeVal1" runat="server" ControlToValidate="Scusernumbers" Operator="DataTypeCheck" Type="Integer" Text="*" ErrorMessage="Scusernumbers must be a whole number." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Scwpfolder">
                        <ItemTemplate><asp:Label ID="ScwpfolderLabel" runat="server" Text='<%# Eval("Scwpfolder") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Scwpfolder" runat="server" Text='<%# Bind("Scwpfolder") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Scwpproduct">
                        <ItemTemplate><asp:Label ID="ScwpproductLabel" runat="server" Text='<%# Eval("Scwpproduct") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Scwpproduct" runat="server" Text='<%# Bind("Scwpproduct") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Wpdelimiter">
                        <ItemTemplate><asp:Label ID="WpdelimiterLabel" runat="server" Text='<%# Eval("Wpdelimiter") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Wpdelimiter" runat="server" Text='<%# Bind("Wpdelimiter") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Wpdelimiterend">
                        <ItemTemplate><asp:Label ID="WpdelimiterendLabel" runat="server" Text='<%# Eval("Wpdelimiterend") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Wpdelimiterend" runat="server" Text='<%# Bind("Wpdelimiterend") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Scwpformat">
                        <ItemTemplate><asp:Label ID="ScwpformatLabel" runat="server" Text='<%# Eval("Scwpformat") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Scwpformat" runat="server" Text='<%# Bind("Scwpformat") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Scaccountfolder">
                        <ItemTemplate><asp:Label ID="ScaccountfolderLabel" runat="server" Text='<%# Eval("Scaccountfolder") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Scaccountfolder" runat="server" Text='<%# Bind("Scaccountfolder") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Scimagesort">
                        <ItemTemplate><asp:Label ID="ScimagesortLabel" runat="server" Text='<%# Eval("Scimagesort") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Scimagesort" runat="server" Text='<%# Bind("Scimagesort") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Sctrackrefnum">
                        <ItemTemplate><asp:Label ID="SctrackrefnumLabel" runat="server" Text='<%# Eval("Sctrackrefnum") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Sctrackrefnum" runat="server" Text='<%# Bind("Sctrackrefnum") %>' />
                            <asp:CompareValidator ID="Sctrackrefnum_DTypeVal1" runat="server" ControlToValidate="Sctrackrefnum" Operator="DataTypeCheck" Type="Integer" Text="*" ErrorMessage="Sctrackrefnum must be a whole number." />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Scind1">
                        <ItemTemplate><asp:Label ID="Scind1Label" runat="server" Text='<%# Eval("Scind1") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Scind1" runat="server" Text='<%# Bind("Scind1") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Scind2">
                        <ItemTemplate><asp:Label ID="Scind2Label" runat="server" Text='<%# Eval("Scind2") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Scind2" runat="server" Text='<%# Bind("Scind2") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Scind3">
                        <ItemTemplate><asp:Label ID="Scind3Label" runat="server" Text='<%# Eval("Scind3") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Scind3" runat="server" Text='<%# Bind("Scind3") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Scind4">
                        <ItemTemplate><asp:Label ID="Scind4Label" runat="server" Text='<%# Eval("Scind4") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Scind4" runat="server" Text='<%# Bind("Scind4") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Scind5">
                        <ItemTemplate><asp:Label ID="Scind5Label" runat="server" Text='<%# Eval("Scind5") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Scind5" runat="server" Text='<%# Bind("Scind5") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Scind6">
                        <ItemTemplate><asp:Label ID="Scind6Label" runat="server" Text='<%# Eval("Scind6") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Scind6" runat="server" Text='<%# Bind("Scind6") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Scind7">
                        <ItemTemplate><asp:Label ID="Scind7Label" runat="server" Text='<%# Eval("Scind7") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Scind7" runat="server" Text='<%# Bind("Scind7") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Scind8">
                        <ItemTemplate><asp:Label ID="Scind8Label" runat="server" Text='<%# Eval("Scind8") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Scind8" runat="server" Text='<%# Bind("Scind8") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Scind9">
                        <ItemTemplate><asp:Label ID="Scind9Label" runat="server" Text='<%# Eval("Scind9") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Scind9" runat="server" Text='<%# Bind("Scind9") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Scind10">
                        <ItemTemplate><asp:Label ID="Scind10Label" runat="server" Text='<%# Eval("Scind10") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Scind10" runat="server" Text='<%# Bind("Scind10") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Scind11">
                        <ItemTemplate><asp:Label ID="Scind11Label" runat="server" Text='<%# Eval("Scind11") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Scind11" runat="server" Text='<%# Bind("Scind11") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Scind12">
                        <ItemTemplate><asp:Label ID="Scind12Label" runat="server" Text='<%# Eval("Scind12") %>' /></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="Scind12" runat="server" Text='<%# Bind("Scind12") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField ShowHeader="false">
                        <ItemTemplate>
                            <asp:Button ID="BtnChange" runat="server" Text="Change" CausesValidation="false" CommandName="Change" />
                            <asp:Button ID="BtnDelete" runat="server" Text="Delete" CausesValidation="false" CommandName="Delete"
                                OnClientClick="return confirm('Delete this configuration?');" />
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
            <gw:FactoryDataSource ID="ObjectDataSource1" runat="server" TypeName="DrameMex.SystemConfigFactory"
                SelectMethod="Fetch" UpdateMethod="Save" DeleteMethod="Delete">
                <SelectParameters>
                    <asp:QueryStringParameter Name="pScuserid" QueryStringField="SCUSERID" Type="String" />
                </SelectParameters>
                <UpdateParameters>
                    <asp:Parameter Name="pSystemConfig" Type="Object" />
                </UpdateParameters>
                <DeleteParameters>
                    <asp:Parameter Name="pSystemConfig" Type="Object" />
                </DeleteParameters>
            </gw:FactoryDataSource>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
