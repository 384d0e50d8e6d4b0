/*
 * Covers the parameter pages (management units, process types, companies, portfolios) with the
 * Mantener cycle, paging, empty text fields, listing by group and per-page access. Two tests undo
 * their database changes in finally blocks, because every test shares the same site and database.
 */
using System.Net;

namespace Caltavan.Tests;

public class ParametrosTests
{
    [Fact]
    public async Task GerenciasAgregaCambiaYElimina()
    {
        var n = await Navegador.Ingresar();
        await n.Mantener("/Maestros/Gerencias_Form.aspx", "txt_Descripcion");
    }

    [Fact]
    public async Task GerenciasMuestraDiezPorPagina()
    {
        // Eleven rows are more than the grid's ten per page, so the first page shows 10 rows
        // without Pagina11, and the Page$2 postback shows Pagina11 but not Pagina1.
        Navegador.Sql("insert into Gerencia (Descripcion) select 'Pagina' || i from generate_series(1, 11) i");
        try
        {
            var n = await Navegador.Ingresar();
            Assert.Equal(10, n.Filas().Count);
            Assert.False(n.Listado("Pagina11"));
            await n.Grilla("Page$2");
            Assert.True(n.Listado("Pagina11") && !n.Listado("Pagina1"));
        }
        finally
        {
            Navegador.Sql("delete from Gerencia where Descripcion like 'Pagina%'");
        }
    }

    [Fact]
    public async Task TipoProcesoAgregaCambiaYElimina()
    {
        var n = await Navegador.Ingresar();
        await n.Mantener("/Maestros/TipoProceso_Form.aspx", "txt_Descripcion");
    }

    [Fact]
    public async Task EmpresasConservaElEstadoAlCambiar()
    {
        var n = await Navegador.Ingresar();
        var cambiada = await n.Mantener("/Maestros/Empresas_Form.aspx", "txt_Razon",
            new() { ["txt_Alias"] = "ALI", ["CheckBox3"] = "on" });
        Assert.Equal(["ALI", "True"], cambiada[3..5]);
    }

    [Fact]
    public async Task UnTextoVacioSeleccionadoQuedaVacio()
    {
        var n = await Navegador.Ingresar();
        foreach (var (ruta, campo, vacio) in new[] {
            ("/Maestros/Empresas_Form.aspx", "txt_Razon", "txt_Alias"),
            ("/Maestros/Carteras_Form.aspx", "txt_Descripcion", "txtValor") })
        {
            await n.Abrir(ruta);
            await n.Boton("btn_Nuevo");
            // The optional field is posted empty; after reselecting the row it must come back
            // empty, and the row is deleted so the loop leaves nothing behind.
            await n.Boton("btn_Aceptar", new() { [campo] = "Sin texto", [vacio] = "" });
            await n.Seleccionar("Sin texto");
            Assert.Equal("", n.Valor(vacio));
            await n.Boton("btn_Eliminar");
        }
    }

    [Fact]
    public async Task CarterasListaSoloSuGrupo()
    {
        // This row belongs to the 'Moneda' group, so it must not appear on the portfolios page.
        Navegador.Sql("insert into Parametros (Descripcion, Valor, Grupo) values ('Ajena', 'X', 'Moneda')");
        var n = await Navegador.Ingresar();
        var cambiada = await n.Mantener("/Maestros/Carteras_Form.aspx", "txt_Descripcion", new() { ["txtValor"] = "V1" });
        Assert.Equal("V1", cambiada[2]);
        Assert.False(n.Listado("Ajena"));
    }

    [Fact]
    public async Task SinFilaEnUsuarioAccesoLaPaginaRespondeProhibido()
    {
        var n = await Navegador.Ingresar();
        // Access is removed after login, so the next request must get 403 Forbidden; finally puts
        // the row back.
        Navegador.Sql("delete from UsuarioAcceso where Usuario = 'admin' and Pagina = 'Gerencias_Form.aspx'");
        try
        {
            await n.Abrir("/Maestros/Gerencias_Form.aspx");
            Assert.Equal(HttpStatusCode.Forbidden, n.Estado);
        }
        finally
        {
            Navegador.Sql("insert into UsuarioAcceso values ('admin', 'Gerencias_Form.aspx')");
        }
    }
}
