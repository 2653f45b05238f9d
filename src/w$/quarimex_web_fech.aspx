<%@ Page Language="C#" AutoEventWireup="true" CodeFile="quarimex_web_fech.aspx.cs" Inherits="w__quarimex_web_fech" %>
<html>
<head runat="server"><title></title>
<%# G_scrip[1] %><%# G_scrip[2] %><%# G_scrip[3] %><%# G_scrip[4] %><%# G_scrip[5] %><%# G_scrip[6] %><%# G_scrip[7] %><%# G_scrip[8] %>
</head>
<body>
<form id="form1" runat="server">
<%-- Mono's Calendar leaves out the ondblclick that the code-behind adds to it: the div around it carries it --%>
<div ondblclick="fn_funfech();">
<asp:Calendar ID="Calfech" runat="server" OnSelectionChanged="Calfech_SelectionChanged" />
</div>
<asp:Label ID="Label1" runat="server" />
</form>
</body>
</html>
