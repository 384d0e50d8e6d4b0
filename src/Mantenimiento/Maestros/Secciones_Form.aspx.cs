/*
 * Maintains the section list on one page, using a paged grid panel and an edit panel. The Modo
 * value kept in ViewState decides which panel CambiarVista shows. Selecting a row or pressing New
 * fills the edit fields and switches the mode. Aceptar inserts or updates through SeccionBL
 * according to that mode, and the delete handlers remove either the edited record or every checked
 * row. The Anthem UpdateAfterCallBack flags make the changed panels and buttons re-render in the
 * callback response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Anthem;
using Caltavan.Comun.BL.Databases;
using Caltavan.Inv.BL;
using Caltavan.Inv.BE;

public partial class Secciones_Form : System.Web.UI.Page
{
    /// <summary>
    /// Created anew in Page_Load on each request, which runs before the button and grid handlers
    /// that use it.
    /// </summary>
    private SeccionBL ObjSeccionBL;
    /// <summary>
    /// Kept across postbacks in ViewState, and reads as Listar while nothing is stored, as on first
    /// load. The stored value is read back by parsing its name, e.g. Editar gives "Editar" and then
    /// Modo.Editar.
    /// </summary>
    public Modo modoForm {
        set {
            this.ViewState["_modoForm_"] = value;
        }
        get {
            if (ViewState["_modoForm_"] == null)
            {
                return Modo.Listar;
            }
            else
            {
                return (Modo)Enum.Parse(typeof(Modo), ViewState["_modoForm_"].ToString());
            }
        }
    }

    /// <summary>
    /// Deletes each ticked row on the grid's current page, one call per row. A -1 result means the
    /// record has linked documents; the message is shown and the loop goes on. An exception shows
    /// an error and returns at once, so rows already deleted stay deleted and the grid is not
    /// reloaded.
    /// </summary>
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        int i = 0;
        for (i = 0; i < this.gvw_Datos.Rows.Count; i++)
        {
            // Cell 3 must hold the checkbox as its second control and cell 1 the numeric id, or
            // the cast or the conversion throws.
            if (((CheckBox)this.gvw_Datos.Rows[i].Cells[3].Controls[1]).Checked)
            {
                try
                {

                    if (ObjSeccionBL.EliminarSeccion(Convert.ToInt32(gvw_Datos.Rows[i].Cells[1].Text)).Equals(-1))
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

    #region EVENTOS

    protected void Page_Load(object sender, EventArgs e)
    {
        Util.ValidarUsuarioAcceso("Secciones_Form.aspx");
        Master.SetMapPath("Maestros > Secciones");
        ObjSeccionBL = new SeccionBL();

        if (!IsPostBack)
        {
            // The id box stays in the form, hidden by CSS, because it carries the edited record's
            // id between requests.
            txt_Codigo.Style.Add(HtmlTextWriterStyle.Display, "none");

            CargarData();
        }

    }

    public void gvw_Datos_PageIndexChanging(Object sender, GridViewPageEventArgs e)
    {
        //e.NewPageIndex le damos el indice de la paguina que elijamos y
        //cargamos los datos nuevamente
        gvw_Datos.PageIndex = e.NewPageIndex;
        CargarData();
    }


    /// <summary>
    /// Uses its own SeccionBL instance rather than the field, and rebinds at the grid's current
    /// PageIndex.
    /// </summary>
    private void CargarData()
    {
        gvw_Datos.DataSource = new SeccionBL().ListarSeccion();
        gvw_Datos.DataBind();
    }



    protected void btn_Nuevo_Click(object sender, EventArgs e)
    {
        modoForm = Modo.Nuevo;
        CambiarVista();
        LimpiarContSeccion();
        btn_Eliminar.Visible = false;
        btn_Eliminar.UpdateAfterCallBack = true;
    }



    private void CambiarVista()
    {
        switch (modoForm)
        {
            case Modo.Nuevo:
                pnl_EditGrid.Visible = true;
                pnl_Grid.Visible = false;
                ActualizarDespuesDeCallBack();
                break;
            case Modo.Editar:
                pnl_EditGrid.Visible = true;
                pnl_Grid.Visible = false;
                ActualizarDespuesDeCallBack();
                break;
            case Modo.Listar:
                pnl_EditGrid.Visible = false;
                pnl_Grid.Visible = true;
                ActualizarDespuesDeCallBack();
                break;
        }
    }

    private void ActualizarDespuesDeCallBack()
    {
        pnl_EditGrid.UpdateAfterCallBack = true;
        pnl_Grid.UpdateAfterCallBack = true;
    }
    private Seccion LeerEntidad()
    {
        Seccion objSeccion = new Seccion();
        objSeccion.Descripcion = txt_Descripcion.Text;
        // An empty id box, as after New, gives 0.
        objSeccion.IdSeccion = txt_Codigo.Text.Equals(string.Empty) ? 0 : Convert.ToInt32(txt_Codigo.Text);
        return objSeccion;
    }
    /// <summary>
    /// Neither branch runs in Listar mode, yet the form is still cleared and the list reloaded. On
    /// an exception the edit panel keeps its values so the user can retry.
    /// </summary>
    protected void btn_Aceptar_Click(object sender, EventArgs e)
    {
        try
        {
            // 1 - NUEVO - 0 - EDITAR
            if (modoForm == Modo.Nuevo)
            {
                ObjSeccionBL.InsertarSeccion(LeerEntidad());
                Mensaje.MessageBox(Constantes.TraerMensajeInsercion(), this);
            }
            if (modoForm == Modo.Editar)
            {
                ObjSeccionBL.ActualizarSeccion(LeerEntidad());
                Mensaje.MessageBox(Constantes.TraerMensajeActualizacion(), this);
            }

            LimpiarContSeccion();
            modoForm = Modo.Listar;
            CambiarVista();
            CargarData();

        }
        catch (Exception )
        {
            // por si exploto la aplicacion le mandamos al cliente un mensaje de error
            Mensaje.MessageBox(Constantes.TraerMensajeError(), this);
        }
    }

    private void LimpiarContSeccion()
    {
        txt_Codigo.Text = string.Empty;
        txt_Descripcion.Text = string.Empty;
    }

    protected void btn_cancelar_Click(object sender, EventArgs e)
    {
        modoForm = Modo.Listar;
        CambiarVista();
    }
    protected void gvw_Datos_SelectedIndexChanged(object sender, EventArgs e)
    {
        txt_Codigo.Text = gvw_Datos.Rows[gvw_Datos.SelectedIndex].Cells[1].Text;
        // Grid cells hold HTML-encoded text and show an empty value as &nbsp;, so "A &amp; B"
        // becomes "A & B" and "&nbsp;" becomes an empty box.
        txt_Descripcion.Text = HttpUtility.HtmlDecode(gvw_Datos.Rows[gvw_Datos.SelectedIndex].Cells[2].Text.Replace("&nbsp;", string.Empty));
        modoForm = Modo.Editar;
        CambiarVista();
        btn_Eliminar.Visible = true;
        btn_Eliminar.UpdateAfterCallBack = true;
    }
    private void ActualizarData()
    {
        // Returns to the first page, whichever page was open, before rebinding.
        gvw_Datos.PageIndex = 0;
        CargarData();
        gvw_Datos.UpdateAfterCallBack = true;
    }

    protected void btn_Editar_Click(object sender, EventArgs e)
    {
        ActualizarData();
    }

    /// <summary>
    /// Deletes the record loaded by row selection. On a -1 result, meaning linked documents, it
    /// returns and leaves the edit view open.
    /// </summary>
    protected void btn_Eliminar_Click(object sender, EventArgs e)
    {
        int IdSeccion = Convert.ToInt32(txt_Codigo.Text);
        try
        {

            if (ObjSeccionBL.EliminarSeccion(IdSeccion).Equals(-1))
            {
                Mensaje.MessageBox("Este registro tiene asociado documentos, eliminelos y vuelva a intentarlo", this);
                return;
            }
            Mensaje.MessageBox(Constantes.TraerMensajeEliminacion(), this);
          


            modoForm = Modo.Listar;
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
    #endregion EVENTOS
}
