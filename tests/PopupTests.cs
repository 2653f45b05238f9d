/// <summary>
/// Exercises the catalog popup and the calendar popup through their query strings and postbacks.
/// The catalog number picks the list, and e_napl names the opener field that the popup writes the
/// chosen value into. Paging, search and the dependent filter are driven by posts of image buttons
/// and text boxes. The page position is read from lbltem, whose text also carries any database
/// error.
/// </summary>
public class PopupTests
{
    /// <summary>
    /// Catalog 1 (clients) writes into txt_cliente. The %5B%5D sequences decode to [] and separate
    /// the e_xnam and e_xval lists; here the txt_edo value is left empty.
    /// </summary>
    const string Clientes = "w$/quarimex_web_cat.aspx?e_ncat=1&e_napl=txt_cliente&e_xcont=&e_xnam=txt_edo%5B%5D%5B%5D&e_xval=%5B%5D%5B%5D";

    static string Pagina(string pagina) => Sitio.Valor(pagina, "lbltem");

    [Fact]
    public void ElCatalogoMuestraSuNombreSuPrimeraPaginaYEscribeLaClaveEnElCampo()
    {
        var cat = new Sitio().Get(Clientes);
        Assert.Contains("Catalogo .- Clientes", cat);
        Assert.Contains("<option value=\"C001\">Cliente 1</option>", cat);
        Assert.Contains("<option value=\"C010\">Cliente 10</option>", cat);
        Assert.DoesNotContain("C011", cat);
        Assert.Equal("Pagina 1 de 3", Pagina(cat));
        Assert.Contains("window.opener.form1[\"txt_cliente\"].value=e_val;", cat);
        Assert.Contains("ondblclick=\"fn_cata(document.form1.liscata.value);\"", cat);
    }

    [Fact]
    public void ElCatalogoSeRecorrePorPaginasYSeDetieneEnLosExtremos()
    {
        var sitio = new Sitio();
        sitio.Get(Clientes);
        // Image buttons post as name.x/name.y pairs. imbatra on page 1 stays on page 1, imbadel
        // moves forward, imbfondo jumps to the last page and imbtope to the first.
        Assert.Equal("Pagina 1 de 3", Pagina(sitio.Postback(Clientes, "", ("imbatra.x", "1"), ("imbatra.y", "1"))));
        var cat = sitio.Postback(Clientes, "", ("imbadel.x", "1"), ("imbadel.y", "1"));
        Assert.Equal("Pagina 2 de 3", Pagina(cat));
        Assert.Contains("<option value=\"C011\">Cliente 11</option>", cat);
        Assert.Equal("Pagina 3 de 3", Pagina(sitio.Postback(Clientes, "", ("imbfondo.x", "1"), ("imbfondo.y", "1"))));
        // imbadel on the last page stays on page 3, which still lists C030.
        cat = sitio.Postback(Clientes, "", ("imbadel.x", "1"), ("imbadel.y", "1"));
        Assert.Equal("Pagina 3 de 3", Pagina(cat));
        Assert.Contains("<option value=\"C030\">Cliente 30</option>", cat);
        Assert.Equal("Pagina 1 de 3", Pagina(sitio.Postback(Clientes, "", ("imbtope.x", "1"), ("imbtope.y", "1"))));
    }

    [Fact]
    public void LaBusquedaFiltraPorClaveODescripcion()
    {
        var sitio = new Sitio();
        sitio.Get(Clientes);
        // Matching is case-insensitive. "cliente 2" matches Cliente 2 and Cliente 20 to 29, which
        // is 11 rows, so at 10 per page that gives "Pagina 1 de 2".
        var cat = sitio.Postback(Clientes, "", ("txtbusc", "cliente 2"), ("imgbusc.x", "1"), ("imgbusc.y", "1"));
        Assert.Equal("Pagina 1 de 2", Pagina(cat));
        Assert.Contains("<option value=\"C002\">Cliente 2</option>", cat);
        Assert.DoesNotContain("C001", cat);
        cat = sitio.Postback(Clientes, "", ("txtbusc", "zzz"), ("imgbusc.x", "1"), ("imgbusc.y", "1"));
        // No match still reports one page, with no options listed.
        Assert.Equal("Pagina 1 de 1", Pagina(cat));
        Assert.DoesNotContain("<option", cat);
    }

