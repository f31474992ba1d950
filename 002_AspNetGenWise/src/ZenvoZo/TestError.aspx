<%@ Page Language="C#" AutoEventWireup="true" Inherits="ZenvoZo.TestError" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Test error</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:TextBox ID="textbox1" runat="server" />
        <asp:Button ID="button1" runat="server" Text="Throw" OnClick="button1_Click" />
        <asp:Button ID="button2" runat="server" Text="Missing page" OnClick="button2_Click" />
    </form>
</body>
</html>
