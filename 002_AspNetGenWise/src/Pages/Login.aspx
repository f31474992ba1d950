<%@ Page Language="C#" AutoEventWireup="true" Inherits="AspNet_GenWise.Pages.Login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Log in</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="scriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <asp:Login ID="Login1" runat="server" DisplayRememberMe="false" OnLoginError="Login1_LoginError" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
