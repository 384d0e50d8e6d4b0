using System.Diagnostics;
using System.Net;
using System.Text.RegularExpressions;

// Las pruebas comparten el sitio y la base de datos: una a la vez.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Caltavan.Tests;

// Usa el sitio en marcha (./test.sh lo arranca) como un navegador: guarda la cookie de sesion y en
// cada postback devuelve los campos del formulario de la ultima pagina (ocultos, textos, combos y
// casillas marcadas), cambiados por los que da la prueba.
public class Navegador
{
    const string Sitio = "http://127.0.0.1:8080";
    /// <summary>
    /// Naming prefix of controls inside the master page's content area. Short ids get it added in
    /// Enviar.
    /// </summary>
    const string Prefijo = "ctl00$cph_Contenido$";
    /// <summary>
    /// The cookie container keeps the session between requests, so each Navegador is one logged-in
    /// user.
    /// </summary>
    readonly HttpClient cliente = new(new HttpClientHandler { CookieContainer = new CookieContainer() });
    public string Pagina { get; private set; } = "";
    public HttpStatusCode Estado { get; private set; }
    public Uri Url { get; private set; } = new(Sitio);

    public static async Task<Navegador> Ingresar()
    {
        var navegador = new Navegador();
        await navegador.Abrir("/Login.aspx");
        await navegador.Enviar(new() { ["txt_Usuario"] = "admin", ["txt_Clave"] = "admin", ["btn_Ingresar"] = "Ingresar" });
        return navegador;
    }

    public async Task Abrir(string ruta) => Leer(await cliente.GetAsync(Sitio + ruta));

    public Task Boton(string id, Dictionary<string, string>? campos = null)
    {
        campos ??= new();
        // The page raises a button's click when the button's name is posted. The value does not
        // matter.
        campos[id] = "";
        return Enviar(campos);
    }

    // Un enlace de la grilla: "Select$<fila>" o "Page$<pagina>"
    public Task Grilla(string argumento) => Enviar(new() { ["__EVENTTARGET"] = Prefijo + "gvw_Datos", ["__EVENTARGUMENT"] = argumento });

    /// <summary>
    /// The index comes from the row's Select$ link, so it counts from the top of the current page.
    /// </summary>
    public Task Seleccionar(string texto) => Grilla("Select$" + Fila(texto).Indice);

    /// <summary>
    /// Posting "on" under a checkbox's name ticks it. Each text must match exactly one row.
    /// </summary>
    public Task EliminarSeleccionados(params string[] textos) =>
        Boton("btn_Delete", textos.ToDictionary(t => Fila(t).Casilla, t => "on"));

    // Las filas de la grilla: su indice en la pagina, el texto de sus celdas y el nombre de su casilla
    public List<(int Indice, string[] Celdas, string Casilla)> Filas() =>
        Pagina.Split("<tr").Select(f => (f, Regex.Match(f, @"Select\$(\d+)"))).Where(x => x.Item2.Success)
            .Select(x => (int.Parse(x.Item2.Groups[1].Value),
                Regex.Matches(x.f, "<td[^>]*>(.*?)</td>", RegexOptions.Singleline)
                    .Select(c => WebUtility.HtmlDecode(Regex.Replace(c.Groups[1].Value, "<[^>]*>", "")).Trim()).ToArray(),
                Regex.Match(x.f, "name=\"([^\"]*)\"[^>]*type=\"checkbox\"|type=\"checkbox\"[^>]*name=\"([^\"]*)\"") is var m ? m.Groups[1].Value + m.Groups[2].Value : ""))
            .ToList();

    /// <summary>
    /// Single throws when the text is in no row or in several. Cells are compared whole, so
    /// "Pagina1" does not match "Pagina11".
    /// </summary>
    public (int Indice, string[] Celdas, string Casilla) Fila(string texto) => Filas().Single(f => f.Celdas.Contains(texto));

    public bool Listado(string texto) => Filas().Any(f => f.Celdas.Contains(texto));

    /// <summary>
    /// Throws if the field is not on the page.
    /// </summary>
    public string Valor(string campo) => Campos()[Prefijo + campo];

    /// <summary>
    /// The text must match the whole alert argument exactly.
    /// </summary>
    public bool Alerta(string texto) => Pagina.Contains("alert('" + texto + "')");

