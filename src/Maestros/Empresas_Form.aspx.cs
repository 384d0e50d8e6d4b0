/*
 * A single ASP.NET page lists Empresa records in gvw_Datos and lets the user create, edit and
 * delete them through EmpresaBL. The page switches between two panels, the grid (pnl_Grid) and the
 * edit form (pnl_EditGrid), according to modoForm, which is kept in ViewState so the mode survives
 * postbacks. Selecting a row copies its cells into the form and enters Modificar, btn_Nuevo enters
 * Nuevo, and btn_Aceptar saves according to the mode and returns to Buscar. Every handler relies
 * on Page_Load having created objEmpresaBL first on the same request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Caltavan.SGCPD.BL;
using Caltavan.SGCPD.BE;



public partial class Maestros_Empresas_Form : System.Web.UI.Page
{
    /// <summary>
    /// Created anew in Page_Load on every request; the click and grid events run after Page_Load,
    /// so they always find it set.
    /// </summary>
    EmpresaBL objEmpresaBL;

    /// <summary>
    /// Falls back to Buscar when nothing has been stored yet, as on the first request; the stored
    /// value is read back by parsing its enum name.
    /// </summary>
    public Modo modoForm
    {
        get
        {
            if (ViewState["_modoForm_"] == null)
            {
                return Modo.Buscar;
            }
            return (Modo)Enum.Parse(typeof(Modo), ViewState["_modoForm_"].ToString());
        }
        set { ViewState["_modoForm_"] = value; }
    }
    
    /// <summary>
    /// Deletes every record whose checkbox in cell 5 is ticked, but only among the rows on the
    /// grid's current page; cell 1 must hold the numeric id.
    /// </summary>
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        int i = 0; 
        for (i = 0; i < gvw_Datos.Rows.Count; i++)
        {            
            if (((CheckBox)gvw_Datos.Rows[i].Cells[5].Controls[1]).Checked)
            {
                try
                {
                    objEmpresaBL.EliminarEmpresa(Convert.ToInt32(gvw_Datos.Rows[i].Cells[1].Text));
                }
                catch (Exception ex)
                {
                    Mensaje.MessageBox("Error al eliminar, consulte a su administrador", this);
                    // Records deleted before the failure stay deleted, and the grid is not
                    // reloaded on this path.
                    return; 
                }
            }
        }
        CargarData();    
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, before any other work.
        Util.ValidarUsuarioAcceso("Empresas_Form.aspx");

        Master.SetMapPath("Parametros > Empresas");
        objEmpresaBL = new EmpresaBL();
        // The grid is bound only on the first request; on postbacks handlers rebind it where the
        // data has changed.
        if (!IsPostBack)
        {           
            CargarData();        
           
        }
    }
    /// <summary>
    /// Rebinding is needed after setting PageIndex, or the grid keeps showing the old page.
    /// </summary>
    public void gvw_Datos_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {        
        gvw_Datos.PageIndex = e.NewPageIndex;
        CargarData();
    }


    private void CargarData()
    {        
        gvw_Datos.DataSource = objEmpresaBL.ListarEmpresa();
        gvw_Datos.DataBind();
    }


    /// <summary>
    /// The delete button is hidden because a new record has no id to delete yet.
    /// </summary>
    protected void btn_Nuevo_Click(object sender, EventArgs e)
    {
        modoForm = Modo.Nuevo;
        CambiarVista();
        LimpiarContEmpresa();
        btn_Eliminar.Visible = false;
        btn_Eliminar.UpdateAfterCallBack = true;
    }

    /// <summary>
    /// Buscar shows only the grid, while Modificar and Nuevo both show only the edit form; any
    /// other mode leaves the panels as they are.
    /// </summary>
    void CambiarVista()
    {
        switch (modoForm)
        {
            case Modo.Buscar:
                pnl_EditGrid.Visible = false;
                pnl_Grid.Visible = true;
                ActualizarDespuesDeCallBack();
                break;

            case Modo.Modificar:
                pnl_EditGrid.Visible = true;
                pnl_Grid.Visible = false;
                ActualizarDespuesDeCallBack();
                break;

            case Modo.Nuevo:
                pnl_EditGrid.Visible = true;
                pnl_Grid.Visible = false;
                ActualizarDespuesDeCallBack();
                break;
        }
    }

    void ActualizarDespuesDeCallBack()
    {
        pnl_EditGrid.UpdateAfterCallBack = true;
        pnl_Grid.UpdateAfterCallBack = true;
       
    }

    protected void TextBox6_TextChanged(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// An empty code gives id 0, as for a new record; a non-numeric code throws, which
    /// btn_Aceptar_Click catches.
    /// </summary>
    Empresa LeerEntidad()
    {
        Empresa objEnt = new Empresa();
        objEnt.Alias = txt_Alias.Text;
        objEnt.Estado = CheckBox3.Checked;
        objEnt.Razon = txt_Razon.Text;
        objEnt.IdEmpresa = txt_Codigo.Text.Equals(string.Empty) ? 0 : Convert.ToInt32(txt_Codigo.Text);
        return objEnt;
    }

    protected void btn_Aceptar_Click(object sender, EventArgs e)
    {

        try 
        {
            // When the mode is Buscar, neither save runs, but the form is still cleared and the
            // grid reloaded.
            if (modoForm == Modo.Nuevo)
            {
                objEmpresaBL.InsertarEmpresa(LeerEntidad());
                Mensaje.MessageBox(Constantes.TraerMensajeInsercion(), this);

            }
            if (modoForm == Modo.Modificar)
            {
                objEmpresaBL.ActualizarEmpresa(LeerEntidad());
                Mensaje.MessageBox(Constantes.TraerMensajeActualizacion(), this);

            }
            LimpiarContEmpresa();
            modoForm = Modo.Buscar;
            CambiarVista();
            CargarData();
        }
        catch (Exception )
        {
            Mensaje.MessageBox(Constantes.TraerMensajeError(), this);
          }
    }

    private void LimpiarContEmpresa()
    { 
        txt_Codigo.Text = string.Empty;
        txt_Razon.Text = string.Empty;
        txt_Razon.Text = string.Empty;
        txt_Alias.Text = string.Empty;
        CheckBox3.Checked = false;
    }

    protected void btn_cancelar_Click(object sender, EventArgs e)
    {
        modoForm = Modo.Buscar;
        CambiarVista();
        
    }
    /// <summary>
    /// Grid cells hold HTML-encoded text, and an empty cell renders as &amp;nbsp;, so that marker
    /// is removed before decoding; for example "A &amp;amp; B" becomes "A &amp; B". Cell 4 must
    /// read True or False, or Convert.ToBoolean throws.
    /// </summary>
    protected void gvw_Datos_SelectedIndexChanged(object sender, EventArgs e)
    {
        txt_Codigo.Text = gvw_Datos.Rows[gvw_Datos.SelectedIndex].Cells[1].Text;
        txt_Razon.Text = HttpUtility.HtmlDecode(gvw_Datos.Rows[gvw_Datos.SelectedIndex].Cells[2].Text.Replace("&nbsp;", string.Empty));
        txt_Alias.Text = HttpUtility.HtmlDecode(gvw_Datos.Rows[gvw_Datos.SelectedIndex].Cells[3].Text.Replace("&nbsp;", string.Empty));
        CheckBox3.Checked = Convert.ToBoolean(gvw_Datos.Rows[gvw_Datos.SelectedIndex].Cells[4].Text);
        modoForm = Modo.Modificar;
        CambiarVista();
        btn_Eliminar.Visible = true;
        btn_Eliminar.UpdateAfterCallBack = true;
    
    }
    /// <summary>
    /// Goes back to the first page so that the reloaded data is shown from its start.
    /// </summary>
    void ActualizarData()
    {
        gvw_Datos.PageIndex=0;
        CargarData();
        gvw_Datos.UpdateAfterCallBack = true;
    }
    protected void btn_Editar_Click(object sender, EventArgs e)
    {
        ActualizarData();
    }
    protected void btn_Eliminar_Click(object sender, EventArgs e)
    {
        // The code box must hold a number here, because this conversion runs before the try.
        int  id = Convert.ToInt32(txt_Codigo.Text);
            try 
            {
                objEmpresaBL.EliminarEmpresa(id);
                Mensaje.MessageBox(Constantes.TraerMensajeEliminacion(), this);

                modoForm = Modo.Buscar;
                CambiarVista();
                ActualizarData();
            }
           catch (Exception )
           {
               Mensaje.MessageBox(Constantes.TraerMensajeError(), this);
            }
    }
}
