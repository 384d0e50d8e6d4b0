/*
 * Serves a page that maintains TipoDocumento records, each tied to an IdGerencia chosen from a
 * dropdown filled from GerenciaBL. It follows a list-and-edit pattern: modoForm in ViewState picks
 * the panel shown by CambiarVista and whether saving inserts or updates. The grid carries the
 * IdGerencia in cell 3, hidden in RowCreated, so selecting a row can restore the dropdown choice
 * alongside the code and description. Deletion treats a result of -1 from EliminarTipoDocumento as
 * a record that still has documents attached.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Caltavan.Comun.BE;
using Caltavan.Comun.BL;
using Caltavan.SGCPD.BL;


public partial class Maestros_TipoDocumento_Form : System.Web.UI.Page
{
    /// <summary>
    /// Recreated in Page_Load on every request, and used by every handler below.
    /// </summary>
    private TipoDocumentoBL objTipoDocumentoBL;
    public Modo modoForm
    {
        get
        {
            // Defaults to Lectura until a mode has been stored. The enum is read back from its
            // name with Enum.Parse.
            if (ViewState["_modoForm_"] == null) return Modo.Lectura;
            return (Modo)Enum.Parse(typeof(Modo), ViewState["_modoForm_"].ToString());
        }
        set
        {
            ViewState["_modoForm_"] = value;
        }
    }
    //Cargar DropDownList de Módulos
    private void CargarCombos()
    {
        // Items show Descripcion and carry IdGerencia as their value, which LeerEntidad later
        // converts to an int. "Todas" is inserted at index 1, after the first item, and its value
        // -1 is what gets saved if it is chosen.
        ddl_Modulos.DataTextField = "Descripcion";
        ddl_Modulos.DataValueField = "IdGerencia";
        ddl_Modulos.DataSource = new GerenciaBL().ListarGerencia();
        ddl_Modulos.DataBind();
        Util.AgregarSeleccione(ddl_Modulos);
        ddl_Modulos.Items.Insert(1, new ListItem("Todas","-1"));
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // The grid and dropdown are bound only on the first request. On postbacks they keep their
        // items from ViewState, so the selection made by the user is not lost.
        Util.ValidarUsuarioAcceso("TipoDocumento_Form.aspx");
        Master.SetMapPath("Parametros > Tipo Documento - Prestamos");
        objTipoDocumentoBL = new TipoDocumentoBL();
        if (!IsPostBack)
        {
            CargarData();
            CargarCombos();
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
        gvw_Datos.DataSource = objTipoDocumentoBL.ListarTipoDocumento();
        gvw_Datos.DataBind();
    }
    //Evento click del boton Botón Nuevo
    protected void btn_Nuevo_Click(object sender, EventArgs e)
    {
        modoForm = Modo.Nuevo;
        CambiarVista();
        LimpiarControles();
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
    private TipoDocumento LeerEntidad()
    {
        TipoDocumento objTipoDocumento = new TipoDocumento();
        objTipoDocumento.Descripcion = txt_Descripcion.Text;
        // Converts the selected value, so "Todas" yields IdGerencia -1, and a value that is not
        // numeric throws inside btn_Aceptar_Click's try block.
        objTipoDocumento.IdGerencia = Convert.ToInt32(ddl_Modulos.SelectedValue);
        objTipoDocumento.IdTipoDocumento = (txt_Codigo.Text.Equals(string.Empty) ? 0 : Convert.ToInt32(txt_Codigo.Text));
        return objTipoDocumento;
    }
    //Evento click del boton Botón Grabar
    protected void btn_Aceptar_Click(object sender, EventArgs e)
    {
        try
        {
            ///Controla si el formulario es Nuevo y daremos a guardar
            if (modoForm == Modo.Nuevo)
            {
                objTipoDocumentoBL.InsertarTipoDocumento(LeerEntidad());
                Mensaje.MessageBox(Constantes.TraerMensajeInsercion(), this);
            }
            //Controla si es el formulario esta en Modo Edicion y daremos a actualizar
            if (modoForm == Modo.Edicion)
            {
                objTipoDocumentoBL.ActualizarTipoDocumento(LeerEntidad());
                Mensaje.MessageBox(Constantes.TraerMensajeActualizacion(), this);
            }
            LimpiarControles();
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
    private void LimpiarControles()
    {
        txt_Codigo.Text = string.Empty;
        txt_Descripcion.Text = string.Empty; 
        // Clears the selection, so the dropdown falls back to showing its first item.
        ddl_Modulos.SelectedIndex = -1;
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
        txt_Codigo.Text = gvw_Datos.Rows[gvw_Datos.SelectedIndex].Cells[1].Text;
        txt_Descripcion.Text = HttpUtility.HtmlDecode(gvw_Datos.Rows[gvw_Datos.SelectedIndex].Cells[2].Text.Replace("&nbsp;", string.Empty));
        // Cell 3 holds the record's IdGerencia. The current selection is cleared before marking
        // the match, because a DropDownList refuses two selected items. If no item matches, the
        // previous selection is kept.
        if (ddl_Modulos.Items.FindByValue(gvw_Datos.Rows[gvw_Datos.SelectedIndex].Cells[3].Text) != null)
        {
            ddl_Modulos.SelectedIndex = -1;
            ddl_Modulos.Items.FindByValue(gvw_Datos.Rows[gvw_Datos.SelectedIndex].Cells[3].Text).Selected = true;
        }        
        modoForm = Modo.Edicion;
        CambiarVista();
        btn_Eliminar.Visible = true;
        btn_Eliminar.UpdateAfterCallBack = true;
    }
    //Permite esconder la celda del grid, para no mostrar el data en el grid.
    public void gvw_Datos_RowCreated(Object sender, GridViewRowEventArgs e)
    {
        // Hides cell 3 with display:none in header and data rows rather than dropping the column,
        // so its text stays readable by SelectedIndexChanged while users never see it.
        if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Header)
        {
            e.Row.Cells[3].Style.Add(HtmlTextWriterStyle.Display, "none");
        }
    }

    private void ActualizarData()
    {        
        // The grid returns to page 0 before rebinding, so the reloaded list starts at its first
        // page.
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
            // A result of -1 means documents are still linked. The form then stays in edit mode
            // with a message, and the grid is not reloaded.
            if (objTipoDocumentoBL.EliminarTipoDocumento(miCodigoID).Equals(-1))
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

            // Any exception from the delete is reported as the type still having records
            // associated with it.
            Mensaje.MessageBox("Existen registros asociados a este tipo de documento, no se puede eliminar", this);
        }
    }
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        // Walks only the rows of the displayed page and deletes those whose checkbox in cell 5 is
        // ticked. A -1 result shows a message but the loop goes on to the next ticked row. An
        // exception shows a message and returns before the grid is rebound.
        int i = 0;
        for (i = 0; i < gvw_Datos.Rows.Count; i++)
        {
            if (((CheckBox)gvw_Datos.Rows[i].Cells[5].Controls[1]).Checked)
            {
                try
                {
                    if (objTipoDocumentoBL.EliminarTipoDocumento(Convert.ToInt32(gvw_Datos.Rows[i].Cells[1].Text)).Equals(-1))
                    {
                        Mensaje.MessageBox("Este registro tiene asociado documentos, eliminelos y vuelva a intentarlo", this);
                    }
                }
                catch (Exception)
                {
                    Mensaje.MessageBox("Este registro tiene asociado indices, eliminelos y vuelva a intentarlo", this);
                    return;
                }
            }
        }
        CargarData();
    }
}