    // Los trabajos de una pagina de mantenimiento: agrega dos registros (con los campos de extra), cancela
    // un nuevo, recarga la lista, cambia el texto del primero a "Gestión" (con los cambios), lo elimina con
    // Eliminar y elimina el segundo tildandolo. Devuelve las celdas del registro cambiado.
    public async Task<string[]> Mantener(string ruta, string campo, Dictionary<string, string>? extra = null,
        Dictionary<string, string>? cambios = null)
    {
        await Abrir(ruta);
        foreach (var texto in new[] { "Primero", "Segundo" })
        {
            await Boton("btn_Nuevo");
            // A new dictionary is built so that adding the field does not change the caller's
            // extra.
            await Boton("btn_Aceptar", new(extra ?? new()) { [campo] = texto });
            Assert.True(Alerta("Registro grabado correctamente"));
        }
        await Boton("btn_Nuevo");
        await Boton("btn_cancelar");
        // Cancel returns to the list, and btn_Editar reloads it from page 0.
        await Boton("btn_Editar");
        Assert.True(Listado("Primero") && Listado("Segundo"));
        await Seleccionar("Primero");
        await Boton("btn_Aceptar", new(cambios ?? new()) { [campo] = "Gestión" });
        Assert.True(Alerta("Registro actualizado correctamente") && !Listado("Primero"));
        // The cells are read before the row is deleted below.
        var cambiado = Fila("Gestión").Celdas;
        await Seleccionar("Gestión");
        Assert.Equal("Gestión", Valor(campo));
        await Boton("btn_Eliminar");
        Assert.True(Alerta("Registro eliminado correctamente") && !Listado("Gestión"));
        await EliminarSeleccionados("Segundo");
        Assert.False(Listado("Segundo"));
        return cambiado;
    }

    // Los campos que el navegador enviaria con el formulario de la pagina
    public Dictionary<string, string> Campos()
    {
        var campos = new Dictionary<string, string>();
        foreach (Match input in Regex.Matches(Pagina, "<input[^>]*>"))
        {
            string tipo = Atributo(input.Value, "type"), nombre = Atributo(input.Value, "name");
            // Unchecked boxes are left out, as a browser would. Submit buttons are never sent, so
            // only the one Boton names is clicked.
            if (tipo is "hidden" or "text" or "password" || tipo == "checkbox" && input.Value.Contains("checked"))
                campos[nombre] = tipo == "checkbox" ? "on" : Atributo(input.Value, "value");
        }
        foreach (Match select in Regex.Matches(Pagina, "<select.*?</select>", RegexOptions.Singleline))
        {
            var opcion = Regex.Match(select.Value, "<option[^>]*selected[^>]*>");
            // A combo with no selected option posts its first option, as a browser does.
            campos[Atributo(select.Value, "name")] = Atributo(opcion.Success ? opcion.Value : Regex.Match(select.Value, "<option[^>]*>").Value, "value");
        }
        return campos;
    }

    async Task Enviar(Dictionary<string, string> cambios)
    {
        var campos = Campos();
        foreach (var (nombre, valor) in cambios)
            campos[nombre.Contains('$') || Pagina.Contains($"name=\"{nombre}\"") ? nombre : Prefijo + nombre] = valor;
        // The action is resolved against the current Url, which after redirects is the final
        // address.
        var accion = new Uri(Url, Atributo(Regex.Match(Pagina, "<form[^>]*>").Value, "action"));
        Leer(await cliente.PostAsync(accion, new FormUrlEncodedContent(campos)));
    }

    void Leer(HttpResponseMessage respuesta)
    {
        Estado = respuesta.StatusCode;
        // HttpClient follows redirects, so this is the address that was finally loaded, not the
        // one asked for.
        Url = respuesta.RequestMessage!.RequestUri!;
        Pagina = respuesta.Content.ReadAsStringAsync().Result;
    }

    static string Atributo(string etiqueta, string nombre) =>
        WebUtility.HtmlDecode(Regex.Match(etiqueta, "\\s" + nombre + "=\"([^\"]*)\"").Groups[1].Value);

    // Ejecuta una sentencia en la base de datos del sitio
    public static void Sql(string sentencia)
    {
        // ON_ERROR_STOP makes psql exit non-zero on a failing statement, so the assert below
        // catches bad seed SQL.
        var psql = Process.Start(new ProcessStartInfo("psql", ["-h", "127.0.0.1", "-U", "caltavan", "-d", "caltavan", "-v", "ON_ERROR_STOP=1", "-c", sentencia])
            { Environment = { ["PGPASSWORD"] = "caltavan" } })!;
        psql.WaitForExit();
        Assert.Equal(0, psql.ExitCode);
    }
}
