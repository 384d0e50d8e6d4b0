/*
 * Lists, creates, edits and deletes parameter records of group "Cartera" through ParametrosBL,
 * switching between a grid panel and an edit panel. The current mode is kept in ViewState so it
 * survives postbacks. Each handler sets the mode, then calls CambiarVista to show the matching
 * panel. Selecting a row copies its cells into the text boxes and enters edit mode, and Aceptar
 * then inserts or updates according to that mode.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Anthem;
using Caltavan.SGCPD.BL;
using Caltavan.SGCPD.BE;

public partial class Carteras_Form : System.Web.UI.Page
{
    /// <summary>
    /// When nothing is stored yet, as on the first request, this reads as ModoLectura. The value is
    /// read back by parsing its name, so ModoEditar round-trips as "ModoEditar".
    /// </summary>
    public Modo modoForm
    {
        get
        {
            if (ViewState["_modoForm_"] == null)
            {
                return Modo.ModoLectura;
            }
            else
            {
                return (Modo)Enum.Parse(typeof(Modo), ViewState["_modoForm_"].ToString());
            }

        }
        set
        {
            ViewState["_modoForm_"] = value;
        }
    }

    /// <summary>
    /// Fields don't survive postbacks, so Page_Load rebuilds this on every request before any
    /// button or grid handler uses it.
    /// </summary>
    private ParametrosBL ObjParametrosBL;
    /// <summary>
    /// Deletes each row whose checkbox in cell 4 is ticked, using the id in cell 1. A -1 result
    /// shows a warning and the loop continues. An exception shows an error and returns at once, so
    /// later rows are not processed and the grid is not reloaded.
    /// </summary>
    protected void btn_Delete_Click(object sender , EventArgs e)
    {
        int j = 0;
        for (j = 0; j < gvw_Datos.Rows.Count; j++)
        {
            // validar chek
            if (((CheckBox)gvw_Datos.Rows[j].Cells[4].Controls[1]).Checked)
            {
                try
                {
                    if (ObjParametrosBL.EliminarParametros(Convert.ToInt32(gvw_Datos.Rows[j].Cells[1].Text)) == -1)
                        Mensaje.MessageBox("Este registro tiene asociado documentos, eliminelos y vuelva a intentarlo", this);
                }
                catch (Exception) { Mensaje.MessageBox("Error al eliminar, consulte a su administrador", this); return; }
            }
        }
        CargarData();
    }


    protected void Page_Load(object sender, EventArgs e)
    {
        Util.ValidarUsuarioAcceso("Carteras_Form.aspx");
        Master.SetMapPath("Parametros > Carteras");
        ObjParametrosBL = new ParametrosBL();
        if (!IsPostBack)
        {
            CargarData();
        }
    }

    public void gvw_Datos_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        gvw_Datos.PageIndex = e.NewPageIndex;
        CargarData();
    }

    private void CargarData()
    {
        // Only the "Cartera" group is listed, which matches the Grupo that LeerEntidad sets on
        // save.
        gvw_Datos.DataSource = new ParametrosBL().ListarParametrosxTipo("Cartera");
        gvw_Datos.DataBind();
    }


    protected void btn_Nuevo_Click(object sender, EventArgs e)
    {
        modoForm = Modo.ModoInsercion;
        CambiarVista();
        LimpiarContCartera();
        // Insert mode has no loaded record, so the single-record delete button is hidden.
        btn_Eliminar.Visible = false;
        btn_Eliminar.UpdateAfterCallBack = true;
    }



    #region "Métodos y Funciones"

    /// <summary>
    /// Insert and edit share the edit panel, and read mode shows the grid. Any other value leaves
    /// the panels unchanged.
    /// </summary>
    private void CambiarVista()
    {
        switch (modoForm)
        {
            case Modo.ModoInsercion:
                this.pnl_EditGrid.Visible = true;
                this.pnl_Grid.Visible = false;
                this.ActualizarDespuesDeCallBack();
                break;
            case Modo.ModoEditar:
                this.pnl_EditGrid.Visible = true;
                this.pnl_Grid.Visible = false;
                this.ActualizarDespuesDeCallBack();
                break;
            case Modo.ModoLectura:
                this.pnl_EditGrid.Visible = false;
                this.pnl_Grid.Visible = true;
                this.ActualizarDespuesDeCallBack();
                break;
            default:
                break;
        }
    }



    /// <summary>
    /// Marks both panels with Anthem's UpdateAfterCallBack so their new visibility is sent back in
    /// the callback response.
    /// </summary>
    private void ActualizarDespuesDeCallBack()
    {
        pnl_EditGrid.UpdateAfterCallBack = true;
        pnl_Grid.UpdateAfterCallBack = true;
    }




    #endregion


    private Parametros LeerEntidad()
    {
        Parametros objParam = new Parametros();
        objParam.Descripcion = txt_Descripcion.Text;
        // An empty code gives Id 0, as for a new record. Non-numeric text throws, and the caller's
        // catch shows the error message.
        objParam.Id = txt_Codigo.Text.Equals(string.Empty) ? 0 : Convert.ToInt32(txt_Codigo.Text);
        objParam.Valor = txtValor.Text;
        objParam.Grupo = "Cartera";
        return objParam;
    }
    protected void btn_Aceptar_Click(object sender, EventArgs e)
    {
        try
        {
            // These are two separate checks. In read mode neither one saves anything, but the form
            // is still cleared and the grid shown.
            if (modoForm == Modo.ModoInsercion)
            {
                ObjParametrosBL.InsertarParametros(LeerEntidad());
                Mensaje.MessageBox(Constantes.TraerMensajeInsercion(), this);
            }
            if (modoForm == Modo.ModoEditar)
            {
                ObjParametrosBL.ActualizarParametros(LeerEntidad());
                Mensaje.MessageBox(Constantes.TraerMensajeActualizacion(), this);
            }
            LimpiarContCartera();
            modoForm = Modo.ModoLectura;
            CambiarVista();
            CargarData();
        }
        catch (Exception)
        {
            Mensaje.MessageBox(Constantes.TraerMensajeError(), this);
        }
    }

    private void LimpiarContCartera()
    {
        txt_Codigo.Text = string.Empty;
        txt_Descripcion.Text = string.Empty;
        txtValor.Text = string.Empty;
    }


    protected void btn_cancelar_Click(object sender, EventArgs e)
    {
        modoForm = Modo.ModoLectura;
        CambiarVista();
    }


    protected void gvw_Datos_SelectedIndexChanged(object sender, EventArgs e)
    {
        txt_Codigo.Text = gvw_Datos.Rows[gvw_Datos.SelectedIndex].Cells[1].Text;
        // GridView renders an empty cell as "&nbsp;", which is removed before decoding; "A&amp;B"
        // becomes "A&B". Cell 3 holds the description and cell 2 the value.
        txt_Descripcion.Text = HttpUtility.HtmlDecode(gvw_Datos.Rows[gvw_Datos.SelectedIndex].Cells[3].Text.Replace("&nbsp;", string.Empty));
        txtValor.Text = HttpUtility.HtmlDecode(gvw_Datos.Rows[gvw_Datos.SelectedIndex].Cells[2].Text.Replace("&nbsp;", string.Empty));
        modoForm = Modo.ModoEditar;
        CambiarVista();
        btn_Eliminar.Visible = true;
        btn_Eliminar.UpdateAfterCallBack = true;
    }
    #region Métodos



    private void ActualizarData()
    {
        gvw_Datos.PageIndex = 0;
        this.CargarData();
        gvw_Datos.UpdateAfterCallBack = true;
    }


    #endregion


    protected void btn_Editar_Click(object sender, EventArgs e)
    {
        ActualizarData();
    }

    /// <summary>
    /// Deletes the record loaded in the edit form. On -1 the warning is shown and the form stays in
    /// edit mode. Otherwise it returns to the grid's first page.
    /// </summary>
    protected void btn_Eliminar_Click(object sender, EventArgs e)
    {
        int cod = Convert.ToInt32(txt_Codigo.Text);
        try
        {
            if (ObjParametrosBL.EliminarParametros(cod).Equals(-1))
            {
                Mensaje.MessageBox("Este registro tiene asociado documentos, eliminelos y vuelva a intentarlo", this);
                return;
            }
            Mensaje.MessageBox(Constantes.TraerMensajeEliminacion(), this);
            modoForm = Modo.ModoLectura;
            CambiarVista();
            ActualizarData();
        }
        catch (Exception)
        {
            Mensaje.MessageBox(Constantes.TraerMensajeError(), this);
        }
    }

    protected void btn_Click(object sender, EventArgs e)
    {

    }

}
