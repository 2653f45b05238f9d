<%@ Page Language="C#" AutoEventWireup="true" CodeFile="quarimex_web_men.aspx.cs" Inherits="w__quarimex_web_men" EnableEventValidation="false" %>
<%-- Mono's RadioButton validates the missing value of an unchecked radio and refuses every postback: no event validation on the screens that draw radios --%>
<html>
<head>
<title>quarimex web</title>
<script type="text/javascript" src="quarimex_web.js"></script>
</head>
<body <%# LX_body %>>
<asp:PlaceHolder ID="phocat" runat="server" />
<asp:PlaceHolder ID="phofli" runat="server" />
<form id="form1" runat="server">
<asp:Label ID="Label1" runat="server" />
<asp:DropDownList ID="ddlintegra" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlintegra_SelectedIndexChanged" />
<asp:DropDownList ID="ddlRecon" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlRecon_SelectedIndexChanged" />
<asp:LinkButton ID="lnkenvi" runat="server" OnClick="lnkenvi_Click" />
<asp:LinkButton ID="lnkmenu" runat="server" OnClick="lnkmenu_Click" />
<br /><asp:Label ID="lblemp" runat="server" />
<asp:PlaceHolder ID="phodatos" runat="server" />
<asp:PlaceHolder ID="phoent" runat="server" />
</form>
</body>
</html>
