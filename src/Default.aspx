<%@ Page Language="C#" %>
<%-- Start: stands in for the larger program's login; takes the user number and opens the capture --%>
<script runat="server">
    protected void btnentra_Click(object sender, EventArgs e)
    {
        Session["SG_nusr"] = txtnusr.Text;
        Response.Redirect("w$/quarimex_web_k_inisel.aspx");
    }
</script>
<html>
<head><title>quarimex web</title></head>
<body>
<form id="form1" runat="server">
Usuario: <asp:TextBox ID="txtnusr" runat="server" />
<asp:Button ID="btnentra" runat="server" Text="Entrar" OnClick="btnentra_Click" />
</form>
</body>
</html>
