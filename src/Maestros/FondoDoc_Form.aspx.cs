/*
 * Maintains fondo documental records through FondoDocumentalBL, with a grid panel for listing and
 * an edit panel for one record. The form mode lives in ViewState, and CambiarVista shows the panel
 * that mode needs. Row selection fills the edit form in edit mode, while Nuevo clears it in insert
 * mode. Aceptar saves according to the mode and returns to the refreshed grid.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Anthem;
using Caltavan.Inv.BE;
using Caltavan.Inv.BL;

public partial class FondoDoc_Form : System.Web.UI.Page
{
    /// <summary>
    /// Created again in Page_Load on each request, because handlers for buttons and the grid run
    /// after it.
    /// </summary>
    private FondoDocumentalBL objFondoDocumentalBL;

    /// <summary>
    /// Defaults to ModoLectura when ViewState holds no value. The stored enum is read back by
    /// parsing its name.
    /// </summary>
    public Modo modoForm
    {
        get
        {
            if (ViewState["_modoForm_"] == null)
            {
                return Modo.ModoLectura;
            }
            return (Modo)Enum.Parse(typeof(Modo), ViewState["_modoForm_"].ToString());
        }
        set
        {
            ViewState["_modoForm_"] = value;
        }
    }

 
    /// <summary>
    /// Deletes each row whose checkbox in cell 3 is ticked, using the id from cell 1. The first
    /// exception shows an error and returns, leaving later rows unprocessed and the grid not
    /// rebound.
    /// </summary>
    protected void btn_Delete_Click(object sender , EventArgs e)
    {
        int j = 0;
        for (j = 0; j < gvw_Datos.Rows.Count; j++)
        {
            // validar chek
            if (((CheckBox)gvw_Datos.Rows[j].Cells[3].Controls[1]).Checked)
            {
                try
                {
                    objFondoDocumentalBL.EliminarFondoDocumental(Convert.ToInt32(gvw_Datos.Rows[j].Cells[1].Text));
                }
                catch (Exception) { Mensaje.MessageBox("Error al eliminar, consulte a su administrador", this); return; }
            }
        }
        CargarData();
    }


    protected void Page_Load(object sender, EventArgs e)
    {
        Util.ValidarUsuarioAcceso("FondoDoc_Form.aspx");
        Master.SetMapPath("Maestro > Fondo Documental");
        objFondoDocumentalBL = new FondoDocumentalBL();
       
        if (!IsPostBack)
        {
            // The code box stays in the form so LeerEntidad can read the id, but it is hidden from
            // view.
            txt_Codigo.Style.Add(HtmlTextWriterStyle.Display, "none");
            CargarData();
        }
    }

    /// <summary>
    /// The new index is set before rebinding so the grid shows the requested page.
    /// </summary>
    public void gvw_Datos_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        gvw_Datos.PageIndex = e.NewPageIndex;
        CargarData();
    }

    private void CargarData()
    {
        gvw_Datos.DataSource = objFondoDocumentalBL.ListarFondoDocumental();
        gvw_Datos.DataBind();
    }

   
    /// <summary>
    /// Insert mode has no loaded record, so the delete button is hidden.
    /// </summary>
    protected void btn_Nuevo_Click(object sender, EventArgs e)
    {
        modoForm = Modo.ModoInsercion;
        CambiarVista();
        LimpiarContFondoDocumental();
        btn_Eliminar.Visible = false;
        btn_Eliminar.UpdateAfterCallBack = true;
    }



    #region "Métodos y Funciones"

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

   

    private void ActualizarDespuesDeCallBack()
    {
        pnl_EditGrid.UpdateAfterCallBack = true;
        pnl_Grid.UpdateAfterCallBack = true;
    }


    #endregion



   
	

		
    protected void TextBox6_TextChanged(object sender, EventArgs e)
    {

    }
    private FondoDocumental LeerEntidad()
    {
        FondoDocumental objEnt = new FondoDocumental();
        objEnt.Descripcion = txt_Descripcion.Text;
        // An empty hidden code yields IdFondoDoc 0, the value for a new record. Any non-numeric
        // text throws inside btn_Aceptar_Click's try block.
        objEnt.IdFondoDoc = txt_Codigo.Text.Equals(string.Empty) ? 0 : Convert.ToInt32(txt_Codigo.Text);       
        return objEnt;
    }
    protected void btn_Aceptar_Click(object sender, EventArgs e)
    {
        try
        {
            // In read mode neither branch saves, but the form is still cleared and the grid shown.
            if (modoForm == Modo.ModoInsercion)
            {
                objFondoDocumentalBL.InsertarFondoDocumental(LeerEntidad());
                Mensaje.MessageBox(Constantes.TraerMensajeInsercion(), this);
            }
            if (modoForm == Modo.ModoEditar)
            {
                objFondoDocumentalBL.ActualizarFondoDocumental(LeerEntidad());
                Mensaje.MessageBox(Constantes.TraerMensajeActualizacion(), this);
            }
            LimpiarContFondoDocumental();
            modoForm = Modo.ModoLectura;
            CambiarVista();
            CargarData();
        }
        catch (Exception)
        {
            Mensaje.MessageBox(Constantes.TraerMensajeError(), this);
        }
    }

    private void LimpiarContFondoDocumental()
    {
        txt_Codigo.Text = string.Empty;
        txt_Descripcion.Text = string.Empty;
    }


    protected void btn_cancelar_Click(object sender, EventArgs e)
    {
        modoForm = Modo.ModoLectura;
        CambiarVista();
    }


    protected void gvw_Datos_SelectedIndexChanged(object sender, EventArgs e)
    {
        txt_Codigo.Text = gvw_Datos.Rows[gvw_Datos.SelectedIndex].Cells[1].Text;
        // Cell 2 holds the description. The "&nbsp;" that GridView writes for an empty cell is
        // dropped, then entities are decoded, so "A&amp;B" becomes "A&B".
        txt_Descripcion.Text = HttpUtility.HtmlDecode(gvw_Datos.Rows[gvw_Datos.SelectedIndex].Cells[2].Text.Replace("&nbsp;", string.Empty));
        modoForm = Modo.ModoEditar;
        CambiarVista();
        btn_Eliminar.Visible = true;
        btn_Eliminar.UpdateAfterCallBack = true;
    }
    #region Métodos


    /// <summary>
    /// Rebinding may change the row count, so paging restarts at page 0 and the grid is flagged for
    /// the Anthem callback refresh.
    /// </summary>
    private void ActualizarData()
    {
        gvw_Datos.PageIndex = 0;
        this.CargarData();
        gvw_Datos.UpdateAfterCallBack = true;
    }


    #endregion

	   protected void btn_Editar_Click(object sender , EventArgs e)
    {
        ActualizarData();
    }

	/// <summary>
	/// Deletes the record whose code was loaded by row selection. On success it returns to read
	/// mode and reloads the first page; an exception only shows the error message.
	/// </summary>
	protected void btn_Eliminar_Click(object sender, EventArgs e)
    {
        int cod =Convert.ToInt32(txt_Codigo.Text);
 			try
		    {
		        objFondoDocumentalBL.EliminarFondoDocumental(cod);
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


}
