/*
 * A single ASP.NET page maintains SubSerie records, each linked to a Serie chosen from ddl_Serie,
 * using the same grid/edit-panel switching driven by modoForm in ViewState. On the first request
 * it hides the code box, binds the grid and fills the Serie list. Selecting a row copies visible
 * and hidden cells into the form, including the Serie id and status from columns that
 * gvw_Datos_RowCreated hides in the browser. Deletions go through SubSerieBL.EliminarSubSerie,
 * whose result of -1 is reported as linked documents rather than as a completed deletion.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Caltavan.Inv.BE;
using Caltavan.Inv.BL;


public partial class Maestros_MaeArchivo_Form : System.Web.UI.Page
{
    /// <summary>
    /// Created on every request in Page_Load, which runs before the event handlers that use it.
    /// </summary>
    SubSerieBL objSubSerieBL;

    /// <summary>
    /// Returns Buscar until a mode has been stored; the stored enum is read back from its name.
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
    /// The list's values are IdSerie numbers, and LeerEntidad converts the selected value to an
    /// int, so any item that Util.AgregarSeleccione adds must be handled by that conversion.
    /// </summary>
    void CargarCombos()
    {
        ddl_Serie.DataTextField = "Descripcion";
        ddl_Serie.DataValueField = "IdSerie";
        ddl_Serie.DataSource = new SerieBL().ListarSerie();
        ddl_Serie.DataBind();
        Util.AgregarSeleccione(ddl_Serie);
        
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        Util.ValidarUsuarioAcceso("SubSeries_Form.aspx");

        Master.SetMapPath("Maestros > SubSerie Documental");
        objSubSerieBL = new SubSerieBL();
        if (!IsPostBack)
        {
            // The code box is hidden but still posts back, so it keeps the id of the row being
            // edited.
            txt_Codigo.Style.Add(HtmlTextWriterStyle.Display, "none");
            CargarData();        
            CargarCombos();
        }
    }
    /// <summary>
    /// Rebinds after the page index changes so the new page's rows are shown.
    /// </summary>
    public void gvw_Datos_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {        
        gvw_Datos.PageIndex = e.NewPageIndex;
        CargarData();
    }


    private void CargarData()
    {        
        gvw_Datos.DataSource = objSubSerieBL.ListarSubSerie();
        gvw_Datos.DataBind();
    }


    /// <summary>
    /// A new record has no id, so the delete button is hidden.
    /// </summary>
    protected void btn_Nuevo_Click(object sender, EventArgs e)
    {
        modoForm = Modo.Nuevo;
        CambiarVista();
        LimpiarControles();
        btn_Eliminar.Visible = false;
        btn_Eliminar.UpdateAfterCallBack = true;
    }

    /// <summary>
    /// Modificar and Nuevo both show only the edit panel, while Buscar shows only the grid.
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
    /// A non-numeric Serie value or code throws here, and btn_Aceptar_Click's catch reports it.
    /// </summary>
    SubSerie LeerEntidad()
    {
        SubSerie objEnt = new SubSerie();
        objEnt.Descripcion = txt_Descripcion.Text;
        objEnt.Estado = CheckBox3.Checked;
        objEnt.IdSerie = Convert.ToInt32(ddl_Serie.SelectedValue);
        objEnt.IdSubSerie = txt_Codigo.Text.Equals(string.Empty) ? 0 : Convert.ToInt32(txt_Codigo.Text);

        return objEnt;
    }

    protected void btn_Aceptar_Click(object sender, EventArgs e)
    {

        try 
        {
            // In Buscar mode nothing is saved, yet the form is still cleared and the grid
            // reloaded.
            if (modoForm == Modo.Nuevo)
            {
                objSubSerieBL.InsertarSubSerie(LeerEntidad());
                Mensaje.MessageBox(Constantes.TraerMensajeInsercion(), this);
            }
            if (modoForm == Modo.Modificar)
            {
                objSubSerieBL.ActualizarSubSerie(LeerEntidad());
                Mensaje.MessageBox(Constantes.TraerMensajeActualizacion(), this);

            }
            LimpiarControles();
            modoForm = Modo.Buscar;
            CambiarVista();
            CargarData();
        }
        catch (Exception)
        {
            Mensaje.MessageBox(Constantes.TraerMensajeError(), this);
          }
    }

    private void LimpiarControles()
    { 
        txt_Codigo.Text = string.Empty;
        txt_Descripcion.Text = string.Empty;
        // Clears the selection; a DropDownList with nothing selected then falls back to its first
        // item.
        ddl_Serie.SelectedIndex = -1;
        CheckBox3.Checked = false;
    }

    protected void btn_cancelar_Click(object sender, EventArgs e)
    {
        modoForm = Modo.Buscar;
        CambiarVista();
        
    }
    protected void gvw_Datos_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Empty cells render as &nbsp;, which is removed before HTML-decoding the text.
        txt_Codigo.Text = gvw_Datos.Rows[gvw_Datos.SelectedIndex].Cells[1].Text;
        txt_Descripcion.Text = HttpUtility.HtmlDecode(gvw_Datos.Rows[gvw_Datos.SelectedIndex].Cells[2].Text.Replace("&nbsp;", string.Empty));
        // Cell 3 holds the IdSerie; if the list has no such value, the previous selection stays.
        if (ddl_Serie.Items.FindByValue(gvw_Datos.Rows[gvw_Datos.SelectedIndex].Cells[3].Text) != null)
        {
            // Clearing first is needed because a DropDownList throws when more than one item is
            // selected.
            ddl_Serie.SelectedIndex = -1;
            ddl_Serie.Items.FindByValue(gvw_Datos.Rows[gvw_Datos.SelectedIndex].Cells[3].Text).Selected = true;
        }
        // Cell 5 must read True or False, or this conversion throws.
        CheckBox3.Checked = Convert.ToBoolean(gvw_Datos.Rows[gvw_Datos.SelectedIndex].Cells[5].Text);
        modoForm = Modo.Modificar;
        CambiarVista();
        btn_Eliminar.Visible = true;
        btn_Eliminar.UpdateAfterCallBack = true;
    
    }
    /// <summary>
    /// Cells 3 and 5 are hidden only in the browser; their text still reaches the server for
    /// gvw_Datos_SelectedIndexChanged. Footer and pager rows are left alone.
    /// </summary>
    public void gvw_Datos_RowCreated(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Header)
        {
            e.Row.Cells[3].Style.Add(HtmlTextWriterStyle.Display, "none");
            e.Row.Cells[5].Style.Add(HtmlTextWriterStyle.Display, "none");
        }
    }
    /// <summary>
    /// Returns to page 0 before reloading so the data is shown from its start.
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
        // The code must be numeric, since this conversion is outside the try.
        int  id = Convert.ToInt32(txt_Codigo.Text);
            try 
            {
                // A result of -1 leaves the form in edit mode and the grid unchanged.
                if (objSubSerieBL.EliminarSubSerie(id).Equals(-1))
                {
                    Mensaje.MessageBox("Este registro tiene asociado documentos, eliminelos y vuelva a intentarlo", this);
                    return;
                }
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
    /// <summary>
    /// Checks the checkbox in cell 6 on the current page's rows only; a -1 result shows a message
    /// and the loop goes on, while an exception stops it without reloading the grid.
    /// </summary>
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        int i = 0;
        for (i = 0; i < gvw_Datos.Rows.Count; i++)
        {            
            if (((CheckBox)gvw_Datos.Rows[i].Cells[6].Controls[1]).Checked)
            {
                try
                {
                    if (objSubSerieBL.EliminarSubSerie(Convert.ToInt32(gvw_Datos.Rows[i].Cells[1].Text)).Equals(-1))
                    {
                        Mensaje.MessageBox("Este registro tiene asociado documentos, eliminelos y vuelva a intentarlo", this);
                    }
                }
                catch (Exception ex)
                {
                    Mensaje.MessageBox("Este registro tiene asociado indices, eliminelos y vuelva a intentarlo", this);
                    return;
                }
            }
        }
        CargarData();    
    }
}
