<%@ Page Language="C#" AutoEventWireup="true" Inherits="w__JALVAVAN" %>
<html>
<head><title>Consultas</title></head>
<body>
<form id="form1" runat="server">
<asp:Menu ID="menu_reco" runat="server" Orientation="Horizontal" />
<asp:Menu ID="Menu2" runat="server" OnMenuItemClick="Menu2_MenuItemClick" />
</form>
</body>
</html>
