/*
 * An ASP.NET page maintains TipoDocumento records, which carry only an id and a description,
 * through the ListarTipoDocumento2, InsertarTipoDocumento2, ActualizarTipoDocumento2 and
 * EliminarTipoDocumento2 calls of TipoDocumentoBL. Like the other maintenance pages, it toggles
 * between a grid panel and an edit panel according to modoForm, which is stored in ViewState. Row
 * selection fills the form and enters Modificar, btn_Nuevo enters Nuevo, and btn_Aceptar saves and
 * returns to Buscar. Deletion of a single record or of checked rows treats a -1 result as a record
 * that still has linked documents.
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


public partial class Maestros_TipoDocumento2_Form : System.Web.UI.Page
{
    /// <summary>
    /// Set on every request in Page_Load so that the later event handlers can use it.
    /// </summary>
    TipoDocumentoBL objTipoDocumentoBL;

    /// <summary>
    /// Defaults to Buscar when ViewState holds no mode yet; otherwise the stored enum is parsed
    /// back from its name.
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

    void CargarCombos()
    {

    }
    protected void Page_Load(object sender, EventArgs e)
    {
        Util.ValidarUsuarioAcceso("TipoDocumento_Form.aspx");

        Master.SetMapPath("Parametros > Tipo Documento - Catalogacion");
        objTipoDocumentoBL = new TipoDocumentoBL();
        // The grid is loaded only on the first request; after that, handlers rebind it when
        // needed.
        if (!IsPostBack)
        {           
            CargarData();        
            CargarCombos();
        }
    }
    /// <summary>
    /// The rebind is what makes the newly chosen page appear.
    /// </summary>
    public void gvw_Datos_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {        
        gvw_Datos.PageIndex = e.NewPageIndex;
        CargarData();
    }


    private void CargarData()
    {        
        gvw_Datos.DataSource = objTipoDocumentoBL.ListarTipoDocumento2();
        gvw_Datos.DataBind();
    }


    /// <summary>
    /// The delete button is hidden while creating, because there is no stored id yet.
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
    /// The two editing modes share one layout, showing the edit panel and hiding the grid.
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
    /// An empty code maps to id 0; a non-numeric one throws and is caught in btn_Aceptar_Click.
    /// </summary>
    TipoDocumento LeerEntidad()
    {
        TipoDocumento objEnt = new TipoDocumento();
        objEnt.Descripcion = txt_Descripcion.Text;
        objEnt.IdTipoDocumento = txt_Codigo.Text.Equals(string.Empty) ? 0 : Convert.ToInt32(txt_Codigo.Text);

        return objEnt;
    }

    protected void btn_Aceptar_Click(object sender, EventArgs e)
    {

        try 
        {
            // Outside Nuevo and Modificar nothing is saved, but the form is still reset and the
            // grid reloaded.
            if (modoForm == Modo.Nuevo)
            {
                objTipoDocumentoBL.InsertarTipoDocumento2(LeerEntidad());
                Mensaje.MessageBox(Constantes.TraerMensajeInsercion(), this);
            }
            if (modoForm == Modo.Modificar)
            {
                objTipoDocumentoBL.ActualizarTipoDocumento2(LeerEntidad());
                Mensaje.MessageBox(Constantes.TraerMensajeActualizacion(), this);

            }
            LimpiarControles();
            modoForm = Modo.Buscar;
            CambiarVista();
            CargarData();
        }
        catch (Exception ex)
        {
            Mensaje.MessageBox(Constantes.TraerMensajeError(), this);
          }
    }

    private void LimpiarControles()
    { 
        txt_Codigo.Text = string.Empty;
        txt_Descripcion.Text = string.Empty;       
    }

    protected void btn_cancelar_Click(object sender, EventArgs e)
    {
        modoForm = Modo.Buscar;
        CambiarVista();
        
    }
    /// <summary>
    /// Cell 1 holds the id, and cell 2 the HTML-encoded description, where &amp;nbsp; marks an
    /// empty value and is removed before decoding.
    /// </summary>
    protected void gvw_Datos_SelectedIndexChanged(object sender, EventArgs e)
    {
        txt_Codigo.Text = gvw_Datos.Rows[gvw_Datos.SelectedIndex].Cells[1].Text;
        txt_Descripcion.Text = HttpUtility.HtmlDecode(gvw_Datos.Rows[gvw_Datos.SelectedIndex].Cells[2].Text.Replace("&nbsp;", string.Empty));
        modoForm = Modo.Modificar;
        CambiarVista();
        btn_Eliminar.Visible = true;
        btn_Eliminar.UpdateAfterCallBack = true;
    
    }
    /// <summary>
    /// Header and data rows get cell 3 hidden in the browser only; the cell stays on the server
    /// side.
    /// </summary>
    public void gvw_Datos_RowCreated(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Header)
        {
            e.Row.Cells[3].Style.Add(HtmlTextWriterStyle.Display, "none");
        }
    }
    /// <summary>
    /// Resets to the first page before reloading.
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
        // txt_Codigo must hold a number, because this conversion is not inside the try.
        int  id = Convert.ToInt32(txt_Codigo.Text);
            try 
            {
                // On -1 the record stays, the form stays in edit mode and the grid is not
                // refreshed.
                if (objTipoDocumentoBL.EliminarTipoDocumento2(id).Equals(-1))
                {
                    Mensaje.MessageBox("Este registro tiene asociado documentos, eliminelos y vuelva a intentarlo", this);
                    return;
                }
                Mensaje.MessageBox(Constantes.TraerMensajeEliminacion(), this);

                modoForm = Modo.Buscar;
                CambiarVista();
                ActualizarData();
            }
           catch (Exception ex)
           {
               // Every exception from the deletion leads to this same linked-records message.
               Mensaje.MessageBox("Existen registros asociados a este tipo de documento, no se puede eliminar", this);
            }
    }
    /// <summary>
    /// Looks at the checkbox in cell 3 of each row on the current page only; a -1 result shows a
    /// message and the loop continues, while an exception ends the handler without reloading the
    /// grid.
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
                    if (objTipoDocumentoBL.EliminarTipoDocumento2(Convert.ToInt32(gvw_Datos.Rows[i].Cells[1].Text)).Equals(-1))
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
