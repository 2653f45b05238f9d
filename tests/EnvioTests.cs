/// <summary>
/// Drives the send path (lnkenvi) from the capture page: a valid record, a record with errors that
/// is listed on the error page and then corrected, changing integrator and recognizer, and exiting.
/// Each test logs in with its own user number, which shows up in the buffer name (user 14 gives
/// B_INTF107_14). The result of a send is read from lblemp on the capture page, reloaded after the
/// redirect.
/// </summary>
public class EnvioTests
{
    const string Men = "w$/quarimex_web_men.aspx";

    /// <summary>
    /// Posts the current form with lnkenvi as the event target and requires the response to end at
    /// quarimex_web_env.aspx. It then reloads the capture page and returns it, because the send
    /// message is shown there and not on the redirect target.
    /// </summary>
    static string Envia(Sitio sitio, params (string, string)[] campos)
    {
        sitio.Postback(Men, "lnkenvi", campos);
        Assert.EndsWith("/quarimex_web_env.aspx", sitio.Ultima);
        return sitio.Get(Men);
    }

    [Fact]
    public void EnviarUnRegistroValidoMuestraElMensajeDelEnvio()
    {
        var sitio = new Sitio();
        sitio.Entra("11");
        var men = Envia(sitio, ("txt_clave", "K11"), ("txt_nombre", "Perez"));
        Assert.Equal("Registros enviados: 1", Sitio.Valor(men, "lblemp"));
        // In these tests fn_Debuger(); shows up only after a send that found errors, so its
        // absence marks a send with no errors.
        Assert.DoesNotContain("fn_Debuger();", men);

        // un campo sin control en la pagina no se lleva los datos ya leidos: la clave vacia se detiene
        Sitio.ConCampoSinControl(() =>
            Assert.Equal("Necesitas Corregir? ", Sitio.Valor(Envia(sitio, ("txt_clave", ""), ("txt_nombre", "Perez")), "lblemp")));
    }

    [Fact]
    public void UnRegistroConErroresSeListaYVuelveParaCorregirseYLuegoSeEnvia()
    {
        var sitio = new Sitio();
        sitio.Entra("12");
        // An empty key and a 31-character name break the required and maximum-length (30) checks.
        // The valid notes and amount must come back into the form through script lines.
        var men = Envia(sitio, ("txt_clave", ""), ("txt_nombre", new string('N', 31)), ("txt_notas", "Calle 5, Centro"), ("txt_importe", "7"));
        Assert.Equal("Necesitas Corregir? ", Sitio.Valor(men, "lblemp"));
        Assert.Contains("fn_Debuger();", men);
        Assert.Contains("document.form1.txt_notas.value='Calle 5, Centro';", men);
        Assert.Contains("document.form1.txt_importe.value='7';", men);

        var errores = sitio.Get("w$/quarimex_web_valerr.aspx");
        Assert.Equal("Necesitas Corregir? ", Sitio.Valor(errores, "lbl_mens"));
        Assert.Contains("<body style=\"background-color:#FFF0F0\">", errores);
        Assert.Contains("<tr><td>txt_clave</td><td>Campo requerido</td></tr>", errores);
        Assert.Contains("<tr><td>txt_nombre</td><td>Excede la longitud maxima (30)</td></tr>", errores);

        // Postback takes its hidden fields from the last page loaded, which is now the error page,
        // so the capture page has to be loaded again before the next send.
        sitio.Get(Men);
        men = Envia(sitio, ("txt_clave", "K12"), ("txt_nombre", "Perez"), ("txt_notas", "Calle 5, Centro"));
        Assert.Equal("Registros enviados: 1", Sitio.Valor(men, "lblemp"));
        Assert.DoesNotContain("fn_Debuger();", men);
    }

    [Fact]
    public void CambiarDeIntegradorAbreSuPantallaConSuBuffer()
    {
        var sitio = new Sitio();
        sitio.Entra("13");
        // Choosing F108 redirects to the K_inisel2 page. The reloaded capture page then shows
        // F108's own screen (txt_ref) and the buffer B_INTF108_13 for the same user.
        var men = sitio.Postback(Men, "ddlintegra", ("ddlintegra", "F108"));
        Assert.EndsWith("/quarimex_web_K_inisel2.aspx", sitio.Ultima);
        men = sitio.Get(Men);
        Assert.Equal("F108 : B_INTF108_13", Sitio.Valor(men, "Label1"));
        Assert.Contains("id=\"txt_ref\"", men);
        Assert.Contains("<option selected=\"selected\" value=\"F108\">", men);
    }

    [Fact]
    public void CambiarDeReconocedorLlegaASuPaginaDeInicio()
    {
        var sitio = new Sitio();
        sitio.Entra("14");
        sitio.Postback(Men, "ddlRecon", ("ddlRecon", "2"));
        Assert.EndsWith("/w$/quarimex_web_k_inisel.aspx", sitio.Ultima);
        Assert.Equal("F107 : B_INTF107_14", Sitio.Valor(sitio.Get(Men), "Label1"));
    }

    [Fact]
    public void SalirBorraElBufferDelUsuario()
    {
        var sitio = new Sitio();
        sitio.Entra("15");
        // Leaves a record with errors in the buffer, so that re-entering afterwards shows whether
        // exiting removed it.
        Assert.Contains("fn_Debuger();", Envia(sitio, ("txt_clave", "")));
        sitio.Postback(Men, "lnkmenu");
        Assert.EndsWith("/quarimex_k_inisal.htm", sitio.Ultima);
        // Re-entering as the same user gives an empty fn_inicio and no fn_Debuger call, so nothing
        // from the earlier buffer comes back.
        var men = sitio.Entra("15");
        Assert.DoesNotContain("fn_Debuger();", men);
        Assert.Contains("function fn_inicio()\n{\n}", men);
    }
}
