/*
 * Lists, inserts, updates and deletes Temas rows through BaseDatos; listing orders by IdTema and
 * writes return the affected row count, 0 when no row matches.
 */
using System.Data;
using Caltavan.Comun.BL.Databases;
using Caltavan.SCGDE.BE;

namespace Caltavan.SCGDE.BL
{
    public class TemasBL
    {
        public DataTable ListarTemas()
        {
            return BaseDatos.EjecutarConsulta("select IdTema, Descripcion from Temas order by IdTema");
        }

        public int InsertarTemas(Temas objTemas)
        {
            // The insert sends only Descripcion, so the object's IdTema is not used.
            return BaseDatos.EjecutarComando("insert into Temas (Descripcion) values (@p0)", objTemas.Descripcion);
        }

        public int ActualizarTemas(Temas objTemas)
        {
            return BaseDatos.EjecutarComando("update Temas set Descripcion = @p0 where IdTema = @p1",
                objTemas.Descripcion, objTemas.IdTema);
        }

        public int EliminarTemas(int idTema)
        {
            return BaseDatos.EjecutarComando("delete from Temas where IdTema = @p0", idTema);
        }
    }
}
