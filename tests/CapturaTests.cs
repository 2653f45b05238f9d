/// <summary>
/// Logs in as user 3 and checks the capture page it lands on. The checks cover the label with
/// integrator F107 and buffer B_INTF107_3, an element for each expected control id, group tables 1
/// to 6, and the integrator and recognizer options with F107 selected.
/// </summary>
public class CapturaTests
{
    [Fact]
    public void ElInicioLlegaALaPantallaDeCaptura()
    {
        var sitio = new Sitio();
        var men = sitio.Entra("3");
        Assert.Equal("F107 : B_INTF107_3", Sitio.Valor(men, "Label1"));
        foreach (var id in new[] { "txt_clave", "txt_pass", "txt_nombre", "txt_importe", "txt_folio", "txt_notas", "hid_oper",
            "chk_activo", "rdb_tipo", "ddl_tipo", "lis_prio", "lbl_aviso", "img_logo", "vid_ayuda", "btn_orden", "fil_anexo" })
            Assert.Contains("id=\"" + id + "\"", men);
        for (int gpo = 1; gpo <= 6; gpo++) Assert.Contains("id=tabla_" + gpo, men, StringComparison.OrdinalIgnoreCase);
        Assert.Contains("<option selected=\"selected\" value=\"F107\">Captura F107</option>", men);
        Assert.Contains("value=\"F108\">Captura F108</option>", men);
        Assert.Contains("value=\"1\">Captura web</option>", men);
        Assert.Contains("value=\"2\">Captura web (otra)</option>", men);
    }
}
