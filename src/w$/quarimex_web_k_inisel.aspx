<%@ Page Language="C#" AutoEventWireup="true" CodeFile="quarimex_web_k_inisel.aspx.cs" Inherits="w__quarimex_web_K_inisel" %>
<html>
<head><meta http-equiv="refresh" content="0;url=quarimex_web_men.aspx" /><title>quarimex web</title></head>
<body><a href="quarimex_web_men.aspx">quarimex_web_men.aspx</a></body>
</html>