    [Fact]
    public void UnErrorDeLaBaseAlLeerElCatalogoSeMuestraEnLaPaginaYElCatalogoSigueFuncionando()
    {
        var sitio = new Sitio();
        sitio.Get(Clientes);
        // A non-numeric txtrxp makes the catalog read fail, and the error replaces the page text.
        // Each paging button fails the same way until txtrxp is 10 again, which brings back 3
        // pages.
        var cat = sitio.Postback(Clientes, "", ("txtrxp", "x"), ("imgbusc.x", "1"), ("imgbusc.y", "1"));
        Assert.StartsWith("Error: en ", Pagina(cat));
        Assert.DoesNotContain("<option", cat);
        Assert.StartsWith("Error: en ", Pagina(sitio.Postback(Clientes, "", ("txtrxp", "x"), ("imbadel.x", "1"), ("imbadel.y", "1"))));
        Assert.StartsWith("Error: en ", Pagina(sitio.Postback(Clientes, "", ("txtrxp", "x"), ("imbfondo.x", "1"), ("imbfondo.y", "1"))));
        Assert.Equal("Pagina 1 de 3", Pagina(sitio.Postback(Clientes, "", ("txtrxp", "10"), ("imbatra.x", "1"), ("imbatra.y", "1"))));
    }

    [Fact]
    public void ElCatalogoDependienteListaSoloLosDelValorDelOtroCampo()
    {
        // e_xval=NL for txt_edo limits catalog 3 to that state's cities, so GDL is left out.
        var cat = new Sitio().Get("w$/quarimex_web_cat.aspx?e_ncat=3&e_napl=txt_ciudad&e_xcont=&e_xnam=txt_edo%5B%5D%5B%5D&e_xval=NL%5B%5D%5B%5D");
        Assert.Contains("Catalogo .- Ciudades", cat);
        Assert.Contains("<option value=\"MTY\">Monterrey</option>", cat);
        Assert.DoesNotContain("GDL", cat);
    }

    [Fact]
    public void SinNumeroDeCatalogoUsaElCatalogoCero()
    {
        // With no parameters the popup uses catalog 0 and writes into a field named X.
        var cat = new Sitio().Get("w$/quarimex_web_cat.aspx");
        Assert.Equal("Pagina 1 de 1", Pagina(cat));
        Assert.Contains("window.opener.form1[\"X\"].value=e_val;", cat);
    }

    [Theory]
    [InlineData("w$/quarimex_web_fech.aspx?e_napl=txt_fecha", "txt_fecha")]
    [InlineData("w$/quarimex_web_fech.aspx", "XXX")]
    public void ElCalendarioMuestraElDiaElegidoYLoEscribeEnElCampo(string url, string campo)
    {
        var sitio = new Sitio();
        sitio.Get(url);
        var dia = new DateTime(2026, 12, 15);
        // A Calendar postback argument is the day count since 2000-01-01, so this selects 15 Dec
        // 2026. The label's date order follows the server culture, hence the two forms. Without
        // e_napl the field name is XXX.
        var fech = sitio.Postback(url, "Calfech", ("__EVENTARGUMENT", (dia - new DateTime(2000, 1, 1)).Days.ToString()));
        var texto = Sitio.Valor(fech, "Label1");
        Assert.Matches(@"^(12/15/2026|15/12/2026)$", texto);
        Assert.Contains("window.opener.form1['" + campo + "'].value='" + texto + "';", fech);
        Assert.Contains("ondblclick=\"fn_funfech();\"", fech);
    }
}
