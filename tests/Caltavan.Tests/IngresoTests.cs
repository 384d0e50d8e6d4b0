/*
 * Checks that a protected page first shows the login form, that a wrong password stays there with
 * an error, and that admin lands on Gerencias_Form.aspx.
 */
namespace Caltavan.Tests;

public class IngresoTests
{
    [Fact]
    public async Task ClaveErradaSeQuedaEnElIngresoYAdminEntraALaPaginaPorDefecto()
    {
        var navegador = new Navegador();
        await navegador.Abrir("/Maestros/Gerencias_Form.aspx");
        Assert.Contains("txt_Clave", navegador.Pagina);
        await navegador.Boton("btn_Ingresar", new() { ["txt_Usuario"] = "admin", ["txt_Clave"] = "otra" });
        Assert.Contains("Usuario o clave incorrectos", navegador.Pagina);

        navegador = await Navegador.Ingresar();
        Assert.Equal("/Maestros/Gerencias_Form.aspx", navegador.Url.AbsolutePath);
    }
}
