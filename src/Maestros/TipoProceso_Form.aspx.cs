using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Caltavan.SGCPD.BE;
using Caltavan.SGCPD.BL;


public partial class Maestros_TipoProceso_Form : System.Web.UI.Page
{
    /// <summary>
    /// Created in Page_Load on each request, and used by every handler below.
    /// </summary>
    private TipoProcesoBL objTipoProcesoBL;
    /// <summary>
    /// Persists the mode in ViewState across postbacks. If nothing is stored yet, it returns
    /// Lectura.
    /// </summary>
    public Modo modoForm
    {
        get
        {
            // Null on the first load, before any handler has set a mode.
            if (ViewState["_modoForm_"] == null) return Modo.Lectura;
            return (Modo)Enum.Parse(typeof(Modo), ViewState["_modoForm_"].ToString());
        }
        set
        {
            ViewState["_modoForm_"] = value;
        }
    }
    /// <summary>
    /// Deletes each ticked row on the displayed page, taking the checkbox from cell 3 and the code
    /// from cell 1. A -1 result, meaning documents are linked, shows a message and the loop
    /// continues. An exception shows a message and returns at once, skipping the grid reload.
    /// </summary>
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        int i = 0;
        for (i = 0; i < gvw_Datos.Rows.Count; i++)
        {
            if (((CheckBox)gvw_Datos.Rows[i].Cells[3].Controls[1]).Checked)
            {
                try
                {
                    if (objTipoProcesoBL.EliminarTipoProceso(Convert.ToInt32(gvw_Datos.Rows[i].Cells[1].Text)).Equals(-1))
                    {
                        Mensaje.MessageBox("Este registro tiene asociado documentos, eliminelos y vuelva a intentarlo", this);
                    }
                }
                catch (Exception)
                {
                    Mensaje.MessageBox("Error al eliminar, consulte a su administrador", this);
                    return;
                }
            }
        }
        CargarData();
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request. The grid is bound only on the first one, and postbacks rely on
        // ViewState for its rows.
        Util.ValidarUsuarioAcceso("TipoProceso_Form.aspx");
        Master.SetMapPath("Parametros > Tipo Proceso");
        objTipoProcesoBL = new TipoProcesoBL();
        if (!IsPostBack)
        {
            CargarData();

        }
    }

    public void gvw_Datos_PageIndexChanging(Object sender, GridViewPageEventArgs e)
    {
        gvw_Datos.PageIndex = e.NewPageIndex;
        CargarData();
    }
    //Cargar Datos del nuevo formulario (Lectura)
    private void CargarData()
    {
        gvw_Datos.DataSource = objTipoProcesoBL.ListarTipoProceso();
        gvw_Datos.DataBind();
    }
    //Evento click del boton Botón Nuevo
    protected void btn_Nuevo_Click(object sender, EventArgs e)
    {
        // modoForm must be set before CambiarVista, which reads it to show the edit panel. The
        // delete button is hidden because the blank form has no record to delete.
        modoForm = Modo.Nuevo;
        CambiarVista();
        LimpiarContTipoProceso();
        btn_Eliminar.Visible = false;
        btn_Eliminar.UpdateAfterCallBack = true;
    }
    //Cambiar Vista del formulario
    private void CambiarVista()
    {

        switch (modoForm)
        {
            case Modo.Nuevo://Nuevo Registro                
                pnl_EditGrid.Visible = true;
                pnl_Grid.Visible = false;
                ActualizarDespuesDeCallBack();
                break;
            case Modo.Edicion:
                pnl_EditGrid.Visible = true;
                pnl_Grid.Visible = false;
                ActualizarDespuesDeCallBack();
                break;
            case Modo.Lectura:
                pnl_EditGrid.Visible = false;
                pnl_Grid.Visible = true;
                ActualizarDespuesDeCallBack();
                break;
        }
    }
    //Para actualizar los paneles del formulario
    private void ActualizarDespuesDeCallBack()
    {
        pnl_EditGrid.UpdateAfterCallBack = true;
        pnl_Grid.UpdateAfterCallBack = true;
    }
    protected void TextBox6_TextChanged(object sender, EventArgs e)
    {
    }
    //Leer los datos del formulario, para luego insertarlo en la BD
    private TipoProceso LeerEntidad()
    {
        TipoProceso objTipoProceso = new TipoProceso();
        objTipoProceso.Descripcion = txt_Descripcion.Text;
        // A blank code, as after Nuevo, becomes 0. A code such as "7" from a selected row becomes
        // 7 and identifies the record to update.
        objTipoProceso.IdTipoProceso = (txt_Codigo.Text.Equals(string.Empty) ? 0 : Convert.ToInt32(txt_Codigo.Text));
        return objTipoProceso;
    }
    //Evento click del boton Botón Grabar
    protected void btn_Aceptar_Click(object sender, EventArgs e)
    {
        try
        {
            ///Controla si el formulario es Nuevo y daremos a guardar
            if (modoForm == Modo.Nuevo)
            {
                objTipoProcesoBL.InsertarTipoProceso(LeerEntidad());
                Mensaje.MessageBox(Constantes.TraerMensajeInsercion(), this);
            }
            //Controla si es el formulario esta en Modo Edicion y daremos a actualizar
            if (modoForm == Modo.Edicion)
            {
                objTipoProcesoBL.ActualizarTipoProceso(LeerEntidad());
                Mensaje.MessageBox(Constantes.TraerMensajeActualizacion(), this);
            }
            // Reached after either branch, or after neither when the mode is Lectura. Clearing,
            // the return to read mode and the reload all happen only if the save did not throw.
            LimpiarContTipoProceso();
            modoForm = Modo.Lectura;
            CambiarVista();
            CargarData();
        }
        catch (Exception ex)
        {
            Mensaje.MessageBox(Constantes.TraerMensajeError(), this);
        }
    }
    //Limpiar los datos del formulario
    private void LimpiarContTipoProceso()
    {
        txt_Codigo.Text = string.Empty;
        txt_Descripcion.Text = string.Empty;   
    }
    //Evento click del boton Botón Cancelar
    protected void btn_cancelar_Click(object sender, EventArgs e)
    {
        modoForm = Modo.Lectura;
        CambiarVista();
    }
    //Cargar Datos al seleccionar un registro del Grid(gvw_Datos).
    protected void gvw_Datos_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The code comes from cell 1 and the description from cell 2. The &nbsp; written for an
        // empty cell is removed first, then entities are decoded, so an empty description gives
        // "".
        txt_Codigo.Text = gvw_Datos.Rows[gvw_Datos.SelectedIndex].Cells[1].Text;
        txt_Descripcion.Text = HttpUtility.HtmlDecode(gvw_Datos.Rows[gvw_Datos.SelectedIndex].Cells[2].Text.Replace("&nbsp;", string.Empty));
        modoForm = Modo.Edicion;
        CambiarVista();
        btn_Eliminar.Visible = true;
        btn_Eliminar.UpdateAfterCallBack = true;
    }

    private void ActualizarData()
    {        
        // Resets to the first page before rebinding, so the list is shown from its start after a
        // change.
        gvw_Datos.PageIndex = 0;
        CargarData();
        gvw_Datos.UpdateAfterCallBack = true;        
    }

    protected void btn_Editar_Click(object sender, EventArgs e)
    {
        ActualizarData();
    }

    protected void btn_Eliminar_Click(object sender, EventArgs e)
    {
        int miCodigoID = Convert.ToInt32(txt_Codigo.Text);        
        try
        {
            // -1 signals that documents are still linked. The form then stays in edit mode with a
            // message. Otherwise it returns to read mode and reloads from page one.
            if (objTipoProcesoBL.EliminarTipoProceso(miCodigoID).Equals(-1))
            {
                Mensaje.MessageBox("Este registro tiene asociado documentos, eliminelos y vuelva a intentarlo", this);
                return;
            }
            Mensaje.MessageBox(Constantes.TraerMensajeEliminacion(), this);
            modoForm = Modo.Lectura;
            CambiarVista();
            ActualizarData();
        }
        catch (Exception)
        {
            Mensaje.MessageBox(Constantes.TraerMensajeError(), this);
        }
    }
}
