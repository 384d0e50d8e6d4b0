/*
 * Lists, inserts, updates and deletes TipoProceso rows via BaseDatos, one connection per call;
 * lists come ordered by IdTipoProceso and writes return the affected row count.
 */
using System.Data;
using Caltavan.Comun.BL.Databases;
using Caltavan.SGCPD.BE;

namespace Caltavan.SGCPD.BL
{
    public class TipoProcesoBL
    {
        public DataTable ListarTipoProceso()
        {
            return BaseDatos.EjecutarConsulta("select IdTipoProceso, Descripcion from TipoProceso order by IdTipoProceso");
        }

        public int InsertarTipoProceso(TipoProceso objTipoProceso)
        {
            // Only Descripcion is inserted; the object's IdTipoProceso is ignored here.
            return BaseDatos.EjecutarComando("insert into TipoProceso (Descripcion) values (@p0)", objTipoProceso.Descripcion);
        }

        public int ActualizarTipoProceso(TipoProceso objTipoProceso)
        {
            // An IdTipoProceso with no row updates nothing and returns 0.
            return BaseDatos.EjecutarComando("update TipoProceso set Descripcion = @p0 where IdTipoProceso = @p1",
                objTipoProceso.Descripcion, objTipoProceso.IdTipoProceso);
        }

        public int EliminarTipoProceso(int idTipoProceso)
        {
            return BaseDatos.EjecutarComando("delete from TipoProceso where IdTipoProceso = @p0", idTipoProceso);
        }
    }
}
