/*
 * Tests the two document type pages: the loan page, where the dropdown value -1 is listed as
 * "Todas", and the cataloguing page, whose deletions must not touch loan rows.
 */
namespace Caltavan.Tests;

public class TipoDocumentoTests
{
    [Fact]
    public async Task PrestamosListaLaGerenciaOTodasYLaMuestraAlSeleccionar()
    {
        Navegador.Sql("insert into Gerencia (IdGerencia, Descripcion) values (901, 'Comercial'), (902, 'Operaciones')");
        var n = await Navegador.Ingresar();
        await n.Abrir("/Maestros/TipoDocumento_Form.aspx");
        await n.Boton("btn_Nuevo");
        await n.Boton("btn_Aceptar", new() { ["txt_Descripcion"] = "Contratos", ["ddl_Modulos"] = "-1" });
        Assert.Equal("Todas", n.Fila("Contratos").Celdas[4]);
        await n.Seleccionar("Contratos");
        Assert.Equal("-1", n.Valor("ddl_Modulos"));

        var cambiada = await n.Mantener("/Maestros/TipoDocumento_Form.aspx", "txt_Descripcion",
            new() { ["ddl_Modulos"] = "901" }, new() { ["ddl_Modulos"] = "902" });
        Assert.Equal(["902", "Operaciones"], cambiada[3..5]);
    }

    [Fact]
    public async Task CatalogacionEliminaLosTildadosSinTocarPrestamos()
    {
        // El segundo registro de catalogacion sera el 702, como este de prestamos
        Navegador.Sql("select setval('tipodocumento2_idtipodocumento_seq', 700); " +
            "insert into TipoDocumento (IdTipoDocumento, Descripcion, IdGerencia) values (702, 'Prestamo702', -1)");
        var n = await Navegador.Ingresar();
        // Mantener deletes the second cataloguing record by ticking it; the loan row with the same
        // id must still be listed afterwards.
        await n.Mantener("/Maestros/TipoDocumento2_Form.aspx", "txt_Descripcion");
        await n.Abrir("/Maestros/TipoDocumento_Form.aspx");
        Assert.True(n.Listado("Prestamo702"));
    }
}
