/*
 * Reads and edits the Parametros table, where rows are grouped by a Grupo text; listing is
 * filtered to one group while the write methods act on any row by Id. Writes return the affected
 * row count.
 */
using System.Data;
using Caltavan.Comun.BL.Databases;
using Caltavan.SGCPD.BE;

namespace Caltavan.SGCPD.BL
{
    public class ParametrosBL
    {
        //Lista los parametros de un grupo (por ejemplo "Cartera")
        public DataTable ListarParametrosxTipo(string grupo)
        {
            // A group with no rows yields an empty table rather than an error; Grupo itself is not
            // selected because the caller passed it in.
            return BaseDatos.EjecutarConsulta("select Id, Valor, Descripcion from Parametros where Grupo = @p0 order by Id", grupo);
        }

        public int InsertarParametros(Parametros objParametros)
        {
            return BaseDatos.EjecutarComando("insert into Parametros (Descripcion, Valor, Grupo) values (@p0, @p1, @p2)",
                objParametros.Descripcion, objParametros.Valor, objParametros.Grupo);
        }

        public int ActualizarParametros(Parametros objParametros)
        {
            return BaseDatos.EjecutarComando("update Parametros set Descripcion = @p0, Valor = @p1, Grupo = @p2 where Id = @p3",
                objParametros.Descripcion, objParametros.Valor, objParametros.Grupo, objParametros.Id);
        }

        public int EliminarParametros(int id)
        {
            return BaseDatos.EjecutarComando("delete from Parametros where Id = @p0", id);
        }
    }
}
