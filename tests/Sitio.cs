using System.Diagnostics;
using System.Net;
using System.Text.RegularExpressions;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// a browser session on the running site (scripts/start): cookies, GETs and ASP.NET postbacks
public class Sitio
{
    public static readonly string Base = Environment.GetEnvironmentVariable("QX_URL") ?? "http://127.0.0.1:8087/";
    /// <summary>
    /// The cookie container keeps the login session between requests.
    /// </summary>
    readonly HttpClient cliente = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
    { BaseAddress = new Uri(Base), Timeout = TimeSpan.FromMinutes(3) };

    public string Ultima { get; private set; } = "";
    public string Pagina { get; private set; } = "";
    public HttpStatusCode Estado { get; private set; }

    public string Get(string url) => Lee(cliente.GetAsync(url).Result);

    // envia el formulario de la pagina actual: sus campos ocultos, los dados y el control que lo envia
    public string Postback(string url, string control, params (string, string)[] campos)
    {
        var datos = new Dictionary<string, string>();
        // Only hidden inputs rendered with their attributes in exactly this order are carried.
        // Their values arrive HTML-encoded and are decoded before posting.
        foreach (Match m in Regex.Matches(Pagina, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            datos[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
        datos["__EVENTTARGET"] = control;
        // The given fields go last, so they can override hidden values such as __EVENTARGUMENT.
        foreach (var (k, v) in campos) datos[k] = v;
        return Lee(cliente.PostAsync(url, new FormUrlEncodedContent(datos)).Result);
    }

    // guarda la respuesta; una pagina de error de ASP.NET hace fallar la prueba
    string Lee(HttpResponseMessage r)
    {
        Estado = r.StatusCode;
        // HttpClient follows redirects, so this is the path of the final page, which tests check
        // to see where a button led.
        Ultima = r.RequestMessage.RequestUri.AbsolutePath;
        Pagina = r.Content.ReadAsStringAsync().Result;
        var error = Regex.Match(Pagina, "exceptionMessage\">([^<]*)");
        // una pagina de la parte de transacciones no esta en este sitio: llegar a ella es el resultado
        Assert.False(error.Success && Estado != HttpStatusCode.NotFound, Ultima + ": " + error.Groups[1].Value);
        return Pagina;
    }

    // entra como el usuario dado y llega a la pantalla de captura
    public string Entra(string usuario)
    {
        Get("Default.aspx");
        Postback("Default.aspx", "", ("txtnusr", usuario), ("btnentra", "Entrar"));
        // A successful login answers with a refresh to the capture screen, which is then fetched
        // directly.
        Assert.Contains("url=quarimex_web_men.aspx", Pagina);
        return Get("w$/quarimex_web_men.aspx");
    }

    // corre sql en la base de datos, como la parte del sistema que no esta en este sitio
    public static void Sql(string sql)
    {
        var psql = new ProcessStartInfo("psql", new[] { "-h", "127.0.0.1", "-U", "quarimex", "-d", "quarimex$2013", "-qAt", "-v", "ON_ERROR_STOP=1", "-c", sql })
        { RedirectStandardOutput = true, Environment = { ["PGPASSWORD"] = "quarimex" } };
        using var proceso = Process.Start(psql);
        // Reading the output before waiting keeps psql from blocking on a full pipe. ON_ERROR_STOP
        // gives a non-zero exit on any failing statement.
        proceso.StandardOutput.ReadToEnd();
        proceso.WaitForExit();
        Assert.Equal(0, proceso.ExitCode);
    }

    // F107 con un campo configurado en un grupo que la pantalla no dibuja: su control no esta en la pagina
    public static void ConCampoSinControl(Action prueba)
    {
        // The row is seen by every test that uses F107, which is one reason the assembly disables
        // parallel runs.
        Sql("INSERT INTO campo (nmod, ntra, nope, gpo, orden, etiqueta, nomb, tama, ncat, ancho, html) VALUES (1, 1, 'F107', 9, 25, 'Sucursal', 'txt_sucursal', 5, 0, 60, 1)");
        // The finally removes the row even when the test fails, so later tests get the usual F107
        // layout.
        try { prueba(); }
        finally { Sql("DELETE FROM campo WHERE nomb = 'txt_sucursal'"); }
    }

    public static string Valor(string pagina, string id) =>
        WebUtility.HtmlDecode(Regex.Match(pagina, "id=\"" + id + "\"[^>]*>([^<]*)<").Groups[1].Value);
}
