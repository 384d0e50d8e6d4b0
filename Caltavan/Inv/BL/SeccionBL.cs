/*
 * Lists, inserts, updates and deletes Seccion rows, passing values to BaseDatos as positional @p
 * parameters; writes return the affected row count.
 */
using System.Data;
using Caltavan.Comun.BL.Databases;
using Caltavan.Inv.BE;

namespace Caltavan.Inv.BL
{
    public class SeccionBL
    {
        public DataTable ListarSeccion()
        {
            return BaseDatos.EjecutarConsulta("select IdSeccion, Descripcion from Seccion order by IdSeccion");
        }

        public int InsertarSeccion(Seccion objSeccion)
        {
            return BaseDatos.EjecutarComando("insert into Seccion (Descripcion) values (@p0)",
                objSeccion.Descripcion);
        }

        public int ActualizarSeccion(Seccion objSeccion)
        {
            return BaseDatos.EjecutarComando("update Seccion set Descripcion = @p0 where IdSeccion = @p1",
                objSeccion.Descripcion, objSeccion.IdSeccion);
        }

        public int EliminarSeccion(int idSeccion)
        {
            // Only the Seccion row is targeted; this method does not touch SubSeccion rows that
            // reference it by IdSeccion.
            return BaseDatos.EjecutarComando("delete from Seccion where IdSeccion = @p0", idSeccion);
        }
    }
}
