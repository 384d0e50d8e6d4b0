/*
 * Lists and edits SubSerie rows, each tied to a Serie through IdSerie and carrying an Estado flag;
 * every call goes through BaseDatos with positional @p parameters, and writes return the affected
 * row count.
 */
using System.Data;
using Caltavan.Comun.BL.Databases;
using Caltavan.Inv.BE;

namespace Caltavan.Inv.BL
{
    public class SubSerieBL
    {
        //Subseries con la descripcion de su serie
        public DataTable ListarSubSerie()
        {
            // Inner join: a SubSerie whose IdSerie matches no Serie row is left out of the list;
            // the Estado shown is the SubSerie's own, not the parent's.
            return BaseDatos.EjecutarConsulta("select s.IdSubSerie, s.Descripcion, s.IdSerie, p.Descripcion as Serie, s.Estado " +
                "from SubSerie s join Serie p on p.IdSerie = s.IdSerie order by s.IdSubSerie");
        }

        public int InsertarSubSerie(SubSerie objSubSerie)
        {
            return BaseDatos.EjecutarComando("insert into SubSerie (Descripcion, IdSerie, Estado) values (@p0, @p1, @p2)",
                objSubSerie.Descripcion, objSubSerie.IdSerie, objSubSerie.Estado);
        }

        public int ActualizarSubSerie(SubSerie objSubSerie)
        {
            return BaseDatos.EjecutarComando("update SubSerie set Descripcion = @p0, IdSerie = @p1, Estado = @p2 where IdSubSerie = @p3",
                objSubSerie.Descripcion, objSubSerie.IdSerie, objSubSerie.Estado, objSubSerie.IdSubSerie);
        }

        public int EliminarSubSerie(int idSubSerie)
        {
            return BaseDatos.EjecutarComando("delete from SubSerie where IdSubSerie = @p0", idSubSerie);
        }
    }
}
