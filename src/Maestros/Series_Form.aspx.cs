/*
 * Maintains serie documental records through SerieBL, covering description, a boolean Estado and
 * an id. The grid and edit panels switch with a mode kept in ViewState. Selecting a row copies its
 * id, description and Estado into the edit form. Estado is read from a grid column that RowCreated
 * hides from view but that still holds its text. Aceptar inserts or updates according to the mode,
 * then returns to the reloaded grid.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Anthem;
using Caltavan.Inv.BE;
using Caltavan.Inv.BL;

public partial class Maestros_Serie_Form : System.Web.UI.Page
{
    /// <summary>
    /// Built fresh in Page_Load on every request, before the event handlers that call it.
    /// </summary>
    private SerieBL objSerieBL;

    /// <summary>
    /// Reads as ModoLectura until a value is stored. Otherwise the stored enum is parsed back from
    /// its name.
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
    /// Deletes each row whose checkbox in cell 4 is checked, using the id in cell 1. An exception
    /// shows a message and returns, skipping the remaining rows and the rebind.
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
                    objSerieBL.EliminarSerie(Convert.ToInt32(gvw_Datos.Rows[j].Cells[1].Text));
                }
                catch (Exception) { Mensaje.MessageBox("Error al eliminar, consulte a su administrador", this); return; }
            }
        }
        CargarData();
    }


    protected void Page_Load(object sender, EventArgs e)
    {
        Util.ValidarUsuarioAcceso("Series_Form.aspx");
        Master.SetMapPath("Maestro > Serie Documental");
        objSerieBL = new SerieBL();
       
        if (!IsPostBack)
        {
            // Hides the code box, which still posts the id that LeerEntidad parses.
            txt_Codigo.Style.Add(HtmlTextWriterStyle.Display, "none");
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
        gvw_Datos.DataSource = objSerieBL.ListarSerie();
        gvw_Datos.DataBind();
    }

   
    protected void btn_Nuevo_Click(object sender, EventArgs e)
    {
        modoForm = Modo.ModoInsercion;
        CambiarVista();
        LimpiarContSerie();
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
    private Serie LeerEntidad()
    {
        Serie objEnt = new Serie();
        objEnt.Descripcion = txt_Descripcion.Text;
        // Estado comes straight from CheckBox3, so an unchecked box saves false.
        objEnt.Estado = CheckBox3.Checked;
        // An empty code gives IdSerie 0, the value for a new record. Non-numeric text throws into
        // the caller's catch.
        objEnt.IdSerie = txt_Codigo.Text.Equals(string.Empty) ? 0 : Convert.ToInt32(txt_Codigo.Text);
        return objEnt;
    }
    protected void btn_Aceptar_Click(object sender, EventArgs e)
    {
        try
        {
            // In read mode nothing is saved, yet the form is still cleared and the grid reshown.
            if (modoForm == Modo.ModoInsercion)
            {
                objSerieBL.InsertarSerie(LeerEntidad());
                Mensaje.MessageBox(Constantes.TraerMensajeInsercion(), this);
            }
            if (modoForm == Modo.ModoEditar)
            {
                objSerieBL.ActualizarSerie(LeerEntidad());
                Mensaje.MessageBox(Constantes.TraerMensajeActualizacion(), this);
            }
            LimpiarContSerie();
            modoForm = Modo.ModoLectura;
            CambiarVista();
            CargarData();
        }
        catch (Exception)
        {
            Mensaje.MessageBox(Constantes.TraerMensajeError(), this);
        }
    }

    private void LimpiarContSerie()
    {
        txt_Codigo.Text = string.Empty;
        txt_Descripcion.Text = string.Empty;
        // Unchecking resets Estado, so a new record starts as false unless CheckBox3 is ticked.
        CheckBox3.Checked = false;
    }


    protected void btn_cancelar_Click(object sender, EventArgs e)
    {
        modoForm = Modo.ModoLectura;
        CambiarVista();
    }
    /// <summary>
    /// Hides cell 3, the Estado column, in both header and data rows with display:none. The cell is
    /// still rendered with its text, so SelectedIndexChanged can read it.
    /// </summary>
    public void gvw_Datos_RowCreated(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow | e.Row.RowType == DataControlRowType.Header)
        {
            e.Row.Cells[3].Style.Add(HtmlTextWriterStyle.Display, "none");
        }
    }

    protected void gvw_Datos_SelectedIndexChanged(object sender, EventArgs e)
    {
        txt_Codigo.Text = gvw_Datos.Rows[gvw_Datos.SelectedIndex].Cells[1].Text;
        txt_Descripcion.Text = HttpUtility.HtmlDecode(gvw_Datos.Rows[gvw_Datos.SelectedIndex].Cells[2].Text.Replace("&nbsp;", string.Empty));
        // The hidden cell's text must parse as a boolean, such as "True" or "False"; any other
        // text throws FormatException.
        CheckBox3.Checked = Convert.ToBoolean(gvw_Datos.Rows[gvw_Datos.SelectedIndex].Cells[3].Text);
        modoForm = Modo.ModoEditar;
        CambiarVista();
        btn_Eliminar.Visible = true;
        btn_Eliminar.UpdateAfterCallBack = true;
    }
    #region Métodos


    /// <summary>
    /// Paging resets to page 0 because the row count may have changed, and the grid is flagged for
    /// the callback refresh.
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
	/// Deletes the record whose code came from row selection. On success it returns to read mode
	/// and the grid's first page; an exception only shows the error message.
	/// </summary>
	protected void btn_Eliminar_Click(object sender, EventArgs e)
    {
        int cod =Convert.ToInt32(txt_Codigo.Text);
 			try
		    {
		        objSerieBL.EliminarSerie(cod);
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
