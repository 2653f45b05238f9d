/// <summary>
/// Covers the F107 menu page of user 3, whose buffer B_INTF107_3 all these tests share. A test that
/// needs a given buffer state sets it first with Buffer, which runs the buffer's database
/// procedures through Sitio.Sql. The assembly setting in Sitio.cs turns off parallel tests, so
/// these writes don't overlap. Results are checked as page text, as lblemp contents or as the path
/// a button redirects to.
/// </summary>
public class MenuTests
{
    const string Menu = "w$/menu.aspx";
    /// <summary>
    /// A buffer record with its capture fields empty. One test fills it by replacing the first
    /// three fields with K1, an empty field and Ana.
    /// </summary>
    const string Vacio = " ¯¯,¯¯,¯¯,,¯¯,¯¯,¯F-001¯,¯¯,¯F107¯,False,False,¯¯,¯¯,¯A¯,¯¯";

    // pone el buffer B_INTF107_3 en el estado dado con los procedimientos del buffer (como la parte de transacciones)
    static void Buffer(bool validar, params string[] registros)
    {
        // Dropping the buffer first means each call starts from an empty buffer, whatever an
        // earlier test left there.
        var sql = "SELECT * FROM \"dt_a$$_$drop\"('B_INTF107_3');";
        // Each record goes through ii and then ppp, and through vvv only when validar is true.
        // Update is refused for an unvalidated record and accepted for a validated one.
        foreach (var xreg in registros)
            sql += "SELECT * FROM \"dt_w$_w$ii\"(3,1,1,1,'F107|B_INTF107_3','" + xreg + "','c');" +
                "SELECT * FROM \"dt_w$_w$ppp\"(1,1,'F107|B_INTF107_3',3,'c');" +
                (validar ? "SELECT * FROM \"dt_w$_w$vvv\"(1,1,'F107|B_INTF107_3','c');" : "");
        Sitio.Sql(sql);
    }

    /// <summary>
    /// Loads the menu after logging in, so Pagina holds the menu's hidden fields for the Postback
    /// calls that follow.
    /// </summary>
    static Sitio Abre()
    {
        var sitio = new Sitio();
        sitio.Entra("3");
        sitio.Get(Menu);
        return sitio;
    }

    [Fact]
    public void ElMenuDibujaF107ConLosBotonesDeSusBanderasYSusConsultas()
    {
        var menu = Abre().Pagina;
        Assert.Contains("id=\"txt_clave\"", menu);
        Assert.Contains("ARR_CATNAM[1]='txt_edo';", menu);
        Assert.Contains("ARR_CATVAL[1]=document.form1.txt_edo.value;", menu);
        foreach (var boton in new[] { "lnksegu", "lnkagre", "lnkcanc", "lnkcamb", "lnkrecu", "lnkprep", "lnkvali", "lnkactu" })
            Assert.Contains("id=\"" + boton + "\"", menu);
        // This page has no send button, unlike the capture page.
        Assert.DoesNotContain("id=\"lnkenvi\"", menu);
        Assert.Contains("<option value=\"3\">Video de ayuda</option>", menu);
    }

    [Fact]
    public void GrabarMuestraElRegistroLeidoDeLaPantalla()
    {
        var sitio = Abre();
        var menu = sitio.Postback(Menu, "lnkagre", ("txt_clave", "K,1"), ("txt_nombre", "Ana"));
        // The comma inside "K,1" comes back as ¶ in the record, since commas separate its fields.
        Assert.StartsWith(" ¯K¶1¯,¯¯,¯Ana¯,,", Sitio.Valor(menu, "lblemp"));

        // el campo sin control en la pagina vale 0 y no borra lo ya leido
        Sitio.ConCampoSinControl(() =>
        {
            var registro = Sitio.Valor(sitio.Postback(Menu, "lnkagre", ("txt_clave", "K1"), ("txt_nombre", "Ana")), "lblemp");
            Assert.StartsWith(" ¯K1¯,¯¯,¯Ana¯,,", registro);
            // The extra field txt_sucursal has no control on the page. It is appended last as ¯0¯
            // while the fields read before it are kept.
            Assert.EndsWith(",¯0¯,", registro);
        });
    }

