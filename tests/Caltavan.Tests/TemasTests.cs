/*
 * Runs the Mantener add, change and delete cycle on the topics page.
 */
namespace Caltavan.Tests;

public class TemasTests
{
    [Fact]
    public async Task TemasAgregaCambiaYElimina()
    {
        var n = await Navegador.Ingresar();
        await n.Mantener("/Mantenimiento/Maestros/Temas_Form.aspx", "txt_Descripcion");
    }
}
