using System.Web.UI;

public partial class MasterPage : System.Web.UI.MasterPage
{
    //Muestra la ruta de la pagina actual, por ejemplo "Parametros > Gerencias"
    public void SetMapPath(string ruta)
    {
        lbl_MapPath.Text = ruta;
    }
}
