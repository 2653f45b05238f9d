<%@ Page Language="C#" AutoEventWireup="true" CodeFile="menu.aspx.cs" Inherits="w__menu" EnableEventValidation="false" %>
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
<asp:Label ID="lbltran" runat="server" /> <asp:Label ID="lbloper" runat="server" />
<asp:DropDownList ID="ddlcons" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlcons_SelectedIndexChanged">
<asp:ListItem Value="0" Text="Consultas..." />
</asp:DropDownList>
<br />
<asp:LinkButton ID="lnksegu" runat="server" OnClick="lnksegu_Click" />
<asp:LinkButton ID="lnkagre" runat="server" OnClick="lnkagre_Click" />
<asp:LinkButton ID="lnkcanc" runat="server" OnClick="lnkcanc_Click" />
<asp:LinkButton ID="lnkcamb" runat="server" OnClick="lnkcamb_Click" />
<asp:LinkButton ID="lnkrecu" runat="server" OnClick="lnkrecu_Click" />
<asp:LinkButton ID="lnkprep" runat="server" OnClick="lnkprep_Click" />
<asp:LinkButton ID="lnkvali" runat="server" OnClick="lnkvali_Click" />
<asp:LinkButton ID="lnkactu" runat="server" OnClick="lnkactu_Click" />
<asp:LinkButton ID="lnkenvi" runat="server" OnClick="lnkenvi_Click" />
<asp:LinkButton ID="lnkmenu" runat="server" OnClick="lnkmenu_Click" />
<br /><asp:Label ID="lblemp" runat="server" />
<asp:PlaceHolder ID="phodatos" runat="server" />
<asp:PlaceHolder ID="phoent" runat="server" />
</form>
</body>
</html>
