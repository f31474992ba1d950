<%@ Page Language="C#" AutoEventWireup="true" Inherits="ErrorPage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Error</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>An error has occurred</h2>
        <p>The request could not be completed. <a href="Pages/Default.aspx">Return to the start page</a>.</p>
    </form>
</body>
</html>
