/*
 * Drives the archive maintenance pages (sections, subsections, series, subseries, documentary
 * fund) through Navegador against the running site. Each test logs in as admin and mostly runs the
 * shared Mantener cycle of add, cancel, reload, change and delete. Tests that need parent rows
 * insert them first with Navegador.Sql, so the dropdowns have options to choose.
 */
namespace Caltavan.Tests;

public class ArchivoTests
{
    [Fact]
    public async Task SeccionesAgregaCambiaYElimina()
    {
        var n = await Navegador.Ingresar();
        await n.Mantener("/Mantenimiento/Maestros/Secciones_Form.aspx", "txt_Descripcion");
    }

    [Fact]
    public async Task SubSeccionesConservaSuSeccionAlCambiar()
    {
        Navegador.Sql("insert into Seccion values (801, 'Contabilidad'), (802, 'Tesoreria')");
        var n = await Navegador.Ingresar();
        // ddl_Seccion is sent only on insert, so the change step posts back whatever the page
        // rendered for it, and cells 3 and 4 of the changed row must still show section 802 and
        // its name.
        var cambiada = await n.Mantener("/Mantenimiento/Maestros/Subsecciones_Form.aspx", "txt_Descripcion", new() { ["ddl_Seccion"] = "802" });
        Assert.Equal(["802", "Tesoreria"], cambiada[3..5]);
    }

    [Fact]
    public async Task SeriesConservaElEstadoAlCambiar()
    {
        var n = await Navegador.Ingresar();
        var cambiada = await n.Mantener("/Maestros/Series_Form.aspx", "txt_Descripcion", new() { ["CheckBox3"] = "on" });
        Assert.Equal("True", cambiada[3]);
    }

    [Fact]
    public async Task SubSeriesConservaSuSerieYEstadoAlCambiar()
    {
        Navegador.Sql("insert into Serie values (801, 'Actas', false), (802, 'Informes', false)");
        var n = await Navegador.Ingresar();
        var cambiada = await n.Mantener("/Maestros/SubSeries_Form.aspx", "txt_Descripcion",
            new() { ["ddl_Serie"] = "802", ["CheckBox3"] = "on" });
        Assert.Equal(["802", "Informes", "True"], cambiada[3..6]);
    }

    [Fact]
    public async Task FondoDocumentalAgregaCambiaYElimina()
    {
        var n = await Navegador.Ingresar();
        await n.Mantener("/Maestros/FondoDoc_Form.aspx", "txt_Descripcion");
    }

    [Fact]
    public async Task SeccionEnUsoYSubSerieSinSerieMuestranError()
    {
        // The subsection row that points at section 811 must block deleting it: the test expects
        // an error alert and the section still listed after reload.
        Navegador.Sql("insert into Seccion values (811, 'Archivo Central'); insert into SubSeccion (Descripcion, IdSeccion) values ('Expedientes', 811)");
        var n = await Navegador.Ingresar();
        await n.Abrir("/Mantenimiento/Maestros/Secciones_Form.aspx");
        await n.EliminarSeleccionados("Archivo Central");
        Assert.True(n.Alerta("Error al eliminar, consulte a su administrador"));
        await n.Abrir("/Mantenimiento/Maestros/Secciones_Form.aspx");
        Assert.True(n.Listado("Archivo Central"));

        await n.Abrir("/Maestros/SubSeries_Form.aspx");
        await n.Boton("btn_Nuevo");
        await n.Boton("btn_Aceptar", new() { ["txt_Descripcion"] = "Huerfana" });
        // With no series chosen the dropdown holds "0", so the insert must fail with an error
        // alert and leave no "Huerfana" row.
        Assert.Equal("0", n.Valor("ddl_Serie"));
        Assert.True(n.Alerta("Error en la operacion, consulte a su administrador"));
        await n.Abrir("/Maestros/SubSeries_Form.aspx");
        Assert.False(n.Listado("Huerfana"));
    }
}
