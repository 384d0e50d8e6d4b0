//Ingreso: stand-in del inicio de sesion, valida contra las credenciales del web.config
using System;
using System.Web.Security;

public partial class Login : System.Web.UI.Page
{
    protected void btn_Ingresar_Click(object sender, EventArgs e)
    {
        if (FormsAuthentication.Authenticate(txt_Usuario.Text, txt_Clave.Text))
        {
            FormsAuthentication.RedirectFromLoginPage(txt_Usuario.Text, false);
        }
        else
        {
            lbl_Mensaje.Text = "Usuario o clave incorrectos";
        }
    }
}
