using System.Web;
using System.Web.UI;

public static class Mensaje
{
    //Muestra el texto al usuario en un alert del navegador
    public static void MessageBox(string texto, Page pagina)
    {
        pagina.ClientScript.RegisterStartupScript(typeof(Mensaje), "Mensaje",
            "alert('" + HttpUtility.JavaScriptStringEncode(texto) + "');", true);
    }
}
