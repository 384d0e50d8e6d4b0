/*
 * Lists and edits Serie rows, including the boolean Estado, through BaseDatos with one connection
 * per call; write methods return how many rows they affected.
 */
using System.Data;
using Caltavan.Comun.BL.Databases;
using Caltavan.Inv.BE;

namespace Caltavan.Inv.BL
{
    public class SerieBL
    {
        public DataTable ListarSerie()
        {
            return BaseDatos.EjecutarConsulta("select IdSerie, Descripcion, Estado from Serie order by IdSerie");
        }

        public int InsertarSerie(Serie objSerie)
        {
            return BaseDatos.EjecutarComando("insert into Serie (Descripcion, Estado) values (@p0, @p1)",
                objSerie.Descripcion, objSerie.Estado);
        }

        public int ActualizarSerie(Serie objSerie)
        {
            // Argument order must match the markers, since BaseDatos names them by position:
            // Descripcion is @p0, Estado @p1 and IdSerie @p2.
            return BaseDatos.EjecutarComando("update Serie set Descripcion = @p0, Estado = @p1 where IdSerie = @p2",
                objSerie.Descripcion, objSerie.Estado, objSerie.IdSerie);
        }

        public int EliminarSerie(int idSerie)
        {
            return BaseDatos.EjecutarComando("delete from Serie where IdSerie = @p0", idSerie);
        }
    }
}
