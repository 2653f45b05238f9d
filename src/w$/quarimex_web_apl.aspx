<%@ Page Language="C#" AutoEventWireup="true" CodeFile="quarimex_web_apl.aspx.cs" Inherits="w__quarimex_web_apl" %>
<html>
<head><title>quarimex web</title></head>
<body><form id="form1" runat="server"></form></body>
</html>
