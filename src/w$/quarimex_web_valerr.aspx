<%@ Page Language="C#" AutoEventWireup="true" CodeFile="quarimex_web_valerr.aspx.cs" Inherits="w__quarimex_web_valerr" %>
<html>
<head runat="server"><title></title></head>
<body <%# LX_body %>>
<form id="form1" runat="server">
<asp:Label ID="lbl_mens" runat="server" />
<table border="1">
<tr><th>Campo</th><th>Error</th></tr>
<asp:PlaceHolder ID="phoent" runat="server" />
</table>
</form>
</body>
</html>
