/*
 * Page helpers: an access check and a drop-down placeholder item.
 */
using System.Web;
using System.Web.UI.WebControls;
using Caltavan.Comun.BL.Databases;

public static class Util
{
    //Solo deja abrir la pagina al usuario que la tiene en la tabla UsuarioAcceso
    public static void ValidarUsuarioAcceso(string pagina)
    {
        if (BaseDatos.EjecutarConsulta("select 1 from UsuarioAcceso where Usuario = @p0 and Pagina = @p1",
            HttpContext.Current.User.Identity.Name, pagina).Rows.Count == 0)
        {
            HttpContext.Current.Response.StatusCode = 403;
            HttpContext.Current.Response.Write("Acceso denegado");
            // Ending the response stops the request here, so page code after the call does not
            // run.
            HttpContext.Current.Response.End();
        }
    }

    public static void AgregarSeleccione(DropDownList ddl)
    {
        // The value "0" stands for no selection; insert this after data binding, which would
        // otherwise replace the list.
        ddl.Items.Insert(0, new ListItem("--Seleccione--", "0"));
    }
}
