<%@ Page Language="C#" AutoEventWireup="true" Inherits="w__quarimex_web_inisel" %>
<html>
<head><title>quarimex web</title></head>
<body><form id="form1" runat="server"></form></body>
</html>