    [Fact]
    public void LosBotonesDelBufferMiranSuEstado()
    {
        // With an empty buffer, prepare, validate and update each answer with an alert instead of
        // redirecting.
        Buffer(false);
        var sitio = Abre();
        Assert.Contains("alert('No hay Registros para Preparar?');", sitio.Postback(Menu, "lnkprep"));
        Assert.Contains("alert('No hay Registros para Validar?');", sitio.Postback(Menu, "lnkvali"));
        Assert.Contains("alert('No hay Registros para Actualizar?');", sitio.Postback(Menu, "lnkactu"));

        // One unvalidated record: update asks for validation first, and validate goes on to the
        // transactions page.
        Buffer(false, Vacio);
        sitio.Get(Menu);
        Assert.Contains("alert('Necesitas Corregir en Validar, antes de Actualizar?');", sitio.Postback(Menu, "lnkactu"));
        sitio.Postback(Menu, "lnkvali");
        Assert.EndsWith("/quarimex_tra_xflivali.aspx", sitio.Ultima);

        Buffer(true, Vacio.Replace(" ¯¯,¯¯,¯¯", " ¯K1¯,¯¯,¯Ana¯"));
        // The menu is reloaded before each postback because Postback uses the hidden fields of the
        // last page, which is the transactions page after a redirect.
        sitio.Get(Menu);
        sitio.Postback(Menu, "lnkactu");
        Assert.EndsWith("/quarimex_tra_xfliact.aspx", sitio.Ultima);
        sitio.Get(Menu);
        sitio.Postback(Menu, "lnkprep");
        Assert.EndsWith("/quarimex_tra_xfliprep.aspx", sitio.Ultima);
    }

    [Fact]
    public void SeguimientoRedirigeYCancelarCambiarRecuperarMuestranSuTexto()
    {
        var sitio = Abre();
        foreach (var boton in new[] { "lnkcanc", "lnkcamb", "lnkrecu" })
            Assert.Equal(boton + "_Click", Sitio.Valor(sitio.Postback(Menu, boton), "lblemp"));
        sitio.Postback(Menu, "lnksegu");
        Assert.EndsWith("/quarimex_tra_xsegi.aspx", sitio.Ultima);
    }

    [Theory]
    [InlineData("1", "window.open('../c$$/quarimex_cns_cns.aspx?e_napl=F107'")]
    [InlineData("2", "window.open('quarimex_web_apl.aspx'")]
    [InlineData("3", "window.open('quarimex_tra_video.aspx?e_napl=ayuda_F107.avi'")]
    public void ElegirUnaConsultaAbreSuVentana(string consulta, string ventana)
    {
        Buffer(false);
        var menu = Abre().Postback(Menu, "ddlcons", ("ddlcons", consulta));
        Assert.Contains(ventana, menu);
    }

    [Fact]
    public void SalirDelMenuBorraElBuffer()
    {
        Buffer(false, Vacio);
        var sitio = Abre();
        sitio.Postback(Menu, "lnkmenu");
        // Exit redirects to the registration page and empties the buffer that Buffer filled, so
        // update then finds no records.
        Assert.EndsWith("/quarimex_tra_k_reg.htm", sitio.Ultima);
        sitio.Get(Menu);
        Assert.Contains("alert('No hay Registros para Actualizar?');", sitio.Postback(Menu, "lnkactu"));
    }

    [Fact]
    public void ElMenuDeConsultasTieneSusDosOpciones()
    {
        var menu = new Sitio().Get("w$/JALVAVAN.aspx");
        Assert.Contains("Consulta de Buffer abcdefghijklmnopqrst", menu);
        Assert.Contains("Consulta de finanzas", menu);
    }

    [Theory]
    [InlineData("w$/quarimex_web_res_envia.aspx")]
    [InlineData("w$/quarimex_web_apl.aspx")]
    [InlineData("w$/quarimex_web_inisel.aspx")]
    public void LasPaginasSimplesCargan(string url)
    {
        // Each page only has to render form1; an ASP.NET error page would already fail inside
        // Sitio.Lee.
        Assert.Contains("<form name=\"form1\"", new Sitio().Get(url));
    }
}
